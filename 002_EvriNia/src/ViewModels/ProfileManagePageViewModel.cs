/*
 * Backs the parent-area profile management screen. It builds the list of child profiles from the
 * shared AppContext, shows subscription and launcher-mode labels, and turns button taps and
 * event-aggregator messages into page navigations with analytics reports. Most navigation entry
 * points check and set the shared EventFired flag first, so a second tap or message is ignored
 * until the flag is reset by Subscribe, by failure branches or by some success branches. The
 * constructor wires the commands, subscribes to two subscription-page events and fills the list.
 * OnNavigatedTo rebuilds the list on each visit, and OnNavigatedFrom detaches the
 * recommend-content and connectivity handlers that Subscribe attaches.
 */
using System;
using EvriNia.DAL.Models;
using System.Windows.Input;
using Xamarin.Forms;
using EvriNia.Services;
using System.Threading.Tasks;
using ExifLib;
using AAuth = Xamarin.Auth;
using PCLCrypto;
using static PCLCrypto.WinRTCrypto;
using System.Net.Http;
using Newtonsoft.Json;
using EvriNia.Views;
using System.Collections.Generic;
using EvriNia.DAL;
using EvriNia.IDependencyServices;
using EvriNia.ServiceImplemetation;
using EvriNia.ViewModels.PubSubsEvents;
using Prism.Commands;
using Prism.Navigation;
using System.Collections.ObjectModel;
using System.Linq;
using Plugin.Connectivity.Abstractions;
using Plugin.Connectivity;
using SkiaSharp;

namespace EvriNia.ViewModels
{
    public class ProfileManagePageViewModel : BaseViewModel
    {
        #region Private Fields
        private ObservableCollection<CustomProfileList> existingProfileList;
        private CustomProfileList selectedProfile;
        private string subscriptionText;
        private string launcherButtonText;
        private bool launcherButtonVisibility;
        DelegateCommand<CustomProfileList> currentProfile;
        DelegateCommand<object> populateProfileCommand;
        private bool gridProfilePageIsEnabled;
        private bool overlayCaptureVisibility = false;
        private int widthRequest;
        private int heightRequest;
        private bool isVisible;
        private bool isLauncherInfoPopUpVisible;
        private ApplicationContext applicationContextData;
        AccountModel account { get; set; }
        public SaveAndLoadService loadImage;
        public DelegateCommand LauncherModeComand { get; set; }
        public ApplicationContext ApplicationContextData
        {
            get
            {
                return applicationContextData;
            }
            set
            {
                applicationContextData = value;
            }
        }

        bool isSubScriptionPage;
        public bool IsSubScriptionPage
        {
            get
            {
                return isSubScriptionPage;
            }
            set
            {
                SetProperty(ref isSubScriptionPage, value);
            }
        }
        public DelegateCommand<CustomProfileList> CurrentProfile
        {
            get
            {
                // Created on first read and cached, so the view always binds to the same command
                // instance. Each execution forwards the tapped profile to
                // OnProfileSelectionChanged.
                currentProfile = currentProfile ?? new DelegateCommand<CustomProfileList>((s) => OnProfileSelectionChanged(s));
                return currentProfile;
            }
        }
        public bool GridProfilePageIsEnabled
        {
            get
            {
                return gridProfilePageIsEnabled;
            }
            set
            {
                SetProperty(ref gridProfilePageIsEnabled, value);
            }
        }
        public CustomProfileList SelectedProfile
        {
            get { return selectedProfile; }
            // Raises the change notification first, then calls NavigateToProfileUsage with the new
            // value. PopulateProfile goes through this setter when it assigns the tapped profile.
            set
            {
                SetProperty(ref selectedProfile, value);
                NavigateToProfileUsage(value);
            }
        }

        public DelegateCommand<object> PopulateProfileCommand
        {
            get
            {
                // Lazily created and cached like CurrentProfile. The command argument is passed
                // unchanged to PopulateProfile, which accepts null.
                populateProfileCommand = populateProfileCommand ?? new DelegateCommand<object>((s) => PopulateProfile(s));
                return populateProfileCommand;
            }
        }

        public int HeightRequest
        {
            get { return heightRequest; }
            set
            {
                SetProperty(ref heightRequest, value);
            }
        }
        public int WidthRequest
        {
            get { return widthRequest; }
            set
            {
                SetProperty(ref widthRequest, value);
            }
        }

