// Stand-in for the Android parts of the Forms plugins the Android head initialises (not served):
// FFImageLoading.Forms.Droid, ImageCircle.Forms.Plugin.Droid, Xfx.Controls.Droid and Plugin.Permissions'
// Android members. Their Init calls register renderers, which draw nothing on this device; the permission
// requests of the stand-in complete at once, so no result is awaited.
using Android.Content.PM;

namespace FFImageLoading.Forms.Droid
{
    public partial class CachedImageRenderer
    {
        public static void Init(bool? enableFastRenderer = null) { }
    }
}

namespace ImageCircle.Forms.Plugin.Droid
{
    public class ImageCircleRenderer
    {
        public static void Init() { }
    }
}

namespace Xfx
{
    public static class XfxControls
    {
        public static void Init() { }
    }
}

namespace Plugin.Permissions
{
    public static class PermissionsImplementationAndroid
    {
        extension(PermissionsImplementation)
        {
            public static PermissionsImplementation Current => CrossPermissions.Current;
        }

        extension(PermissionsImplementation implementation)
        {
            public void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
        }
    }
}
