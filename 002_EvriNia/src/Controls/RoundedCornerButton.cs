using Xamarin.Forms;

namespace EvriNia.Controls
{
    /// <summary>
    /// Pill-shaped button. The renderer redraws the stroke when IsBorderColorRed, IsBorderColorWhite
    /// or Error change, and fills with Background instead of BackgroundColor once ButtonType is set.
    /// </summary>
    public class RoundedCornerButton : Button
    {
        public static readonly BindableProperty IsBorderColorRedProperty =
            BindableProperty.Create("IsBorderColorRed", typeof(bool), typeof(RoundedCornerButton), false,
            BindingMode.OneWay);

        public static readonly BindableProperty IsBorderColorWhiteProperty =
            BindableProperty.Create("IsBorderColorWhite", typeof(bool), typeof(RoundedCornerButton), false,
            BindingMode.OneWay);

        public static readonly BindableProperty ErrorProperty =
            BindableProperty.Create("Error", typeof(bool), typeof(RoundedCornerButton), false,
            BindingMode.OneWay);

        public static readonly BindableProperty ButtonTypeProperty =
            BindableProperty.Create("ButtonType", typeof(string), typeof(RoundedCornerButton), default(string),
            BindingMode.OneWay);

        /// <summary>
        /// A Color, not XF's Brush: the renderer paints it with ToAndroid().
        /// </summary>
        public static new readonly BindableProperty BackgroundProperty =
            BindableProperty.Create("Background", typeof(Color), typeof(RoundedCornerButton), Color.Transparent,
            BindingMode.OneWay);

        public bool IsBorderColorRed
        {
            get { return (bool)GetValue(IsBorderColorRedProperty); }
            set { SetValue(IsBorderColorRedProperty, value); }
        }

        public bool IsBorderColorWhite
        {
            get { return (bool)GetValue(IsBorderColorWhiteProperty); }
            set { SetValue(IsBorderColorWhiteProperty, value); }
        }

        public bool Error
        {
            get { return (bool)GetValue(ErrorProperty); }
            set { SetValue(ErrorProperty, value); }
        }

        public string ButtonType
        {
            get { return (string)GetValue(ButtonTypeProperty); }
            set { SetValue(ButtonTypeProperty, value); }
        }

        public new Color Background
        {
            get { return (Color)GetValue(BackgroundProperty); }
            set { SetValue(BackgroundProperty, value); }
        }
    }
}
