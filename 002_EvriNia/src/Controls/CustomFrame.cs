/*
 * Extends Frame with a bindable BorderThickness double that defaults to 0.0 and binds two-way by
 * default; nothing in this class reads the value.
 */
using Xamarin.Forms;

namespace EvriNia.Controls
{
    public class CustomFrame : Frame
    {
        public static readonly BindableProperty BorderThicknessProperty = BindableProperty.Create("BorderThickness", typeof(double), typeof(CustomFrame), 0.0, BindingMode.TwoWay, null);

        public double BorderThickness
        {
            get { return (double)GetValue(BorderThicknessProperty); }
            set { SetValue(BorderThicknessProperty, value); }
        }
    }
}
