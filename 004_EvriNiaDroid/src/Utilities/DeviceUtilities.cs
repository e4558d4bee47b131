using Android.App;
using Android.Content;
using Android.OS;

namespace EvriNia.Droid.Utilities
{
    /// <summary>
    /// Device checks made at start-up.
    /// </summary>
    public static class DeviceUtilities
    {
        /// <summary>
        /// Places where a su binary or the SuperUser app sits on a rooted device.
        /// </summary>
        static readonly string[] suPaths = { "/system/app/Superuser.apk", "/sbin/su", "/system/bin/su", "/system/xbin/su", "/data/local/xbin/su",
            "/data/local/bin/su", "/system/sd/xbin/su", "/system/bin/failsafe/su", "/data/local/su", "/su/bin/su" };

        /// <summary>
        /// A build signed with test keys, or a su binary on the device, means root privileges.
        /// </summary>
        public static bool IsDeviceRooted(Activity activity)
        {
            string buildTags = Build.Tags;
            if (buildTags != null && buildTags.Contains("test-keys"))
            {
                return true;
            }
            foreach (string path in suPaths)
            {
                if (new Java.IO.File(path).Exists())
                {
                    return true;
                }
            }
            return false;
        }

        public static void QuitApplication()
        {
            Process.KillProcess(Process.MyPid());
        }

        /// <summary>
        /// Leaves the platform's certificate verification as it is.
        /// </summary>
        public static void SetCertVerification(Context context)
        {
        }
    }
}
