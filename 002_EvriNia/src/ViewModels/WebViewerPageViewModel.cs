/*
 * Shows a web page whose URL, and optional game content id and title, arrive as navigation
 * parameters. OnNavigatedTo reads those parameters, subscribes to the sleep event on platforms
 * other than iOS, picks the title and background colour from the URL text, starts loading a day or
 * night background without waiting for it, sends analytics and initialises usage tracking.
 * OnNavigatedFrom unsubscribes and stops the activity and job reports. The background depends on
 * the local clock, the device type, the landscape flag and AppContext.Configuration, which is
 * fetched when it is missing.
 */
using System;
using Prism.Navigation;
using System.Threading.Tasks;
using System.Diagnostics;
using Xamarin.Forms;
using Prism.Commands;
using EvriNia.Views;
using EvriNia.DAL;
using EvriNia.DAL.Models;
using System.Linq;
using Newtonsoft.Json.Linq;
using EvriNia.Utilities;
using EvriNia.IDependencyServices;
using System.Collections.Generic;
using Plugin.Connectivity.Abstractions;
using Plugin.Connectivity;

namespace EvriNia.ViewModels
{
    public class WebViewerPageViewModel : BaseViewModel
    {
        #region Fields
        string _url;
        string backGroundColor;
        private string _backgroundImageURL;
        private string _backgroundImage;
        private string _pageTitle;

        /// <summary>
        /// The size and visibility fields start at 0 and false; the constructor sets them
        /// explicitly through their properties.
        /// </summary>
        private int widthRequest;
        private int heightRequest;
        private bool isVisible;
        /// <summary>
        /// Content id of the game being shown. It is read by analytics and usage tracking, and its
        /// property raises no change notification.
        /// </summary>
        string _contentId;
        private string contentTitle;

        public INavigationService _navigationService;

        public string Url 
        {
            get
            {
                return _url;
            }
            set
            {
                SetProperty(ref _url, value, "Url");
            }
        }

        public string BackGroundColor {
            get
            {
                return backGroundColor;
            }
            set
            {
                SetProperty(ref backGroundColor, value, "BackGroundColor");
            }
        }
        public string BackgroundImageURL {
            get
            {
                return _backgroundImageURL;
            }
            set
            {
                SetProperty(ref _backgroundImageURL, value, "BackgroundImageURL");
            }
        }

        public string BackgroundImage
        {
            get
            {
                return _backgroundImage;
            }
            set
            {
                SetProperty(ref _backgroundImage, value, "BackgroundImage");
            }
        }

        public string PageTitle {
            get
            {
                return _pageTitle;
            }
            set
            {
                SetProperty(ref _pageTitle, value, "PageTitle");
            }
        }

        public string ContentTitle
        {
            get
            {
                return contentTitle;
            }
            set
            {
                SetProperty(ref contentTitle, value, "ContentTitle");
            }
        }

        private bool isDayVisible;
        private string _backgroundMaskImage;
        private bool isNightVisible;
        private bool isLandscapeModeOn;

        #endregion
        #region Properties
        public ITelecomVASAPI Service { get; set; }

        /// <summary>
        /// Raises the change notification on every set, even when the value is unchanged.
        /// </summary>
        public bool IsDayVisible
        {
            get { return isDayVisible; }
            set
            {
                isDayVisible = value;
                OnPropertyChanged("IsDayVisible");
            }
        }

        public string BackgroundMaskImage
        {
            get
            {
                return _backgroundMaskImage;
            }
            set
            {
                SetProperty(ref _backgroundMaskImage, value, "BackgroundMaskImage");
            }
        }

        public bool IsNightVisible
        {
            get { return isNightVisible; }
            set
            {
                isNightVisible = value;
                OnPropertyChanged("IsNightVisible");
            }
        }

        /// <summary>
        /// Plain property with no notification; only OnNavigatedTo sets it, from the "ContentID"
        /// parameter.
        /// </summary>
        public string contentID
        {
            get { return _contentId; }
            set { _contentId = value; }
        }

