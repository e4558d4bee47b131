/*
 * Drives the screen shown before the tutorial. It records which page opened it (the "page"
 * navigation parameter) and uses that to choose where Back goes, what the tutorial page receives,
 * and how the Android-only button is labelled and what it does. EventFired blocks repeated taps:
 * each navigation method checks and sets it, and OnNavigatedTo clears it when the page is shown
 * again. On Android the launcher-mode dependency service chooses between the activate and
 * deactivate labels, and decides whether launcher mode is switched on or an info popup is shown.
 * Most navigation paths also send analytics events through the App Center service.
 */
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using EvriNia.DAL;
using EvriNia.DAL.Models;
using EvriNia.IDependencyServices;
using EvriNia.ViewModels.Utilities;
using EvriNia.Views;
using Xamarin.Forms;
namespace EvriNia.ViewModels
{
    public class TutorialPrePageViewModel : BaseViewModel
    {
        #region Fields        
        /// <summary>
        /// Stored here for the navigation methods below; the same instance is also handed to the
        /// base class.
        /// </summary>
        public INavigationService _navigationService;
        /// <summary>
        /// Guard against double taps. It is set before any navigation starts, and only
        /// OnNavigatedTo, the finally block of NavigateToHomePage and the catch block of
        /// NavigateToParentalArea set it back to false.
        /// </summary>
        bool eventFired = false;
        private string prePageName; 
        private string androidButtonText;
        bool isRunning = false;
        /// <summary>
        /// True only when the previous page is PROFILEMANAGEMENT_PAGE. It switches the Android
        /// button between launcher mode and the parental-area flow, and it is passed to the
        /// tutorial page.
        /// </summary>
        bool isFromParentArea = false;
        private bool isLauncherInfoPopUpVisible;
        /// <summary>
        /// Optional callback for the view, invoked after AndroidButtonText changes in
        /// OnNavigatedTo; it may be left null because it is called with ?.Invoke.
        /// </summary>
        Action setButton;
        #endregion
        #region Properties        
        public IVisualStudioAppCenterService AzureService { get; set; }
        public DelegateCommand TutorialCommand { get; set; }
        public DelegateCommand BackCommand { get; set; }
        public DelegateCommand AndroidButtonCommand { get; set; }
        public bool EventFired
        {
            get
            {
                return eventFired;
            }
            set
            {
                SetProperty(ref eventFired, value, "EventFired");
            }
        }
        public string PrePageName
        {
            get
            {
                return prePageName;
            }
            set
            {
                SetProperty(ref prePageName, value, "PrePageName");
            }
        }
        public string AndroidButtonText
        {
            get
            {
                return androidButtonText;
            }
            set
            {
                SetProperty(ref androidButtonText, value, "AndroidButtonText");
            }
        }
        public bool IsRunning
        {
            get
            {
                return isRunning;
            }
            set
            {
                SetProperty(ref isRunning, value, "IsRunning");
            }
        }
        public bool IsFromParentArea
        {
            get
            {
                return isFromParentArea;
            }
            set
            {
                SetProperty(ref isFromParentArea, value, "IsFromParentArea");
            }
        }
        public bool IsLauncherInfoPopUpVisible
        {
            get
            {
                return isLauncherInfoPopUpVisible;
            }
            set
            {
                SetProperty(ref isLauncherInfoPopUpVisible, value, "IsLauncherInfoPopUpVisible");
            }
        }
        public Action SetButton
        {
            get
            {
                return setButton;
            }
            set
            {
                SetProperty(ref setButton, value, "SetButton");
            }
        }
        public ITelecomVASAPI DataService { get; set; }
        #endregion
        #region Ctor
        /// <summary>
        /// The services are assigned before Initialize runs because the commands it creates use
        /// AzureService and DataService when they execute.
        /// </summary>
        public TutorialPrePageViewModel(INavigationService navigationService, ITelecomVASAPI telecomVASAPI, IVisualStudioAppCenterService azureService) : base(navigationService)
        {
            _navigationService = navigationService;
            AzureService = azureService;
            DataService = telecomVASAPI;
            Initialize();
        }
        #endregion
        #region Methods
        /// <summary>
        /// Initialization
        /// </summary>
        private void Initialize()
        {
            //Command        
            TutorialCommand = new DelegateCommand(NavigateToTutorial);
            BackCommand = new DelegateCommand(NavigateToBackPage);
            AndroidButtonCommand = new DelegateCommand(AndroidButtonAction);
            // On platforms other than Android, AndroidButtonText stays null. On Android this sets
            // the first label, which OnNavigatedTo replaces once the previous page is known.
            if (Device.RuntimePlatform == Device.Android)
            {
                bool isDeactiveButton = DependencyService.Get<ILauncherModeService>().ShowDeactiveButton();
                if (isDeactiveButton)
                {
                    AndroidButtonText = Utilities.TutorialPageLabels.ButtonDeactivateLauncher;
                }
                else
                {
                    AndroidButtonText = Utilities.TutorialPageLabels.ButtonActivateLauncher;
                }
            }
        }
        #region
        /// <summary>
        /// The three recognised previous pages all do the same GoBack. With any other PrePageName,
        /// including null, nothing navigates, but EventFired stays true, so later taps are ignored
        /// until OnNavigatedTo resets it.
        /// </summary>
        private void NavigateToBackPage()
        {
            if (!EventFired)
            {
                EventFired = true;
                if (_navigationService != null)
                {
                    if (PrePageName == Constants.WELCOME_PAGE)
                    {
                        _navigationService.GoBack(null, null, true);
                    }
                    else if (PrePageName == Constants.PROFILEMANAGEMENT_PAGE)
                    {
                        _navigationService.GoBack(null, null, true);
                    }
                    else if (PrePageName == Constants.HOMEPREV_PAGE)
                    {
                        _navigationService.GoBack(null, null,true);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the other navigation methods, this one releases the guard in finally as soon as
        /// NavigateToPage returns. Any exception is swallowed.
        /// </summary>
        public void NavigateToHomePage()
        {
            try
            {
                if (!EventFired)
                {
                    EventFired = true;
                    if (_navigationService != null)
                    {
                       
                        NavigationParameters navparams = new NavigationParameters();
                        navparams.Add(Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE);
                        NavigateToPage(Constants.HOMEPREV_PAGE, navparams);
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                EventFired = false;
            }
        }

        /// <summary>
        /// Always goes to the who-are-you profile page and then reports the page change. It has no
        /// EventFired guard, so every call navigates.
        /// </summary>
        public void NavigateBack()
        {
            NavigateToPage(Constants.WHOAREYOUPROFILE_PAGE);

            //Send an event for analytics.
            AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string> {
                        { "PageId", Constants.WHOAREYOU},
                        { "EventType", Constants.CHANGEPAGEEVENT},
                        { "PreviousPageId", Constants.TUTORIALPREPAGE},
                        { "Platform", Constants.Platform },
                     }, ActivityType.EVENT);
        }

        /// <summary>
        /// Go to tutorial
        /// </summary>
        private void NavigateToTutorial()
        {
            // PrePageName is sent twice, under "page" and under PREVIOUSPAGE, so the tutorial page
            // can route its own back navigation. Two analytics events follow: a page change and a
            // tutorial-specific one.
            if (!EventFired)
            {
                IsRunning = true;
                EventFired = true;
                NavigationParameters navParams = new NavigationParameters();
                navParams.Add("page", PrePageName);
                navParams.Add("IsFromParentArea", IsFromParentArea);
                navParams.Add(Constants.PREVIOUSPAGE, PrePageName);
                NavigateToPage(Constants.TUTORIAL_PAGE, navParams);
                //Send an event for analytics.
                AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string> {
                        { "PageId", Constants.TUTORIAL},
                        { "EventType", Constants.CHANGEPAGEEVENT},
                        { "PreviousPageId", Constants.TUTORIAL_INTRO},
                        { "Platform", Constants.Platform}
                     }, ActivityType.EVENT);

                AzureService.SendReport(Constants.TUTORIAL, new Dictionary<string, string> {
                    { "PageId", Constants.TUTORIAL_INTRO},
                    { "EventType", "Tutorial" },
                    {"Platform",Constants.Platform},
                 }, ActivityType.EVENT);
            }
            // Runs even when the guard skipped the body, so IsRunning always ends false when this
            // method returns.
            IsRunning = false;
        }

        /// <summary>
        /// Go to parental area
        /// </summary>
        private void NavigateToParentalArea()
        {
            // Reads the backing field directly; it holds the same value as EventFired.
            try
            {
                if (!eventFired)
                {
                    EventFired = true;

                    // If a PIN already exists the user goes to the login page, otherwise to PIN
                    // registration. Both pass HOMEPREV_PAGE as the previous page and report the
                    // matching page id.
                    if (AppContext.Haspin == true)
                    {
                        NavigationParameters navparams = new NavigationParameters();
                        navparams.Add(Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE);
                        NavigateToPage(Constants.LOGIN_PAGE, navparams);
                        //Send an event for analytics.
                        AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string> {
                        { "PageId", Constants.LOGIN},
                        { "EventType", Constants.CHANGEPAGEEVENT},
                        { "PreviousPageId", Constants.HOME},
                        { "Platform", Constants.Platform }
                     }, ActivityType.EVENT);
                    }
                    else
                    {
                        NavigationParameters navparams = new NavigationParameters();
                        navparams.Add(Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE);
                        NavigateToPage(Constants.PINREGISTRATION_PAGE, navparams);
                        //Send an event for analytics.
                        AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string> {
                        { "PageId", Constants.PINREGISTER},
                        { "EventType", Constants.CHANGEPAGEEVENT},
                        { "PreviousPageId", Constants.HOME},
                        { "Platform", Constants.Platform }
                     }, ActivityType.EVENT);
                    }


                }
            }
            catch (Exception)
            {
                // The guard is released only on failure so the user can try again. On success it
                // stays set until OnNavigatedTo.
                EventFired = false;
            }
        }

        private void InitLauncherMode()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                bool isDeviceQualified = DependencyService.Get<ILauncherModeService>().IsDeviceQualified();
                if (isDeviceQualified)
                {
                    AndroidButtonCommand = new DelegateCommand(LauncherModeExecute);
                }
                else
                {
                    AndroidButtonCommand = new DelegateCommand(NavigateToLauncherStep);
                }
            }
        }

