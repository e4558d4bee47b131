using FFImageLoading.Forms;
using Xamarin.Forms;

namespace EvriNia.Controls
{
    /// <summary>
    /// Cached tile image that carries its content id in Text, which a tap hands to the item's
    /// command.
    /// </summary>
    public class TileImage : CachedImage
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create("Text", typeof(string), typeof(TileImage), default(string),
            BindingMode.OneWay);

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
    }
}
