using Xamarin.Forms;

namespace EvriNia.Controls
{
    /// <summary>
    /// Round button (BorderRadius, BorderWidth, BorderColor); gives the renderer its own type for
    /// the font.
    /// </summary>
    public class CircleButton : Button
    {
    }
}
