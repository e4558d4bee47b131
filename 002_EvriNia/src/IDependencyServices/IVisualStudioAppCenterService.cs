/*
 * Declares reporting calls: page reports and errors tagged with an ActivityType, activity and job
 * reports marked START or STOP, app info, backend results with an optional error description, and
 * startup reports, each carrying string-keyed details.
 */
using System;
using System.Collections.Generic;

namespace EvriNia.IDependencyServices
{
    public enum ActivityType
	{
		ERROR,
		EVENT,
		JOBERROR,
		JOBEVENT,
		SESSONERROR,
		SESSIONEVENT
	}

	public enum ActivityAction
	{
		START,
		STOP
	}

    public interface IVisualStudioAppCenterService
	{
		/// <summary>
		/// Callers that omit type get ActivityType.EVENT, while SendError below defaults to
		/// ActivityType.ERROR.
		/// </summary>
		void SendReport(string pageName, Dictionary<string, string> details, ActivityType type = ActivityType.EVENT);

		void SendActivityReport(string activityName, Dictionary<string, string> details, ActivityAction action);

		void SendJobReport(string jobName, Dictionary<string, string> details, ActivityAction action);

		void SendAppInfo(Dictionary<string, string> details);

		void SendBackendEvent(string pageName, string modelName, string resultCode, string errorDesc = null);

		void SendStartupReport(string activityName, Dictionary<string, string> details);

        void SendError(string pageName, Exception exception, Dictionary<string, string> details, ActivityType type = ActivityType.ERROR);
	}
}
