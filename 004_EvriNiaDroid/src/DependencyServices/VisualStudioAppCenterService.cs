/*
 * Each call becomes exactly one App Center call: the report methods call Analytics.TrackEvent, and
 * SendError calls Crashes.TrackError. Where a key has to be added, With copies the caller's
 * details first, so the caller's dictionary stays as it was and null details still give a property
 * set. SendAppInfo and SendStartupReport pass details on exactly as given, and SendBackendEvent
 * builds its own dictionary.
 */
using System;
using System.Collections.Generic;
using EvriNia.Droid.DependencyServices;
using EvriNia.IDependencyServices;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

[assembly: Xamarin.Forms.Dependency(typeof(VisualStudioAppCenterService))]
namespace EvriNia.Droid.DependencyServices
{
    /// <summary>
    /// Sends reports as App Center Analytics events and errors as App Center Crashes errors; the
    /// name of the page, activity or job is the event name and the details its properties.
    /// </summary>
    public class VisualStudioAppCenterService : IVisualStudioAppCenterService
    {
        public void SendReport(string pageName, Dictionary<string, string> details, ActivityType type = ActivityType.EVENT)
        {
            // For example, details {"Id":"5"} with type EVENT are sent as
            // {"Id":"5","Type":"EVENT"}, because the enum's ToString gives the member name.
            Analytics.TrackEvent(pageName, With(details, "Type", type.ToString()));
        }

        public void SendActivityReport(string activityName, Dictionary<string, string> details, ActivityAction action)
        {
            // An "Action" key already present in details is replaced by the action passed in.
            Analytics.TrackEvent(activityName, With(details, "Action", action.ToString()));
        }

        public void SendJobReport(string jobName, Dictionary<string, string> details, ActivityAction action)
        {
            Analytics.TrackEvent(jobName, With(details, "Action", action.ToString()));
        }

        public void SendAppInfo(Dictionary<string, string> details)
        {
            // The event name is always "AppInfo", and no key is added to the details.
            Analytics.TrackEvent("AppInfo", details);
        }

        public void SendBackendEvent(string pageName, string modelName, string resultCode, string errorDesc = null)
        {
            var details = new Dictionary<string, string>() { { "Model", modelName }, { "ResultCode", resultCode } };
            // ErrorDesc is left out only when it is null; an empty description is still sent.
            if (errorDesc != null)
            {
                details.Add("ErrorDesc", errorDesc);
            }
            Analytics.TrackEvent(pageName, details);
        }

        public void SendStartupReport(string activityName, Dictionary<string, string> details)
        {
            Analytics.TrackEvent(activityName, details);
        }

        public void SendError(string pageName, Exception exception, Dictionary<string, string> details, ActivityType type = ActivityType.ERROR)
        {
            var properties = With(details, "Page", pageName);
            // Type is written after Page, so both of them replace any same-named keys the caller
            // put in details.
            properties["Type"] = type.ToString();
            Crashes.TrackError(exception, properties);
        }

        static Dictionary<string, string> With(Dictionary<string, string> details, string key, string value)
        {
            // The copy keeps the caller's dictionary unchanged, and null details start an empty
            // set.
            var properties = details == null ? new Dictionary<string, string>() : new Dictionary<string, string>(details);
            // The indexer is used rather than Add, so an existing key is overwritten instead of
            // throwing.
            properties[key] = value;
            return properties;
        }
    }
}
