using Android.App;
using Android.Content;
using Android.OS;
using Android.Preferences;

namespace EvriNia.Droid.DependencyServices
{
    /// <summary>
    /// Service kept running while the app is in launcher (kiosk) mode. The mode itself is the
    /// "pref_kiosk_mode" flag in the default shared preferences, which LauncherModeService clears
    /// when the mode is left.
    /// </summary>
    [Service]
    public class KioskService : Service
    {
        public static string PREF_KIOSK_MODE = "pref_kiosk_mode";

        public override IBinder OnBind(Intent intent)
        {
            return null;
        }

        public static bool IsKioskModeActive(Context context)
        {
            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(context);
            return prefs.GetBoolean(PREF_KIOSK_MODE, false);
        }
    }
}