        /// <summary>
        /// When the screen was opened from profile management the button acts on launcher mode.
        /// Otherwise it first routes through the parental login or PIN registration flow.
        /// </summary>
        private void AndroidButtonAction()
        {
            if (isFromParentArea)
            {
                LauncherModeExecute();
            }
            else
            {
                NavigateToParentalArea();
            }
        }

        /// <summary>
        /// When ShowDeactiveButton returns true this calls ActiveLauncherMode; when it returns
        /// false it only raises the launcher info popup.
        /// </summary>
        private void LauncherModeExecute()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                bool isDeactivateModeAllowed = DependencyService.Get<ILauncherModeService>().ShowDeactiveButton();
                if (isDeactivateModeAllowed)
                {
                    DependencyService.Get<ILauncherModeService>().ActiveLauncherMode();
                }
                else
                {
                    IsLauncherInfoPopUpVisible = true;
                }
            }
        }

        /// <summary>
        /// async void, so callers cannot await it and any exception has to be caught here; a
        /// failure is swallowed and EventFired stays true.
        /// </summary>
        public async void NavigateToLauncherStep()
        {
            try
            {
                if (!EventFired)
                {
                    EventFired = true;
                    // Configuration is loaded on demand. If GetConfiguration does not store one,
                    // the next property access throws, and the catch below absorbs it.
                    if (AppContext.Configuration == null)
                    {
                        await GetConfiguration();
                    }
                    NavigationParameters navParams = new NavigationParameters();
                    // Prefers the launcher step URL and falls back to the compatible-devices URL
                    // when the first is null or empty; the web viewer receives it under the "Url"
                    // key.
                    if (!string.IsNullOrEmpty(AppContext.Configuration.LauncherStepURL))
                        navParams.Add("Url", AppContext.Configuration.LauncherStepURL);
                    else
                        navParams.Add("Url", AppContext.Configuration.Compatibledevices);
                    NavigateToPage(Constants.WEBVIEWER_PAGE, navParams);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Get configuration of kids.
        /// </summary>
        /// <returns></returns>
        public async Task GetConfiguration()
        {
            try
            {
                // The app version is sent with dots replaced by hyphens; for example "2.4.1"
                // becomes "2-4-1".
                AppConfigModel configModel = await DataService.AppConfig.PostAsync(Constants.Platform, Constants.appVersion.Replace(".", "-"));

                if (configModel != null)
                {
                    // Only a result code of exactly "OK" replaces AppContext.Configuration; any
                    // other code leaves the previous value unchanged.
                    if (configModel.Resultcode == "OK")
                    {
                        AppContext.Configuration = configModel.Config;
                    }
                }
                // The backend outcome is reported with the returned code and message whether or
                // not the code was "OK".
                AzureService.SendBackendEvent(Constants.PROFILEMANAGEMENT_PAGE, "AppConfig", configModel.Resultcode, configModel.Message);
            }
            catch (Exception ex)
            {
                //////Error
                AzureService.SendError(Constants.PROFILEMANAGEMENT_PAGE, ex, new Dictionary<string, string> { { "Exception", ex.Message }, { "StackTrace", ex.StackTrace } }, ActivityType.ERROR);

                //////BackEnd
                AzureService.SendReport(Constants.BACKENDRESPONS, new Dictionary<string, string> {
                        { "PageId", Constants.MODIFYPROFILE},
                        { "EventType", Constants.BACKENDRESPONS},
                        { "Status", "KO"},
                        { "ReturnCode", ex.Message},
                        { "System", "Backend"},
                        { "Functionality", "AppConfig"}
                     }, ActivityType.EVENT);
            }
        }

        #endregion
        #region
        /// <summary>
        /// Overrides
        /// </summary>
        /// <param name="parameters"></param>
        public override void OnNavigatedFrom(NavigationParameters parameters)
        {
        }

        /// <summary>
        /// Clearing the guard first re-enables all buttons each time the page appears, including
        /// when the user returns from a page this one opened.
        /// </summary>
        public override void OnNavigatedTo(NavigationParameters parameters)
        {
            EventFired = false;
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Only the "page" key matters. If it is absent, PrePageName, IsFromParentArea and
                // the label keep their earlier values.
                if (parameter.Key == "page")
                {
                    // Coming from profile management puts the screen in parent-area mode, with the
                    // label following the current launcher state. Any other origin gets the
                    // generic label.
                    PrePageName = parameter.Value.ToString();
                    if (PrePageName == Constants.PROFILEMANAGEMENT_PAGE)
                    {
                        IsFromParentArea = true;
                        if (Device.RuntimePlatform == Device.Android)
                        {
                            bool isDeactiveButton = DependencyService.Get<ILauncherModeService>().ShowDeactiveButton();
                            if (isDeactiveButton)
                            {
                                AndroidButtonText = Utilities.TutorialPageLabels.ButtonDeactivateLauncher;
                            }
                            else
                            {
                                AndroidButtonText = Utilities.TutorialPageLabels.ButtonActivateLauncher;
                            }
                            // Invoked after the label is set, so the view's callback sees the new
                            // text.
                            SetButton?.Invoke();
                        }
                    }
                    else
                    {
                        IsFromParentArea = false;
                        if (Device.RuntimePlatform == Device.Android)
                        {
                            AndroidButtonText = Utilities.TutorialPageLabels.Button;
                            SetButton?.Invoke();
                        }
                    }
                }
            }
        }
        #endregion
        #endregion

    }
}
