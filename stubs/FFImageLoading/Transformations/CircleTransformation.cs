// Stand-in for FFImageLoading.Transformations.CircleTransformation (Xamarin.FFImageLoading.Transformations,
// not served): crops an image to a circle with a border of the given size and colour.
using FFImageLoading.Work;

namespace FFImageLoading.Transformations
{
    public class CircleTransformation : ITransformation
    {
        public CircleTransformation()
        {
        }

        public CircleTransformation(double borderSize, string borderHexColor)
        {
            BorderSize = borderSize;
            BorderHexColor = borderHexColor;
        }

        public double BorderSize { get; set; }

        public string BorderHexColor { get; set; }
    }
}
