using Xamarin.Forms;

namespace EvriNia.Controls
{
    /// <summary>
    /// Circular seek bar. The renderer writes the user's progress back into CircularSeekProgress,
    /// so it binds two-way by default.
    /// </summary>
    public class CircularSeekBar : View
    {
        public static readonly BindableProperty CircularSeekProgressProperty =
            BindableProperty.Create("CircularSeekProgress", typeof(int), typeof(CircularSeekBar), 0,
            BindingMode.TwoWay);

        public static readonly BindableProperty DefaultSeekProgressProperty =
            BindableProperty.Create("DefaultSeekProgress", typeof(int), typeof(CircularSeekBar), 0,
            BindingMode.OneWay);

        public int CircularSeekProgress
        {
            get { return (int)GetValue(CircularSeekProgressProperty); }
            set { SetValue(CircularSeekProgressProperty, value); }
        }

        public int DefaultSeekProgress
        {
            get { return (int)GetValue(DefaultSeekProgressProperty); }
            set { SetValue(DefaultSeekProgressProperty, value); }
        }
    }
}
