// Stand-in for FFImageLoading.Work.ITransformation (Xamarin.FFImageLoading, not served): what a
// CachedImage's Transformations hold.
namespace FFImageLoading.Work
{
    public interface ITransformation
    {
    }
}
