/*
 * Declares a platform service for tracking states, pages and actions, each passed an
 * ApplicationContext, with TrackPage taking either a string or an object. It also declares media
 * reporting: content settings with name, length, player and id, and play, stop and completion
 * calls, each given an offset.
 */
using System.Collections.Generic;
using EvriNia.DAL.Models;

namespace EvriNia.IDependencyServices
{
    public interface IADBMobileService
    {
        void TrackState(string state, IDictionary<string, object> content, ApplicationContext applicationContext);

        void TrackPage(string pageName, ApplicationContext applicationContext);

        void TrackPage(object pageName, ApplicationContext applicationContext);

        void TrackAction(string state, IDictionary<string, object> content, ApplicationContext applicationContext);

        void ContentSettingsWith(string name, double length, string playerName, string id);

        void PlayMedia(double offSet);

        void StopMedia(double offSet);

        void CompleteMedia(double offSet);
    }
}