        public bool IsVisible
        {
            get { return isVisible; }
            set
            {
                SetProperty(ref isVisible, value);
            }
        }

        public bool IsLauncherInfoPopUpVisible
        {
            get { return isLauncherInfoPopUpVisible; }
            set
            {
                SetProperty(ref isLauncherInfoPopUpVisible, value);
            }
        }

        public INavigationService _navigationService;
        /// <summary>
        /// A single guard shared by the navigation methods. It is set to true before navigating, so
        /// repeated taps or duplicate event messages do nothing, and it is set back to false by
        /// Subscribe and by several failure branches. It raises no change notification.
        /// </summary>
        bool eventFired;
        public bool EventFired
        {
            get { return eventFired; }
            set { eventFired = value; }
        }

        IVisualStudioAppCenterService AzureService { get; set; }
        public bool OverlayCaptureVisibility
        {
            get { return overlayCaptureVisibility; }
            set
            {
                SetProperty(ref overlayCaptureVisibility, value);
            }
        }
        public OTPModel OTPModelObj { get; set; }
        public PurchaseModel PostPurchaseModelObj { get; set; }
        #endregion

        #region Public Properties
        public DelegateCommand NavigateToTutorialCommand { get; set; }
        public DelegateCommand NavigateToCreateProfileCommand { get; set; }
        public DelegateCommand ModifyPinCommand { get; set; }
        public DelegateCommand PrivacyCommand { get; set; }
        public DelegateCommand TermsAndConditionsCommand { get; set; }
        public DelegateCommand CloseProfileManageCommand { get; set; }

        //subscriptionText
        public string SubscriptionText
        {
            get
            {
                return subscriptionText;
            }
            set
            {
                SetProperty(ref subscriptionText, value);
            }
        }

        //launcherButtonText
        public string LauncherButtonText
        {
            get
            {
                return launcherButtonText;
            }
            set
            {
                SetProperty(ref launcherButtonText, value);
            }
        }

        //launcherButtonVisibility
        public bool LauncherButtonVisibility
        {
            // The getter ignores the backing field and answers from the runtime platform, so it is
            // true only on Android. The setter still stores the value and raises the notification
            // that makes the view read the getter again.
            get
            {
                var platform = Device.RuntimePlatform;
                if (platform == "Android")
                {
                    return true;
                }
                return false;
            }
            set
            {
                SetProperty(ref launcherButtonVisibility, value);
            }
        }

        /// <summary>
        /// Existing Profile List for vertical list
        /// </summary>
        public ObservableCollection<CustomProfileList> ExistingProfileList
        {
            get
            {
                return existingProfileList;
            }
            set
            {
                SetProperty(ref existingProfileList, value);
            }
        }
        public AccountModel Account { get; set; }
        #endregion

        /// <summary>
        /// Marked for Unity property injection. The constructor also assigns it from its
        /// telecomVASAPI argument.
        /// </summary>
        [Unity.Dependency]
        public ITelecomVASAPI DataService { get; set; }
        #region Constructor
        public ProfileManagePageViewModel(INavigationService navigationService, ITelecomVASAPI telecomVASAPI, IVisualStudioAppCenterService azureService) : base(navigationService)
        {
            _navigationService = navigationService;

            //commands
            NavigateToTutorialCommand = new DelegateCommand(NavigateToTutorial);
            NavigateToCreateProfileCommand = new DelegateCommand(NavigateToCreateProfile);
            ModifyPinCommand = new DelegateCommand(NavigateToModifyPin);
            PrivacyCommand = new DelegateCommand(NavigateToPrivacy);
            CloseProfileManageCommand = new DelegateCommand(CloseProfileManage);
            LauncherModeComand = new DelegateCommand(LauncherModeExecute);
            TermsAndConditionsCommand = new DelegateCommand(NavigateToTermsAndConditions);
            // These two subscriptions are made once per instance. RecommendContentEvent is
            // different: Subscribe and UnSubscribe attach and detach it around each visit.
            eventAggregator.GetEvent<SubscriptionPageSelectionEvent>().Subscribe(NavigationForSubscriptionPage);
            eventAggregator.GetEvent<SubscriptionPageEvent>().Subscribe(NavigationForSubscriptionPageEvents);
            DataService = telecomVASAPI;
            loadImage = new SaveAndLoadService();
            GridProfilePageIsEnabled = true;

            //populate profile list
            ExistingProfileList = new ObservableCollection<CustomProfileList>();
            // AzureService is assigned before GetExistingProfiles because that method's catch
            // block reports through it. The list created just above must also exist before the
            // call, since GetExistingProfiles starts by clearing it.
            AzureService = azureService;
            GetExistingProfiles();
            HeightRequest = 0;
            WidthRequest = 0;
            IsVisible = false;
            IsLauncherInfoPopUpVisible = false;
            // Copies the AppContext reference into ApplicationContextData, whose setter raises no
            // change notification.
            GetApplicationContextData();
            Initialize();

        } 
        #endregion

