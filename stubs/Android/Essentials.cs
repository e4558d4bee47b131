// Stand-in for Xamarin.Essentials' SecureStorage on Android (the served package throws on this platform):
// values are kept, as on a device, in a shared preferences file of the app; here they are not encrypted
// (there is no Android keystore).
using System.Threading.Tasks;
using Android.App;
using Android.Content;

namespace Xamarin.Essentials
{
    public static class SecureStorage
    {
        static ISharedPreferences Store => Application.Context.GetSharedPreferences(Application.Context.PackageName + ".xamarinessentials", FileCreationMode.Private);

        public static Task SetAsync(string key, string value)
        {
            Store.Edit().PutString(key, value).Apply();
            return Task.CompletedTask;
        }

        public static Task<string> GetAsync(string key) => Task.FromResult(Store.GetString(key, null));
    }
}