        public int HeightRequest { get 
            {
                return heightRequest;
            }
            set
            {
                SetProperty(ref heightRequest, value, "HeightRequest");
            } }

        public int WidthRequest { get
            {
                return widthRequest;
            }
            set
            {
                SetProperty(ref widthRequest, value, "WidthRequest");
            } }

        public bool IsVisible { get
            {
                return isVisible;
            }
            set
            {
                SetProperty(ref isVisible, value, "IsVisible");
            } }
        /// <summary>
        /// Read through its field by GetBackgroundURL to choose between landscape and portrait
        /// background entries.
        /// </summary>
        public bool IsLandscapeModeOn
        {
            get
            {
                return isLandscapeModeOn;
            }
            set
            {
                SetProperty(ref isLandscapeModeOn, value, "IsLandscapeModeOn");
            }
        }
        public DelegateCommand NavigateBackCommand { get; set; }
        private IVisualStudioAppCenterService AzureService { get; set; }

        public EvriNia.Utilities.IUsageTracking TrackingUtilService { get; set; }
        #endregion
        #region Ctor
        /// <summary>
        /// Everything needed later by OnNavigatedTo and the background loader is injected and
        /// stored here.
        /// </summary>
        public WebViewerPageViewModel(INavigationService navigationService, ITelecomVASAPI telecomVASAPI, IVisualStudioAppCenterService azureService, EvriNia.Utilities.IUsageTracking TrackingUtil) : base(navigationService)
        {
            _navigationService = navigationService;
            NavigateBackCommand = new DelegateCommand(NavigateBack);            
            AzureService = azureService;
            Service = telecomVASAPI;
            TrackingUtilService = TrackingUtil;
            WidthRequest = 0;
            HeightRequest = 0;
            IsVisible = false;
        }
        #endregion
        #region Methods
        /// <summary>
        /// Sets the local day or night assets first, then overwrites BackgroundImageURL from the
        /// configuration's background list. Any exception is reported as an error plus a backend KO
        /// event rather than rethrown.
        /// </summary>
        public async Task GetBackgroundURL()
        {
            try
            {
                // When no configuration is cached it is fetched and stored without checking
                // Resultcode, after the backend outcome has been reported.
                if (AppContext.Configuration == null)
                {
                    var configModel = await Service.AppConfig.PostAsync(Constants.Platform, Constants.appVersion.Replace(".", "-"));

                    //Back End
                    AzureService.SendBackendEvent(Constants.HOME, "AppConfig", configModel.Resultcode, configModel.Message);
                    AppContext.Configuration = configModel.Config;
                }

                var t = DateTime.Now.TimeOfDay;
                string backgroundtype = string.Empty;

                // Hours from 8 through 19 count as day. For example, 19:45 gives Hours 19, so
                // "day"; 20:00 and 07:59 give "night".
                if (t.Hours < 20 && t.Hours >= 8)
                {
                    backgroundtype = "day";
                }
                else
                {
                    backgroundtype = "night";

                }

                // The visibility flags switch the view between day and night, and the local images
                // are chosen by device type.
                if (backgroundtype.Equals("day"))
                {
                    IsDayVisible = true;
                    IsNightVisible = false;
                    BackgroundMaskImage = "homedayimage.png";
                    if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Tablet)
                    {
                        BackgroundImage = "HomePageBgd.png";
                    }
                    else
                    {
                        BackgroundImage = "bgfielddaymobile.png";
                    }

                }
                else
                {
                    IsDayVisible = false;
                    IsNightVisible = true;
                    BackgroundMaskImage = "homenightimage.png";
                    if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Tablet)
                    {
                        BackgroundImage = "bgTabNight.png";

                    }
                    else
                    {
                        BackgroundImage = "bgmobilenight.png.png";

                    }
                }
                // Every matching entry overwrites the previous one, so the last match in the list
                // wins. If nothing matches, BackgroundImageURL keeps whatever value it already
                // had.
                foreach (var item in AppContext.Configuration.Background)
                {
                    // The tablet and other branches apply the same test. Only orientation and
                    // time of day decide the remote URL.
                    if (isLandscapeModeOn)
                    {
                        if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Tablet)
                        {
                            if (item.Timeofday.Equals(backgroundtype) && item.Type.Equals("landscape"))
                            {
                                // The screen width is appended as a query parameter; with
                                // App.ScreenWidth 1080 the entry URL becomes that URL followed by
                                // "?width=1080".
                                BackgroundImageURL = item.Url + "?width=" + App.ScreenWidth.ToString();
                            }
                        }
                        else
                        {
                            if (item.Timeofday.Equals(backgroundtype) && item.Type.Equals("landscape"))
                            {
                                BackgroundImageURL = item.Url + "?width=" + App.ScreenWidth.ToString();
                            }
                        }
                    }
                    else
                    {
                        if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Tablet)
                        {
                            if (item.Timeofday.Equals(backgroundtype) && item.Type.Equals("portrait"))
                            {
                                BackgroundImageURL = item.Url + "?width=" + App.ScreenWidth.ToString();
                            }
                        }
                        else
                        {
                            if (item.Timeofday.Equals(backgroundtype) && item.Type.Equals("portrait"))
                            {
                                BackgroundImageURL = item.Url + "?width=" + App.ScreenWidth.ToString();
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                /////Error
                AzureService.SendError(Constants.WEBVIEWER_PAGE, ex, new Dictionary<string, string> { { "Exception", ex.Message }, { "StackTrace", ex.StackTrace } }, ActivityType.ERROR);

                //////BackEnd
                AzureService.SendReport(Constants.BACKENDRESPONS, new Dictionary<string, string> {
                        { "PageId", Constants.HOME},
                        { "EventType", Constants.BACKENDRESPONS},
                        { "Status", "KO"},
                        { "ReturnCode", ex.Message},
                        { "System", "Backend"},
                        { "Functionality", "getBackground"}
                     }, ActivityType.EVENT);
            }
        }

