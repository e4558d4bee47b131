/*
 * Maps the orientation in the application context's current configuration onto the shared
 * DeviceOrientations enum, for Xamarin.Forms code that asks for it through the DependencyService.
 */
using Android.Content.Res;
using EvriNia.Droid.DependencyServices;
using EvriNia.IDependencyServices;

[assembly: Xamarin.Forms.Dependency(typeof(DeviceOrientation))]
namespace EvriNia.Droid.DependencyServices
{
    public class DeviceOrientation : IDeviceOrientation
    {
        /// <summary>
        /// The orientation of the screen as the configuration reports it.
        /// </summary>
        public DeviceOrientations GetOrientation()
        {
            switch (Android.App.Application.Context.Resources.Configuration.Orientation)
            {
                case Orientation.Landscape:
                    return DeviceOrientations.Landscape;
                case Orientation.Portrait:
                    return DeviceOrientations.Portrait;
                // Any other configuration value, such as Square or Undefined, reports Undefined.
                default:
                    return DeviceOrientations.Undefined;
            }
        }
    }
}
