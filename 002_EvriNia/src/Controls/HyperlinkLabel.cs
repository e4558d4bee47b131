using Xamarin.Forms;

namespace EvriNia.Controls
{
    /// <summary>
    /// Underlined label naming the address it stands for in NavigateUri.
    /// </summary>
    public class HyperlinkLabel : Label
    {
        public static readonly BindableProperty NavigateUriProperty =
            BindableProperty.Create("NavigateUri", typeof(string), typeof(HyperlinkLabel), default(string),
            BindingMode.OneWay);

        public string NavigateUri
        {
            get { return (string)GetValue(NavigateUriProperty); }
            set { SetValue(NavigateUriProperty, value); }
        }
    }
}