        /// <summary>
        /// The sleep event handler sends the user to the sleep page. A content-play event is
        /// reported only when a content id was passed in.
        /// </summary>
        public void Subscribe()
        {
            eventAggregator.GetEvent<SleepPageSelectionEvent>().Subscribe(NavigationForSleep);

            if (!string.IsNullOrEmpty(contentID))
            {
                //Event For Analytics.
                AzureService.SendReport(Constants.CONTENTPLAY, new Dictionary<string, string> {
                    { "PageId", Constants.GAME},
                    { "EventType", Constants.CONTENTPLAY },
                    { "ContentId", contentID.ToString()},
                    { "ContentName", contentTitle},
                    { "ContentType",Constants.GAMETYPE },
                    { "Bookmark",string.Empty},
                 }, ActivityType.EVENT);
            }
        }

        /// <summary>
        /// The event payload is ignored; it always navigates to the sleep page with empty
        /// parameters.
        /// </summary>
        private void NavigationForSleep(string obj)
        {

            NavigateToPage(Constants.SLEEP_PAGE, new NavigationParameters { });
        }

        /// <summary>
        /// Mirrors Subscribe, detaching the sleep handler and reporting content stop when a content
        /// id is present. It is called from OnNavigatedFrom on every platform, iOS included.
        /// </summary>
        public void UnSubscribe()
        {
            eventAggregator.GetEvent<SleepPageSelectionEvent>().Unsubscribe(NavigationForSleep);

            if (!string.IsNullOrEmpty(contentID))
            {
                //Event For Analytics.
                AzureService.SendReport(Constants.CONTENTSTOP, new Dictionary<string, string> {
                    { "PageId", Constants.GAME},
                    { "EventType", Constants.CONTENTSTOP },
                    { "ContentId", contentID.ToString()},
                    { "ContentName", contentTitle},
                    { "ContentType",Constants.GAMETYPE },
                    { "Bookmark",string.Empty},
                 }, ActivityType.EVENT);
            }
        }

