// Stand-in for Visual Studio App Center's SDK (Microsoft.AppCenter, .Analytics, .Crashes, .Push; not
// served): there is no App Center service here, so events and errors go to the device's log, and a push
// notification arrives only when the push service's part (a test) delivers one.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Util;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static bool Configured { get; private set; }

        public static void Start(string appSecret, params Type[] services)
        {
            Configured = true;
            Log.Info("AppCenter", "started with " + string.Join(", ", services.Select(s => s.Name)));
        }

        /// <summary>A new process of the app: the SDK is not started and no handler is attached.</summary>
        internal static void NewProcess()
        {
            Configured = false;
            Push.Push.NewProcess();
        }

        internal static string Format(IDictionary<string, string> properties)
            => properties == null ? "" : " {" + string.Join(", ", properties.Select(p => p.Key + "=" + p.Value)) + "}";
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
            => Log.Info("AppCenterAnalytics", name + AppCenter.Format(properties));
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
            => Log.Error("AppCenterCrashes", exception + AppCenter.Format(properties));
    }
}

namespace Microsoft.AppCenter.Push
{
    public class PushNotificationReceivedEventArgs : EventArgs
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public IDictionary<string, string> CustomData { get; set; }
    }

    public static class Push
    {
        public static event EventHandler<PushNotificationReceivedEventArgs> PushNotificationReceived;

        /// <summary>
        /// A notification arriving from App Center's push service: handed to the app's handlers.
        /// </summary>
        public static void Deliver(string title, string message, IDictionary<string, string> customData)
            => PushNotificationReceived?.Invoke(null, new PushNotificationReceivedEventArgs { Title = title, Message = message, CustomData = customData });

        internal static void NewProcess() => PushNotificationReceived = null;

        /// <summary>No notification has launched the app: nothing is raised.</summary>
        public static void CheckLaunchedFromNotification(Activity activity, Intent intent) { }
    }
}
