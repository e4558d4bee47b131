/*
 * Declares four bindable properties on an entry control that a platform renderer reads to draw its
 * border and label. Each binds one-way by default, so values flow from the view model to the
 * control only.
 */
using Xamarin.Forms;
using Xfx;

namespace EvriNia.Controls
{
    /// <summary>
    /// Floating-label entry. Error draws a red stroke; IsEmpty resets it to white (the renderer
    /// then sets IsEmpty back to false). Hint is the label shown while the field has focus.
    /// </summary>
    public class MyFloatingLabel : XfxEntry
    {
        /// <summary>
        /// Defaults to false, so a new field shows no error stroke until a binding sets it.
        /// </summary>
        public static readonly BindableProperty ErrorProperty =
            BindableProperty.Create("Error", typeof(bool), typeof(MyFloatingLabel), false,
            BindingMode.OneWay);

        /// <summary>
        /// Because it binds one-way, the renderer's reset to false does not flow back to the bound
        /// source.
        /// </summary>
        public static readonly BindableProperty IsEmptyProperty =
            BindableProperty.Create("IsEmpty", typeof(bool), typeof(MyFloatingLabel), false,
            BindingMode.OneWay);

        public static readonly BindableProperty HintProperty =
            BindableProperty.Create("Hint", typeof(string), typeof(MyFloatingLabel), default(string),
            BindingMode.OneWay);

        /// <summary>
        /// Defaults to Transparent, so no border is drawn unless a colour is set.
        /// </summary>
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create("BorderColor", typeof(Color), typeof(MyFloatingLabel), Color.Transparent,
            BindingMode.OneWay);

        public bool Error
        {
            get { return (bool)GetValue(ErrorProperty); }
            set { SetValue(ErrorProperty, value); }
        }

        public bool IsEmpty
        {
            get { return (bool)GetValue(IsEmptyProperty); }
            set { SetValue(IsEmptyProperty, value); }
        }

        public string Hint
        {
            get { return (string)GetValue(HintProperty); }
            set { SetValue(HintProperty, value); }
        }

        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }
    }
}