        private void NavigateBack()
        {
            _navigationService.GoBack(null, null, true);
        }
        #region Overrides

        /// <summary>
        /// Leaving the page ends the subscription and closes the WebViewerPage activity and job
        /// reports.
        /// </summary>
        public override void OnNavigatedFrom(NavigationParameters parameters)
        {
            UnSubscribe();
            AzureService.SendActivityReport("WebViewerPage", null, ActivityAction.STOP);
            AzureService.SendJobReport("WebViewerPage", null, ActivityAction.STOP);
        }

        public override void OnNavigatedTo(NavigationParameters parameters)
        {
            #region Url
            // Keys are matched exactly and case-sensitively, and null values are skipped.
            // ContentTitle feeds both the analytics field and the visible title.
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                if (parameter.Key.Equals("Url"))
                {
                    if (parameter.Value != null)
                    {
                        Url = parameter.Value.ToString();
                    }
                }
                if (parameter.Key.Equals("ContentID"))
                {
                    if (parameter.Value != null)
                        contentID = parameter.Value.ToString();
                }
                if (parameter.Key.Equals("ContentTitle"))
                {
                    if (parameter.Value != null)
                    {
                        contentTitle = parameter.Value.ToString();
                        PageTitle = Convert.ToString(parameter.Value);
                    }
                }
            }

            // Subscription, and with it the content-play report, is skipped on iOS.
            if (Device.RuntimePlatform != Device.iOS)
            {
                Subscribe();

            }

            #endregion
            // Terms and privacy pages get a white background and a fixed title;
            // "termsandcondition" is checked first. Any other URL is treated as a game: black
            // background and an Adobe start-of-playback action.
            if (Url.Contains("termsandcondition"))
            {
                BackGroundColor = "White";
                PageTitle = "Termini e Condizioni";
            }
            else if (Url.Contains("privacy"))
            {
                PageTitle = "T&C Privacy";
                BackGroundColor = "White";
            }
            else
            {
                BackGroundColor = "Black";
                // Adobe
                string contentname = contentTitle + " - contentid " + contentID;
                ADBMobileService.TrackAction(Constants.INIZIORIPRODUZIONE, new Dictionary<string, object>
            {
                {"smartkid.categoria","gioco"},
                {"smartkid.contenuto", contentname},{"smartkid.contentid",contentID}
            }, AppContext);
            }
            // Not awaited, so navigation continues while the configuration and background load.
            // The empty continuation runs only if the task faults, which keeps the exception
            // observed.
            GetBackgroundURL().ContinueWith(task => { }, TaskContinuationOptions.OnlyOnFaulted);
            #region Analytics - WebViewer
            string previousPage = string.Empty;
            if (parameters != null && parameters.ContainsKey(Constants.PREVIOUSPAGE))
            {
                previousPage = parameters[Constants.PREVIOUSPAGE].ToString();
            }
            if (!string.IsNullOrEmpty(previousPage))
            {
                // The START reports are sent only when a previous page was passed and it is
                // neither the disclaimer nor profile management. Each START report is paired with
                // a STOP report in OnNavigatedFrom.
                if (!previousPage.Equals(Constants.DISCLAIMER_PAGE) && !previousPage.Equals(Constants.PROFILEMANAGEMENT_PAGE))
                {
                    AzureService.SendActivityReport(Constants.GAME, new Dictionary<string, string> { {Constants.PREVIOUSPAGE, previousPage },
                        {"URL",Url}
                    }, ActivityAction.START);
                    AzureService.SendJobReport(Constants.GAME, new Dictionary<string, string> {
                        {"URL",Url}
                    }, ActivityAction.START);
                }
            }
            #endregion
            // Usage tracking is started again on every arrival, tagged with the content id, the
            // profile id and the "Game" type.
            TrackingUtilService.Initialize(System.Convert.ToString(contentID), System.Convert.ToString(AppContext.ProfileId), AppContext.Id,"Game");
        }
        #endregion
        #endregion
    }
}
