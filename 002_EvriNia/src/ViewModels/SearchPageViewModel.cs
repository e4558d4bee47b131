/*
 * Drives a search page: it builds category, sort and age filter lists from a filter model, shows
 * recently viewed items, runs paged keyword searches against a backend service and opens a player
 * or web view for a chosen item. Phones show results in SearchMobileResultList, one Content per
 * entry, while tablets pair items two per row into SearchResultList through GetTemplate,
 * getDataTemplate and SetCenterImage. GetPagedContent is the common entry point, reached from
 * commands, filter changes and a subscribed event; it picks the phone or tablet search and, on
 * tablets, cancels the previous request. The FirstClick and IsActivityVisible flags gate searches,
 * and the static skip, isPageEnd and searchResult fields carry paging and result state across
 * calls and instances. Item and parent-area navigation use EventFired so a repeated tap is ignored
 * until the flag is cleared.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Prism.Services;
using EvriNia.DAL;
using EvriNia.DAL.Models;
using EvriNia.IDependencyServices;
using EvriNia.PubSubEvents;
using EvriNia.Services;
using EvriNia.Utilities;
using EvriNia.ViewModels.Common;
using Xamarin.Forms;

namespace EvriNia.ViewModels
{
    public class SearchPageViewModel:BaseViewModel
    {
        
        #region Properties

        /// <summary>
        /// Gate for starting a search: both search methods return at once while it is false and
        /// clear it as they start. Setting SearchData, GetPagedContent, FilterExpand, filter taps,
        /// Subscribe and the validation or empty-result exits of a search set it back to true. This
        /// is a plain field without change notification.
        /// </summary>
        bool firstClick;

        public bool FirstClick
        {
            get
            {
                return firstClick;
            }
            set
            {
                firstClick = value;
            }
        }

        #endregion

        #region Declarations

        /// <summary>
        /// Display label of the chosen age group, in the form GetAgeLabel produces; each search
        /// maps it back to an id by matching the labels in AgeList.
        /// </summary>
        string ageGroup = string.Empty;
        /// <summary>
        /// Filter model taken from the application context when present, otherwise fetched by
        /// GetFilterList.
        /// </summary>
        FilterModel filterContent;
        /// <summary>
        /// Profile matching AppContext.ProfileId, filled by Initialize, RestoreProfile and
        /// getAgeFilterDetails. While it is null, both search methods skip the backend request
        /// entirely and show no message.
        /// </summary>
        public Profile selectedProfile;
        /// <summary>
        /// Single-shot navigation guard: OnSearchSelectionChanged and NavigateToParentArea act only
        /// while it is false and set it to true first, so a second tap before the page changes is
        /// ignored. OnNavigatedTo and FilterExpand clear it.
        /// </summary>
        bool eventFired = false;

        /// <summary>
        /// CloseFilterExpand reads this on phones to decide whether closing the filter panel reruns
        /// the search; it and OnNavigatedTo clear it.
        /// </summary>
        bool isChanged;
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

        public bool IsChanged
        {
            get
            {
                return isChanged;
            }
            set
            {
                SetProperty(ref isChanged, value, "IsChanged");
            }
        }

        /// <summary>
        /// Id sent as the age filter. ageSelected sets or clears it, but each search recomputes it
        /// from the AgeGroup label, so the label is what decides; it becomes null when no AgeList
        /// entry carries that label.
        /// </summary>
        public int? ageGroupId;
        public string AgeGroup
        {
            get
            {
                return ageGroup;
            }
            set
            {
                SetProperty(ref ageGroup, value, "AgeGroup");
            }
        }
        #endregion

        #region Variables
        /// <summary>
        /// True while the tablet search waits on the backend; the finally blocks of both searches
        /// and of GetFilterList clear it.
        /// </summary>
        bool isSearchActivity = false;
        public bool IsSearchActivity
        {
            get
            {
                return isSearchActivity;
            }
            set
            {
                SetProperty(ref isSearchActivity, value, "IsSearchActivity");
            }
        }


        /// <summary>
        /// Changed from the heading set in Initialize to the results heading as soon as either
        /// search starts.
        /// </summary>
        string searchHeading;
        public string SearchHeading
        {
            get
            {
                return searchHeading;
            }
            set
            {
                SetProperty(ref searchHeading, value, "SearchHeading");

            }
        }

        /// <summary>
        /// Message for an empty result set or an empty history; query validation errors go to
        /// ErrorMsg instead.
        /// </summary>
        string searchErrMsg;
        public string SearchErrMsg
        {
            get
            {
                return searchErrMsg;
            }
            set
            {
                SetProperty(ref searchErrMsg, value, "SearchErrMsg");
            }
        }

        int searchTxtWidth;
        public int SearchTxtWidth
        {
            get
            {
                return searchTxtWidth;
            }
            set
            {
                SetProperty(ref searchTxtWidth, value, "SearchTxtWidth");
            }
        }

        /// <summary>
        /// Used by NavigateBack for GoBack; the same service is also passed to the base class.
        /// </summary>
        public INavigationService _navigationService;
        #endregion

        #region PublicCommands

        public DelegateCommand NavigateBackCommand { get; set; }


        /// <summary>
        /// Runs GetPagedContent with an empty payload, which means a fresh, unpaged search on
        /// either device.
        /// </summary>
        public DelegateCommand SearchCommand { get; set; }

        /// <summary>
        /// Phone search without paging. Unlike SearchCommand it does not arm FirstClick first, so
        /// it only runs if something else has already set FirstClick to true.
        /// </summary>
        public DelegateCommand SearchMobileCommand { get; set; }


        public DelegateCommand FilterCommand { get; set; }

        public DelegateCommand FilterCloseCommand { get; set; }
        /// <summary>
        /// Receives a sort id and applies it through AddDefaultsortOrderList.
        /// </summary>
        public DelegateCommand<int?> DefaultsortOrderListCommand { get; set; }

        /// <summary>
        /// Receives an item id as a string and opens that item through NavigateToSelectedSearch.
        /// </summary>
        public DelegateCommand<string> SearchContentCommand { get; set; }

        public DelegateCommand FilterExpandButtonCommand { get; set; }

        public DelegateCommand CloseButtonCommand { get; set; }

        public DelegateCommand<int?> CategorySelectedCommand { get; set; }

        public DelegateCommand<int?> AgeSelectedCommand { get; set; }

        public DelegateCommand ParentAreaCommand { get; set; }
        /// <summary>
        /// ImageClose sets PopUpClose to false and AgeCommand sets it to true.
        /// </summary>
        public DelegateCommand ImageClose { get; set; }
        public DelegateCommand AgeCommand { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Backend client for the filter, user history, search and autocomplete requests.
        /// </summary>
        public ITelecomVASAPI Service { get; set; }

        /// <summary>
        /// Phone results, one Content per entry. The setter raises no change notification, so views
        /// only see changes made to the collection itself, such as Add and Clear.
        /// </summary>
        public ObservableCollection<Content> SearchMobileResultList
        {
            get
            {
                return searchMobileResultList;
            }
            set
            {

                searchMobileResultList = value;
            }
        }
        ObservableCollection<Content> searchMobileResultList;

        /// <summary>
        /// Tablet results, each SearchContent holding two items as an upper and a lower tile.
        /// </summary>
        public ObservableCollection<SearchContent> SearchResultList
        {
            get { return searchResultList; }
            set
            {

                SetProperty(ref searchResultList, value, "SearchResultList");
            }
        }
        ObservableCollection<SearchContent> searchResultList;

        public ObservableCollection<string> SearchEntries
        {
            get
            {
                return searchEntries;
            }
            set
            {
                searchEntries = value;
            }
        }
        private ObservableCollection<string> searchEntries;

        public ObservableCollection<Categories> CategoryList
        {
            get
            {
                return categoryList;
            }
            set
            {
                SetProperty(ref categoryList, value, "CategoryList");
            }
        }

        private ObservableCollection<Categories> categoryList;

        /// <summary>
        /// Categories chosen as filters. Each search sends their ids joined with "|", so ids 3 and
        /// 7 become "3|7", and with nothing selected the joined string is empty.
        /// </summary>
        public ObservableCollection<Categories> SelectedCategories
        {
            get
            {
                return selectedCategories;
            }
            set
            {
                SetProperty(ref selectedCategories, value, "SelectedCategories");
            }
        }

        private ObservableCollection<Categories> selectedCategories;

        public ObservableCollection<TargetAudience> AgeList
        {
            get
            {
                return ageList;
            }
            set
            {
                SetProperty(ref ageList, value, "AgeList");
            }
        }
        private ObservableCollection<TargetAudience> ageList;

        /// <summary>
        /// All sort options with upper-cased names, filled by getSortFilterDetails.
        /// </summary>
        public ObservableCollection<sortOrder> SortList
        {
            get
            {
                return sortList;
            }
            set
            {
                SetProperty(ref sortList, value, "SortList");
            }
        }

        private ObservableCollection<sortOrder> sortList;
        /// <summary>
        /// Sort that is actually applied. getSortFilterDetails adds every option flagged as
        /// default, AddDefaultsortOrderList replaces the list with the single chosen option, and
        /// the searches use its last entry.
        /// </summary>
        public ObservableCollection<DefaultsortOrder> DefaultsortOrderList
        {
            get
            {
                return defaultsortOrderList;
            }
            set
            {
                SetProperty(ref defaultsortOrderList, value, "DefaultsortOrderList");
            }
        }

        private ObservableCollection<DefaultsortOrder> defaultsortOrderList;
        string searchData;
        public string SearchData
        {
            get
            {
                return searchData;
            }
            // The two lines after SetProperty run even when the text is unchanged, so any edit
            // re-arms FirstClick and clears the validation message, letting a new search start.
            set
            {
                SetProperty(ref searchData, value, "SearchData");
                FirstClick = true;
                ErrorMsg = string.Empty;
            }
        }
        /// <summary>
        /// Busy flag: both search methods return immediately while it is true, and GetFilterList
        /// holds it for its whole run, so no search starts while the filters load. Every finally
        /// block clears it.
        /// </summary>
        bool isActivityVisible;
        public bool IsActivityVisible
        {
            get
            {
                return isActivityVisible;
            }
            set
            {
                SetProperty(ref isActivityVisible, value, "IsActivityVisible");
            }
        }



        bool isPopup;
        public bool IsPopup
        {
            get
            {
                return isPopup;
            }
            set
            {
                SetProperty(ref isPopup, value, "IsPopup");
            }
        }

        string errorMsg;
        public string ErrorMsg
        {
            get
            {
                return errorMsg;
            }
            set
            {
                SetProperty(ref errorMsg, value, "ErrorMsg");
            }
        }

        bool isErrorVisible;
        public bool IsErrorVisible
        {
            get
            {
                return isErrorVisible;
            }
            set
            {
                SetProperty(ref isErrorVisible, value, "IsErrorVisible");
            }
        }

        bool isRunningActivity;
        public bool IsRunningActivity
        {
            get
            {
                return isRunningActivity;
            }
            set
            {
                SetProperty(ref isRunningActivity, value, "IsRunningActivity");
            }
        }

        int heightRequest;
        public int HeightRequest
        {
            get
            {
                return heightRequest;
            }
            set
            {
                SetProperty(ref heightRequest, value, "HeightRequest");
            }
        }

        int widthRequest;
        public int WidthRequest
        {
            get
            {
                return widthRequest;
            }
            set
            {
                SetProperty(ref widthRequest, value, "WidthRequest");
            }
        }

        bool isVisible;
        public bool IsVisible
        {
            get
            {
                return isVisible;
            }
            set
            {
                SetProperty(ref isVisible, value, "IsVisible");
            }
        }

        bool gridSearchFilterVisibility;
        public bool GridSearchFilterVisibility
        {

            get
            {
                return gridSearchFilterVisibility;
            }
            set
            {
                SetProperty(ref gridSearchFilterVisibility, value, "GridSearchFilterVisibility");
            }
        }

        /// <summary>
        /// True while the filter panel is expanded by FilterExpand and false once CloseFilterExpand
        /// runs.
        /// </summary>
        bool searchResultsVisibility;
        public bool SearchResultsVisibility
        {

            get
            {
                return searchResultsVisibility;
            }
            set
            {
                SetProperty(ref searchResultsVisibility, value, "SearchResultsVisibility");
            }
        }

        /// <summary>
        /// Between 08:00 and 19:59 local time the day images are used, and otherwise the night
        /// images. Phones get the phone artwork and tablets the tablet artwork.
        /// </summary>
        public void GetBackgroundURL()
        {
            try
            {
                TimeSpan span = DateTime.Now.TimeOfDay;

                string timeOfDay = string.Empty;
                // Hours is the whole hour, so 07:59 gives 7 and night, 08:00 gives 8 and day,
                // 19:59 gives 19 and day, and 20:00 gives 20 and night.
                if (span.Hours < 20 && span.Hours >= 8)
                {
                    timeOfDay = "day";
                }
                else
                {
                    timeOfDay = "night";
                }

                if (timeOfDay.Equals("day"))
                {
                    // Only the Mobile device style gets the phone artwork; any other style falls
                    // through to the tablet images.
                    if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
                    {
                        BackgroundMaskImage = "sun.png";

                        BackgroundImage = "bgmobileday.png";
                    }
                    else 
                    {
                        BackgroundMaskImage = "sun.png";

                        BackgroundImage = "bgTabDaySun.png";
                    }
                    
                    
                }
                else
                {
                    if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
                    {
                        BackgroundMaskImage = "moon.png";

                        BackgroundImage = "bgmobilenight.png";
                    }
                    else 
                    {
                        BackgroundMaskImage = "moon.png";

                        BackgroundImage = "bgTabNightMoon.png";
                    }

                    
                }
            }
            catch (Exception)
            {
            }

        }

        string _backgroundMaskImage;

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

        string _backgroundImage;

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



        #endregion



        #region Constructor
        /// <summary>
        /// Wires the first commands, then Initialize creates the rest and replaces
        /// NavigateBackCommand with an equivalent one. Size and visibility values start at zero and
        /// hidden, FirstClick is armed for the first search, and the background images are picked
        /// from the current time.
        /// </summary>
        public SearchPageViewModel(INavigationService navigationService, ITelecomVASAPI telecomVASAPI, IEventAggregator eventAggregator, IVisualStudioAppCenterService azureService, ISleepUtil sleepUtil) : base(navigationService, eventAggregator)
        {
            _navigationService = navigationService;

            Service = telecomVASAPI;
            SearchResultList = new ObservableCollection<SearchContent>();

            NavigateBackCommand = new DelegateCommand(NavigateBack);
            FilterCommand = new DelegateCommand(TapFilter);
            FilterCloseCommand = new DelegateCommand(CloseFilter);
            // GetPagedContent starts the search without awaiting it, so the command completes
            // before any results arrive.
            SearchCommand = DelegateCommand.FromAsyncHandler(async () =>
            {
                GetPagedContent(string.Empty);
            });
            // Initialize runs before AzureService is assigned; nothing it calls uses AzureService.
            Initialize();           

            HeightRequest = 0; WidthRequest = 0;
            IsVisible = false;

            AzureService = azureService;

            FirstClick = true;
            GridSearchFilterVisibility = false;
            GetBackgroundURL();
        }
        #endregion
        /// <summary>
        /// Attached to the connectivity plugin in Subscribe and detached in UnSubscribe; each
        /// connectivity change runs ConnectionService.CheckConection.
        /// </summary>
        private void Current_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        { ConnectionService.CheckConection(); }

        #region filterMethods

        /// <summary>
        /// InitialImage and FilterImage are plain fields without change notification; TapFilter and
        /// CloseFilter always set them as an opposite pair.
        /// </summary>
        bool initialImage;
        public bool InitialImage
        {
            get { return initialImage; }
            set { initialImage = value; }
        }

        bool filterImage;
        public bool FilterImage
        {
            get { return filterImage; }
            set { filterImage = value; }
        }

        /// <summary>
        /// filterGroupVisibility and filterExpandButtonVisibility are kept opposite: FilterExpand
        /// shows the group and hides the button, while Initialize and CloseFilterExpand do the
        /// reverse.
        /// </summary>
        bool _filterGroupVisibility;
        public bool filterGroupVisibility
        {
            get { return _filterGroupVisibility; }
            set { SetProperty(ref _filterGroupVisibility, value, "filterGroupVisibility");
            }
        }


        bool _filterExpandButtonVisibility;
        public bool filterExpandButtonVisibility
        {
            get { return _filterExpandButtonVisibility; }
            set { SetProperty(ref _filterExpandButtonVisibility, value, "filterExpandButtonVisibility");
            }
        }

        /// <summary>
        /// Telemetry client for page changes, backend events and errors; assigned in the
        /// constructor after Initialize.
        /// </summary>
        IVisualStudioAppCenterService AzureService
        {
            get; set;
        }

        public void TapFilter()
        {
            InitialImage = false;
            FilterImage = true;
        }

        public void CloseFilter()
        {
            InitialImage = true;
            FilterImage = false;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Resets the heading and the navigation and launch flags, creates the remaining commands
        /// and new empty phone-result and selected-category collections, and picks the current
        /// profile. Calling it again therefore drops earlier phone results and category selections
        /// by swapping in new collections.
        /// </summary>
        public void Initialize()
        {
            SearchHeading = "ULTIMI VISTI";
            EventFired = false;
            Firstlaunch = true;
            DefaultsortOrderListCommand = new DelegateCommand<int?>(AddDefaultsortOrderList);
            FilterExpandButtonCommand = new DelegateCommand(FilterExpand);
            NavigateBackCommand = new DelegateCommand(NavigateBack);

            CloseButtonCommand = new DelegateCommand(CloseFilterExpand);
            CategorySelectedCommand = new DelegateCommand<int?>(CategorySelected);
            AgeSelectedCommand = new DelegateCommand<int?>(ageSelected);
            ParentAreaCommand = new DelegateCommand(NavigateToParentArea);
            ImageClose = new DelegateCommand(Popupclose);
            AgeCommand = new DelegateCommand(PopupOpen);
            SearchContentCommand = new DelegateCommand<string>(NavigateToSelectedSearch);
            SearchMobileCommand = DelegateCommand.FromAsyncHandler(async () =>
            {
                await GetSearchMobileContent();
            });
            SearchMobileResultList = new System.Collections.ObjectModel.ObservableCollection<Content>();
            // Without a ProfileId the previous selectedProfile is kept; with one, FirstOrDefault
            // leaves it null when no profile has that id.
            if (BaseViewModel.AppContext.ProfileId != null)
                selectedProfile = BaseViewModel.AppContext.Profiles.FirstOrDefault(a => a.ID == BaseViewModel.AppContext.ProfileId);
            SelectedCategories = new ObservableCollection<Categories>();

            filterGroupVisibility = false;
            filterExpandButtonVisibility = true;
        }

        /// <summary>
        /// Same profile lookup as in Initialize, for re-picking the profile without rebuilding
        /// commands or collections.
        /// </summary>
        public void RestoreProfile()
        {
            if (BaseViewModel.AppContext.ProfileId != null)
                selectedProfile = BaseViewModel.AppContext.Profiles.FirstOrDefault(a => a.ID == BaseViewModel.AppContext.ProfileId);
        }


        /// <summary>
        /// Offset of the next page. It is static, so every instance shares it; Subscribe and a
        /// fresh search reset it to 0, and each fetched page adds Constants.PAGE_SIZE.
        /// </summary>
        static int skip = 0;
        /// <summary>
        /// True once a page came back shorter than PAGE_SIZE, which stops paging requests. Also
        /// static, and it starts true, so a paging request is ignored until Subscribe or a fresh
        /// search clears it.
        /// </summary>
        private static bool isPageEnd = true;


        /// <summary>
        /// Looks up the id in searchResult and opens the media player or the web viewer for leaf
        /// items. The id must parse as an integer and match an item, since First throws otherwise
        /// and nothing here catches it. Non-leaf items and other content types are ignored, and
        /// unlike OnSearchSelectionChanged there is no EventFired guard.
        /// </summary>
        private void NavigateToSelectedSearch(string ID)
        {
            if (ID != null)
            {
                int SearchID = Convert.ToInt32(ID);
                Content content = searchResult.First(a => a.ID == SearchID);
                // Cleared before navigating; CloseFilterExpand sets it back to true.
                Constants.IsSearchFirst = false;
                if (!string.IsNullOrEmpty(content.Depth) && content.Depth.Equals(Constants.LEAF_NODE) && !string.IsNullOrEmpty(content.Contenttype))
                {
                    switch (content.Contenttype)
                    {
                        case "video":
                        case "videoDRM":
                        case "episode":
                        case "lullaby":
                        case "audio":
                            NavigateToMediaPlayerPage(content); break;
                        case "game":
                            NavigateToWebViewerPage(content); break;
                    }

                }
            }
        }


        /// <summary>
        /// Opens a game in the web viewer, passing its id, title and URL, and reports a page change
        /// to the game page.
        /// </summary>
        void NavigateToWebViewerPage(Content content)
        {
            NavigationParameters parameters = new NavigationParameters();
            parameters.Add("ContentID", content.ID);
            parameters.Add("ContentTitle", content.Title);
            parameters.Add("Url", content.Url);
            parameters.Add(Constants.PREVIOUSPAGE, Constants.CATEGORY_PAGE);
            NavigateToPage(Constants.WEBVIEWER_PAGE, parameters);
            AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string> { { "PageId", Constants.GAME }, { "EventType", Constants.CHANGEPAGEEVENT }, { "PreviousPageId", Constants.HOME }, { "Platform", Constants.Platform } }, ActivityType.EVENT);
        }


        /// <summary>
        /// Hands the player every detail it needs as named parameters; the keys must stay as the
        /// receiving page reads them, or the item opens without that value.
        /// </summary>
        void NavigateToMediaPlayerPage(Content content)
        {
            NavigationParameters parameters = new NavigationParameters();
            parameters.Add("mediaURL", content.Url);
            parameters.Add("mediaType", content.Type);
            parameters.Add("mediaID", content.ID);
            parameters.Add("mediaPoster", content.PosterRectangle);
            parameters.Add("mediaTitle", content.Title);
            parameters.Add("mediaExternalID", content.ExternalID);
            parameters.Add("mediaDescription", content.Description);
            parameters.Add("mediaContentType", content.Contenttype);
            parameters.Add(Constants.contentProviderID, content.ContentProvidereId);
            parameters.Add(Constants.masterID, content.MasterID);
            parameters.Add(Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE);
            NavigateToPage(Constants.MEDIAPLAYER_PAGE, parameters);
            AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string> { { "PageId", Constants.MEDIAPLAYER }, { "EventType", Constants.CHANGEPAGEEVENT }, { "PreviousPageId", Constants.SEARCH }, { "Platform", Constants.Platform } }, ActivityType.EVENT);
        }
        #endregion

        
        /// <summary>
        /// PopUpClose is true after AgeCommand runs PopupOpen and false after ImageClose runs
        /// Popupclose.
        /// </summary>
        bool popupClose;
        public bool PopUpClose
        {
            get
            {
                return popupClose;
            }
            set
            {
                SetProperty(ref popupClose, value, "PopUpClose");
            }
        }

        /// <summary>
        /// Set to true by Initialize and OnNavigatedFrom; nothing in this class sets it back to
        /// false.
        /// </summary>
        bool firstlaunch;
        public bool Firstlaunch
        {
            get
            {
                return firstlaunch;
            }
            set
            {
                SetProperty(ref firstlaunch, value, "Firstlaunch");
            }
        }

        /// <summary>
        /// The command is created on the first read and reused afterwards; every execution goes
        /// through OnSearchSelectionChanged and its EventFired guard.
        /// </summary>
        private DelegateCommand<Content> selectedContent;
        public DelegateCommand<Content> SelectedContent
        {
            // using lazy init syntax

            get { return selectedContent = selectedContent ?? new DelegateCommand<Content>(s => OnSearchSelectionChanged(s)); }
        }


        /// <summary>
        /// Handler for SearchSelectionEvent. A blank id or a null searchResult is ignored, but an
        /// id missing from the list makes First throw.
        /// </summary>
        private void onSelectedSearch(string ID)
        {
            if (!string.IsNullOrWhiteSpace(ID))
            {
                int searchID = Convert.ToInt32(ID);
                Content content = null;

                if (searchResult != null)
                {
                    content = searchResult.First(a => a.ID == searchID);
                    OnSearchSelectionChanged(content);
                }
            }
        }


        /// <summary>
        /// EventFired is set before the type check, so even a non-leaf or unknown item blocks
        /// further selections until OnNavigatedTo or FilterExpand clears the flag. SelectedSearch
        /// must not be null.
        /// </summary>
        void OnSearchSelectionChanged(Content SelectedSearch)
        {
            if (EventFired == false)
            {
                EventFired = true;

                if (!string.IsNullOrEmpty(SelectedSearch.Depth) && SelectedSearch.Depth.Equals(Constants.LEAF_NODE) && !string.IsNullOrEmpty(SelectedSearch.Contenttype))
                {
                    switch (SelectedSearch.Contenttype)
                    {
                        case "video":
                        case "videoDRM":
                        case "episode":
                        case "lullaby":
                        case "audio":
                            NavigateToMediaPlayerPage(SelectedSearch); break;
                        case "game":
                            NavigateToWebViewerPage(SelectedSearch); break;
                    }
                }
            }
        }


        private void Popupclose()
        {
            PopUpClose = false;
        }

        private void PopupOpen()
        {

            PopUpClose = true;
        }

        /// <summary>
        ///  NavigateToParentArea(Genitore) Logic
        /// </summary>
        public void NavigateToParentArea()
        {
            try
            {

                // With Haspin set the login page opens, otherwise PIN registration.
                // IsSearchResultsSaved is cleared here, whereas NavigateBack sets it. EventFired
                // is cleared again only when navigation throws, so a failed attempt can be
                // retried.
                if (EventFired == false)
                {
                    EventFired = true;
                    Constants.IsSearchResultsSaved = false;
                    if (BaseViewModel.AppContext.Haspin)
                    {
                        string nextPage = Constants.LOGIN_PAGE;
                        NavigationParameters parameters = new NavigationParameters();
                        parameters.Add(Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE);
                        NavigateToPage(nextPage, parameters);
                        AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string> { { "PageId", Constants.LOGIN }, { "EventType", Constants.CHANGEPAGEEVENT }, { "PreviousPageId", Constants.SEARCH }, { "Platform", Constants.Platform } }, ActivityType.EVENT);
                    }
                    else
                    {
                        string nextPage = Constants.PINREGISTRATION_PAGE;
                        NavigationParameters parameters = new NavigationParameters();
                        parameters.Add(Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE);
                        NavigateToPage(nextPage, parameters);
                        AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string> { { "PageId", Constants.PINREGISTER }, { "EventType", Constants.CHANGEPAGEEVENT }, { "PreviousPageId", Constants.SEARCH }, { "Platform", Constants.Platform } }, ActivityType.EVENT);
                    }

                }
            }
            catch (Exception )
            {
                EventFired = false;
            }
        }

        /// <summary>
        /// Acts only when the current profile's Agegroup is null or empty, and needs a profile
        /// matching ProfileId. Chips are compared by label: tapping an unselected chip marks it
        /// selected and sets AgeGroup and ageGroupId, and tapping the selected chip again resets
        /// its colours and clears both. Every other chip is reset to the unselected colours.
        /// Example: with chip A selected, tapping B leaves B selected and A plain, and tapping B
        /// again leaves none selected.
        /// </summary>
        public async void ageSelected(int? ageID)
        {

            Profile profile = BaseViewModel.AppContext.Profiles.FirstOrDefault(a => a.ID == BaseViewModel.AppContext.ProfileId);
            if (string.IsNullOrEmpty(profile.Agegroup))
            {
                if (ageID.HasValue)
                {
                    FirstClick = true;
                    TargetAudience targetAudience = AgeList.FirstOrDefault(a => a.AgeID == ageID);
                    AgeGroup = targetAudience.AgeGroup;
                    ageGroupId = ageID;
                    foreach (TargetAudience item in AgeList)
                    {
                        if (targetAudience.AgeGroup == item.AgeGroup)
                        {
                            // A chip already in the selected colour was the active one, so this
                            // tap deselects it.
                            if (item.AgeColor.Equals("#ea2228"))
                            {
                                item.AgeColor = "#ffffff";
                                item.AgeForeColor = "#158be4";
                                AgeGroup = null;
                                ageGroupId = null;
                            }
                            else
                            {
                                item.AgeColor = "#ea2228";
                                item.AgeForeColor = "#ffffff";
                            }
                        }
                        else
                        {
                            item.AgeColor = "#ffffff";
                            item.AgeForeColor = "#158be4";
                        }
                    }
                }
            }
           

        }

        /// <summary>
        /// The category's back colour decides: the selected colour adds the category to
        /// SelectedCategories and any other colour removes it. The colour is only read here, so it
        /// must already show the new state when this runs. An unknown id only re-arms FirstClick,
        /// and removing a category that is not in the list changes nothing.
        /// </summary>
        public void CategorySelected(int? catID)
        {

            Categories seletedCategory = CategoryList.FirstOrDefault(a => a.CategoryID == catID);
            FirstClick = true;
            if (seletedCategory != null)
            {
                if (seletedCategory.CategoryBackColor == "#ea2228")
                {
                    SelectedCategories.Add(seletedCategory);
                }
                else
                {
                    var selectedCategory = SelectedCategories;
                    selectedCategory.Remove(seletedCategory);
                    SelectedCategories = selectedCategory;
                }
            }
        }

        /// <summary>
        /// On phones, closing the filter panel reruns the search only if a filter changed while it
        /// was open. IsChanged is then cleared for the next opening.
        /// </summary>
        public void CloseFilterExpand()
        {
            if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
            {
                if (IsChanged)
                    GetPagedContent(string.Empty);
            }
                    // On every device, closing collapses the panel and the results area and sets
                    // IsSearchFirst back to true.
                    filterGroupVisibility = false;
            filterExpandButtonVisibility = true;
            GridSearchFilterVisibility = false;
            SearchResultsVisibility = false;
            Constants.IsSearchFirst = true;
            IsChanged = false;
        }

        /// <summary>
        /// Opening the filter panel re-arms both guards, EventFired for navigation and FirstClick
        /// for searching, so a search or a selection made from the panel goes through.
        /// </summary>
        public void FilterExpand()
        {
            EventFired = false;
            FirstClick = true;
            SearchResultsVisibility = true;
            filterGroupVisibility = true;
            filterExpandButtonVisibility = false;

        }


        /// <summary>
        /// The sort list holds at most one entry, the chosen sort, or none if the id is unknown. On
        /// tablets choosing a sort closes the panel and reruns the search immediately.
        /// </summary>
        public void AddDefaultsortOrderList(int? sortID)
        {
            try
            {
                sortOrder sortOrder = SortList.FirstOrDefault(a => a.SortID == sortID);
                // A new collection replaces the old one, so any defaults added by
                // getSortFilterDetails are dropped.
                DefaultsortOrderList = new ObservableCollection<DefaultsortOrder>();
                if (sortOrder != null)
                {
                    DefaultsortOrderList.Add(new DefaultsortOrder(sortOrder.SortID, sortOrder.SortName, sortOrder.SortDefault));
                }

                // CloseFilterExpand runs first so IsChanged is cleared and the panel is closed; on
                // tablets it does not search itself, so the search comes only from the next
                // statement.
                if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Tablet)
                {
                    CloseFilterExpand();
                }
                if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Tablet)
                    GetPagedContent(string.Empty);
            }
            catch (Exception)
            {
            }


        }

        /// <summary>
        /// Builds the three filter lists from the cached filter model and, when online, loads
        /// recently viewed items. Tablets use the tablet row layout and phones the mobile
        /// list.
        /// </summary>
        public async void GetFilterList()
        {
            try
            {
                IsActivityVisible = true;
                IsRunningActivity = true;

                // Each list is replaced with an empty collection before the helpers run, because
                // they append to these fields and return them; without this step a second call
                // would duplicate every entry.
                CategoryList = new ObservableCollection<Categories>();

                SortList = new ObservableCollection<sortOrder>();

                AgeList = new ObservableCollection<TargetAudience>();

                DefaultsortOrderList = new ObservableCollection<DefaultsortOrder>();


                // The model cached in the application context is used first; the backend is asked
                // only when that is null.
                filterContent = BaseViewModel.AppContext.filterContent ?? await Service.Filter.GetAsync();

                AzureService.SendBackendEvent(Constants.SEARCH, "Filter", filterContent.Resultcode, filterContent.Message);

                CategoryList = getCategoriesFilterDetails(filterContent);

                SortList = getSortFilterDetails(filterContent);

                AgeList = getAgeFilterDetails(filterContent);
                // History is loaded only when online; offline the filter lists are rebuilt but the
                // results are left as they were.
                if (!IsOffLine)
                {
                    UserHistoryModel content;
                    // The video format argument depends on the runtime platform, as in the search
                    // calls. ProfileId.Value throws when no profile is set, which ends in the
                    // catch below.
                    if (Device.RuntimePlatform == "iOS")
                        content = await Service.UserHistory.GetAsync(BaseViewModel.AppContext.Id, BaseViewModel.AppContext.ProfileId.Value, Constants.USER_HISTORY_LENGHT, abr: Constants.VIDEO_FORMAT_IOS);
                    else
                        content = await Service.UserHistory.GetAsync(BaseViewModel.AppContext.Id, BaseViewModel.AppContext.ProfileId.Value, Constants.USER_HISTORY_LENGHT, abr: Constants.VIDEO_FORMAT_ANDROID);


                    AzureService.SendBackendEvent(Constants.SEARCH, "UserHistory", content.Resultcode, content.Message);
                    // Cleared for both devices, but only the tablet branch refills it, through
                    // LoadResultSearch.
                    searchResult.Clear();
                    if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Tablet)
                    {
                        // On tablets an empty or missing history shows the no-items message and stops
                        // there.
                        if (content == null || content.History == null || content.History.Count <= 0)
                        {
                            SearchErrMsg = Constants.Search_Error_NoItems;
                            searchResult.Clear();
                            return;
                        }
                        List<Content> lstResult = content.History.ToList();
                        LoadResultSearch(lstResult);

                    }
                    else
                    {
                        if (content != null && content.History != null && content.History.Count > 0)
                        {
                            LoadMobileResultSearch(content.History.ToList());
                        }
                        else
                        {
                            SearchErrMsg = Constants.Search_Error_NoItems;
                            searchResult.Clear();
                        }

                    }
                }               

            }
            catch (Exception ex)
            {



                AzureService.SendError("SearchPageViewModel", ex, new Dictionary<string, string> { { "Network Error", ex.Message }, { "StackTrace", ex.StackTrace } }, ActivityType.ERROR);
                AzureService.SendReport(Constants.BACKENDRESPONS, new Dictionary<string, string> { { "PageId", Constants.SEARCH }, { "EventType", Constants.BACKENDRESPONS }, { "Status", "KO" }, { "ReturnCode", ex.Message }, { "System", "Backend" }, { "Functionality", "UserHistory" } }, ActivityType.EVENT);
            }
            finally
            {
                // Also runs after the early return for an empty tablet history, so the busy flags
                // are released on every exit.
                IsRunningActivity = false;
                IsActivityVisible = false;
                IsSearchActivity = false;

            }
        }


        /// <summary>
        /// Appends every sort option, upper-cased, to SortList and each one flagged default to
        /// DefaultsortOrderList, then returns SortList itself. Both lists must be emptied
        /// beforehand, as GetFilterList does. Example: options "name" (default) and "date" give
        /// SortList NAME, DATE and DefaultsortOrderList NAME.
        /// </summary>
        public ObservableCollection<sortOrder> getSortFilterDetails(FilterModel filterContent)
        {
            var sortOrderItem = new SortOrder();
            foreach (var sortorder in filterContent.SortOrder)
            {
                SortList.Add(new sortOrder(sortorder.ID, sortorder.Name.ToUpper(), sortorder.IsDefault));
                if (sortorder.IsDefault == true)
                {
                    DefaultsortOrderList.Add(new DefaultsortOrder(sortorder.ID, sortorder.Name.ToUpper(), sortorder.IsDefault));
                }
            }
            return SortList;
        }

        /// <summary>
        /// Refreshes selectedProfile, then appends one chip per named audience with its label from
        /// GetAgeLabel; audiences with a null name are skipped. The chip whose raw name equals the
        /// profile's age group gets the selected colours and all others the unselected ones.
        /// Returns the AgeList field it filled.
        /// </summary>
        public ObservableCollection<TargetAudience> getAgeFilterDetails(FilterModel filterContent)
        {
            var targetAudience = new TargetAudience();

            selectedProfile = AppContext.Profiles.FirstOrDefault(a => a.ID == AppContext.ProfileId);

            var selectedColor = "#ffffff";
            var selectedForeColor = "#158be4";
            foreach (var targetaudience in filterContent.TargetAudience)
            {
                if (targetaudience.Name != null)
                {

                    if (selectedProfile != null && selectedProfile.Agegroup == targetaudience.Name)
                    {
                        selectedColor = "#ea2228";
                        selectedForeColor = "#ffffff";
                    }
                    else
                    {
                        selectedColor = "#ffffff";
                        selectedForeColor = "#158be4";
                    }

                    string childAge = GetAgeLabel(targetaudience.Name);
                    AgeList.Add(new TargetAudience(childAge, targetaudience.ID, selectedColor, selectedForeColor));
                }
            }
            return AgeList;
        }

        /// <summary>
        /// Appends every category in the unselected colours, so no chip starts selected, and
        /// returns the CategoryList field it filled.
        /// </summary>
        public ObservableCollection<Categories> getCategoriesFilterDetails(FilterModel filterContent)
        {
            var categories = new Categories();
            var categoryBackColor = "#ffffff";
            var categoryForeColor = "#158be4";
            foreach (var category in filterContent.Categories)
            {
                CategoryList.Add(new Categories(category.Name, category.ID, categoryBackColor, categoryForeColor));
            }

            return CategoryList;
        }
        /// <summary>
        ///  NavigateBack logic
        /// </summary>
        public void NavigateBack()
        {
            // Marks the results as saved before leaving; loading results and opening the parent
            // area clear this flag.
            Constants.IsSearchResultsSaved = true;
            _navigationService.GoBack();
            AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string> { { "PageId", Constants.HOME }, { "EventType", Constants.CHANGEPAGEEVENT }, { "PreviousPageId", Constants.SEARCH }, { "Platform", Constants.Platform } }, ActivityType.EVENT);
        }

        /// <summary>
        ///  OnNavigatedFrom logic
        /// </summary>
        public override void OnNavigatedFrom(NavigationParameters parameters)
        {
            // Also resets the busy flags so a search interrupted by navigation does not leave the
            // page blocked when it is shown again.
            UnSubscribe();
            Firstlaunch = true;
            IsActivityVisible = false;
            IsSearchActivity = false;
            AzureService.SendActivityReport("SearchPage", null, ActivityAction.STOP);
        }

        /// <summary>
        ///  OnNavigatedTo logic
        /// </summary>
        public override async void OnNavigatedTo(NavigationParameters parameters)
        {
            EventFired = false;
            IsErrorVisible = false;
            IsChanged = false;
            // Subscribe is skipped on iOS, so there skip and isPageEnd are not reset on arrival
            // and the three events are not subscribed here.
            if (Device.RuntimePlatform != "iOS")
                Subscribe();

            BaseViewModel.ADBMobileService.TrackState(Constants.RICERCA, new Dictionary<string, Object>(), AppContext);


            // Without a profile no age group is preselected.
            Profile profileSelected = BaseViewModel.AppContext.Profiles.FirstOrDefault(a => a.ID == BaseViewModel.AppContext.ProfileId);
            // The label form matters: the searches find the age chip by this label, and the chips
            // carry labels from the same GetAgeLabel mapping.
            AgeGroup = GetAgeLabel(profileSelected?.Agegroup);

            var pageName = string.Empty;

            if (parameters != null && parameters.ContainsKey(Constants.PREVIOUSPAGE))
            {
                pageName = parameters[Constants.PREVIOUSPAGE].ToString();
            }
        }

        /// <summary>
        /// Turns a backend age group name into the display label used in AgeList.
        /// </summary>
        private static string GetAgeLabel(string name)
        {
            if (string.IsNullOrEmpty(name))
                return name;
            // The suffix is appended before matching. Examples: "2-3" gives "2-4 ANNI", "7-8"
            // gives "6-8 ANNI", "4-6" stays "4-6 ANNI", and any other name gives string.Empty.
            switch (name + " ANNI")
            {
                case "2-3 ANNI":
                    return "2-4 ANNI";
                case "4-6 ANNI":
                    return "4-6 ANNI";
                case "7-8 ANNI":
                    return "6-8 ANNI";
            }
            return string.Empty;
        }

        /// <summary>
        /// Suggestion size comes only from the device style: 20 on tablets and 5 on phones,
        /// since the later assignment overrides the idiom choice. Returns null when the request
        /// fails.
        /// </summary>
        public async Task<List<string>> LoadSearchAutocomplete(string searchData)
        {
            try
            {
                int? size;
                if (Device.Idiom == TargetIdiom.Tablet)
                {
                    size = 20;
                }
                else
                {
                    size = 5;
                }

                size = 5;
                if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Tablet)
                {
                    size = 20;
                }

                // Convert.ToInt32 turns a missing ProfileId into 0 instead of throwing.
                int profileID = Convert.ToInt32(BaseViewModel.AppContext.ProfileId);
                SearchAutocompleteModel searchAutocompleteModel = await Service.SearchAutocomplete.GetAsync(BaseViewModel.AppContext.Id, profileID, searchData, size);

                AzureService.SendBackendEvent(Constants.SEARCH, "SearchAutocomplete", searchAutocompleteModel.Resultcode, searchAutocompleteModel.Message);

                // A response without a suggestion list makes ToList throw, which ends in the catch
                // and returns null.
                return searchAutocompleteModel.SuggestedWords.ToList();
            }
            catch (Exception ex)
            {



                AzureService.SendError("SearchPageViewModel", ex, new Dictionary<string, string> { { "Network Error", ex.Message }, { "StackTrace", ex.StackTrace } }, ActivityType.ERROR);
                AzureService.SendReport(Constants.BACKENDRESPONS, new Dictionary<string, string> { { "PageId", Constants.SEARCH }, { "EventType", Constants.BACKENDRESPONS }, { "Status", "KO" }, { "ReturnCode", ex.Message }, { "System", "Backend" }, { "Functionality", "SearchAutocomplete" } }, ActivityType.EVENT);
            }
            return null;
        }



        /// <summary>
        /// Gives each history item a centre icon by content type and a poster resized to height
        /// 250, then appends it to SearchMobileResultList. The else branch is reached only for a
        /// null list; an empty list takes the first branch and adds nothing. Any exception, such as
        /// a null content type, ends the loop silently, keeping the items added so far.
        /// </summary>
        private void LoadMobileResultSearch(List<Content> searchMobileResults)
        {
            try
            {
                if (searchMobileResults != null)
                {
                    SearchResultList.Clear();
                    for (int i = 0; i < searchMobileResults.Count; i++)
                    {
                        var contentType = searchMobileResults[i].Contenttype.ToLower();
                        // Items of other content types keep whatever CenterImage they already had.
                        if (contentType.Equals("video") || contentType.Equals("videodrm", StringComparison.OrdinalIgnoreCase))
                        {
                            searchMobileResults[i].CenterImage = "PlayButton.png";
                        }
                        else if (contentType.Equals("audio"))
                        {
                            searchMobileResults[i].CenterImage = "audioicon.png";
                        }
                        else if (contentType.Equals("game"))
                        {
                            searchMobileResults[i].CenterImage = "gameicon.png";
                        }
                        searchMobileResults[i].Poster = BackendUtility.GetResizeURLHeight(searchMobileResults[i].Poster, 250);
                        SearchMobileResultList.Add(searchMobileResults[i]);
                    }
                    Constants.IsSearchResultsSaved = false;
                }
                else if (searchMobileResults == null || searchMobileResults.Count == 0)
                {
                    SearchErrMsg = Constants.Search_Error_NoItems;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Keeps the list as searchResult, replacing the static reference, so id lookups find these
        /// items, then pairs them into rows with GetTemplate.
        /// </summary>
        private void LoadResultSearch(List<Content> result)
        {
            try
            {
                if (result != null)
                {
                    searchResult = result;
                    GetTemplate(result);
                    Constants.IsSearchResultsSaved = false;
                }
                else
                {
                    SearchErrMsg = Constants.Search_Error_NoItems;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Every call adds subscriptions for sort choice, item selection and content paging,
        /// attaches the connectivity handler, and resets paging to the first page with FirstClick
        /// armed.
        /// </summary>
        public void Subscribe()
        {
            FirstClick = true;
            CrossConnectivity.Current.ConnectivityChanged += Current_ConnectivityChanged;
            BaseViewModel.eventAggregator.GetEvent<SortOrderSelectionEvent>().Subscribe(AddDefaultsortOrderList);
            BaseViewModel.eventAggregator.GetEvent<SearchSelectionEvent>().Subscribe(onSelectedSearch);
            BaseViewModel.eventAggregator.GetEvent<GetContentSearchPage>().Subscribe(GetPagedContent);
            isPageEnd = false;
            skip = 0;
        }

        /// <summary>
        /// Removes the content-page subscription and the connectivity handler.
        /// </summary>
        public void UnSubscribe()
        {
         
            BaseViewModel.eventAggregator.GetEvent<GetContentSearchPage>().Unsubscribe(GetPagedContent);
            CrossConnectivity.Current.ConnectivityChanged -= Current_ConnectivityChanged;
        }
        #region search Content Mobile Code 

        /// <summary>
        /// VideoMode, AudioMode and GameMode are set per item in GetSearchMobileContent, so after a
        /// page they describe its last item of a known type.
        /// </summary>
        bool videoMode;
        public bool VideoMode
        {
            get
            {
                return videoMode;
            }
            set
            {
                SetProperty(ref videoMode, value, "VideoMode");
            }
        }
        bool audioMode;
        public bool AudioMode
        {
            get
            {
                return audioMode;
            }
            set
            {
                SetProperty(ref audioMode, value, "AudioMode");
            }
        }

        bool gameMode;
        public bool GameMode
        {
            get
            {
                return gameMode;
            }
            set
            {
                SetProperty(ref gameMode, value, "GameMode");
            }
        }

        /// <summary>
        /// Phone search. With paging false it starts over at offset 0 with cleared lists and paging
        /// re-enabled; with paging true it appends the next page at the current skip. The query
        /// must be non-blank and at least three characters, and nothing is requested while
        /// selectedProfile is null. Each page is appended to searchResult for id lookups and to
        /// SearchMobileResultList for display.
        /// </summary>
        public async Task GetSearchMobileContent(bool paging = false)
        {
            // Returns while another load holds the busy flag; this method never sets that flag
            // itself.
            if (IsActivityVisible)
                return;
            SearchHeading = "Risultati";
            SearchErrMsg = string.Empty;
            DependencyService.Get<IKeyboardHelper>().HideKeyboard();

            // A search already under way, or a paging call after the last page, stops here.
            // Example: FirstClick true, isPageEnd true and paging true return; the same state with
            // paging false proceeds and resets paging.
            if (!FirstClick || (isPageEnd && paging))
            {
                return;
            }
            FirstClick = false;

            // The lists are cleared before validation, so a too-short fresh query still empties
            // the previous results.
            if (!paging)
            {
                isPageEnd = false;
                skip = 0;
                SearchMobileResultList.Clear();
                searchResult.Clear();
            }
            try
            {

                IsRunningActivity = true;
                // Each validation exit re-arms FirstClick so the user can retry, and the finally
                // block still resets the busy flags.
                if (string.IsNullOrWhiteSpace(SearchData))
                {

                    {
                        ErrorMsg = Constants.Search_Error_TwoItems;
                        FirstClick = true;
                        return;
                    }
                }

                if (SearchData.Length < 3)
                {

                    {
                        ErrorMsg = Constants.Search_Error_TwoItems;
                        FirstClick = true;
                        return;
                    }
                }

                if (selectedProfile != null)
                {

                    int ProfileID = Convert.ToInt32(selectedProfile.ID);
                    string categories = string.Join("|", SelectedCategories.Select(x => x.CategoryID));
                    string categoryNames = string.Join("|", SelectedCategories.Select(x => x.CategoryName));
                    int? sortOrder = null;
                    string sortName = "DEFAULT";
                    string ordering = "ASC";
                    // Only the last entry counts; an empty list leaves sortOrder null and the
                    // reported sort name DEFAULT.
                    foreach (DefaultsortOrder item in DefaultsortOrderList)
                    {
                        sortOrder = item.SortID;
                        sortName = item.SortName;
                    }

                    // The age filter comes from the AgeGroup label, not from what ageSelected left
                    // in ageGroupId. When no chip matches, ageGroupId becomes null and its
                    // ToString gives an empty string.
                    TargetAudience targetAudience = AgeList.FirstOrDefault(a => a.AgeGroup == AgeGroup);
                    if (targetAudience != null)
                        ageGroupId = targetAudience.AgeID;
                    else
                        ageGroupId = null;
                    if (Device.RuntimePlatform == "iOS")
                        SearchItems = await Service.Search.GetAsync(BaseViewModel.AppContext.Id, SearchData.Trim(), ProfileID, ageGroupId.ToString(), categories, sortOrder, ordering, Constants.PAGE_SIZE, skip, Constants.VIDEO_FORMAT_IOS, true);
                    else
                        SearchItems = await Service.Search.GetAsync(BaseViewModel.AppContext.Id, SearchData.Trim(), ProfileID, ageGroupId.ToString(), categories, sortOrder, ordering, Constants.PAGE_SIZE, skip, Constants.VIDEO_FORMAT_ANDROID, true);

                    AzureService.SendBackendEvent(Constants.SEARCH, "Search", SearchItems.Resultcode, SearchItems.Message);

                    foreach (var item in SearchItems.Searchresult)
                    {
                        searchResult.Add(item);
                    }

                    // A short page ends paging. For a page size of 20, a page of 20 results keeps
                    // isPageEnd false and moves skip from 0 to 20; a page of 12 sets it true, so
                    // the next paging call returns early.
                    isPageEnd = Constants.PAGE_SIZE > SearchItems.Searchresult.Count;
                    skip += Constants.PAGE_SIZE;

                    // searchResult also holds earlier pages, so this is true only when nothing has
                    // been found across all pages; an empty second page after a first page of 20
                    // leaves Count at 20 and falls through.
                    if (searchResult.Count == 0)
                    {
                        SearchErrMsg = Constants.Search_Error_NoItems;
                        FirstClick = true;
                        BaseViewModel.ADBMobileService.TrackState(Constants.RICERCARISULTATI, new Dictionary<string, Object> { { "smartkid.keyword", SearchData.Trim() }, { "smartkid.results", "no results" } }, AppContext);
                        return;
                    }

                    BaseViewModel.ADBMobileService.TrackState(Constants.RICERCARISULTATI, new Dictionary<string, Object> { { "smartkid.keyword", SearchData.Trim() }, { "smartkid.results", "results" } }, AppContext);
                    SearchErrMsg = string.Empty;
                    ErrorMsg = string.Empty;
                    // Each item gets a centre icon by type and is appended to
                    // SearchMobileResultList; other types keep their existing CenterImage and
                    // leave the mode flags unchanged.
                    SearchContent template = new SearchContent();
                    for (int i = 0; i < SearchItems.Searchresult.Count; i++)
                    {
                        template.UpImageID = SearchItems.Searchresult[i].ID.ToString();
                        template.UpImage = BackendUtility.GetResizeURL(SearchItems.Searchresult[i].Poster.ToString(), 200, 200);
                        var contentType = SearchItems.Searchresult[i].Contenttype.ToLower();
                        if (contentType == "video" || contentType.Equals("videodrm", StringComparison.OrdinalIgnoreCase))
                        {
                            template.UpCenterImage = "PlayButton.png";
                            SearchItems.Searchresult[i].CenterImage = "PlayButton.png";
                            VideoMode = true;
                            GameMode = false;
                            AudioMode = false;
                            template.IsAudio = false;
                            template.IsVideo = true;
                        }

                        else if (contentType == "audio")
                        {
                            template.UpCenterImage = "audioicon.png";
                            SearchItems.Searchresult[i].CenterImage = "audioicon.png";
                            VideoMode = false;
                            GameMode = false;
                            AudioMode = true;
                            template.IsAudio = true;
                            template.IsVideo = false;
                        }
                        else if (contentType == "game")
                        {
                            template.UpCenterImage = "gameicon.png";
                            SearchItems.Searchresult[i].CenterImage = "gameicon.png";
                            VideoMode = false;
                            GameMode = true;
                            AudioMode = false;
                        }
                        template.DownImageID = string.Empty;
                        template.DownImage = string.Empty;
                        template.DownCenterImage = string.Empty;
                        SearchMobileResultList.Add(SearchItems.Searchresult[i]);
                    }
                    // Reported once per page, with the query and the applied sort name.
                    AzureService.SendReport(Constants.SEARCHCONTENT, new Dictionary<string, string> { { "PageId", Constants.SEARCH }, { "EventType", Constants.SEARCHCONTENT }, { "SearchString", SearchData }, { "FilterMode", sortName } }, ActivityType.EVENT);
                }

            }
            catch (Exception ex)
            {

                // A failed request is reported as a KO backend response; items added before the
                // failure stay in the lists.
                AzureService.SendError("SearchPageViewModel", ex, new Dictionary<string, string> { { "Network Error", ex.Message }, { "StackTrace", ex.StackTrace } }, ActivityType.ERROR);

                AzureService.SendReport(Constants.BACKENDRESPONS, new Dictionary<string, string> { { "PageId", Constants.SEARCH }, { "EventType", Constants.BACKENDRESPONS }, { "Status", "KO" }, { "ReturnCode", ex.Message }, { "System", "Backend" }, { "Functionality", "Search" } }, ActivityType.EVENT);
            }
            finally
            {
                IsRunningActivity = false;
                IsActivityVisible = false;
                IsSearchActivity = false;

            }
        }

        #endregion

        #region search Content Tablet Code


        /// <summary>
        /// Tablet search with the same gate, validation and paging rules as the phone version, plus
        /// cancellation. GetPagedContent passes a fresh token and cancels the previous one; this
        /// method checks it before the request, after it and before building rows, and returns
        /// without further changes when it is cancelled. Rows are built with GetTemplate into
        /// SearchResultList.
        /// </summary>
        public async Task GetSearchContent(CancellationTokenSource tocken, bool paging = false)
        {
            if (IsActivityVisible)
                return;
            DependencyService.Get<IKeyboardHelper>().HideKeyboard();


            if (!FirstClick || (isPageEnd && paging))
            {
                return;
            }
            FirstClick = false;
            // SearchResultList, which tablets display, is cleared by GetPagedContent before a
            // fresh search, not here.
            if (!paging)
            {
                isPageEnd = false;
                skip = 0;
                SearchMobileResultList.Clear();
                searchResult.Clear();
            }
            SearchErrMsg = string.Empty;
            SearchHeading = "Risultati";
            try
            {

                if (string.IsNullOrWhiteSpace(SearchData) || SearchData.Length < 3)
                {

                    {
                        ErrorMsg = Constants.Search_Error_TwoItems;
                        FirstClick = true;
                        return;
                    }
                }

                if (selectedProfile != null)
                {
                    IsSearchActivity = true;
                    ErrorMsg = string.Empty;

                    int ProfileID = Convert.ToInt32(selectedProfile.ID);
                    string categories = string.Join("|", SelectedCategories.Select(x => x.CategoryID));
                    string categoryNames = string.Join("|", SelectedCategories.Select(x => x.CategoryName));
                    int? sortOrder = null;
                    string sortName = "DEFAULT";


                    foreach (DefaultsortOrder item in DefaultsortOrderList)
                    {
                        sortOrder = item.SortID;
                        sortName = item.SortName;
                    }
                    string ordering = "ASC";
                    TargetAudience targetAudience = AgeList.FirstOrDefault(a => a.AgeGroup == AgeGroup);
                    if (targetAudience != null)
                        ageGroupId = targetAudience.AgeID;
                    else
                        ageGroupId = null;

                    // Checked after the parameters are built and before the request, so a
                    // superseded search sends nothing.
                    if (tocken.IsCancellationRequested)
                        return;

                    if (Device.RuntimePlatform == "iOS")
                        SearchItems = await Service.Search.GetAsync(BaseViewModel.AppContext.Id, SearchData.Trim(), ProfileID, ageGroupId.ToString(), categories, sortOrder, ordering, Constants.PAGE_SIZE, skip, Constants.VIDEO_FORMAT_IOS, true);
                    else
                        SearchItems = await Service.Search.GetAsync(BaseViewModel.AppContext.Id, SearchData.Trim(), ProfileID, ageGroupId.ToString(), categories, sortOrder, ordering, Constants.PAGE_SIZE, skip, Constants.VIDEO_FORMAT_ANDROID, true);

                    // A search cancelled while waiting drops its response, and skip and isPageEnd
                    // stay as they were.
                    if (tocken.IsCancellationRequested)
                        return;

                    BaseViewModel.ADBMobileService.TrackState(Constants.RICERCARISULTATI, new Dictionary<string, Object> { { "smartkid.keyword", SearchData.Trim() }, { "smartkid.results", "results" } }, AppContext);

                    AzureService.SendBackendEvent(Constants.SEARCH, "Search", SearchItems.Resultcode, SearchItems.Message);
                    foreach (var item in SearchItems.Searchresult)
                    {
                        searchResult.Add(item);
                    }
                    isPageEnd = Constants.PAGE_SIZE > SearchItems.Searchresult.Count;
                    skip += Constants.PAGE_SIZE;

                    if (searchResult.Count == 0)
                    {
                        IsSearchActivity = false;
                        SearchErrMsg = Constants.Search_Error_NoItems;
                        FirstClick = true;
                        return;
                    }
                    SearchErrMsg = string.Empty;
                    if (tocken.IsCancellationRequested)
                        return;
                    // Only the new page is paired, so rows from earlier pages stay and the new
                    // rows follow them; a page with an odd count ends in a half-filled row, and
                    // the next page starts a new row.
                    GetTemplate(SearchItems.Searchresult.ToList());
                    IsSearchActivity = false;
                    AzureService.SendReport(Constants.SEARCHCONTENT, new Dictionary<string, string> { { "PageId", Constants.SEARCH }, { "EventType", Constants.SEARCHCONTENT }, { "SearchString", SearchData }, { "FilterMode", sortName } }, ActivityType.EVENT);
                }

            }
            catch (Exception ex)
            {
                AzureService.SendError("SearchPageViewModel", ex, new Dictionary<string, string> { { "Network Error", ex.Message }, { "StackTrace", ex.StackTrace } }, ActivityType.ERROR);
                // Reported as a content error, where the phone search reports a backend response.
                AzureService.SendReport(Constants.CONTENTERROR, new Dictionary<string, string> { { "PageId", Constants.SEARCH }, { "EventType", Constants.CONTENTERROR }, { "Status", "KO" }, { "ReturnCode", ex.Message }, { "System", "Backend" }, { "Functionality", "Search" } }, ActivityType.EVENT);
            }
            finally
            {
                IsActivityVisible = false;
                IsSearchActivity = false;
                IsRunningActivity = false;
            }
        }
        /// <summary>
        /// Pairs items into two-tile rows: one item fills the upper tile of a new template, the
        /// next fills the lower tile and emits the row through getDataTemplate, and a trailing
        /// single item is emitted on its own. Example: five items give rows (1,2), (3,4) and (5)
        /// with an empty lower tile; an empty list gives no rows.
        /// </summary>
        private void GetTemplate(List<Content> listSearchItem)
        {
            int count = 0;
            SearchContent template = new SearchContent();
            for (int i = 0; i < listSearchItem.Count; i++)
            {
                if (count == 0)
                {
                    template = new SearchContent();
                    template.UpImageID = listSearchItem[i].ID.ToString();
                    template.UpImage = BackendUtility.GetResizeURL(listSearchItem[i].Poster.ToString(), 200, 200);
                    var contentType = listSearchItem[i].Contenttype.ToLower();
                    template.UpCenterImage = SetCenterImage(template, contentType);
                    count++;
                }
                else if (count == 1)
                {
                    template.DownImageID = listSearchItem[i].ID.ToString();
                    template.DownImage = BackendUtility.GetResizeURL(listSearchItem[i].Poster.ToString(), 200, 200);
                    var contentType = listSearchItem[i].Contenttype.ToLower();
                    template.DownCenterImage = SetCenterImage(template, contentType);
                    count = 0;
                    getDataTemplate(listSearchItem.Count, template);
                }
                // On the last item a half-filled row, count 1, still has to be emitted; a
                // completed pair was already emitted above.
                if (i == listSearchItem.Count - 1)
                {
                    if (count != 0)
                    {
                        getDataTemplate(listSearchItem.Count, template);
                    }
                }
            }
        }
        /// <summary>
        /// Returns the icon for the content type and sets the row's IsAudio and IsVideo. A row has
        /// a single pair of flags, so the lower tile's type overwrites the upper's: upper video and
        /// lower audio leave IsAudio true and IsVideo false. Games leave the flags as they were,
        /// and unknown types also get an empty icon name.
        /// </summary>
        private string SetCenterImage(SearchContent searchcontent, string str)
        {
            string centerImage = string.Empty;
            if (str.Equals("video") || str.Equals("videodrm", StringComparison.OrdinalIgnoreCase))
            {
                centerImage = "PlayButton.png";
                searchcontent.IsAudio = false;
                searchcontent.IsVideo = true;
            }
            else if (str.Equals("audio"))
            {
                centerImage = "audioicon.png";
                searchcontent.IsAudio = true;
                searchcontent.IsVideo = false;
            }
            else if (str.Equals("game"))
            {
                centerImage = "gameicon.png";
            }
            return centerImage;
        }
        /// <summary>
        /// Entry point for commands, filter changes and GetContentSearchPage events. The payload
        /// "paging" fetches the next page, and anything else starts a fresh search, clearing
        /// SearchResultList and re-enabling paging. FirstClick is armed first so the requested
        /// search is not turned away by an earlier one. The payload must not be null, since Equals
        /// is called on it.
        /// </summary>
        public void GetPagedContent(string payload)
        {


            FirstClick = true;
            if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
            {
                if (payload.Equals("paging"))
                {
                    GetSearchMobileContent(true);
                }
                else
                {
                    isPageEnd = false;
                    SearchResultList.Clear();
                    GetSearchMobileContent();
                }
            }
            else
            {

                if (search != null)
                {
                    if (!search.IsCompleted)
                    {
                        search.ContinueWith((e) =>
                        {
                        }, CancellationToken.None);
                    }
                }
                // Cancelling the previous token makes a tablet search still waiting on the backend
                // discard its response, so only the latest request updates the results.
                if (cancelToken != null)
                {
                    cancelToken.Cancel();
                }
                cancelToken = new CancellationTokenSource();
                if (payload.Equals("paging"))
                {
                    // Paging is ignored until a tablet search has stored a response.
                    if (SearchItems != null)
                        search = GetSearchContent(cancelToken, true);
                }
                else
                {
                    isPageEnd = false;
                    SearchResultList.Clear();
                    search = GetSearchContent(cancelToken);
                }
            }

        }

        /// <summary>
        /// Applies the same normalisation as getDataTemplate but returns the copy instead of adding
        /// it; returns null when that fails.
        /// </summary>
        private SearchContent returnDataTemplate(int Value, SearchContent searchContent)
        {
            try
            {
                if (searchContent.DownImage == null)
                {
                    searchContent.DownImage = "";
                }
                else
                {
                    searchContent.IsVisibile = true;
                }
                if (searchContent.UpImage == null)
                {
                    searchContent.UpImage = "ms-appx:///Assets/MobileImages/PlaceHolderContent.png";
                }
                j = j + 1;
                return new SearchContent(searchContent.UpImageID, searchContent.UpImage, searchContent.DownImageID, searchContent.DownImage, searchContent.UpCenterImage, searchContent.DownCenterImage);
            }
            catch (Exception ex)
            {
                
                AzureService.SendError(Constants.SEARCH, ex, new Dictionary<string, string> { { "Exception", ex.Message }, { "StackTrace", ex.StackTrace } }, ActivityType.ERROR);
                return null;
            }
        }

        private void getDataTemplate(int Value, SearchContent searchContent)
        {

            try
            {
                // A missing lower image becomes an empty string, while a present one marks the
                // template visible; a missing upper image is replaced by the placeholder asset.
                if (searchContent.DownImage == null)
                {
                    searchContent.DownImage = "";
                }
                else
                {
                    searchContent.IsVisibile = true;
                }
                if (searchContent.UpImage == null)
                {
                    searchContent.UpImage = "ms-appx:///Assets/MobileImages/PlaceHolderContent.png";
                }

                // Adds a new SearchContent built from the template's ids, images and centre icons.
                SearchResultList.Add(new SearchContent(searchContent.UpImageID, searchContent.UpImage, searchContent.DownImageID, searchContent.DownImage, searchContent.UpCenterImage, searchContent.DownCenterImage));
                j = j + 1;
            }
            catch (Exception ex)
            {

                AzureService.SendError(Constants.SEARCH, ex, new Dictionary<string, string> { { "Exception", ex.Message }, { "StackTrace", ex.StackTrace } }, ActivityType.ERROR);

            }
        }


        /// <summary>
        /// The tablet search most recently started by GetPagedContent.
        /// </summary>
        Task search;
        /// <summary>
        /// Row counter incremented by getDataTemplate and returnDataTemplate; nothing in this class
        /// resets it.
        /// </summary>
        int j = 0;
        /// <summary>
        /// Raw Content items of the current results, used to resolve ids on selection. Public and
        /// static, so every instance shares it; LoadResultSearch swaps the reference, while the
        /// searches clear it and append to it.
        /// </summary>
        public static List<Content> searchResult = new List<Content>();

        /// <summary>
        /// Latest search response; GetPagedContent ignores tablet paging while it is null.
        /// </summary>
        SearchModel SearchItems;
        /// <summary>
        /// Token of the latest tablet search, cancelled and replaced by GetPagedContent on each
        /// tablet call.
        /// </summary>
        CancellationTokenSource cancelToken;
        #endregion
    }
}
