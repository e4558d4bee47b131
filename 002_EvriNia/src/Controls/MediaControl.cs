/*
 * Thirteen bindable properties on top of SecurePlayer describe playback: six Is* flags, an ended
 * flag, drag, current and maximum seek values, the media address and type, and a tap command. Each
 * is a static BindableProperty registered once for the type and wrapped by a CLR property over
 * GetValue and SetValue. Because every one is two-way, a value set on the control flows back to
 * the bound view-model property, and a value the view model sets flows in. Either side reacts
 * through PropertyChanged.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace EvriNia.Controls
{
    /// <summary>
    /// Player view with its playback state. The renderer plays MediaURL, acts on the Is*/Media*
    /// changes, writes back MediaCurrentSeekValue, MediaMaxSeekValue and MediaEnded, and runs
    /// CommandTap on a tap; like MediaSliderControl, all bind two-way by default.
    /// </summary>
    public class MediaControl : SecurePlayer
    {
        public static readonly BindableProperty IsPlayModeOnProperty =
            BindableProperty.Create("IsPlayModeOn", typeof(bool), typeof(MediaControl), false, BindingMode.TwoWay);

        public static readonly BindableProperty IsPauseModeOnProperty =
            BindableProperty.Create("IsPauseModeOn", typeof(bool), typeof(MediaControl), false, BindingMode.TwoWay);

        /// <summary>
        /// SetValue raises no PropertyChanged when the new value equals the old one. Setting a flag
        /// that is already true to true again therefore signals nothing. To request a second seek,
        /// the flag has to go back to false first.
        /// </summary>
        public static readonly BindableProperty IsForwardSeekProperty =
            BindableProperty.Create("IsForwardSeek", typeof(bool), typeof(MediaControl), false, BindingMode.TwoWay);

        public static readonly BindableProperty IsBackwardSeekProperty =
            BindableProperty.Create("IsBackwardSeek", typeof(bool), typeof(MediaControl), false, BindingMode.TwoWay);

        public static readonly BindableProperty IsNextMediaPlayProperty =
            BindableProperty.Create("IsNextMediaPlay", typeof(bool), typeof(MediaControl), false, BindingMode.TwoWay);

        public static readonly BindableProperty IsLandscapeModeOnProperty =
            BindableProperty.Create("IsLandscapeModeOn", typeof(bool), typeof(MediaControl), false, BindingMode.TwoWay);

        /// <summary>
        /// Defaults to false. Through the two-way binding, a true set on the control becomes a
        /// change of the view model's own bound property.
        /// </summary>
        public static readonly BindableProperty MediaEndedProperty =
            BindableProperty.Create("MediaEnded", typeof(bool), typeof(MediaControl), false, BindingMode.TwoWay);

        public static readonly BindableProperty MediaDragValueProperty =
            BindableProperty.Create("MediaDragValue", typeof(double), typeof(MediaControl), 0.0, BindingMode.TwoWay);

        /// <summary>
        /// All three seek values default to 0.0 as doubles, which matches the (double) unbox in
        /// their getters. No range or unit is enforced here, so any double is stored, negative
        /// values included.
        /// </summary>
        public static readonly BindableProperty MediaCurrentSeekValueProperty =
            BindableProperty.Create("MediaCurrentSeekValue", typeof(double), typeof(MediaControl), 0.0, BindingMode.TwoWay);

        public static readonly BindableProperty MediaMaxSeekValueProperty =
            BindableProperty.Create("MediaMaxSeekValue", typeof(double), typeof(MediaControl), 0.0, BindingMode.TwoWay);

        /// <summary>
        /// Defaults to null, like MediaType. Nothing here validates the string.
        /// </summary>
        public static readonly BindableProperty MediaURLProperty =
            BindableProperty.Create("MediaURL", typeof(string), typeof(MediaControl), default(string), BindingMode.TwoWay);

        public static readonly BindableProperty MediaTypeProperty =
            BindableProperty.Create("MediaType", typeof(string), typeof(MediaControl), default(string), BindingMode.TwoWay);

        /// <summary>
        /// Defaults to null, so until a command is bound, CommandTap returns null and there is
        /// nothing to run.
        /// </summary>
        public static readonly BindableProperty CommandTapProperty =
            BindableProperty.Create("CommandTap", typeof(ICommand), typeof(MediaControl), null, BindingMode.TwoWay);

        public bool IsPlayModeOn
        {
            get { return (bool)GetValue(IsPlayModeOnProperty); }
            set { SetValue(IsPlayModeOnProperty, value); }
        }

        public bool IsPauseModeOn
        {
            get { return (bool)GetValue(IsPauseModeOnProperty); }
            set { SetValue(IsPauseModeOnProperty, value); }
        }

        public bool IsForwardSeek
        {
            get { return (bool)GetValue(IsForwardSeekProperty); }
            set { SetValue(IsForwardSeekProperty, value); }
        }

        public bool IsBackwardSeek
        {
            get { return (bool)GetValue(IsBackwardSeekProperty); }
            set { SetValue(IsBackwardSeekProperty, value); }
        }

        public bool IsNextMediaPlay
        {
            get { return (bool)GetValue(IsNextMediaPlayProperty); }
            set { SetValue(IsNextMediaPlayProperty, value); }
        }

        public bool IsLandscapeModeOn
        {
            get { return (bool)GetValue(IsLandscapeModeOnProperty); }
            set { SetValue(IsLandscapeModeOnProperty, value); }
        }

        public bool MediaEnded
        {
            get { return (bool)GetValue(MediaEndedProperty); }
            set { SetValue(MediaEndedProperty, value); }
        }

        public double MediaDragValue
        {
            get { return (double)GetValue(MediaDragValueProperty); }
            set { SetValue(MediaDragValueProperty, value); }
        }

        public double MediaCurrentSeekValue
        {
            get { return (double)GetValue(MediaCurrentSeekValueProperty); }
            set { SetValue(MediaCurrentSeekValueProperty, value); }
        }

        public double MediaMaxSeekValue
        {
            get { return (double)GetValue(MediaMaxSeekValueProperty); }
            set { SetValue(MediaMaxSeekValueProperty, value); }
        }

        /// <summary>
        /// The string given to Create must match each wrapper's name, since bindings and
        /// PropertyChanged notifications use it.
        /// </summary>
        public string MediaURL
        {
            get { return (string)GetValue(MediaURLProperty); }
            set { SetValue(MediaURLProperty, value); }
        }

        public string MediaType
        {
            get { return (string)GetValue(MediaTypeProperty); }
            set { SetValue(MediaTypeProperty, value); }
        }

        public ICommand CommandTap
        {
            get { return (ICommand)GetValue(CommandTapProperty); }
            set { SetValue(CommandTapProperty, value); }
        }
    }
}