        /// <summary>
        /// On Android only, picks the launcher button label from the launcher service: the
        /// deactivate label when ShowDeactiveButton reports true, otherwise the activate label. On
        /// other platforms LauncherButtonText is left unset.
        /// </summary>
        public void Initialize()
        {
            if (Device.RuntimePlatform == "Android")
            {
                LauncherButtonVisibility = true;

                if (DependencyService.Get<ILauncherModeService>().ShowDeactiveButton())
                {
                    LauncherButtonText = EvriNia.ViewModels.Utilities.ProfileManagePageLabels.ButtonDeactivateLauncher;
                }
                else
                {
                    LauncherButtonText = EvriNia.ViewModels.Utilities.ProfileManagePageLabels.ButtonActivateLauncher;
                }
            }
        }

        /// <summary>
        /// Any connectivity change triggers a fresh ConnectionService check, whatever the event
        /// arguments say. Subscribe attaches this handler and UnSubscribe removes it.
        /// </summary>
        private void Current_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            ConnectionService.CheckConection();
        }
        /// <summary>
        /// Leaves every field at its default. None of the main constructor's setup runs, so the
        /// services, the list and the non-lazy commands stay null.
        /// </summary>
        public ProfileManagePageViewModel()
        {

        }
        /// <summary>
        /// The profile must not be null, because its ProfileId is sent as the profileID navigation
        /// parameter. IsNotModified is cleared before navigating. The guard is not cleared here, so
        /// later selections are ignored until something such as Subscribe resets EventFired.
        /// </summary>
        public void OnProfileSelectionChanged(CustomProfileList profile)
        {
            if (!EventFired)
            {
                EventFired = true;
                Constants.IsNotModified = false;
                NavigationParameters param = new NavigationParameters();
                param.Add("profileID", profile.ProfileId);
                NavigateToPage(Constants.PROFILEUAGAGE_PAGE, param);
            }
        }
        /// <summary>
        /// Rebinds LauncherModeComand on Android. Qualified devices get LauncherModeExecute. Other
        /// devices get NavigateToLauncherStep, which opens a web page for the launcher step or
        /// compatible-devices URL.
        /// </summary>
        private void InitLauncherMode()
        {
            var platform = Device.RuntimePlatform;
            if (platform == "Android")
            {
                if (DependencyService.Get<ILauncherModeService>().IsDeviceQualified())
                {
                    LauncherModeComand = new DelegateCommand(LauncherModeExecute);
                }
                else
                {
                    LauncherModeComand = new DelegateCommand(NavigateToLauncherStep);
                }
            }
        }
        /// <summary>
        /// Does not check EventFired. When the launcher service reports ShowDeactiveButton as true,
        /// it calls ActiveLauncherMode directly. Otherwise it only makes the info popup visible.
        /// </summary>
        private void LauncherModeExecute()
        {
            var platform = Device.RuntimePlatform;
            if (platform == "Android")
            {
                if (DependencyService.Get<ILauncherModeService>().ShowDeactiveButton())
                {
                    DependencyService.Get<ILauncherModeService>().ActiveLauncherMode();
                }
                else
                {
                    //init pop up
                    IsLauncherInfoPopUpVisible = true;
                }
            }
        }
        public void NavigateToTermsAndConditions()
        {
            try
            {
                // AppContext, its Configuration and a non-empty Termsandconditions URL must all be
                // present, and the guard must be clear. Otherwise the else branch resets
                // EventFired, so a tap that arrives while the guard is set clears it instead of
                // navigating.
                if (AppContext != null && AppContext.Configuration != null && !string.IsNullOrEmpty(AppContext.Configuration.Termsandconditions) && !EventFired)
                {
                    EventFired = true;
                    // The URL goes into a one-entry dictionary and comes back out through
                    // First().Value, so the viewer receives exactly the configured
                    // Termsandconditions string.
                    Dictionary<string, string> dicURL = new Dictionary<string, string>();
                    dicURL.Add("TermsAndConditions", AppContext.Configuration.Termsandconditions);
                    NavigateToWebViewerPage(dicURL.First().Value);
                }
                else
                {
                    EventFired = false;
                }

            }
            catch (Exception ex)
            {

            }
        }
        private void CloseProfileManage()
        {
            if (!EventFired)
            {
                EventFired = true;

                // Both positive branches below do the same work. They set
                // Constants.IsPrevious_Deletion when profiles are loaded but no current ProfileId
                // is set, then go to HOMEPREV_PAGE. With a stack count of 0 neither branch runs,
                // nothing navigates and EventFired stays true.
                int countStack = Application.Current.MainPage.Navigation.NavigationStack.Count;
                if (countStack > 1)
                {
                    #region profile delete and previous page is profileuage, profilecreationpage
                    if (AppContext.Profiles != null)
                    {
                        if (AppContext.ProfileId == null)
                        {
                            Constants.IsPrevious_Deletion = true;
                        }
                    }
                    #endregion

                    NavigateToPage(Constants.HOMEPREV_PAGE);
                }
                else if (countStack == 1)
                {
                    #region profile delete and previous page is profileuage, profilecreationpage
                    if (AppContext.Profiles != null)
                    {
                        if (AppContext.ProfileId == null)
                        {
                            Constants.IsPrevious_Deletion = true;
                        }
                    }
                    #endregion

                    NavigateToPage(Constants.HOMEPREV_PAGE);
                }
                    


            }
        }

