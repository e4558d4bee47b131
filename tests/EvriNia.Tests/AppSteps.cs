using System;
using System.Linq;
using AndroidStandIn;
using Xunit;

namespace EvriNia.Tests
{
    /// <summary>
    /// What a user does on the device, by the words on the screen rather than by number.
    /// </summary>
    public static class AppSteps
    {
        /// <summary>A device with the app launched and settled on its first screen.</summary>
        public static VirtualDevice Started(string idiom = "tablet", string dataFolder = null, Action<VirtualDevice> beforeLaunch = null)
        {
            var device = new VirtualDevice(idiom, dataFolder);
            beforeLaunch?.Invoke(device);
            device.Launch();
            device.WaitFor(screen => !screen.Contains("ExtendedSplash"));
            device.Settle();
            return device;
        }

        public static VirtualDevice.Shown Element(this VirtualDevice device, string words, string kind = null)
        {
            device.Show();
            var found = device.Elements.LastOrDefault(e => e.Words.Contains(words) && (kind == null || e.Kind == kind) && (e.Tap != null || e.Type != null));
            Assert.True(found != null, "no \"" + words + "\" on the screen:\n" + device.Show());
            return found;
        }

        /// <summary>Taps the element showing these words, and lets the app act on it.</summary>
        public static string TapOn(this VirtualDevice device, string words, string kind = null)
            => device.Run("tap " + device.Element(words, kind).Number);

        /// <summary>
        /// Taps the native view a renderer tagged with this content or profile id (the tile's
        /// button or picture), so that the renderer's own click handler runs.
        /// </summary>
        public static string TapTagged(this VirtualDevice device, string id)
        {
            device.Show();
            var found = device.Elements.FirstOrDefault(e => e.Tap != null && e.Native != null && ((string)e.Native.Tag?.ToString() ?? "").Split(',')[0] == id);
            Assert.True(found != null, "no view tagged " + id + " on the screen:\n" + device.Show());
            return device.Run("tap " + found.Number);
        }

        /// <summary>Types into the field showing these words (its text or placeholder).</summary>
        public static string TypeInto(this VirtualDevice device, string words, string text)
            => device.Run("type " + device.Element(words, "entry").Number + " " + text);

        /// <summary>A fresh install's first screens: the terms, then the privacy notice, accepted.</summary>
        public static void PassDisclaimer(this VirtualDevice device, string idiom = "tablet")
        {
            device.On(idiom == "phone" ? "DisclaimerMobilePage" : "DisclaimerPage");
            device.TapOn("Accetto le condizioni");
            device.TapOn("Accetto l'informativa");
        }

        /// <summary>
        /// Identification on the overlay that asks who is there: the number, then the code the
        /// server's SMS brought. Gives the account the server holds for the number.
        /// </summary>
        public static string Identify(this VirtualDevice device, ContentApiFixture api, string number = null)
        {
            number = number ?? api.NewNumber();
            device.TypeInto("numero di telefono", number);
            device.TapOn("Invia codice");
            device.TypeInto("Inserisci il codice", api.SmsCode("0039" + number));
            device.TapOn("Verifica");
            return api.State.AccountIdOf("0039" + number);
        }

        /// <summary>Runs the app until the page on top is the one named.</summary>
        public static string On(this VirtualDevice device, string page)
        {
            Assert.True(device.WaitFor(screen => screen.Split('\n')[0].EndsWith("> " + page) || screen.Split('\n')[0].Contains("> " + page + " ")), "not on " + page + ":\n" + device.Show());
            device.Settle();
            return device.Show();
        }

        /// <summary>The device's airplane mode (what the app's connectivity plugin sees), also before the app starts.</summary>
        public static void Airplane(this VirtualDevice device, bool on)
            => ((dynamic)device.TypeOf("Plugin.Connectivity.CrossConnectivity", "Plugins").GetProperty("Current").GetValue(null)).AirplaneMode = on;
    }
}
