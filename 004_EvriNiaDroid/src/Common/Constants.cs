/*
 * Holds shared values as static fields: string keys, two seek intervals, a TimeSpan format, font
 * asset file names and hex color strings. Fields are static and not readonly, so any code can
 * reassign them at run time.
 */
namespace EvriNia.Droid.Common
{
    public static class Constants
    {
        public static string IsPlayModeOn = "IsPlayModeOn";
        public static string IsPauseModeOn = "IsPauseModeOn";
        public static string IsForwardSeek = "IsForwardSeek";
        public static string IsBackwardSeek = "IsBackwardSeek";
        public static string MediaDragValue = "MediaDragValue";
        public static string SliderSeekMaxValue = "SliderSeekMaxValue";
        public static string SliderSeekValue = "SliderSeekValue";
        public static string MediaURL = "MediaURL";
        public static string MediaType = "MediaType";
        /// <summary>
        /// Both seek steps start at the same value, 5000; the code here does not state the unit.
        /// </summary>
        public static int ForwardSeekTime = 5000;
        public static int BackwardSeekTime = 5000;
        /// <summary>
        /// The backslash escapes the colon, since a TimeSpan custom format needs literal characters
        /// escaped; a span of 2 minutes 5 seconds formats as "02:05".
        /// </summary>
        public static string TimeFormat = "mm\\:ss";
        public static string Minutes = "MIN";
        public static string IsNextMediaPlay = "IsNextMediaPlay";
        public static string MediaEnded = "MediaEnded";

        /// <summary>
        /// UserGridDataSource.OnCreateViewHolder loads this same file name from assets as a literal
        /// string.
        /// </summary>
        public static string AlsaRexHeavy = "AlsaRex-Heavy.ttf";
        public static string TIMSansHeavy = "TIMSans-Heavy.ttf";
        /// <summary>
        /// Six-digit RGB hex values with no alpha channel.
        /// </summary>
        public static string ColorBlue = "#02488f";
        public static string ColorWhite = "#ffffff"; 


        //ForgotPassword
        public static string IsBorderColorRed = "IsBorderColorRed";
        public static string IsBorderColorWhite = "IsBorderColorWhite";
        public static string Error = "Error";
        public static string IsEmpty = "IsEmpty";
        public static string IsEnabled = "IsEnabled";
        public static string BackgroundColor = "BackgroundColor";



    }
}
