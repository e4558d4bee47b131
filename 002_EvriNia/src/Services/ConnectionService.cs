/*
 * Static wrappers over the Connectivity plugin that report whether the device is online and the
 * name of its first connection type.
 */
using System.Linq;
using Plugin.Connectivity;
using Xamarin.Forms;

namespace EvriNia.Services
{
    public static class ConnectionService
    {
        public static bool CheckConection()
        {
            return CrossConnectivity.Current.IsConnected;
        }

        public static string GetConnectionType()
        {
            // If no types are listed, FirstOrDefault yields the enum's default value, and that
            // name is returned.
            return CrossConnectivity.Current.ConnectionTypes.FirstOrDefault().ToString();
        }
    }
}
