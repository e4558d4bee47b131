/*
 * Drives the startup screen. On construction it checks connectivity, then LoadData restores the
 * saved ApplicationContext from disk, runs IP authentication, and fetches app configuration,
 * account details and page labels before routing to the next page. VerifyTimUser and
 * SetContextAfterIpAuth decide user type, Id and account status. GetAccountDetails merges server
 * account data and profiles into AppContext, and AutoNavigation picks the destination from the
 * resulting flags. The methods share AppContext and static Constants values such as UserID,
 * LineType, Platform and SessionID, so call order matters: VerifyTimUser must finish before
 * account details are fetched. When an update is flagged, SetUpdatePopUp fills the popup
 * properties instead of navigating, and on iOS a store login can later trigger a second
 * navigation.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using EvriNia.Services;
using EvriNia.ServiceImplemetation;
using EvriNia.Utilities;
using EvriNia.DAL;
using Xfx;
using EvriNia;
using EvriNia.DAL.Models;
using Xamarin.Forms;
using EvriNia.IDependencyServices;
using System.Linq;
using EvriNia.ViewModels.Common;
using EvriNia.ViewModels.Utilities;

namespace EvriNia.ViewModels
{
    public class ExtendedSplashPageViewModel : BaseViewModel
    {
        public INavigationService _navigationService;
        /// <summary>
        /// Backend client used for IP authentication, app config, account, labels and iOS
        /// subscription verification; assigned in Initialize.
        /// </summary>
        DAL.ITelecomVASAPI _service;
        public bool OverlayCaptureVisibility
        {
            get
            {
                return overlayCaptureVisibility;
            }
            set
            {
                SetProperty(ref overlayCaptureVisibility, value);
            }
        }

        private bool overlayCaptureVisibility;

        /// <summary>
        /// Reads and writes the persisted ApplicationContext; VerifyTimUser loads from it, while
        /// CheckIconProfile and CheckITunesSubscriptionOperation save to it.
        /// </summary>
        public SaveAndLoadService localDataService;
        public DelegateCommand AllertCommand;

        /// <summary>
        /// Backing field for the no-connection overlay, which the constructor shows when the first
        /// connectivity check fails.
        /// </summary>
        private bool isVisible;
        public bool IsVisible
        {
            get
            {
                return isVisible;
            }
            set
            {
                SetProperty(ref isVisible, value);
            }
        }

        private bool isLoading;
        public bool IsLoading
        {
            get
            {
                return isLoading;
            }
            set
            {
                SetProperty(ref isLoading, value);
            }
        }

        private bool isActivityVisible;
        public bool IsActivityVisible
        {
            get
            {
                return isActivityVisible;
            }
            set
            {
                SetProperty(ref isActivityVisible, value);
            }
        }

        /// <summary>
        /// Width and Height are set to the screen size only on the no-connection path, by writing
        /// these backing fields directly, so no change notification is raised for them.
        /// </summary>
        private int width;
        public int Width
        {
            get { return width; }
            set
            {
                SetProperty(ref width, value);
            }
        }
        private int height;
        public int Height
        {
            get { return height; }
            set
            {
                SetProperty(ref height, value);
            }
        }

        /// <summary>
        /// Used only by GetStoredProfile to read the stored active profile Id.
        /// </summary>
        private ISleepUtil _sleepUtil;
        public ISleepUtil SleepUtil
        {
            get
            {
                return _sleepUtil;
            }
            set
            {
                _sleepUtil = value;
            }
        }

        public IVisualStudioAppCenterService AzureService
        {
            get
            {
                return azureService;
            }
            set
            {
                azureService = value;
            }
        }

        /// <summary>
        /// Cleared by SetContextAfterIpAuth when the Id returned by IP authentication equals the
        /// one already in AppContext.
        /// </summary>
        bool _mustUpdateAccountDetails = true;

        private IVisualStudioAppCenterService azureService;

        /// <summary>
        /// Backing fields for the update popup; SetUpdatePopUp fills them from the versioning data
        /// returned by the app config call.
        /// </summary>
        private bool haveSecondButton;
        private bool isVisibleCustomPopUp;
        private string customPopUpPageDescr;
        private string customPopUpPageTitle;
        private string customPopUpurl;

        public bool HaveSecondButton
        {
            get
            {
                return haveSecondButton;
            }
            set
            {
                SetProperty(ref haveSecondButton, value);
            }
        }
        public bool IsVisibleCustomPopUp
        {
            get
            {
                return isVisibleCustomPopUp;
            }
            set
            {
                SetProperty(ref isVisibleCustomPopUp, value);
            }
        }
        public string CustomPopUpPageDescr
        {
            get
            {
                return customPopUpPageDescr;
            }
            set
            {
                SetProperty(ref customPopUpPageDescr, value);
            }
        }
        public string CustomPopUpPageTitle
        {
            get
            {
                return customPopUpPageTitle;
            }
            set
            {
                SetProperty(ref customPopUpPageTitle, value);
            }
        }
        public string UrlCustomPopUp
        {
            get
            {
                return customPopUpurl;
            }
            set
            {
                SetProperty(ref customPopUpurl, value);
            }
        }

        /// <summary>
        /// Callback invoked by LoadData after an update popup is prepared; when it is null,
        /// LoadData navigates with AutoNavigation instead.
        /// </summary>
        public Action showPopup;
        public Action ShowPopup
        {
            get
            {
                return showPopup;
            }
            set
            {
                SetProperty(ref showPopup, value);
            }
        }


        /// <summary>
        /// Dependencies are wired through Initialize before any report is sent, because the startup
        /// report below goes through AzureService, which Initialize assigns.
        /// </summary>
        public ExtendedSplashPageViewModel(INavigationService navigationService, DAL.ITelecomVASAPI iTelecomVASAPI, IEventAggregator eventAggregator, ISleepUtil sleepUtil, IVisualStudioAppCenterService azureServiceAPI)
                                          : base(navigationService, eventAggregator)
        {
            _navigationService = navigationService;
            Initialize(iTelecomVASAPI, sleepUtil, azureServiceAPI);

            //Sending start-up event   
            AzureService.SendStartupReport(Constants.STARTUP, new Dictionary<string, string> { { Constants.STARTUP, "Started Extended Spalsh" } });

            // When offline, the overlay is shown and loading is deferred into the callback handed
            // to CheckConnection; that callback swaps the overlay for the activity indicator and
            // then starts LoadData.
            if (!ConnectionService.CheckConection())
            {
                IsVisible = true;
                height = App.ScreenHeight;
                width = App.ScreenWidth;

                CheckConnection(() =>
                {
                    IsActivityVisible = true;
                    IsLoading = true;
                    IsVisible = false;
                    LoadData();
                });
            }
            else
            {
                // When online, the backing fields are set directly and LoadData is started without
                // awaiting, so the constructor returns while startup continues asynchronously.
                isActivityVisible = true;
                isLoading = true;
                LoadData();
            }
        }

        /// <summary>
        /// Creates a fresh ApplicationContext and SaveAndLoadService; AppContext is replaced later
        /// by the copy read from disk in VerifyTimUser, if one exists.
        /// </summary>
        public void Initialize(DAL.ITelecomVASAPI iTelecomVASAPI, ISleepUtil sleepUtil, IVisualStudioAppCenterService azureServiceAPI)
        {
            _service = iTelecomVASAPI;
            AppContext = new ApplicationContext();
            localDataService = new SaveAndLoadService();
            SleepUtil = sleepUtil;
            AzureService = azureServiceAPI;
        }

        /// <summary>
        /// Restores the saved context, runs IP authentication, and returns whether the user is
        /// recognised. LoadData ignores the returned value and awaits this only for its effects on
        /// AppContext and Constants.
        /// </summary>
        public async Task<bool> VerifyTimUser()
        {
            bool ipResult = false;
            try
            {
                AzureService.SendStartupReport(Constants.STARTUP, new Dictionary<string, string> { { Constants.STARTUP, "Loading Data From disk" } });
                ApplicationContext readedContext = await localDataService.LoadJsonAsync();
                AzureService.SendStartupReport(Constants.STARTUP, new Dictionary<string, string> { { Constants.STARTUP, "Finished Data From disk" } });

                // A null read leaves the context from Initialize in place, so neither UserID nor
                // the session number is set here.
                if (readedContext != null)
                {
                    AppContext = readedContext;

                    if (AppContext.UserID != null)
                    {
                        // The stored UserID is copied into the static Constants so later backend
                        // calls carry it; without a stored UserID the session is set as a number
                        // instead.
                        Constants.UserID = AppContext.UserID;
                    }
                    else
                    {
                        Constants.SetSessionAsNumber();
                    }
                    //Needed userID to be sent on all functions
                }

                AzureService.SendStartupReport(Constants.STARTUP, new Dictionary<string, string> { { Constants.STARTUP, "Calling IPAuth" } });
                // The authentication result is passed to SetContextAfterIpAuth, which updates
                // AppContext; its true/false outcome becomes ipResult.
                ipResult = await _service.IpAuthentication.PostAsync_func(null, null).ContinueWith(x => SetContextAfterIpAuth(x.Result));
                // Any non-empty Id with ActivationDate minus now below 30 days returns true here,
                // before the finishing report below is sent, whatever ipResult was.
                if (!string.IsNullOrEmpty(AppContext.Id) && AppContext.ActivationDate - DateTime.Now < TimeSpan.FromDays(30))
                {
                    return true;
                }
                AzureService.SendStartupReport(Constants.STARTUP, new Dictionary<string, string> { { Constants.STARTUP, "Finished IPAuth" } });
                return ipResult;
            }
            catch (Exception ex)
            {
                // Failures are reported as both an error and a KO backend event tagged
                // IpAuthentication, and the method then returns false.
                AzureService.SendError("ExtendedSplashPage", ex, new Dictionary<string, string> { { "Exception", ex.Message }, { "StackTrace", ex.StackTrace } }, ActivityType.ERROR);
                AzureService.SendReport(Constants.BACKENDRESPONS, new Dictionary<string, string> { { "PageId", "ExtendedSplashPage" }, { "EventType", Constants.BACKENDRESPONS }, { "Status", "KO" }, { "ReturnCode", ex.Message }, { "System", "Backend" }, { "Functionality", "IpAuthentication" } }, ActivityType.EVENT);

                // On Android, if the launcher mode service reports that its deactivate button is
                // shown, launcher mode is exited before returning false.
                if (Device.RuntimePlatform == "Android" && DependencyService.Get<ILauncherModeService>().ShowDeactiveButton())
                {
                    DependencyService.Get<ILauncherModeService>().ExitFromLauncherMode();
                }
                return false;
            }
        }

        /// <summary>
        /// Checks profile images after a profile merge. The index counts only non-default profiles,
        /// so the first non-default profile gets index 0 even if a default profile precedes it.
        /// </summary>
        async Task CheckIconProfile()
        {
            int indice = 0;
            foreach (var profile in AppContext.Profiles)
            {
                if (profile.IsDefault == false)
                {
                    // An empty or null image gets the placeholder for its index, and the context
                    // is saved after each change.
                    if (profile.Image == null || profile.Image == "")
                    {
                        setDefaultImageIfVoid(profile, indice);
                        localDataService.SaveJsonAsync(AppContext);
                    }
                    else if (!profile.Image.Contains("Whoprofile"))
                    {
                        var check = profile.Image;
                        if (!DependencyService.Get<ISaveAndLoad>().FileExists(check))
                        {
                            setDefaultImageIfVoid(profile, indice);
                            localDataService.SaveJsonAsync(AppContext);
                        }
                    }
                    indice++;
                }
            }
        }

        /// <summary>
        /// Maps an index to a placeholder image. Indexes 0, 1 and 2 give Whoprofile01, 02 and 03,
        /// and every higher index reuses Whoprofile03; for example, the fifth non-default profile
        /// (index 4) gets Whoprofile03.png.
        /// </summary>
        void setDefaultImageIfVoid(DAL.Models.Profile profile, int indice)
        {
            switch (indice)
            {
                case 0:
                    profile.Image = "Whoprofile01.png";
                    break;
                case 1:
                    profile.Image = "Whoprofile02.png";
                    break;
                case 2:
                    profile.Image = "Whoprofile03.png";
                    break;
                default:
                    profile.Image = "Whoprofile03.png";
                    break;
            }
        }

        /// <summary>
        /// Applies the IP authentication result to AppContext and returns true only for
        /// Constants.RESULT_OK. A null result returns false and changes nothing.
        /// </summary>
        bool SetContextAfterIpAuth(IpAuthenticationModel jsonResult)
        {
            if (jsonResult != null)
            {
                // For NON_TIM_MOBILE, a stored Id keeps its status unless ActivationDate lies more
                // than 30 days after the current time, in which case status becomes inactive and
                // AccountInfo is dropped; without an Id, status is simply inactive.
                if (jsonResult.Resultcode.Equals(Constants.NON_TIM_MOBILE))
                {
                    AppContext.UserType = ApplicationContext.USER_TYPE.NOT_TIM;

                    if (!string.IsNullOrEmpty(AppContext.Id))
                    {
                        if (AppContext.ActivationDate - DateTime.Now > TimeSpan.FromDays(30))
                        {
                            AppContext.AccountStatus = Constants.INACTIVE;
                            AppContext.AccountInfo = null;
                        }
                    }
                    else
                    {
                        AppContext.AccountStatus = Constants.INACTIVE;
                    }
                }
                else if (jsonResult.Resultcode.Equals(Constants.RESULT_OK))
                {
                    AppContext.UserType = ApplicationContext.USER_TYPE.TIM;
                    // The flag is cleared before Id is overwritten, because comparing afterwards
                    // would always match.
                    if (AppContext.Id == jsonResult.ID)
                    {
                        _mustUpdateAccountDetails = false;
                    }
                    AppContext.Id = jsonResult.ID;
                    if (!string.IsNullOrEmpty(AppContext.Id))
                    {
                        // UserID is derived from the Id by decrypting it with
                        // Crypto.CustomDecryptMSISDN, trimming it, then passing it through
                        // EncryptMd5Hash and then EncryptSha1Hash; the result is stored both in
                        // Constants and in AppContext.
                        Constants.UserID = Constants.EncryptSha1Hash(Constants.EncryptMd5Hash(Crypto.CustomDecryptMSISDN(AppContext.Id).Trim()));
                        AppContext.UserID = Constants.UserID;
                    }

                    // A successful authentication restarts the activation clock and marks the
                    // account active, which lets LoadData go on to fetch account details.
                    AppContext.ActivationDate = DateTime.Now;
                    AppContext.AccountStatus = Constants.ACTIVE;

                    //ADBMobile Evento Riconscimento
                    ADBMobileService.TrackAction(Constants.RICONOSCIMENTOUTENTEOK, new Dictionary<string, object>(), AppContext);

                    return true;
                }
                else
                {
                    // Any other result code is reported as KO, and status is set to inactive only
                    // if no status was stored before, so an earlier value survives.
                    AzureService.SendReport(Constants.BACKENDRESPONS, new Dictionary<string, string> { { "PageId", "ExtendedSplashPage" }, { "EventType", Constants.BACKENDRESPONS }, { "Status", "KO" }, { "ReturnCode", jsonResult.Message }, { "System", "Backend" }, { "Functionality", "getAccountDetails" } }, ActivityType.EVENT);

                    if (AppContext != null && AppContext.AccountStatus == null)
                    {
                        AppContext.AccountStatus = Constants.INACTIVE;
                    }

                }
            }
            return false;
        }

        /// <summary>
        /// Main startup sequence: session setup, telemetry info, user verification, app config,
        /// account details, labels, then either navigation or an update popup. Any exception is
        /// reported, and navigation does not happen on that run.
        /// </summary>
        public async Task LoadData()
        {
            string platform = string.Empty;
            IInAppPurchaseService InAppPurchaseService;
            //Retrives channel initial config

            try
            {
                //Set SessionID for the App
                Constants.SessionID = Guid.NewGuid().ToString();
                Constants.SetSessionAsNumber();

                if (Device.RuntimePlatform == "Android")
                {
                    platform = "Android";
                }
                else
                {
                    platform = "iOS";
                }



                Dictionary<string, string> info = new Dictionary<string, string>();

                //send App resolution
                info.Add("ScreenResolution", App.ScreenWidth.ToString() + " X " + App.ScreenHeight.ToString());

                // This classification runs before VerifyTimUser loads the saved context, so it
                // reflects the context built in Initialize. Ids longer than 15 characters, or
                // empty ones, count as ALTRO; for example, a 12-character Id is TIM.
                if (string.IsNullOrEmpty(AppContext.Id) || AppContext.Id.Length > 15)
                {
                    info.Add("UserType", "ALTRO");
                    info.Add("Subscription", AppContext.HasSubscription.ToString());
                    Constants.LineType = "ALTRO";
                }
                else
                {
                    info.Add("UserType", "TIM");
                    info.Add("Subscription", AppContext.HasSubscription.ToString());
                    Constants.LineType = "TIM";
                }

                Constants.Platform = platform;

                await VerifyTimUser();

                // The app version is sent with dots replaced by dashes; for example, 1.2.3 becomes
                // 1-2-3.
                var result = await _service.AppConfig.PostAsync(platform, Constants.appVersion.Replace(".", "-"));

                if (result != null)
                {
                    AppContext.Configuration = result.Config;

                    // Only the purchase list for the current platform is kept; Android takes
                    // SubscriptionTMPItems.
                    if (Device.RuntimePlatform == "iOS")
                    {
                        AppContext.PurchaseItemsiOS = result.PurchaseItemsiOS;
                    }
                    else if (Device.RuntimePlatform == "Android")
                    {
                        AppContext.PurchaseItemsAndroid = result.SubscriptionTMPItems;
                    }

                    AppContext.DRMinfo = result.DrmInformation;
                }

                AzureService.SendBackendEvent(Constants.EXTENDEDSPLASH, "AppConfig", result.Resultcode, result.Message);

                // Account details are fetched only for a non-empty Id with an active status. Here
                // an Id shorter than 15 characters is TIM and any other length is ALTRO, so an Id
                // of exactly 15 characters counts as ALTRO at this point.
                if (!string.IsNullOrEmpty(AppContext.Id) && AppContext.AccountStatus.Equals(Constants.ACTIVE))
                {
                    if (AppContext.Id.Length < 15)
                    {
                        Constants.LineType = "TIM";
                    }
                    else
                    {
                        Constants.LineType = "ALTRO";
                    }
                    await GetAccountDetails();
                }
                else
                {
                    AppContext.AccountStatus = Constants.INACTIVE;
                    AppContext.AccountStatus = Constants.INACTIVE;
                    AppContext.HasSubscription = false;

                }

                // Page labels are fetched and parsed after account details, and the app info
                // collected above is sent only at this point.
                var resultLabels = await _service.PageLabels.PostAsync();

                UtilityParserLabelConfiguration.ParseConfigurationLabel(resultLabels);

                azureService.SendAppInfo(info);

                AzureService.SendActivityReport(Constants.EXTENDEDsPLASH_PAGE, new Dictionary<string, string> { { "PageId", Constants.EXTENDEDsPLASH_PAGE } }, ActivityAction.START);

                //Check if update is required

                if (result.Versioningmodel.Forceupgrade == Constants.UpdateNotRequired)
                {
                    // On iOS, a store login is started and navigation proceeds immediately without
                    // waiting. When the login-finished event later fires,
                    // CheckITunesSubscriptionOperation may navigate a second time if it finds an
                    // active subscription.
                    if (Device.RuntimePlatform.Equals("iOS"))
                    {
                        //Reset ITUNES subscription if network issue
                        InAppPurchaseService = DependencyService.Get<IInAppPurchaseService>();

                        InAppPurchaseService.RequestLoginFinished += (s, e) => CheckITunesSubscriptionOperation(InAppPurchaseService);
                        // Login errors are ignored, leaving the navigation already made as the
                        // final one.
                        InAppPurchaseService.RequestLoginError += (s, e) =>
                        {
                        };

                        InAppPurchaseService.ItunesLogin();
                    }
                    AutoNavigation();
                    return;
                }
                else
                {
                    // For a required or optional update the popup fields are filled first, so
                    // ShowPopup can display them.
                    SetUpdatePopUp(result.Versioningmodel);
                    if (ShowPopup != null)
                        ShowPopup();
                    else
                        AutoNavigation();
                }
            }
            catch (Exception ex)
            {
                Dictionary<string, string> d = new Dictionary<string, string>();
                d.Add("Page", Constants.EXTENDEDsPLASH_PAGE);
                d.Add("Error", ex.Message);
                d.Add("StackTrace", ex.StackTrace);

                azureService.SendError(Constants.EXTENDEDsPLASH_PAGE, ex, d, ActivityType.ERROR);

                AzureService.SendReport(Constants.BACKENDRESPONS, new Dictionary<string, string> { { "PageId", "ExtendedSplashPage" }, { "EventType", Constants.BACKENDRESPONS }, { "Status", "KO" }, { "ReturnCode", ex.Message }, { "System", "Backend" }, { "Functionality", "AppConfig" } }, ActivityType.EVENT);
            }
        }

        /// <summary>
        /// Automatically don't use prism but it's primitive since it was used like that on release 1.2
        /// </summary>
        public void AutoNavigation()
        {
            //PAGINA_POST_RIAVVIO
            if (App.pushModel != null && App.pushModel.IsPushStart == true)
            {
                NavigateToPage(Constants.NOTIFICATION_PAGE, new NavigationParameters
                {
                    { Constants.PREVIOUSPAGE, Constants.EXTENDEDsPLASH_PAGE }
                });
                return;
            }

            // The disclaimer report is sent before navigating, while the other branches report
            // after navigating.
            if (!AppContext.IsDisclaimerShown)
            {
                AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string> { { "PageId", Constants.DISCLAIMER.ToString() }, { "EventType", Constants.CHANGEPAGEEVENT }, { "PreviousPageId", Constants.EXTENDEDSPLASH.ToString() }, { "Platform", Constants.Platform.ToString() } }, ActivityType.EVENT);
                NavigateToPage(Constants.DISCLAIMER_PAGE, new NavigationParameters
                {
                    { Constants.PREVIOUSPAGE, Constants.EXTENDEDsPLASH_PAGE }
                });
            }
            else if (!AppContext.IsFirstLaunch && AppContext.HasSubscription)
            {


                NavigateToPage(Constants.WELCOME_PAGE, new NavigationParameters
                {
                    { Constants.PREVIOUSPAGE,Constants.EXTENDEDsPLASH_PAGE}
                });

                AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string> { { "PageId", Constants.WELCOME }, { "EventType", Constants.CHANGEPAGEEVENT }, { "PreviousPageId", Constants.EXTENDEDSPLASH }, { "Platform", Constants.Platform } }, ActivityType.EVENT);
            }
            else if (AppContext.AccountInfo != null && AppContext.AccountInfo.ForceTermCondition == true)
            {
                NavigateToPage(Constants.TERMSANDCONDITION_PAGE, new NavigationParameters
                {
                });

                AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string> { { "PageId", Constants.TERMSCONDITIONS }, { "EventType", Constants.CHANGEPAGEEVENT }, { "PreviousPageId", Constants.EXTENDEDSPLASH }, { "Platform", Constants.Platform } }, ActivityType.EVENT);
            }
            else
            {
                NavigateToPage(Constants.HOMEPREV_PAGE, new NavigationParameters
                {
                    { Constants.PREVIOUSPAGE,Constants.EXTENDEDsPLASH_PAGE}
                });

                AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string> { { "PageId", Constants.HOME }, { "EventType", Constants.CHANGEPAGEEVENT }, { "PreviousPageId", Constants.EXTENDEDSPLASH }, { "Platform", Constants.Platform } }, ActivityType.EVENT);
            }
        }


        /// <summary>
        /// Runs when the store login finishes. It sends the store receipt string for verification
        /// and, on an active subscription, saves the context, refreshes account details and
        /// navigates again. Every exception is swallowed, so a failure leaves the earlier
        /// navigation in place.
        /// </summary>
        async void CheckITunesSubscriptionOperation(IInAppPurchaseService InAppPurchaseService)
        {
            try
            {
                string iTunesString = InAppPurchaseService.RequestLogin();

                AppleStoreStatus iTunesResult;

                // Where the Id goes depends on its form: an empty Id sends neither value, an Id
                // longer than 15 characters goes in the third argument, and a shorter one goes in
                // the second.
                if (string.IsNullOrEmpty(AppContext.Id))
                {
                    iTunesResult = (await _service.VerifyiOSSubscription.PostWithOperationResponseAsync(iTunesString, null, null)).Body.AppleStoreStatus;
                }
                else if (AppContext.Id.Length > 15)
                {
                    iTunesResult = (await _service.VerifyiOSSubscription.PostWithOperationResponseAsync(iTunesString, null, AppContext.Id)).Body.AppleStoreStatus;
                }
                else
                {
                    iTunesResult = (await _service.VerifyiOSSubscription.PostWithOperationResponseAsync(iTunesString, AppContext.Id, null)).Body.AppleStoreStatus;
                }

                // An active store subscription replaces AppContext.Id with the subscription Id.
                // Account details and navigation follow only when the save returns true.
                if (iTunesResult != null && iTunesResult.SubscriptionStatus.Equals(Constants.ACTIVE))
                {
                    AppContext.Id = iTunesResult.SubscriptionId;
                    AppContext.AccountStatus = iTunesResult.SubscriptionStatus;
                    Constants.StatoUtente = iTunesResult.ServiceCode;
                    if (localDataService.SaveJsonAsync(AppContext))
                    {
                        await GetAccountDetails();
                        AutoNavigation();
                        return;
                    }
                }
                else
                {
                    AppContext.AccountStatus = Constants.INACTIVE;
                    AppContext.AccountStatus = Constants.INACTIVE;
                    AppContext.HasSubscription = false;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Maps the versioning flag to popup content: REQUIRED shows a single-button popup and
        /// OPTIONAL shows a two-button one, both using the store URL and message from the config.
        /// </summary>
        private void SetUpdatePopUp(VersioningModel versioning)
        {
            try
            {
                switch (versioning.Forceupgrade)
                {
                    case "REQUIRED":
                        HaveSecondButton = false;
                        IsVisibleCustomPopUp = true;
                        CustomPopUpPageTitle = Constants.TitleUpdateRequired;
                        CustomPopUpPageDescr = versioning.MessageVersioning;
                        UrlCustomPopUp = versioning.Urlstore;
                        break;
                    case "OPTIONAL":
                        HaveSecondButton = true;
                        CustomPopUpPageTitle = Constants.TitleUpdateOptional;
                        IsVisibleCustomPopUp = true;
                        CustomPopUpPageDescr = versioning.MessageVersioning;
                        UrlCustomPopUp = versioning.Urlstore;
                        break;
                    default:
                        // For any other value this navigates directly; after this returns,
                        // LoadData still invokes ShowPopup or AutoNavigation.
                        AutoNavigation();
                        break;
                }
            }
            catch (Exception ex)
            {
                Dictionary<string, string> d = new Dictionary<string, string>();
                d.Add("Page", Constants.EXTENDEDsPLASH_PAGE);
                d.Add("Error", ex.Message);
                d.Add("StackTrace", ex.StackTrace);

                azureService.SendError(Constants.EXTENDEDsPLASH_PAGE, ex, d, ActivityType.ERROR);

                AzureService.SendReport(Constants.BACKENDRESPONS, new Dictionary<string, string> { { "PageId", "ExtendedSplashPage" }, { "EventType", Constants.BACKENDRESPONS }, { "Status", "KO" }, { "ReturnCode", ex.Message }, { "System", "Backend" }, { "Functionality", "SetUpdatePopUp" } }, ActivityType.EVENT);
            }
        }



        /// <summary>
        /// Mothod that gets account details.
        /// </summary>
        /// <returns>The account details.</returns>
        async Task GetAccountDetails()
        {
            // Loads the account for AppContext.Id and merges it into the context. A KO result or
            // an empty Id leaves the account inactive without a subscription.
            try
            {
                if (!string.IsNullOrEmpty(AppContext.Id))
                {
                    AccountModel account = await _service.Account.PostAsync(AppContext.Id);

                    AzureService.SendBackendEvent(Constants.EXTENDEDSPLASH, "Account", account.Resultcode, account.Message);
                    
                    if (account.Resultcode.Equals("KO"))
                    {
                        // On KO the Id is cleared only when the user type is not TIM, so a TIM
                        // user keeps the Id for the next start.
                        if (!AppContext.UserType.Equals(ApplicationContext.USER_TYPE.TIM))
                        {
                            AppContext.Id = "";
                        }
                        AppContext.AccountStatus = Constants.INACTIVE;
                        AppContext.AccountStatus = Constants.INACTIVE;
                        AppContext.HasSubscription = false;
                        return;
                    }
                    // An existing AccountInfo is kept and only its ForceTermCondition flag is
                    // refreshed, so AutoNavigation sees the latest value.
                    if (AppContext.AccountInfo == null)
                    {
                        AppContext.AccountInfo = account;
                    }
                    else
                    {
                        AppContext.AccountInfo.ForceTermCondition = account.ForceTermCondition;
                    }

                    if (AppContext.Profiles == null)
                    {
                        AppContext.Profiles = account.Profiles;
                    }
                    else
                    {
                        // Merges profiles. Stored profiles still present on the server are kept in
                        // stored order as the server objects carrying the stored image, and server
                        // profiles unknown locally are appended. For example, stored A and B with
                        // server B and C gives B (stored image) then C.
                        var profiles = new List<DAL.Models.Profile>();
                        foreach (var profileDelete in AppContext.Profiles)
                        {
                            var profileUpdated = account.Profiles.FirstOrDefault(i => i.ID == profileDelete.ID);
                            if (profileUpdated != null)
                            {
                                profileUpdated.Image = profileDelete.Image;
                                profiles.Add(profileUpdated);
                            }
                        }
                        foreach (var profile in account.Profiles)
                        {
                            if (AppContext.Profiles.FirstOrDefault(i => i.ID == profile.ID) == null)
                            {
                                profiles.Add(profile);
                            }
                        }
                        AppContext.Profiles = profiles;
                        // Image checks and the active-profile reset run only in this merge branch,
                        // not when the profile list was first taken from the server.
                        await CheckIconProfile();
                        // An active ProfileId that no longer matches any merged profile is
                        // cleared.
                        if (AppContext.Profiles.FirstOrDefault(i => i.ID == AppContext.ProfileId) == null)
                            AppContext.ProfileId = null;
                    }

                    // Haspin is true only when the server sent a value and it is true; a missing
                    // value counts as false.
                    AppContext.Haspin = account.Haspin.HasValue && account.Haspin.Value ? true : false;

                    AppContext.HasSubscription = account.ServiceStatus != null && account.ServiceStatus.Equals(Constants.ACTIVE) ? true : false;
                    AppContext.AccountStatus = account.ServiceStatus;
                    Constants.StatoUtente = account.ServiceCode;
                }
                else
                {
                    AppContext.AccountStatus = Constants.INACTIVE;
                    AppContext.AccountStatus = Constants.INACTIVE;
                    AppContext.HasSubscription = false;
                }
            }
            catch (Exception ex)
            {
                //send app center ex
                AzureService.SendError("ExtendedSplashPage", ex, new Dictionary<string, string> { { "Exception", ex.Message }, { "StackTrace", ex.StackTrace } }, ActivityType.ERROR);

                AzureService.SendReport(Constants.BACKENDRESPONS, new Dictionary<string, string> { { "PageId", "ExtendedSplashPage" }, { "EventType", Constants.BACKENDRESPONS }, { "Status", "KO" }, { "ReturnCode", ex.Message }, { "System", "Backend" }, { "Functionality", "getAccountDetails" } }, ActivityType.EVENT);
            }
        }

        /// <summary>
        /// Reads the stored active profile Id into AppContext and returns parameters holding the
        /// matching profile under the "profile" key. With no match the parameters are empty, and on
        /// an exception the error is reported and null is returned.
        /// </summary>
        async Task<NavigationParameters> GetStoredProfile()
        {
            try
            {
                AppContext.ProfileId = await SleepUtil.LoadActiveProfile();
                NavigationParameters np = new NavigationParameters();


                if (AppContext.ProfileId != null)
                {
                    foreach (var profile in AppContext.Profiles)
                    {
                        if (profile.ID == AppContext.ProfileId)
                        {
                            np.Add("profile", profile);
                            break;
                        }
                    }
                }

                return np;
            }
            catch (Exception ex)
            {
                //send app center ex
                AzureService.SendError("ExtendedSplashPage", ex, new Dictionary<string, string> { { "Exception", ex.Message }, { "StackTrace", ex.StackTrace } }, ActivityType.ERROR);
            }
            return null;
        }

        /// <summary>
        /// Empty overrides: the startup work is started from the constructor, not from navigation
        /// callbacks.
        /// </summary>
        public override void OnNavigatedFrom(NavigationParameters parameters)
        {

        }

        public override void OnNavigatedTo(NavigationParameters parameters)
        {

        }
    }
}
