// Stand-in for the Adobe Mobile Services SDK's Android binding (Com.Adobe.Mobile; not served): there is no
// Adobe collection server here, so the configuration is read from the stream the app gives and the tracked
// states, actions and media events go to the device's log.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Util;

namespace Com.Adobe.Mobile
{
    public static class Config
    {
        public static Java.Lang.Boolean DebugLogging { get; set; }

        internal static string Configuration { get; private set; }

        /// <summary>
        /// Here the context is dropped, whereas the Adobe SDK keeps it for its later calls.
        /// </summary>
        public static void SetContext(Context context) { }

        public static void OverrideConfigStream(Stream configInput)
        {
            using (var reader = new StreamReader(configInput))
                Configuration = reader.ReadToEnd();
        }

        public static void CollectLifecycleData(Activity activity) => Log.Info("ADBMobile", "lifecycle: collect");

        public static void PauseCollectingLifecycleData() => Log.Info("ADBMobile", "lifecycle: pause");
    }

    public static class Analytics
    {
        public static void TrackState(string state, IDictionary<string, Java.Lang.Object> contextData) => Log.Info("ADBMobile", "state " + state + Format(contextData));

        public static void TrackAction(string action, IDictionary<string, Java.Lang.Object> contextData) => Log.Info("ADBMobile", "action " + action + Format(contextData));

        public static void ProcessReferrer(Context context, Intent intent) => Log.Info("ADBMobile", "referrer " + intent.GetStringExtra("referrer"));

        static string Format(IDictionary<string, Java.Lang.Object> data)
            => data == null ? "" : " {" + string.Join(", ", data.Select(d => d.Key + "=" + d.Value)) + "}";
    }

    public class MediaSettings : Java.Lang.Object
    {
        public string PlayerID { get; set; }
    }

    public static class Media
    {
        /// <summary>
        /// Only the player id is kept here. The Adobe SDK also stores the name, length and player
        /// name in the settings.
        /// </summary>
        public static MediaSettings SettingsWith(string name, double length, string playerName, string playerID)
            => new MediaSettings { PlayerID = playerID };

        public static void Play(string name, double offset) => Log.Info("ADBMobile", "media play " + name + " at " + offset);

        public static void Stop(string name, double offset) => Log.Info("ADBMobile", "media stop " + name + " at " + offset);

        public static void Complete(string name, double offset) => Log.Info("ADBMobile", "media complete " + name + " at " + offset);
    }
}
