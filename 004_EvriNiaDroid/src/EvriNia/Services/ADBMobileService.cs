/*
 * Analytics dependency service built on the Adobe Mobile SDK. The constructor gives the SDK the
 * Android context and loads its configuration from a bundled JSON asset. TrackPage turns a page
 * name or type into a tracking constant and hands it to TrackState. TrackState and TrackAction add
 * shared context values (line type, subscription status, device type, network and session token),
 * turn every value into a string and send the hit. The media methods share one MediaSettings
 * object, which ContentSettingsWith must create first. Exceptions in the constructor and the
 * tracking methods are swallowed, so a failed hit is dropped silently.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using EvriNia.IDependencyServices;
using EvriNia.ViewModels;
using EvriNia.DAL.Models;
using Com.Adobe.Mobile;
using Config = Com.Adobe.Mobile.Config;
using Java.IO;
using Java.Lang;
using Org.Json;

[assembly: Xamarin.Forms.Dependency(typeof(EvriNia.Services.ADBMobileService))]
namespace EvriNia.Services
{
    public class ADBMobileService : IADBMobileService
    {

        /// <summary>
        /// Set by ContentSettingsWith. PlayMedia, StopMedia and CompleteMedia read its PlayerID
        /// outside any try block, so calling them first throws.
        /// </summary>
        MediaSettings content;

        public ADBMobileService()
        {
            //Inizializzo la mia config utilizzando il file json contenuto in resources

            try
            {
                // The context is set, debug logging turned off, and the JSON asset stream then
                // handed to the SDK to replace its configuration; any failure leaves the SDK
                // unconfigured with no error raised.
                Config.SetContext(Xamarin.Forms.Forms.Context);
                Config.DebugLogging = (Java.Lang.Boolean)false;               
				var assetManager = Xamarin.Forms.Forms.Context.Assets;
				System.IO.Stream open = assetManager.Open("ADBMobileConfigProduzione.json");
				Config.OverrideConfigStream(open);
            }
            catch (System.Exception ex)
            {

            }
        }


        public void TrackPage(string pageName, ApplicationContext applicationContext)
        {
            try
            {
                var trackname = GetTrackName(pageName);
                // GetTrackName never returns null; an unknown name yields an empty string, which
                // passes this check and is tracked as an empty state.
                if (trackname != null)
                {
                    this.TrackState(trackname, null, applicationContext);
                }              
            }
            catch (System.Exception ex)
            {

            }
        }

        public void TrackPage(object page, ApplicationContext applicationContext)
        {
            try
            {
                // A null page throws here, and the catch drops the hit.
                var trackname = GetTrackName(page.GetType());
                if (trackname != null)
                {
                    this.TrackState(trackname, null, applicationContext);
                }               
            }
            catch (System.Exception ex)
            {

            }
        }

        public void TrackState(string state, IDictionary<string, object> content, ApplicationContext applicationContext)
        {
            try
            {
                // A non-null dictionary from the caller gets the six keys added to it. Add throws
                // if a key is already present, for example when the same dictionary is passed
                // twice, and the catch then drops the whole hit.
                if (content == null)
                {
                    content = new Dictionary<string, object>();
                }

                // Line type "TIM" maps to "mobile" and anything else to "olo". An INACTIVE account
                // maps to "non abbonato"; otherwise StatoUtente "WEEKLY" gives the weekly label
                // and every other value the monthly one. A device type of "MOBILE" in upper case
                // gives "smartphone", and any other gives "tablet". A "Cellular" connection gives
                // "3g", and any other connection type gives "wifi".
                var tipoLinea = ViewModels.Constants.LineType.Equals("TIM") ? "mobile" : "olo";
                var devtype = ApplicationContext.DeviceType.ToString().ToUpper().Equals("MOBILE") ? "smartphone" : "tablet";
                var statoUtente = applicationContext.AccountStatus.Equals("INACTIVE") ? "non abbonato" : ViewModels.Constants.StatoUtente.Equals("WEEKLY") ? "abbonato settimanale" : "abbonato mensile";
                var deviceNetwork = ConnectionService.GetConnectionType().Equals("Cellular") ? "3g" : "wifi";





                content.Add("smartkid.server", "timsmartkid:app");
                content.Add("smartkid.statoutente", statoUtente);
                // The networktype key carries the line type, while devicenetwork carries the
                // connection kind.
                content.Add("smartkid.networktype", tipoLinea);
                content.Add("smartkid.devicenetwork", deviceNetwork);
                content.Add("smartkid.device", devtype);
                content.Add("smartkid.token", ViewModels.Constants.SessionID);

                Com.Adobe.Mobile.Analytics.TrackState(state, ConvertData(content));
            }
            catch (System.Exception ex)
            {

            }
        }

        /// <summary>
        /// Builds the same context values as TrackState but sends them as an action hit.
        /// </summary>
        public void TrackAction(string action, IDictionary<string, object> content, ApplicationContext applicationContext)
        {

            try
            {
                if (content == null)
                {
                    content = new Dictionary<string, object>();
                }

                var tipoLinea = ViewModels.Constants.LineType.Equals("TIM") ? "mobile" : "olo";
                var statoUtente = applicationContext.AccountStatus.Equals("INACTIVE") ? "non abbonato" : ViewModels.Constants.StatoUtente.Equals("WEEKLY") ? "abbonato settimanale" : "abbonato mensile";
                var devtype = ApplicationContext.DeviceType.ToString().ToUpper().Equals("MOBILE") ? "smartphone" : "tablet";
                var deviceNetwork = ConnectionService.GetConnectionType().Equals("Cellular") ? "3g" : "wifi";



                content.Add("smartkid.server", "timsmartkid:app");
                content.Add("smartkid.statoutente", statoUtente);
                content.Add("smartkid.networktype", tipoLinea);
                content.Add("smartkid.devicenetwork", deviceNetwork);
                content.Add("smartkid.device", devtype);
                content.Add("smartkid.token", ViewModels.Constants.SessionID);



                Com.Adobe.Mobile.Analytics.TrackAction(action, ConvertData(content));
            }
            catch (System.Exception ex)
            {

            }


        }

        private void AddContent(IDictionary<string, object> content)
        {
            content.Add("AppId", "");
        }

        public void ContentSettingsWith(string name, double length, string playerName, string id)
        {
            // Replaces any earlier settings; the media calls below then use the new PlayerID.
            content = Com.Adobe.Mobile.Media.SettingsWith(name,length,playerName,id);
        }

        public void PlayMedia(double offSet)
        {
            Com.Adobe.Mobile.Media.Play(content.PlayerID,offSet);
        }

        public void StopMedia(double offSet)
        {
            Com.Adobe.Mobile.Media.Stop(content.PlayerID, offSet);
        }

        public void CompleteMedia(double offSet)
        {
            Com.Adobe.Mobile.Media.Complete(content.PlayerID, offSet);
        }

        /// <summary>
        /// Each value is turned into a string with ToString and passed as a Java object through
        /// Xamarin's string conversion. A null value throws, and the calling tracking method's
        /// catch drops the hit. Null input returns null.
        /// </summary>
        IDictionary<string, Java.Lang.Object> ConvertData(IDictionary<string, object> content)
        {


            if (content != null)
            {

                IDictionary<string, Java.Lang.Object> DataDiction = new Dictionary<string, Java.Lang.Object>();

                foreach (string key in content.Keys)

                {
                    object value;
                    content.TryGetValue(key, out value);
                    DataDiction.Add(key, value.ToString());

                }
                return DataDiction;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Removes every "Mobile" from the name and appends "ViewModel", so "LoginPageMobile"
        /// becomes "LoginPageViewModel" and maps to LOGIN. Unmatched names return an empty string,
        /// and a null name throws inside TrackPage's try.
        /// </summary>
        private string GetTrackName(string viewName)
        {
            viewName=viewName.Replace("Mobile", "");
            viewName += "ViewModel";
            switch (viewName)
            {
                case "CategoryDetailPageViewModel":
                    return Constants.CATEGORY;
                case "ContentDetailPageViewModel":
                    return Constants.CONTENT_PAGE;
                case "CreateProfilePageViewModel":
                    return Constants.CREATEPROFILE;
                // Both profile-creation pages report under the same constant.
                case "CreateSiblingProfilePageViewModel":
                    return Constants.CREATEPROFILE;
                case "DisclaimerPageViewModel":
                    return Constants.DISCLAIMER;
                case "HomePrevPageViewModel":
                    return Constants.HOME;
                case "LoginPageViewModel":
                    return Constants.LOGIN;
                case "MediaPlayerPageViewModel":
                    return Constants.MEDIAPLAYER;
                case "PinRegisterationPageViewModel":
                    return Constants.PINREGISTER;
                case "ProfileManagePageViewModel":
                    return Constants.MANAGE_PROFILE;
                case "SearchPageViewModel":
                    return Constants.SEARCH;
                case "SetTimeLimitPageViewModel":
                    return Constants.SETPAGELIMIT;
                case "SleepPageViewModel":
                    return Constants.SLEEP;
                case "TutorialPageViewModel":
                    return Constants.TUTORIAL;
                case "TutorialPrePageViewModel":
                    return Constants.TUTORIAL_INTRO;
                case "WelcomePageViewModel":
                    return Constants.WELCOME;
                case "WhoAreYouProfilePageViewModel":
                    return Constants.WHOAREYOU;
                case "InAppPurchaseDetailPageViewModel":
                    return Constants.INAPPSUBSCRIPTIONDETAIL_PAGE;
                case "InAppSubscriptionPageViewModel":
                    return Constants.INAPPSUBSCRIPTION_PAGE;
                default:
                    return "";
            }
        }


        /// <summary>
        /// Matches the type's short name exactly, without stripping "Mobile", so only a type named
        /// like "LoginPageViewModel" maps to a constant.
        /// </summary>
        private string GetTrackName(Type type)
        {
            switch (type.Name)
            {
                case "CategoryDetailPageViewModel":
                    return Constants.CATEGORY;
                case "ContentDetailPageViewModel":
                    return Constants.CONTENT_PAGE;
                case "CreateProfilePageViewModel":
                    return Constants.CREATEPROFILE;
                case "CreateSiblingProfilePageViewModel":
                    return Constants.CREATEPROFILE;
                case "DisclaimerPageViewModel":
                    return Constants.DISCLAIMER;
                case "HomePrevPageViewModel":
                    return Constants.HOME;
                case "LoginPageViewModel":
                    return Constants.LOGIN;
                case "MediaPlayerPageViewModel":
                    return Constants.MEDIAPLAYER;
                case "PinRegisterationPageViewModel":
                    return Constants.PINREGISTER;
                case "ProfileManagePageViewModel":
                    return Constants.MANAGE_PROFILE;
                case "SearchPageViewModel":
                    return Constants.SEARCH;
                case "SetTimeLimitPageViewModel":
                    return Constants.SETPAGELIMIT;
                case "SleepPageViewModel":
                    return Constants.SLEEP;
                case "TutorialPageViewModel":
                    return Constants.TUTORIAL;
                case "TutorialPrePageViewModel":
                    return Constants.TUTORIAL_INTRO;
                case "WelcomePageViewModel":
                    return Constants.WELCOME;
                case "WhoAreYouProfilePageViewModel":
                    return Constants.WHOAREYOU;
                case "InAppPurchaseDetailPageViewModel":
                    return Constants.INAPPSUBSCRIPTIONDETAIL_PAGE;
                case "InAppSubscriptionPageViewModel":
                    return Constants.INAPPSUBSCRIPTION_PAGE;
                default:
                    return "";
            }
        }
    }
}
