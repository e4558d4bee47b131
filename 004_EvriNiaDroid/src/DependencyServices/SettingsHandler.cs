/*
 * Opens the device's main system settings screen by starting the platform settings action through
 * the Xamarin.Forms context.
 */
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.Util;
using ImageCircle.Forms.Plugin.Droid;
using EvriNia.Droid.DependencyServices;
using EvriNia.IDependencyServices;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(SettingsHandler))]
namespace EvriNia.Droid.DependencyServices
{
    class SettingsHandler : ISettingsHandler
    {


        public void LaunchSettings()
        {
            Xamarin.Forms.Forms.Context.StartActivity(new Intent(Android.Provider.Settings.ActionSettings));
        }


    }
}
