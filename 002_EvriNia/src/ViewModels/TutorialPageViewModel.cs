/*
 * Drives a tutorial carousel and decides where the user goes when it ends. The constructor loads
 * the tutorial pages through SaveAndLoadService and shows the first; OnNavigatedTo records that
 * the tutorial was shown and reads which page opened it into PageName. NextImage steps through the
 * carousel by SelectedIndex, and on the last page it, like NextPage and SkipTutorial, saves
 * AppContext and navigates according to PageName, reporting to the App Center service. The shared
 * EventFired flag blocks repeated taps while a navigation is under way, and OnNavigatedTo clears
 * it again on platforms other than iOS. Configuration is fetched from the backend on demand before
 * opening web pages.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Unity;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Navigation;
using EvriNia.DAL;
using EvriNia.DAL.Models;
using EvriNia.IDependencyServices;
using EvriNia.ServiceImplemetation;
using Xamarin.Forms;

namespace EvriNia.ViewModels
{
    public class TutorialPageViewModel : BaseViewModel
    {
        /// <summary>
        /// Created in the constructor and used both to load the tutorial pages and to persist
        /// AppContext before leaving the page.
        /// </summary>
        public SaveAndLoadService LoadData;

        #region Fields

        /// <summary>
        /// Guard against double taps: set before a navigation or carousel step so further taps are
        /// ignored. Cleared by Subscribe (called from OnNavigatedTo except on iOS), by the catch
        /// blocks, after a carousel step in NextImage, and in NextPage when PageName matches no
        /// known page.
        /// </summary>
        public bool EventFired { get; set; }
        private bool isFromParentArea;
        /// <summary>
        /// Set from the navigation parameter of the same name in OnNavigatedTo, false when absent;
        /// GoToParentArea uses it to pick profile management over login or PIN registration.
        /// </summary>
        public bool IsFromParentArea { get => isFromParentArea; set => SetProperty(ref isFromParentArea, value); }
        private DelegateCommand<TutorialModel> _SelectCommand;

        private int widthRequest;
        private int heightRequest;
        private bool isVisible;
        #endregion

        #region Singleton services

        /// <summary>
        /// Assigned in the constructor; every navigation report and error report in this class goes
        /// through it.
        /// </summary>
        private IVisualStudioAppCenterService AzureService { get; set; }

        /// <summary>
        /// Marked for Unity property injection and also assigned in the constructor;
        /// GetConfiguration calls its AppConfig endpoint.
        /// </summary>
        [Unity.Dependency]
        public ITelecomVASAPI DataService { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Re-arms the navigation buttons by clearing EventFired.
        /// </summary>
        public void Subscribe()
        {
            EventFired = false;
        }

        public override void OnNavigatedFrom(NavigationParameters param) { }

        /// <summary>
        /// Runs each time the page is shown. Marking the tutorial shown and saving AppContext
        /// happens before any parameter is read, so it happens whatever page opened the tutorial.
        /// The IsFromParentArea cast expects a bool value under that key.
        /// </summary>
        public override void OnNavigatedTo(NavigationParameters param)
        {
            // On iOS EventFired is left as it was.
            if (Device.RuntimePlatform != "iOS")
            {
                Subscribe();
            }
            AppContext.IsTutorialShown = true;
            LoadData.SaveJsonAsync(AppContext);
            // PageName keeps its previous value if no "page" parameter is passed; the Next and
            // Skip handlers branch on it.
            if (param.ContainsKey("page"))
            {
                PageName = param["page"].ToString();
            }
            if (param.ContainsKey("IsFromParentArea"))
            {
                IsFromParentArea = (bool)param["IsFromParentArea"];
            }
            else
            {
                IsFromParentArea = false;
            }
        }

        /// <summary>
        /// Created lazily on first read. Executing it makes the passed TutorialModel the
        /// CurrentPage; CanExecute always returns true. The PropertyChanged handler is attached
        /// once, inside the null check, and re-raises CanExecuteChanged on every property change of
        /// this view model.
        /// </summary>
        public DelegateCommand<TutorialModel> SelectCommand
        {
            get
            {
                if (_SelectCommand == null)
                {
                    _SelectCommand = new DelegateCommand<TutorialModel>((o) => // Action<T>
                    {
                        CurrentPage = o;
                    },
                     (o) => // Func<T, bool>
                     {
                         return true;
                     });

                    PropertyChanged += (s, e) =>
                    {
                        _SelectCommand.RaiseCanExecuteChanged();
                    };
                }

                return _SelectCommand;
            }
        }

        public string PageName { get; set; }
        public DelegateCommand NextCommand { get; set; }
        public DelegateCommand SkipCommand { get; set; }
        public DelegateCommand NavigateBackCommand { get; set; }
        public DelegateCommand NextMobileCommand { get; set; }
        public DelegateCommand SettingsCommand { get; set; }
        /// <summary>
        /// The constructor assigns this only on Android; on other platforms it stays null unless
        /// set from outside.
        /// </summary>
        public DelegateCommand NavigateToParentArea { get; set; }
        public int HeightRequest { get => heightRequest; set => SetProperty(ref heightRequest, value); }
        public int WidthRequest { get => widthRequest; set => SetProperty(ref widthRequest, value); }
        public bool IsVisible { get => isVisible; set => SetProperty(ref isVisible, value); }
        #endregion

        #region Constructor

        public TutorialPageViewModel(INavigationService navigationService, IVisualStudioAppCenterService
            azureService, ITelecomVASAPI telecomVASAPI) : base(navigationService)
        {
            LoadData = new SaveAndLoadService();
            // The result is assigned straight to the List-typed Pages; the Pages setter also
            // points CurrentPage at the first page.
            Pages = LoadData.LoadTutorialDataAsync();
            // Same page the setter already chose; First() throws if the tutorial data is empty,
            // where the setter's FirstOrDefault would leave null.
            CurrentPage = Pages.First();
            AzureService = azureService;
            DataService = telecomVASAPI;
            NextCommand = new DelegateCommand(NextImage);
            SkipCommand = new DelegateCommand(SkipTutorial);
            NavigateBackCommand = new DelegateCommand(NavigateBack);
            NextMobileCommand = new DelegateCommand(NextPage);
            SettingsCommand = new DelegateCommand(LaunchSettingsPage);
            if (Device.RuntimePlatform == Device.Android)
            {
                NavigateToParentArea = new DelegateCommand(GoToParentArea);
            }

            // Start at zero and hidden; nothing else in this class changes these three values.
            WidthRequest = 0;
            HeightRequest = 0;
            IsVisible = false;
        }

        void LaunchSettingsPage()
        {
            // Opens the platform's settings through the ISettingsHandler registered with the
            // Xamarin DependencyService.
            DependencyService.Get<ISettingsHandler>().LaunchSettings();
        }

        /// <summary>
        /// Chooses the next screen after the tutorial: profile management when opened from the
        /// parent area, else login when AppContext.Haspin is true, else PIN registration. Each
        /// route passes the tutorial as the previous page and sends a page-change report.
        /// </summary>
        void GoToParentArea()
        {
            try
            {
                // Without a subscription the command does nothing and EventFired is left
                // untouched, so the button stays tappable.
                if (!AppContext.HasSubscription)
                {
                    return;
                }

                if (!EventFired)
                {
                    if (IsFromParentArea)
                    {
                        EventFired = true;
                        NavigateToPage(Constants.PROFILEMANAGEMENT_PAGE, new NavigationParameters()
                        {
                            { Constants.PREVIOUSPAGE, Constants.TUTORIAL }
                        });
                        AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string>()
                        {
                            { "PageId", Constants.PROFILEMANAGEMENT_PAGE },
                            {"EventType", Constants.CHANGEPAGEEVENT },
                            { "PreviousPageId", Constants.TUTORIAL },
                            { "Platform", Constants.Platform }
                        });
                    }
                    else
                    {
                        EventFired = true;
                        if (AppContext.Haspin)
                        {
                            NavigateToPage(Constants.LOGIN_PAGE, new NavigationParameters()
                        {
                            { Constants.PREVIOUSPAGE, Constants.TUTORIAL }
                        });

                            AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string>()
                            {
                                { "PageId", Constants.LOGIN },
                                {"EventType", Constants.CHANGEPAGEEVENT },
                                { "PreviousPageId", Constants.TUTORIAL },
                                { "Platform",  Constants.Platform }
                            });
                        }
                        else
                        {
                            NavigateToPage(Constants.PINREGISTRATION_PAGE, new NavigationParameters()
                        {
                            { Constants.PREVIOUSPAGE, Constants.TUTORIAL }
                        });

                            AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string>()
                            {
                                { "PageId", Constants.PINREGISTER },
                                {"EventType", Constants.CHANGEPAGEEVENT },
                                { "PreviousPageId", Constants.TUTORIAL },
                                { "Platform",  Constants.Platform }
                            });
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Clearing the flag lets the user tap again after a failure; the exception is not
                // reported here.
                EventFired = false;
            }
        }

        /// <summary>
        /// Once fired, EventFired stays set until something clears it, so repeated back taps cause
        /// a single GoBack.
        /// </summary>
        void NavigateBack()
        {
            if (!EventFired)
            {
                EventFired = true;
                _navigationService.GoBack();
            }
        }

        /// <summary>
        /// async void, so callers cannot await it and exceptions are handled inside. The target URL
        /// is LauncherStepURL, or Compatibledevices when that is null or empty. On success
        /// EventFired stays set.
        /// </summary>
        public async void NavigateToLauncherStep()
        {
            try
            {
                if (!EventFired)
                {
                    EventFired = true;
                    // Configuration is fetched only when missing; GetConfiguration leaves it
                    // unchanged if the backend does not answer OK.
                    if (AppContext.Configuration == null)
                    {
                        await GetConfiguration();
                    }
                    var navigationParams = new NavigationParameters();
                    if (!string.IsNullOrEmpty(AppContext.Configuration.LauncherStepURL))
                    {
                        navigationParams.Add("Url", AppContext.Configuration.LauncherStepURL);
                    }
                    else
                    {
                        navigationParams.Add("Url", AppContext.Configuration.Compatibledevices);
                    }
                    NavigateToPage(Constants.WEBVIEWER_PAGE, navigationParams);
                }
            }
            catch (Exception e)
            {
                // Re-enables the buttons and reports the failure with its message and stack trace.
                EventFired = false;
                AzureService.SendError(Constants.TUTORIAL, e, new Dictionary<string, string>()
                {
                    {"Exception", e.Message},
                    {"StackTrace", e.StackTrace}
                });
            }
        }

        /// <summary>
        /// Posts the platform and the app version with dots turned into dashes, e.g. 1.2.3 becomes
        /// 1-2-3, and stores the returned Config in AppContext only when Resultcode is "OK". The
        /// backend outcome is reported whatever the code; a thrown exception is reported both as an
        /// error and as a KO backend response carrying the exception message as ReturnCode.
        /// </summary>
        public async Task GetConfiguration()
        {
            AppConfigModel response = null;
            try
            {
                response = await DataService.AppConfig
                    .PostAsync(Constants.Platform, Constants.appVersion.Replace(".", "-"));

                if (response != null && response.Resultcode == "OK")
                {
                    AppContext.Configuration = response.Config;
                }
                AzureService.SendBackendEvent(Constants.PROFILEMANAGEMENT_PAGE, "AppConfig", response.Resultcode, response.Message);
            }
            catch (Exception exception)
            {
                AzureService.SendError(Constants.PROFILEMANAGEMENT_PAGE, exception, new Dictionary<string, string>()
                {
                    {"Exception", exception.Message},
                    {"StackTrace", exception.StackTrace}
                });
                AzureService.SendReport(Constants.BACKENDRESPONS, new Dictionary<string, string>
                {
                    { "PageId", Constants.MODIFYPROFILE },
                    { "EventType", Constants.BACKENDRESPONS },
                    { "Status", "KO"},
                    { "ReturnCode", exception.Message},
                    { "System", "Backend"},
                    { "Functionality", "AppConfig"}
                });
            }
        }

        /// <summary>
        /// Opens the terms URL in the web viewer with its fragment switched, e.g. a URL ending
        /// "#terms-condition" ends "#terminali-compatibili" instead; URLs without that text pass
        /// unchanged. AppContext.Configuration must already be loaded. Unlike the other handlers it
        /// does not check EventFired.
        /// </summary>
        public void TermsAndCondtion()
        {
            var navigationParams = new NavigationParameters();
            var url = AppContext.Configuration.Termsandconditions.Replace("#terms-condition", "#terminali-compatibili");
            navigationParams.Add("Url", url);
            navigationParams.Add(Constants.PREVIOUSPAGE, Constants.TUTORIAL_PAGE);
            NavigateToPage(Constants.WEBVIEWER_PAGE, navigationParams);
        }
        /// <summary>
        /// Leaves the tutorial early. From the welcome page or HOMEPREV_PAGE it saves AppContext
        /// and goes to profile creation with a page-change report; from profile management it saves
        /// and goes back. Other PageName values trigger no navigation.
        /// </summary>
        void SkipTutorial()
        {
            if (!EventFired)
            {
                EventFired = true;
                if (_navigationService != null)
                {
                    if (PageName == Constants.WELCOME_PAGE)
                    {
                        LoadData.SaveJsonAsync(AppContext);
                        _navigationService.Navigate(Constants.CREATEPROFILE_PAGE);
                        AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string>()
                        {
                            {"PageId", Constants.CREATEPROFILE },
                            {"EventType", Constants.CHANGEPAGEEVENT },
                            { "PreviousPageId", Constants.TUTORIAL },
                            { "Platform", Constants.Platform }
                        });
                    }
                    else
                   if (PageName == Constants.PROFILEMANAGEMENT_PAGE)
                    {
                        LoadData.SaveJsonAsync(AppContext);
                        _navigationService.GoBack();
                    }
                    else
                    if (PageName == Constants.HOMEPREV_PAGE)
                    {
                        LoadData.SaveJsonAsync(AppContext);
                        _navigationService.Navigate(Constants.CREATEPROFILE_PAGE);
                        AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string>()
                        {
                            {"PageId", Constants.CREATEPROFILE },
                            {"EventType", Constants.CHANGEPAGEEVENT },
                            { "PreviousPageId", Constants.TUTORIAL },
                            { "Platform", Constants.Platform }
                        });
                    }
                }
            }
        }
        /// <summary>
        /// Advances the carousel while pages remain, otherwise finishes the tutorial the same way
        /// as NextPage. Example with three pages: SelectedIndex 1 is below 2, so it moves to index
        /// 2 and re-enables the button; at SelectedIndex 2 it navigates by PageName and sends a
        /// Tutorial report.
        /// </summary>
        public void NextImage()
        {
            if (!EventFired)
            {
                EventFired = true;
                if (_navigationService != null)
                {
                    // SelectedIndex is only read here; this code does not update it after a step,
                    // so it has to reflect the page currently shown.
                    if (SelectedIndex < Pages.Count() - 1)
                    {
                        SwitchCarouselForward();
                        // Reset at once because a carousel step stays on this page, so the next
                        // tap has to be accepted.
                        EventFired = false;
                    }
                    else
                    {
                        if (PageName == Constants.WELCOME_PAGE)
                        {
                            LoadData.SaveJsonAsync(AppContext);
                            _navigationService.Navigate(Constants.CREATEPROFILE_PAGE);
                        }
                        else
                        if (PageName == Constants.PROFILEMANAGEMENT_PAGE)
                        {
                            LoadData.SaveJsonAsync(AppContext);
                            _navigationService.GoBack();
                        }
                        else
                        if (PageName == Constants.CREATEPROFILE_PAGE)
                        {
                            LoadData.SaveJsonAsync(AppContext);
                            _navigationService.Navigate(Constants.CREATEPROFILE_PAGE);
                            AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string>()
                            {
                                {"PageId", Constants.CREATEPROFILE },
                            {"EventType", Constants.CHANGEPAGEEVENT },
                            { "PreviousPageId", Constants.TUTORIAL },
                            { "Platform", Constants.Platform }
                            });
                        }
                        else
                            if (PageName == Constants.HOMEPREV_PAGE)
                        {
                            LoadData.SaveJsonAsync(AppContext);
                            _navigationService.Navigate(Constants.CREATEPROFILE_PAGE);
                            AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string>()
                            {
                                {"PageId", Constants.CREATEPROFILE },
                            {"EventType", Constants.CHANGEPAGEEVENT },
                            { "PreviousPageId", Constants.TUTORIAL },
                            { "Platform", Constants.Platform }
                            });
                        }
                        // Sent after whichever PageName branch ran, including when none matched.
                        AzureService.SendReport(Constants.TUTORIAL, new Dictionary<string, string>()
                        {
                            {"PageId", Constants.TUTORIAL },
                            {"EventType", "Tutorial" },
                            { "Platform", Constants.Platform }
                        });
                    }
                }
            }
        }


        /// <summary>
        /// Finishes the tutorial without any carousel step, routing by PageName like NextImage's
        /// last-page branch. An unknown PageName clears EventFired so the button works again, and
        /// the Tutorial report is sent in every case that gets past the guard.
        /// </summary>
        void NextPage()
        {
            if (EventFired)
            {
                return;
            }
            EventFired = true;
            if (PageName == Constants.WELCOME_PAGE)
            {
                LoadData.SaveJsonAsync(AppContext);
                _navigationService.Navigate(Constants.CREATEPROFILE_PAGE);
            }
            else if (PageName == Constants.PROFILEMANAGEMENT_PAGE)
            {
                LoadData.SaveJsonAsync(AppContext);
                _navigationService.GoBack();
            }
            else if (PageName == Constants.CREATEPROFILE_PAGE)
            {
                LoadData.SaveJsonAsync(AppContext);
                _navigationService.Navigate(Constants.CREATEPROFILE_PAGE);
                AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string>()
                {
                    {"PageId", Constants.CREATEPROFILE },
                {"EventType", Constants.CHANGEPAGEEVENT },
                { "PreviousPageId", Constants.TUTORIAL },
                { "Platform", Constants.Platform }
                });
            }
            else if (PageName == Constants.HOMEPREV_PAGE)
            {
                LoadData.SaveJsonAsync(AppContext);
                _navigationService.Navigate(Constants.CREATEPROFILE_PAGE);
                AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string>()
                {
                    {"PageId", Constants.CREATEPROFILE },
                {"EventType", Constants.CHANGEPAGEEVENT },
                { "PreviousPageId", Constants.TUTORIAL },
                { "Platform", Constants.Platform }
                });
            }
            else
            {
                EventFired = false;
            }
            AzureService.SendReport(Constants.TUTORIAL, new Dictionary<string, string>()
            {
                {"PageId", Constants.TUTORIAL },
            {"EventType", Constants.TUTORIAL },
            { "Platform", Constants.Platform }
            });
        }
        #endregion

        private List<TutorialModel> _pages;
        /// <summary>
        /// Setting Pages also resets CurrentPage to its first entry, or to null for an empty list;
        /// a null list would make FirstOrDefault throw.
        /// </summary>
        public List<TutorialModel> Pages
        {
            get { return _pages; }
            set
            {
                SetProperty(ref _pages, value);

                // By default, current page is the first
                CurrentPage = Pages.FirstOrDefault();
            }
        }

        private ObservableCollection<TutorialModel> _Winpages;
        /// <summary>
        /// Same first-page reset as Pages, for an ObservableCollection; both setters write the
        /// shared CurrentPage.
        /// </summary>
        public ObservableCollection<TutorialModel> WinPages
        {
            get { return _Winpages; }
            set
            {
                SetProperty(ref _Winpages, value);

                // By default, current page is the first
                CurrentPage = WinPages.FirstOrDefault();
            }
        }

        // --------------------------------------------------------------------
        // CurrentPage
        // --------------------------------------------------------------------
        private TutorialModel _currentPage;
        /// <summary>
        /// Written by Pages, WinPages, SelectCommand and SwitchCarousel; SetProperty raises a
        /// notification only when the reference changes.
        /// </summary>
        public TutorialModel CurrentPage
        {
            get { return _currentPage; }
            set
            {
                SetProperty(ref _currentPage, value);
            }
        }

        // --------------------------------------------------------------------
        // SelectedIndex
        // --------------------------------------------------------------------
        // The SelectedIndex property denotes the index of the item that was selected.
        private int _selectedIndex;
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                SetProperty(ref _selectedIndex, value);
            }
        }

        // --------------------------------------------------------------------
        // ScrollToIndex
        // --------------------------------------------------------------------
        private int _scrollToIndex;
        /// <summary>
        /// Set only in the middle branch of SwitchCarousel; wrap-around moves change CurrentPage
        /// without touching it.
        /// </summary>
        public int ScrollToIndex
        {
            get { return _scrollToIndex; }
            set { SetProperty(ref _scrollToIndex, value); }
        }

        // --------------------------------------------------------------------
        // SwitchCarousel
        // --------------------------------------------------------------------
        private void SwitchCarousel(int step)
        {
            // Wraps at both ends. Example with three pages: step -1 at index 0 shows page 2, step
            // 1 at index 2 shows page 0, step 1 at index 0 sets ScrollToIndex to 1 and shows page
            // 1. A step of more than one past the end would make ElementAt throw.
            if ((step < 0) && (SelectedIndex == 0))
            {
                // Backward from first page, the last page is shown
                CurrentPage = Pages.LastOrDefault();
            }
            else if ((step > 0) && (SelectedIndex == Pages.Count() - 1))
            {
                // Forward from last page, the first page is shown
                CurrentPage = Pages.FirstOrDefault();
            }
            else
            {
                ScrollToIndex = SelectedIndex + step;
                CurrentPage = Pages.ElementAt(ScrollToIndex);
            }
        }

        // --------------------------------------------------------------------
        // SwitchCarouselForward();
        // --------------------------------------------------------------------
        private void SwitchCarouselForward()
        {
            // NextImage calls this only when SelectedIndex is below the last index, so from there
            // the middle branch of SwitchCarousel is the one that runs.
            SwitchCarousel(1);
        }
    }
}
