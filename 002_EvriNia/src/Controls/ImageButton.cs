using Xamarin.Forms;

namespace EvriNia.Controls
{
    /// <summary>
    /// An image used as a button: taps come through its GestureRecognizers.
    /// </summary>
    public class ImageButton : Image
    {
    }
}