        /// <summary>
        /// This method is to populate the selected profile detail when user clicks on the arrow icon below the profile in HM.
        /// </summary>
        /// <param name="obj"></param>
        /// 
        public void PopulateProfile(object obj)
        {
            if (!EventFired)
            {
                EventFired = true;
                // obj may be null, in which case the SelectedProfile already set is used. A
                // non-null obj that is not a CustomProfileList becomes null through the as cast,
                // and reading ProfileId then throws. The assignment goes through the
                // SelectedProfile setter, which notifies and calls NavigateToProfileUsage.
                if (obj != null)
                {
                    SelectedProfile = obj as CustomProfileList;
                }
                NavigationParameters param = null;
                param = new NavigationParameters();
                param.Add("profileID", SelectedProfile.ProfileId);
                NavigateToPage(Constants.PROFILEUAGAGE_PAGE, param);
                // Sent after the navigation call, naming MANAGE_PROFILE as the page and
                // PARENT_AREA as the previous page. LoadContent sends a report of the same shape.
                AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string>
                {
                    { "PageId", Constants.MANAGE_PROFILE },
                    { "EventType", Constants.CHANGEPAGEEVENT },
                    { "PreviousPageId", Constants.PARENT_AREA },
                    { "Platform", Constants.Platform }

                }, ActivityType.EVENT);
            }
        }

        public void NavigateToProfileUsage(CustomProfileList currentProfile)
        {

        }



        /// <summary>
        /// This method is to navigate to Tutorial page.
        /// </summary>
        public void NavigateToTutorial()
        {
            // Passes PROFILEMANAGEMENT_PAGE as the page parameter. It then stores this view
            // model's navigation service in the static BaseViewModel.TutorialNavigationService,
            // where other view models can reach it.
            if (!EventFired)
            {
                EventFired = true;
                NavigationParameters param = new NavigationParameters();
                param.Add("page", Constants.PROFILEMANAGEMENT_PAGE);
                NavigateToPage(Constants.TUTORIALPREPAGE, param);
                BaseViewModel.TutorialNavigationService = _navigationService;
                AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string>
                {
                    { "PageId", Constants.TUTORIAL },
                    { "EventType", Constants.CHANGEPAGEEVENT },
                    { "PreviousPageId", Constants.PARENT_AREA },
                    { "Platform", Constants.Platform }

                }, ActivityType.EVENT);
            }

        }

        /// <summary>
        /// This method is to navigate to Profile creation page.
        /// 
        /// </summary>
        public void NavigateToCreateProfile()
        {
            // No navigation parameters are passed. The report names CREATEPROFILE as the
            // destination and PARENT_AREA as the origin.
            if (!EventFired)
            {
                EventFired = true;
                NavigateToPage(Constants.CREATEPROFILE_PAGE);
                AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string>
                {
                    { "PageId", Constants.CREATEPROFILE },
                    { "EventType", Constants.CHANGEPAGEEVENT },
                    { "PreviousPageId", Constants.PARENT_AREA },
                    { "Platform", Constants.Platform }
                }, ActivityType.EVENT);

            }


        }

        /// <summary>
        /// This method is to modify the pin.
        /// 
        /// </summary>
        public void NavigateToModifyPin()
        {
            try
            {
                if (!EventFired)
                {
                    EventFired = true;
                    NavigationParameters param = new NavigationParameters();
                    param.Add("pinMode", "ModifyPin");
                    // AppContext.PreviousPage is set before navigating, so it already holds
                    // PROFILEMANAGEMENT_PAGE when the PIN page starts. ModifyPin is passed as the
                    // pinMode parameter. An exception anywhere here is swallowed without resetting
                    // EventFired.
                    AppContext.PreviousPage = Constants.PROFILEMANAGEMENT_PAGE;
                    NavigateToPage(Constants.PINREGISTRATION_PAGE, param);
                    AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string>
                    {
                        { "PageId", Constants.PINREGISTER },
                        { "EventType", Constants.CHANGEPAGEEVENT },
                        { "PreviousPageId", Constants.PARENT_AREA },
                        { "Platform", Constants.Platform }

                    }, ActivityType.EVENT);
                }

            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// This method is to navigate to Privacy page.
        /// 
        /// </summary>
        public void NavigateToPrivacy()
        {
            try
            {
                // Follows the same pattern as the terms-and-conditions handler. When the guard is
                // clear and Privacy is non-empty, the URL goes straight to the viewer; otherwise
                // the guard is reset.
                if (AppContext != null && AppContext.Configuration != null && !string.IsNullOrEmpty(AppContext.Configuration.Privacy) && !EventFired)
                {
                    EventFired = true;
                    NavigateToWebViewerPage(AppContext.Configuration.Privacy);
                }
                else
                {
                    EventFired = false;
                }

            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Declared async void, so callers cannot await it. Every exception is handled by the
        /// catch, which resets EventFired. If Configuration is still null after loading, reading
        /// LauncherStepURL throws and lands in that catch as well.
        /// </summary>
        public async void NavigateToLauncherStep()
        {
            try
            {
                if (!EventFired)
                {
                    EventFired = true;
                    // GetConfiguration is awaited here, so the check below reads the loaded
                    // configuration.
                    if (AppContext.Configuration == null)
                    {
                        await GetConfiguration();
                    }
                    NavigationParameters param = new NavigationParameters();
                    // LauncherStepURL is preferred. A null or empty value falls back to
                    // Compatibledevices, which is passed as is, even if empty. Unlike
                    // NavigateToWebViewerPage, this path adds no PREVIOUSPAGE parameter.
                    if (!string.IsNullOrEmpty(AppContext.Configuration.LauncherStepURL))
                    {
                        param.Add("Url", AppContext.Configuration.LauncherStepURL);
                    }
                    else
                    {
                        param.Add("Url", AppContext.Configuration.Compatibledevices);
                    }
                    NavigateToPage(Constants.WEBVIEWER_PAGE, param);
                }
            }
            catch (Exception ex)
            {
                EventFired = false;
            }
        }


        private void GetApplicationContextData()
        {
            ApplicationContextData = AppContext;
        }



        /// <summary>
        /// PubSubs
        /// </summary>
        public void Subscribe()
        {
            // Clears EventFired, which re-enables every guarded navigation, then attaches the
            // recommend-content and connectivity handlers. Calls should be paired with
            // UnSubscribe, because a second Subscribe adds the connectivity handler to the event a
            // second time.
            EventFired = false;
            eventAggregator.GetEvent<RecommendContentEvent>().Subscribe(LoadContent);
            CrossConnectivity.Current.ConnectivityChanged += Current_ConnectivityChanged;
        }
        /// <summary>
        /// PubSubs
        /// </summary>
        public void UnSubscribe()
        {
            // Detaches both handlers that Subscribe added and is called from OnNavigatedFrom. It
            // does not touch EventFired.
            eventAggregator.GetEvent<RecommendContentEvent>().Unsubscribe(LoadContent);
            CrossConnectivity.Current.ConnectivityChanged -= Current_ConnectivityChanged;
        }

        /// <summary>
        /// PubSubs
        /// </summary>
        /// <param name="obj"></param>
        private void LoadContent(string obj)
        {
            // obj is the profile ID carried by RecommendContentEvent and is passed unchanged as
            // profileID. IsModifiedProfileClicked and IsNotModified are both cleared before
            // navigating to the profile usage page.
            if (!EventFired)
            {
                Constants.IsModifiedProfileClicked = false;
                EventFired = true;
                Constants.IsNotModified = false;
                NavigationParameters param = new NavigationParameters();
                param.Add("profileID", obj);
                NavigateToPage(Constants.PROFILEUAGAGE_PAGE, param);
                AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string>
                {
                    { "PageId", Constants.MANAGE_PROFILE },
                    { "EventType", Constants.CHANGEPAGEEVENT },
                    { "PreviousPageId", Constants.PARENT_AREA },
                    { "Platform", Constants.Platform }

                }, ActivityType.EVENT);
            }

        }



        ///<Summary>
        ///Get Configuration from the AppConfig service
        ///</Summary>
        public async Task GetConfiguration()
        {
            try
            {
                // The app version has its dots replaced by hyphens before sending, so a version of
                // the form x.y.z is sent as x-y-z.
                var _result = await DataService.AppConfig.PostAsync(Constants.Platform, Constants.appVersion.Replace(".", "-"));
                // Configuration is replaced only on a non-null result whose Resultcode is OK. Any
                // other result leaves the previous value, which may still be null.
                if (_result != null && _result.Resultcode == "OK")
                {
                    AppContext.Configuration = _result.Config;
                }
                // This report runs for every result. A null result throws when Resultcode is read
                // here and lands in the catch, which sends both an error report and a KO backend
                // report.
                AzureService.SendBackendEvent(Constants.PROFILEMANAGEMENT_PAGE, "AppConfig", _result.Resultcode, _result.Message);

            }
            catch (Exception ex)
            {
                AzureService.SendError(Constants.PROFILEMANAGEMENT_PAGE, ex, new Dictionary<string, string>
            {
                { "Exception", ex.Message },
                { "StackTrace", ex.StackTrace}

            }, ActivityType.ERROR);

                AzureService.SendReport(Constants.BACKENDRESPONS, new Dictionary<string, string>
                {
                    { "PageId", Constants.MODIFYPROFILE },
                    { "EventType", Constants.BACKENDRESPONS },
                    { "Status", "KO" },
                    { "ReturnCode", ex.Message },
                    { "System", "Backend" },
                    { "Functionality", "AppConfig" }
                }, ActivityType.EVENT);
            }
        }

        /// <summary>
        /// This method verifies the OTP and refreshes the account profiles,
        /// then updates the subscription text or navigates to the profile creation page
        /// </summary>
        /// <param name="mobileNumberAndOTP"></param>
        public void NavigationForSubscriptionPage(Dictionary<string, string> mobileNumberAndOTP)
        {
            PostPurchaseModelObj = new PurchaseModel();
            try
            {
                if (!EventFired)
                {
                    EventFired = true;
                    // A user who already has a subscription and an account Id skips the OTP check.
                    // The purchase result then decides the outcome: either the deactivate label is
                    // shown with the guard cleared, or profile creation opens with the guard left
                    // set.
                    if (AppContext.HasSubscription && !string.IsNullOrEmpty(AppContext.Id))
                    {

                        if (PostPurchaseModelObj.Resultcode.Equals("OK"))
                        {
                            AppContext.HasSubscription = true;
                            SubscriptionText = EvriNia.ViewModels.Utilities.ProfileManagePageLabels.ButtonDeactivateSubscription;
                            EventFired = false;
                        }
                        else
                        {
                            NavigateToPage(Constants.CREATEPROFILE_PAGE);
                        }
                    }
                    else
                    {
                        OTPModelObj = new OTPModel();


                        // Only the first dictionary entry is used, its key and value passed to
                        // OTP.Get in that order. An empty dictionary makes First throw, and the
                        // catch clears the guard.
                        var mobileNumberAndOTPKeyValue = mobileNumberAndOTP.First();
                        OTPModelObj = DataService.OTP.Get(mobileNumberAndOTPKeyValue.Key, mobileNumberAndOTPKeyValue.Value);
                        AzureService.SendBackendEvent(Constants.PROFILEMANAGEMENT_PAGE, "OTP", OTPModelObj.Resultcode, OTPModelObj.Message);
                        if (OTPModelObj.Resultcode.Equals("OK"))
                        {
                            // After a valid OTP the account is reloaded. AppContext.Profiles is
                            // replaced only when that call returns OK, but the backend event is
                            // sent either way.
                            var accountModel = DataService.Account.Post(AppContext.Id);
                            if (accountModel.Resultcode.Equals("OK"))
                            {
                                AppContext.Profiles = accountModel.Profiles;
                            }
                            AzureService.SendBackendEvent(Constants.PROFILEMANAGEMENT_PAGE, "Account", accountModel.Resultcode, accountModel.Message);
                            if (PostPurchaseModelObj.Resultcode.Equals("OK"))
                            {
                                EventFired = false;
                                SubscriptionText = EvriNia.ViewModels.Utilities.ProfileManagePageLabels.ButtonDeactivateSubscription;
                            }
                            else
                            {
                                NavigateToPage(Constants.CREATEPROFILE_PAGE);
                            }
                        }
                        else
                        {
                            // A rejected OTP clears the guard so the next submission is handled.
                            EventFired = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                EventFired = false;
            }

        }

        /// <summary>
        /// Navigates to Privacy Or termsandconditions page
        /// </summary>
        /// <param name="subcriptionPageParameters"></param>
        public void NavigationForSubscriptionPageEvents(Dictionary<string, string> subcriptionPageParameters)
        {
            try
            {
                if (!EventFired)
                {
                    EventFired = true;
                    // Only the first entry counts. The Privacy and TermsAndConditions keys both
                    // open the web viewer with the entry's value as the URL; any other key
                    // navigates nowhere and leaves EventFired set.
                    var subcriptionPageParametersKeyValue = subcriptionPageParameters.First();
                    if (subcriptionPageParametersKeyValue.Key.Equals("Privacy"))
                    {
                        NavigateToWebViewerPage(subcriptionPageParametersKeyValue.Value);
                    }
                    else if (subcriptionPageParametersKeyValue.Key.Equals("TermsAndConditions"))
                    {
                        NavigateToWebViewerPage(subcriptionPageParametersKeyValue.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                EventFired = false;
            }
        }

        /// <summary>
        /// Shared by the guarded handlers above. It adds the URL and tags the navigation with
        /// HOMEPREV_PAGE under the PREVIOUSPAGE key. Exceptions are swallowed here, so the caller's
        /// EventFired stays set.
        /// </summary>
        private void NavigateToWebViewerPage(string content)
        {
            try
            {
                NavigationParameters param = new NavigationParameters();
                param.Add("Url", content);
                param.Add(Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE);
                NavigateToPage(Constants.WEBVIEWER_PAGE, param);

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// This method navigates to webviewerpage
        /// </summary>
        /// <param name="content"></param>
        private void NavigateToWebViewerPage(Content content)
        {
            // Works like the string overload but also passes the content ID, taking both URL and
            // ID from the Content object. A null content throws inside the try and is swallowed.
            try
            {
                NavigationParameters param = new NavigationParameters();
                param.Add("Url", content.Url);
                param.Add("ContentID", content.ID);
                param.Add(Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE);
                NavigateToPage(Constants.WEBVIEWER_PAGE, param);

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Populates existing profiles in the profile management page.
        /// </summary>
        public void GetExistingProfiles()
        {

            try
            {
                // The bound collection is cleared first and replaced at the end with a new
                // collection, so the view gets the new list through the property setter. If
                // anything throws midway, the list stays empty and VerifySubscription is skipped
                // for this call.
                account = new AccountModel();
                ExistingProfileList.Clear();
                var ExistingProfile = new ObservableCollection<CustomProfileList>();
                if (AppContext.Profiles != null)
                {
                    var count = 0;
                    foreach (var item in AppContext.Profiles)
                    {
                        var profile = new CustomProfileList();

                        // Profiles without an image get setDefaultImage(0), which always yields
                        // Whoprofile01.png because 0 % 3 is 0. ID must have a value, since reading
                        // ID.Value on a null ID throws and triggers the error report below.
                        profile.ProfleImage = string.IsNullOrEmpty(item.Image) ? setDefaultImage(0) : item.Image;
                        profile.ProfileId = item.ID.Value;
                        profile.ProfileName = item.Name;
                        profile.IsDefault = item.IsDefault;

                        ExistingProfile.Add(profile);
                        count++;
                    }
                    // Sorted by name; when there is more than one profile, default profiles are
                    // then dropped. Example: B (default), A and C sort to A, B, C and show A and
                    // C. A single default profile D stays as the only entry, and no profiles give
                    // an empty list.
                    ExistingProfile = new ObservableCollection<CustomProfileList>(ExistingProfile.OrderBy(i => i.ProfileName));
                    if (ExistingProfile.Count > 1)
                        ExistingProfileList = new ObservableCollection<CustomProfileList>(ExistingProfile.Where(a => a.IsDefault == false));
                    else
                        ExistingProfileList = ExistingProfile;
                }
                VerifySubscription();

            }
            catch (Exception ex)
            {
                AzureService.SendError("ParentArea API", ex, new Dictionary<string, string>
                {
                        { "Error", ex.Message },
                        { "StackTrace", ex.StackTrace }

                    }, ActivityType.ERROR);
            }
        }

        /// <summary>
        /// Cycles three images by count modulo 3: 0 and 3 give Whoprofile01, 1 and 4 give
        /// Whoprofile02, 2 and 5 give Whoprofile03. The default branch covers negative counts,
        /// where C# gives a negative remainder; for example, -1 % 3 is -1.
        /// </summary>
        private string setDefaultImage(int count)
        {
            var profilename = "";
            switch (count % 3)
            {
                case 0:
                    profilename = "Whoprofile01.png";
                    break;
                case 1:
                    profilename = "Whoprofile02.png";
                    break;
                case 2:
                    profilename = "Whoprofile03.png";
                    break;
                default:
                    profilename = "Whoprofile01.png";
                    break;
            }
            return profilename;
        }

        /// <summary>
        /// Verify if HM has a subscription
        /// </summary>
        public void VerifySubscription()
        {
            // A null AppContext counts as no subscription and gets the activate label.
            if (AppContext != null && AppContext.HasSubscription)
            {
                SubscriptionText = EvriNia.ViewModels.Utilities.ProfileManagePageLabels.ButtonDeactivateSubscription;
            }
            else
            {
                SubscriptionText = EvriNia.ViewModels.Utilities.ProfileManagePageLabels.ButtonActivateSubscription;
            }
        }

        /// <summary>
        /// Triggred when navigated from this page
        /// </summary>
        /// <param name="parameters"></param>
        public override void OnNavigatedFrom(NavigationParameters parameters)
        {
            // Removes the handlers Subscribe added and stops the ParentArea activity that
            // OnNavigatedTo started.
            UnSubscribe();
            AzureService.SendActivityReport("ParentArea", null, ActivityAction.STOP);

        }

        /// <summary>
        ///  Triggred when navigated to this page.
        /// </summary>
        /// <param name="param"></param>
        public override void OnNavigatedTo(NavigationParameters param)
        {
            // The list is rebuilt on every arrival, so changes to AppContext.Profiles made
            // elsewhere appear when the page is shown again.
            GetExistingProfiles();
            ADBMobileService.TrackState(Constants.AREAGRANDIIMPOSTAZIONI, new Dictionary<string, object>(), AppContext);


            // The previous page name is optional. When it is absent, an empty string is sent in
            // the activity report.
            var param1 = string.Empty;
            if (param != null && param.ContainsKey(Constants.PREVIOUSPAGE))
            {
                param1 = param[Constants.PREVIOUSPAGE].ToString();
            }
            // Starts the ParentArea activity; OnNavigatedFrom sends the matching STOP.
            AzureService.SendActivityReport("ParentArea", new Dictionary<string, string>
                {
                { Constants.PREVIOUSPAGE, param1 }

            }, ActivityAction.START);

            AzureService.SendReport("Parent Area Access", new Dictionary<string, string>
                {
                        { "PageId", Constants.PARENT_AREA},
                        { "EventType", "Parent Area Access" }

                 }, ActivityType.EVENT);

        }
    }
}
