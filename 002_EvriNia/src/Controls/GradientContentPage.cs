using Prism.Logging;
using Xamarin.Forms;

namespace EvriNia.Controls
{
    /// <summary>
    /// Page drawn over a vertical gradient from StartColor (top) to EndColor (bottom); the renderer
    /// reads both colours once, when the page is attached.
    /// </summary>
    public class GradientContentPage : ContentPage
    {
        public static readonly BindableProperty StartColorProperty =
            BindableProperty.Create("StartColor", typeof(Color), typeof(GradientContentPage), Color.Default,
            BindingMode.OneWay);

        public static readonly BindableProperty EndColorProperty =
            BindableProperty.Create("EndColor", typeof(Color), typeof(GradientContentPage), Color.Default,
            BindingMode.OneWay);

        public GradientContentPage()
        {
        }

        public GradientContentPage(ILoggerFacade logger) : this()
        {
        }

        public Color StartColor
        {
            get { return (Color)GetValue(StartColorProperty); }
            set { SetValue(StartColorProperty, value); }
        }

        public Color EndColor
        {
            get { return (Color)GetValue(EndColorProperty); }
            set { SetValue(EndColorProperty, value); }
        }
    }
}
