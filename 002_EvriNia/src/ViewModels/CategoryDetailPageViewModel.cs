/*
 * Drives a category detail page. OnNavigatedTo reads the category title, ID and day/night flags
 * from the navigation parameters. When the previous page is HOMEPREV_PAGE, GetContent fetches the
 * category through Service.Category and packs its items two per ContentTileViewModel into
 * Contents, while GetMobileContent packs four per ContentTileMobileViewModel into MobileContents.
 * A tile tap, arriving through ContentClickCommand or CategoryTileSelectionEvent, is looked up in
 * the loaded categoryModel, allowed by the item's free flag or AppContext.HasSubscription, and
 * routed by Depth, Type and Contenttype to a category, series, media player or web viewer page,
 * each move reported through AzureService. The shared EventFired flag keeps a second navigation
 * from starting while one is under way, and NavigationForSubscriptionPage checks OTP data or
 * purchases through Service before saving AppContext.
 */
using ExifLib;
using FFImageLoading.Forms;
using Plugin.Connectivity;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using EvriNia.DAL;
using EvriNia.DAL.Models;
using EvriNia.IDependencyServices;
using EvriNia.PubSubEvents;
using EvriNia.ServiceImplemetation;
using EvriNia.Services;
using EvriNia.Utilities;
using EvriNia.ViewModels.Common;
using Xamarin.Forms;

namespace EvriNia.ViewModels
{
    /// <summary>
    /// Keeps one page's state: the loaded categoryModel, the tile collections bound by the view,
    /// and the day/night and visibility flags. Most setters go through SetProperty so bound
    /// controls update, while EventFired and the command properties are plain values without change
    /// notification.
    /// </summary>
    public class CategoryDetailPageViewModel : BaseViewModel
    {
        #region Fields
        /// <summary>
        /// Backing store of the navigation guard. It is read and set by many handlers on this
        /// instance and is never raised as a property change.
        /// </summary>
        private bool eventFired;
        private string errorMsg;
        private bool isPurchaseSucceeded;
        /// <summary>
        /// WidthRequest and HeightRequest are only set to 0 by the constructor in this class.
        /// </summary>
        private int widthRequest;
        private int heightRequest;
        private bool isActivityVisible = false;
        /// <summary>
        /// Image file names chosen by GetBackgroundURL, one pair for day and one for night.
        /// </summary>
        private string _backgroundMaskImage;
        private string _ralsaRexImg;
        private bool isVisible;
        /// <summary>
        /// NoContents holds the empty-state message and HasNoContent drives its visibility; both
        /// loaders set the two together before building tiles.
        /// </summary>
        private string noContents;
        private bool hasNoContent;
        private bool freeContent;
        private bool isLoading;
        /// <summary>
        /// Used directly by NavigateBack for GoBack and handed to
        /// BaseViewModel.TutorialNavigationService by the subscription flows.
        /// </summary>
        public INavigationService _navigationService;
        /// <summary>
        /// Tile lists bound by the view: Contents receives two-item tiles from GetContent,
        /// MobileContents four-item groups from GetMobileContent.
        /// </summary>
        private ObservableCollection<ContentTileViewModel> _contents;
        private ObservableCollection<ContentTileMobileViewModel> _mobilecontents;
        private string categoryName;
        /// <summary>
        /// Filled from the categoryTitle and categoryID parameters in OnNavigatedTo; categoryID is
        /// the key sent to Service.Category.GetAsync by both loaders.
        /// </summary>
        private int categoryID;
        private string backGroundImage;
        private string backGroundImageURL;
        /// <summary>
        /// Last response from Service.Category.GetAsync, replaced by each load. ContentClick looks
        /// tiles up by ID in categoryModel.Category.Content, so a tap only resolves after a load
        /// has stored a response here.
        /// </summary>
        private CategoryModel categoryModel;
        private bool isDayVisible = false;
        private bool isNightVisible = false;
        /// <summary>
        /// Set in OnNavigatedTo from the PREVIOUSPAGE parameter, or to an empty string when absent;
        /// it decides whether content loads and is sent with the START activity report.
        /// </summary>
        private string previousPage;
        /// <summary>
        /// Running count of tiles handed to getDataTemplate, reset to 0 by both loaders.
        /// getDataTemplate uses j % 3 to pick template A, B or C and increments it once per call.
        /// </summary>
        private int j;
        #endregion

        #region Properties
        /// <summary>
        /// To Control Multiple Events
        /// </summary>
        public bool EventFired
        {
            get { return eventFired; }
            set { eventFired = value; }
        }

        /// <summary>
        /// Error Message 
        /// </summary>
        public string ErrorMsg
        {
            get { return errorMsg; }
            set { SetProperty(ref errorMsg, value); }
        }

        /// <summary>
        /// Is Purchase Succeeded
        /// </summary>
        public bool IsPurchaseSucceeded
        {
            get { return isPurchaseSucceeded; }
            set { SetProperty(ref isPurchaseSucceeded, value); }
        }

        /// <summary>
        /// Width Request for Pin Pop up
        /// </summary>
        public int WidthRequest
        {
            get { return widthRequest; }
            set { SetProperty(ref widthRequest, value); }
        }

        /// <summary>
        /// Height Request for Pin Pop up
        /// </summary>
        public int HeightRequest
        {
            get { return heightRequest; }
            set { SetProperty(ref heightRequest, value); }
        }

        /// <summary>
        /// IsActivityVisible
        /// </summary>
        public bool IsActivityVisible
        {
            get { return isActivityVisible; }
            set
            {
                SetProperty(ref isActivityVisible, value);
            }
        }

        /// <summary>
        /// Mask Image Background
        /// </summary>
        public string BackgroundMaskImage
        {
            get { return _backgroundMaskImage; }
            set { SetProperty(ref _backgroundMaskImage, value); }
        }

        /// <summary>
        /// Smart Kid image
        /// </summary>
        public string RalsaRexImg
        {
            get { return _ralsaRexImg; }
            set { SetProperty(ref _ralsaRexImg, value); }
        }

        /// <summary>
        /// Is Visible
        /// </summary>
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

        /// <summary>
        /// No Contents
        /// </summary>
        public string NoContents
        {
            get { return noContents; }
            set
            {
                SetProperty(ref noContents, value);
            }
        }

        /// <summary>
        /// To hide error msg
        /// </summary>
        public bool HasNoContent
        {
            get { return hasNoContent; }
            set
            {
                SetProperty(ref hasNoContent, value);
            }
        }

        /// <summary>
        /// Checking Free Content or not
        /// </summary>
        public bool FreeContent
        {
            get { return freeContent; }
            set
            {
                SetProperty(ref freeContent, value);
            }
        }

        /// <summary>
        /// Raised together with IsActivityVisible by GetContent and cleared in its finally block,
        /// so it is false again after every load, whether it succeeded or not.
        /// </summary>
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

        /// <summary>
        /// For Service Services
        /// </summary>
        public IVisualStudioAppCenterService AzureService { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Initialize runs first so the collections and commands exist before the view binds; the
        /// dependencies, the zero sizes and the hidden flag are set afterwards. Service and
        /// AzureService are called without null checks on the load, click and report paths, so both
        /// must be supplied.
        /// </summary>
        public CategoryDetailPageViewModel(INavigationService navigationService, ITelecomVASAPI telecomVASAPI, IVisualStudioAppCenterService azureService) : base(navigationService)
        {
            _navigationService = navigationService;
            Initialize();
            //TelecomVASAPI
            Service = telecomVASAPI;
            //Azure Service
            AzureService = azureService;

            HeightRequest = 0;
            WidthRequest = 0;
            IsVisible = false;
        }

        /// <summary>
        /// Initialize is not run here, so Contents, MobileContents, the commands and both services
        /// stay null.
        /// </summary>
        public CategoryDetailPageViewModel()
        {
        }

        /// <summary>
        /// Runs on every connectivity change while the page is subscribed and only asks
        /// ConnectionService to recheck; it does not reload content.
        /// </summary>
        private void Current_ConnectivityChanged(object sender, Plugin.Connectivity.Abstractions.ConnectivityChangedEventArgs e)
        {
            ConnectionService.CheckConection();
        }
        /// <summary>
        /// Subscribe the Page
        /// </summary>
        public void Subscribe()
        {
            // Clearing EventFired on each subscribe re-enables taps and back navigation when the
            // page becomes current again, since the handler that navigated away left the flag set.
            // Any exception here, including one from AzureService, is caught and ignored so the
            // page still shows.
            EventFired = false;
            try
            {
                //Clicked on tile 
                eventAggregator.GetEvent<CategoryTileSelectionEvent>().Subscribe(ContentClick);
                // ContentClick is the same method the command uses, so taps from the event and
                // from the command share one EventFired guard. NavigationForSleep ignores its
                // payload.
                eventAggregator.GetEvent<SleepPageSelectionEvent>().Subscribe(NavigationForSleep);
                // Paired with the removal in UnSubscribe; subscribing twice without unsubscribing
                // attaches this handler twice, as with any C# event.
                CrossConnectivity.Current.ConnectivityChanged += Current_ConnectivityChanged;

                AzureService.SendActivityReport("Category Page", new Dictionary<string, string>
                {
                                {Constants.PREVIOUSPAGE,previousPage },
                }, ActivityAction.START);
            }
            catch (Exception e)
            {
                //catch
            }
        }
        /// <summary>
        /// Unsubscribe the Page.
        /// </summary>
        public void UnSubscribe()
        {
            // Mirrors Subscribe and sends the STOP report with no properties. OnNavigatedFrom
            // calls this on every platform, including iOS, where OnNavigatedTo skips Subscribe.
            try
            {
                eventAggregator.GetEvent<CategoryTileSelectionEvent>().Unsubscribe(ContentClick);
                eventAggregator.GetEvent<SleepPageSelectionEvent>().Unsubscribe(NavigationForSleep);
                CrossConnectivity.Current.ConnectivityChanged -= Current_ConnectivityChanged;
                AzureService.SendActivityReport("Category Page", null, ActivityAction.STOP);
            }
            catch (Exception e)
            {
                //catch
            }
        }
        #endregion

        #region Methods

        #region Initializer
        /// <summary>
        /// Initialize
        /// </summary>
        private void Initialize()
        {
            // Creates the empty collections that GetContent and getMobileDataTemplate append to,
            // and binds each command to its handler method.
            NavigateToSearchCommand = new DelegateCommand(NavigateToSearchPage);
            Contents = new ObservableCollection<ContentTileViewModel>();
            MobileContents = new ObservableCollection<ContentTileMobileViewModel>();
            ParentAreaCommand = new DelegateCommand(NavigateToParentArea);
            NavigateBackCommand = new DelegateCommand(NavigateBack);
            ContentClickCommand = new DelegateCommand<string>(ContentClick);
            NavigateToSearchCommand = new DelegateCommand(NavigateToSearchPage);
            BecomeFriendsCommand = new DelegateCommand(NavigateInAppSubscriptionPage);
            FreeContent = true; //set default value.
        }
        #endregion

        /// <summary>
        /// To Navigate to Search Page
        /// </summary>
        private void NavigateToSearchPage()
        {
            // Without a subscription the user goes to the in-app subscription page, which also
            // clears EventFired, and the search page is not opened.
            if (AppContext.HasSubscription == false)
            {
                NavigateInAppSubscriptionPage();
                return;
            }

            if (!EventFired)
            {
                EventFired = true;
                // The static Constants flags are set before NavigateToPage is called; the
                // change-page report is sent after the navigation call.
                Constants.IsSearchFirst = true;
                Constants.IsSearchResultsSaved = true;
                NavigateToPage(Constants.SEARCH_PAGE, null);

                AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string>()
                {
                    {"PageId",Constants.SEARCH },
                    { "EventType",Constants.CHANGEPAGEEVENT},
                    {"PreviousPageId",Constants.CATEGORY },
                    { "Platform", Constants.Platform}

                }, ActivityType.EVENT);
            }
        }

        /// <summary>
        /// Content Click
        /// </summary>
        /// <param name="obj"></param>
        private void ContentClick(string obj)
        {
            try
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();

                // A tap is ignored while another navigation is under way or when the payload is
                // null, empty or whitespace. The payload is the content ID as text; a non-numeric
                // string makes int.Parse throw into the catch below, which reports it through
                // AzureService.SendError.
                if (!EventFired && !String.IsNullOrWhiteSpace(obj))
                {
                    EventFired = true;
                    int ID = int.Parse(obj);

                    // Looks the ID up in the last loaded category. An ID missing from it gives
                    // null, and the Freecontent read below then throws into the same catch.
                    Content content = this.categoryModel.Category.Content.FirstOrDefault(a => a.ID == ID);
                    // Free items open for everyone; anything else needs
                    // AppContext.HasSubscription. Example: a non-free item with HasSubscription
                    // false goes to the subscription page instead of the content.
                    if (content.Freecontent.Equals(true) || AppContext.HasSubscription)
                    {
                        // To Decide What to do on tile click
                        NavigateToContentPage(content);

                        // ItemIdS is the item's zero-based position in the category list as text,
                        // for example "2" for the third item. Single throws if two items share the
                        // ID, which lands in the catch after navigation has already started.
                        var it = this.categoryModel.Category.Content.IndexOf(this.categoryModel.Category.Content.Single(a => a.ID == ID));
                        var ItemIdS = it.ToString();
                        // Takes the age group of the profile whose ID matches
                        // AppContext.ProfileId; a null or empty age group is reported as "NONE".
                        var ageGroup = AppContext.Profiles.FirstOrDefault(a => a.ID == AppContext.ProfileId).Agegroup;
                        ageGroup = string.IsNullOrEmpty(ageGroup) ? "NONE" : ageGroup;
                        AzureService.SendReport(Constants.TILECLICK, new Dictionary<string, string>()
                        {
                            {"PageId",Constants.CATEGORY },
                            { "EventType",Constants.TILECLICK},
                            {"ContentId", content.ID.ToString()},
                            {"ContentName", content.Title},
                            { "ContentType",content.Type},
                            { "ItemIdS",ItemIdS},
                            { "AgeGroup",ageGroup }
                        }, ActivityType.EVENT);
                    }
                    else
                    {
                        NavigateInAppSubscriptionPage();
                        EventFired = false; //allow to navigate after from in-app subscription page.
                    }
                }
                sw.Stop();
            }
            catch (Exception ex)
            {
                // Exceptions from parsing, lookup, navigation or reporting all end here and are
                // only reported, with the message and stack trace as properties.
                AzureService.SendError(Constants.CATEGORY_PAGE, ex, new Dictionary<string, string>
                {
                    {"Exception",ex.Message },
                    { "StackTrace",ex.StackTrace}
                }, ActivityType.ERROR);
            }
        }

        /// <summary>
        /// Opens the sleep page with PREVIOUSPAGE set to HOMEPREV_PAGE whatever the event payload
        /// is; it neither checks nor sets EventFired.
        /// </summary>
        private void NavigationForSleep(string obj)
        {
            NavigateToPage(Constants.SLEEP_PAGE, new NavigationParameters() {
                { Constants.PREVIOUSPAGE,Constants.HOMEPREV_PAGE}
            });
        }

        /// <summary>
        /// Used for leaf items whose Contenttype is "game": passes the URL, ID and title and names
        /// CATEGORY_PAGE as the previous page. The report uses GAME as the page ID and
        /// CATEGORY_PAGE as the previous page ID.
        /// </summary>
        private void NavigateToWebViewerPage(Content content)
        {
            NavigationParameters WebViewerPageParameters = new NavigationParameters();
            WebViewerPageParameters.Add("Url", content.Url);
            WebViewerPageParameters.Add("ContentID", content.ID);
            WebViewerPageParameters.Add("ContentTitle", content.Title);
            WebViewerPageParameters.Add(Constants.PREVIOUSPAGE, Constants.CATEGORY_PAGE);
            NavigateToPage(Constants.WEBVIEWER_PAGE, WebViewerPageParameters);
            AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string>()
            {
                 {"PageId",Constants.GAME },
                { "EventType",Constants.CHANGEPAGEEVENT},
                {"PreviousPageId",Constants.CATEGORY_PAGE },
                { "Platform", Constants.Platform}

            }, ActivityType.EVENT);
        }

        /// <summary>
        /// Overload for a bare URL, used by NavigationForSubscriptionPageEvents for the privacy and
        /// terms links. It sends no ID or title, and its report names CATEGORY rather than
        /// CATEGORY_PAGE as the previous page ID.
        /// </summary>
        private void NavigateToWebViewerPage(string Url)
        {
            NavigationParameters WebViewerPageParameters = new NavigationParameters();
            WebViewerPageParameters.Add("Url", Url);
            WebViewerPageParameters.Add(Constants.PREVIOUSPAGE, Constants.CATEGORY_PAGE);
            NavigateToPage(Constants.WEBVIEWER_PAGE, WebViewerPageParameters);
            AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string>()
            {
                 {"PageId",Constants.GAME },
                { "EventType",Constants.CHANGEPAGEEVENT},
                {"PreviousPageId",Constants.CATEGORY },
                { "Platform", Constants.Platform}

            }, ActivityType.EVENT);
        }
        /// <summary>
        /// Routes a tapped item by Depth. Example: Depth NODE with Type "series" opens the series
        /// page; Depth LEAF_NODE with Contenttype "audio" opens the media player. The branches for
        /// an empty Type or Contenttype, or a Depth that is neither NODE nor LEAF_NODE, clear
        /// EventFired so another tile can be tapped.
        /// </summary>
        private void NavigateToContentPage(Content result)
        {
            ///Navigation changes for Category  and Series
            if (!string.IsNullOrEmpty(result.Depth) && result.Depth.Equals(Constants.NODE))
            {
                if (!string.IsNullOrEmpty(result.Type))
                {
                    switch (result.Type)
                    {
                        case "category":
                            NavigateToCategoryPage(result);
                            break;
                        case "series":
                            NavigateToSeriesPage(result);
                            break;
                    }
                }
                else
                {
                    EventFired = false; //allow to navigate after break.
                }
            }
            else if (!string.IsNullOrEmpty(result.Depth) && result.Depth.Equals(Constants.LEAF_NODE))
            {
                if (!string.IsNullOrEmpty(result.Contenttype))
                {
                    switch (result.Contenttype)
                    {
                        // Five content types share the media player; what distinguishes them
                        // reaches the player through the mediaType and mediaContentType
                        // parameters.
                        case "video":
                        case "videoDRM":
                        case "episode":
                        case "lullaby":
                        case "audio":
                            // Audio,video content, Navigation  testing for DRM video  content
                            NavigateToMediaPlayerPage(result);
                            break;
                        case "game":
                            NavigateToWebViewerPage(result);
                            break;
                    }
                }
                else
                {
                    EventFired = false; //allow to navigate after break.
                }
            }
            else
            {
                // Also reached for a null or empty Depth, because each test checks IsNullOrEmpty
                // before calling Equals.
                EventFired = false; //allow to navigate after break.
            }
        }

        /// <summary>
        /// Series open on CONTENT_PAGE; the series ID and title go under the keys "seriesID" and
        /// "seriesTitle".
        /// </summary>
        private void NavigateToSeriesPage(Content content)
        {
            NavigationParameters SeriesPageParameters = new NavigationParameters();
            SeriesPageParameters.Add("seriesID", content.ID);
            SeriesPageParameters.Add("seriesTitle", content.Title);
            SeriesPageParameters.Add(Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE);
            NavigateToPage(Constants.CONTENT_PAGE, SeriesPageParameters);

            AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string>()
            {
                 {"PageId",Constants.SERIES },
                { "EventType",Constants.CHANGEPAGEEVENT},
                {"PreviousPageId",Constants.CATEGORY },
                { "Platform", Constants.Platform}

            }, ActivityType.EVENT);
        }

        /// <summary>
        /// Hands the media player every field it reads from the Content item, including bookmark
        /// and free flag. The keys are literal strings or Constants values, so the receiving page
        /// must use the same keys.
        /// </summary>
        private void NavigateToMediaPlayerPage(Content content)
        {
            NavigationParameters MediaPlayerPageParameters = new NavigationParameters();
            MediaPlayerPageParameters.Add("mediaURL", content.Url);
            MediaPlayerPageParameters.Add("mediaType", content.Type);
            MediaPlayerPageParameters.Add("mediaID", content.ID);
            MediaPlayerPageParameters.Add("mediaPoster", content.PosterRectangle);
            MediaPlayerPageParameters.Add("mediaTitle", content.Title);
            MediaPlayerPageParameters.Add("mediaDescription", content.Description);
            MediaPlayerPageParameters.Add("mediaEpisode", content.Episode);
            MediaPlayerPageParameters.Add("mediaContentType", content.Contenttype);
            MediaPlayerPageParameters.Add("mediaContentBookmark", content.Bookmark);
            MediaPlayerPageParameters.Add("mediaExternalID", content.ExternalID);
            MediaPlayerPageParameters.Add(Constants.contentProviderID, content.ContentProvidereId);
            MediaPlayerPageParameters.Add(Constants.masterID, content.MasterID);
            MediaPlayerPageParameters.Add(Constants.mediaFeecontent, content.Freecontent);
            MediaPlayerPageParameters.Add(Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE);
            NavigateToPage(Constants.MEDIAPLAYER_PAGE, MediaPlayerPageParameters);

            AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string>()
            {
                {"PageId",Constants.MEDIAPLAYER },
                { "EventType",Constants.CHANGEPAGEEVENT},
                {"PreviousPageId",Constants.CATEGORY },
                { "Platform", Constants.Platform}

            }, ActivityType.EVENT);
        }

        /// <summary>
        /// Opens CATEGORY_PAGE with the keys OnNavigatedTo in this class reads: categoryID,
        /// categoryTitle and the current day and night flags. PREVIOUSPAGE is HOMEPREV_PAGE, the
        /// value OnNavigatedTo requires before it loads content.
        /// </summary>
        private void NavigateToCategoryPage(Content content)
        {
            NavigationParameters CategoryPageParameters = new NavigationParameters();
            CategoryPageParameters.Add("categoryID", content.ID);
            CategoryPageParameters.Add("categoryTitle", content.Title);
            CategoryPageParameters.Add("IsDayVisible", IsDayVisible);
            CategoryPageParameters.Add("IsNightVisible", IsNightVisible);
            CategoryPageParameters.Add(Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE);
            NavigateToPage(Constants.CATEGORY_PAGE, CategoryPageParameters);

            AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string>()
                {
                     {"PageId",Constants.CATEGORY },
                    { "EventType",Constants.CHANGEPAGEEVENT},
                    {"PreviousPageId",Constants.CATEGORY },
                    { "Platform", Constants.Platform}

                }, ActivityType.EVENT);
        }
        #endregion



        /// <summary>
        /// Binding the Content
        /// </summary>
        public ObservableCollection<ContentTileViewModel> Contents
        {
            get
            {
                return _contents;
            }
            set
            {
                SetProperty(ref _contents, value);

            }
        }

        /// <summary>
        /// Binding the Mobile Content
        /// </summary>
        public ObservableCollection<ContentTileMobileViewModel> MobileContents
        {
            get
            {
                return _mobilecontents;
            }
            set
            {
                SetProperty(ref _mobilecontents, value);

            }
        }

        /// <summary>
        /// CategoryName
        /// </summary>
        public string CategoryName
        {
            get
            {
                return categoryName;
            }

            set
            {
                SetProperty(ref categoryName, value);
            }
        }

        /// <summary>
        /// CategoryID
        /// </summary>
        public int CategoryID
        {
            get
            {
                return categoryID;
            }

            set
            {
                SetProperty(ref categoryID, value);
            }
        }

        /// <summary>
        /// Navigate Back Command
        /// </summary>
        public DelegateCommand NavigateBackCommand { get; set; }

        /// <summary>
        /// Parent Area Command
        /// </summary>
        public DelegateCommand ParentAreaCommand { get; set; }

        /// <summary>
        /// NavigateToSearch CommandField
        /// </summary>
        public DelegateCommand NavigateToSearchCommand { get; set; }

        /// <summary>
        /// Service
        /// </summary>
        public ITelecomVASAPI Service { get; set; }

        /// <summary>
        /// Content Data
        /// </summary>
        public string BackGroundImage
        {
            get
            {
                return backGroundImage;
            }

            set
            {
                SetProperty(ref backGroundImage, value);
            }
        }

        public string BackGroundImageURL
        {
            get
            {
                return backGroundImageURL;
            }

            set
            {
                SetProperty(ref backGroundImageURL, value);
            }
        }

        /// <summary>
        /// Content Click Command
        /// </summary>
        public DelegateCommand<string> ContentClickCommand { get; private set; }

        /// <summary>
        /// Become Friends Command
        /// </summary>
        public DelegateCommand BecomeFriendsCommand { get; set; }

        /// <summary>
        /// Uses the remainder, which keeps the sign of value in C#, so -3 % 2 is -1 and still
        /// counts as odd, while 4 % 2 is 0 and returns false.
        /// </summary>
        public bool IsOdd(int value)
        {
            return value % 2 != 0;
        }

        #region Methods
        /// <summary>
        /// Allow the Application to Navigate Back.
        /// </summary>

        private void NavigateBack()
        {
            try
            {
                // Guarded like the other handlers so a double tap goes back only once. On Android
                // both collections are emptied and then set to null with the commands before
                // GoBack; Contents.Add would throw afterwards, so the instance must not load tiles
                // again.
                if (!EventFired)
                {
                    EventFired = true;
                    if (Device.RuntimePlatform == "Android")
                    {
                        _contents.Clear();
                        _mobilecontents.Clear();
                        NavigateToSearchCommand = null;
                        Contents = null;
                        MobileContents = null;
                        ParentAreaCommand = null;
                        NavigateBackCommand = null;
                        ContentClickCommand = null;
                        NavigateToSearchCommand = null;
                    }
                    _navigationService.GoBack();
                }
            }
            catch (Exception e)
            {
                //catch
            }
        }

        /// <summary>
        /// GetCurrentBackgroundURL
        /// </summary>
        /// <param name="timeOfDay"></param>
        public void GetCurrentBackgroundURL(string timeOfDay)
        {
            // Scans every configured background and keeps the last one matching timeOfDay; mobile
            // devices take the "landscape" entry, others the "portrait" one. Example: a match with
            // Url u and ScreenWidth 375 gives u?width=375. With no match or a null Configuration,
            // BackGroundImage keeps its old value.
            if (AppContext.Configuration != null)
            {
                foreach (Background item in AppContext.Configuration.Background)
                {
                    if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
                    {
                        if (item.Timeofday.Equals(timeOfDay) && item.Type.Equals("landscape"))
                        {
                            BackGroundImage = item.Url + "?width=" + App.ScreenWidth.ToString();
                        }
                    }
                    else
                    {
                        if (item.Timeofday.Equals(timeOfDay) && item.Type.Equals("portrait"))
                        {
                            BackGroundImage = item.Url + "?width=" + App.ScreenWidth.ToString();
                        }
                    }
                }
            }


        }
        /// <summary>
        /// GetBackgroundURL
        /// </summary>
        /// <returns></returns>
        public  async Task GetBackgroundURL()
        {
            try
            {
                if(AppContext.Configuration != null)
                {  
                // Same background selection as GetCurrentBackgroundURL, but timeOfDay comes from
                // the local clock and the day and night images and flags are set too. The method
                // has no await, so its work finishes before the task is returned.
                TimeSpan timeOfNow = DateTime.Now.TimeOfDay;

                string timeOfDay = string.Empty;

                // Hours 8 through 19 count as day: 07:59 and 20:00 are night, 08:00 and 19:59 are
                // day.
                if (timeOfNow.Hours < 20 && timeOfNow.Hours >= 08)
                {
                    timeOfDay = "day";

                }
                else
                {
                    timeOfDay = "night";
                }

                // Exactly one of IsDayVisible and IsNightVisible ends up true;
                // NavigateToCategoryPage forwards both to the next page.
                if (timeOfDay.Equals("day"))
                {
                     IsDayVisible = true;
                     IsNightVisible = false;
                     BackgroundMaskImage = "cloudDay.png";
                     RalsaRexImg = "ralsarexday.png";
                }
                else
                {
                     IsDayVisible = false;
                     IsNightVisible = true;
                     BackgroundMaskImage = "nightCloud.png";
                     RalsaRexImg = "ralsarexnight.png";
                }
                 
                foreach (Background item in AppContext.Configuration.Background)
                {
                    if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
                    {
                        if (item.Timeofday.Equals(timeOfDay) && item.Type.Equals("landscape"))
                        {
                            BackGroundImage = item.Url + "?width=" + App.ScreenWidth.ToString();
                        }
                    }
                    else
                    {
                        if (item.Timeofday.Equals(timeOfDay) && item.Type.Equals("portrait"))
                        {
                            BackGroundImage = item.Url + "?width=" + App.ScreenWidth.ToString();
                        }
                    }
                }
                }
            }
            catch(Exception ex)
            {
                // Failures, such as a background entry with a null Timeofday or Type, are reported
                // twice: as an error and as a KO backend response tagged getBackground.
                AzureService.SendError(Constants.CATEGORY_PAGE, ex, new Dictionary<string, string>
                {
                    {"Exception",ex.Message },
                    { "StackTrace",ex.StackTrace}
                }, ActivityType.ERROR);

                AzureService.SendReport(Constants.BACKENDRESPONS, new Dictionary<string, string>
                {
                    {"PageId",Constants.CATEGORY_PAGE },
                    {"EventType",Constants.BACKENDRESPONS},
                    {"Status","KO" },
                    {"ReturnCode",ex.Message},
                    {"System","Backend" },
                    {"Functionality","getBackground"}
                }, ActivityType.EVENT);
            }
        }
        /// <summary>
        /// Navigate to Parent Area page
        /// </summary>
        private void NavigateToParentArea()
        {
            // Same subscription gate as the search command. With Haspin true the user goes to
            // LOGIN_PAGE, otherwise to PINREGISTRATION_PAGE; both pass PREVIOUSPAGE HOMEPREV_PAGE
            // and leave EventFired set.
            if (AppContext.HasSubscription == false)
            {
                NavigateInAppSubscriptionPage();
                return;
            }

            if (!EventFired)
            {
                EventFired = true;

                if (AppContext.Haspin == true)
                {
                    NavigateToPage(Constants.LOGIN_PAGE, new NavigationParameters() {
                        { Constants.PREVIOUSPAGE,Constants.HOMEPREV_PAGE}
                    });
                    AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string>()
                    {
                         {"PageId",Constants.LOGIN },
                        { "EventType",Constants.CHANGEPAGEEVENT},
                        {"PreviousPageId",Constants.CATEGORY },
                         { "Platform", Constants.Platform}

                    }, ActivityType.EVENT);

                }
                else
                {
                    NavigateToPage(Constants.PINREGISTRATION_PAGE, new NavigationParameters() {
                        { Constants.PREVIOUSPAGE,Constants.HOMEPREV_PAGE}
                    });
                    AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string>()
                    {
                         {"PageId",Constants.PINREGISTER },
                        { "EventType",Constants.CHANGEPAGEEVENT},
                        {"PreviousPageId",Constants.CATEGORY },
                        { "Platform", Constants.Platform}

                    }, ActivityType.EVENT);

                }
            }
        }

        /// <summary>
        /// Is Day Visible
        /// </summary>
        public bool IsDayVisible
        {
            get
            {
                return isDayVisible;
            }

            set
            {
                // These setters call OnPropertyChanged on every assignment instead of SetProperty,
                // so the view is notified whether or not the value changed.
                isDayVisible = value;
                OnPropertyChanged(nameof(IsDayVisible));
            }
        }

        /// <summary>
        /// Is Night Visible
        /// </summary>
        public bool IsNightVisible
        {
            get
            {
                return isNightVisible;
            }

            set
            {
                isNightVisible = value;
                OnPropertyChanged(nameof(IsNightVisible));
            }
        }

        /// <summary>
        /// Get Mobile Content
        /// </summary>
        /// <returns></returns>
        private async Task GetMobileContent()
        {
            try
            {
                // Mobile variant of the loader: it requests VIDEO_FORMAT_WINDOWS and builds
                // four-item groups into MobileContents. It resets j as GetContent does, while the
                // mobile templates are numbered by CatalogueContentCount.
                j = 0;
                IsActivityVisible = true;
                #region Mobile Content
                // A ProfileId of null or 0 sends no profile with the request.
                if (AppContext.ProfileId != null && AppContext.ProfileId != 0)
                    categoryModel = await Service.Category.GetAsync(CategoryID, AppContext.ProfileId, Constants.VIDEO_FORMAT_WINDOWS);
                else
                    categoryModel = await Service.Category.GetAsync(CategoryID, null, Constants.VIDEO_FORMAT_WINDOWS);


                // The backend result code and message are reported before the content is checked,
                // so empty or failed responses are logged as well.
                AzureService.SendBackendEvent(Constants.CATEGORY, "Category", categoryModel.Resultcode, categoryModel.Message);

                // A null Category and an empty Content list both end the load with No_Contents
                // shown; the finally block also clears IsActivityVisible after these returns.
                if (categoryModel.Category != null)
                {
                    if (categoryModel.Category.Content.Count == 0)
                    {
                        NoContents = Constants.No_Contents;
                        HasNoContent = true;
                        IsActivityVisible = false;
                        return;
                    }
                }
                else
                {
                    NoContents = Constants.No_Contents;
                    HasNoContent = true;
                    IsActivityVisible = false;
                    return;
                }
                NoContents = string.Empty;
                HasNoContent = false;

                // Count is the slot, 0 to 3, being filled in CatMob; CatalogueContentCount numbers
                // the finished groups and picks each group's template.
                var Count = 0;
                var CatalogueContentCount = 0;
                ContentTileMobileViewModel CatMob = new ContentTileMobileViewModel();
                // Example with 6 items: items 0 to 3 fill one group, sent as template 0 when the
                // fourth slot fills; items 4 and 5 fill the first two slots, and the last-item
                // check sends that partial group as template 1 with its third and fourth slots
                // empty.
                for (int i = 0; i < categoryModel.Category.Content.Count; i++)
                {
                    /*Cat 1*/
                    if (Count == 0)
                    {
                        CatMob.FirstTileID = categoryModel.Category.Content[i].ID.ToString();
                        // A poster is copied only when non-empty, so a missing poster leaves the
                        // slot null, which getMobileDataTemplate treats the same as empty.
                        if (!string.IsNullOrEmpty(categoryModel.Category.Content[i].Poster))
                        {
                            CatMob.FirstTile = (categoryModel.Category.Content[i].Poster).ToString();
                        }
                        Count++;
                    }
                    else if (Count == 1)
                    {

                        CatMob.SecondTileID = categoryModel.Category.Content[i].ID.ToString();
                        if (!string.IsNullOrEmpty(categoryModel.Category.Content[i].Poster))
                        {
                            CatMob.SecondTile = (categoryModel.Category.Content[i].Poster).ToString();
                        }
                        Count++;

                    }
                    else if (Count == 2)
                    {

                        CatMob.ThirdTileID = categoryModel.Category.Content[i].ID.ToString();
                        if (!string.IsNullOrEmpty(categoryModel.Category.Content[i].Poster))
                        {
                            CatMob.ThirdTile = (categoryModel.Category.Content[i].Poster).ToString();
                        }
                        Count++;

                    }
                    else if (Count == 3)
                    {
                        CatMob.FourthTitleID = categoryModel.Category.Content[i].ID.ToString();
                        if (!string.IsNullOrEmpty(categoryModel.Category.Content[i].Poster))
                        {
                            CatMob.FourthTile = (categoryModel.Category.Content[i].Poster).ToString();
                        }
                        // Resetting Count before the last-item check keeps an exactly full final
                        // group from being sent twice: with 4 items, item 3 sends the group and
                        // leaves Count at 0.
                        Count = 0;
                        getMobileDataTemplate(categoryModel.Category.Content.Count, CatMob, CatalogueContentCount++);
                        CatMob = new ContentTileMobileViewModel();
                    }

                    // Flushes a partly filled group after the last item and replaces CatMob so it
                    // is not sent again.
                    if (i == (categoryModel.Category.Content.Count - 1) && Count != 0)
                    {
                        getMobileDataTemplate(categoryModel.Category.Content.Count, CatMob, CatalogueContentCount++);
                        CatMob = new ContentTileMobileViewModel();
                    }
                }
                #endregion
            }
            catch (Exception e)
            {
                // Errors are reported as a network error and a KO backend response for Category,
                // and the empty state is shown even if MobileContents already holds groups.
                AzureService.SendError("CategoryDetailPageViewModel", e, new Dictionary<string, string> {
                    { "Network Error",e.Message},
                                    {"StackTrace",e.StackTrace }
                }, ActivityType.ERROR);

                AzureService.SendReport(Constants.BACKENDRESPONS, new Dictionary<string, string>
                {
                    {"PageId",Constants.CATEGORY_PAGE },
                    {"EventType",Constants.BACKENDRESPONS},
                    {"Status","KO" },
                    {"ReturnCode",e.Message},
                    {"System","Backend" },
                    {"Functionality","Category"}
                }, ActivityType.EVENT);
                NoContents = Constants.No_Contents;
                HasNoContent = true;
                IsActivityVisible = false;
            }
            finally
            {
                IsActivityVisible = false;
            }
        }

        /// <summary>
        /// Decorates one finished group and appends a new tile built from its values to
        /// MobileContents. templatecount picks layout and images: 0 and 2 use "firstImage" with the
        /// first and second monster templates, 1 and 3 use "secondImage" with the third and fourth,
        /// and 4 or more falls to default. Cataloguecount is only checked to be positive.
        /// </summary>
        private void getMobileDataTemplate(int Cataloguecount, ContentTileMobileViewModel catMobile, int templatecount)
        {

            /*Based on the tile count, this function required to insert the respective monster image in to the corresponding tile*/
            if (Cataloguecount > 0)
            {
                switch (templatecount)
                {

                    case 0:
                        string FirstMonsterTemplateImg = MonsterImageSelector.GetFirstMonsterTemplate();
                        string SecondMonsterTemplateImg = MonsterImageSelector.GetSecondMonsterTemplate();

                        // Image paths are ms-appx URIs into the app package's Assets/Images
                        // folder, with the file name supplied by MonsterImageSelector.
                        catMobile.FirstMonster = "ms-appx:///Assets/Images/" + FirstMonsterTemplateImg;
                        catMobile.SecondMonster = "ms-appx:///Assets/Images/" + SecondMonsterTemplateImg;

                        // Each half of the tile starts visible. The first half hides only when
                        // both the first and second posters are null or empty, the second only
                        // when both the third and fourth are. Example: a group of two items with
                        // posters leaves SecondGridVisible false.
                        catMobile.FirstGridVisible = true;
                        catMobile.SecondGridVisible = true;

                        if (catMobile.FirstTile == "" || catMobile.FirstTile == null)
                        {
                            if (catMobile.SecondTile == "" || catMobile.SecondTile == null)
                            {
                                catMobile.FirstGridVisible = false;
                            }
                        }
                        if (catMobile.ThirdTile == "" || catMobile.ThirdTile == null)
                        {
                            if (catMobile.FourthTile == "" || catMobile.FourthTile == null)
                            {
                                catMobile.SecondGridVisible = false;
                            }
                        }

                        MobileContents.Add(new ContentTileMobileViewModel
                            ("firstImage",
                            catMobile.FirstMonster, catMobile.SecondMonster, catMobile.FirstTileID,catMobile.FirstTile
                            , catMobile.SecondTileID, catMobile.SecondTile, catMobile.ThirdTileID,catMobile.ThirdTile,
                             catMobile.FourthTitleID,catMobile.FourthTile, catMobile.FirstGridVisible, catMobile.SecondGridVisible, Constants.Pages.CategoryPage)
                            );
                        break;

                    case 1:
                        string ThirdMonsterTemplateImg = MonsterImageSelector.GetThirdMonsterTemplate();
                        string FourthMonsterTemplateImg = MonsterImageSelector.GetFourthMonsterTemplate();

                        catMobile.FirstMonster = "ms-appx:///Assets/Images/" + ThirdMonsterTemplateImg;
                        catMobile.SecondMonster = "ms-appx:///Assets/Images/" + FourthMonsterTemplateImg;

                        catMobile.FirstGridVisible = true;
                        catMobile.SecondGridVisible = true;

                        if (catMobile.FirstTile == "" || catMobile.FirstTile == null)
                        {
                            if (catMobile.SecondTile == "" || catMobile.SecondTile == null)
                            {
                                catMobile.FirstGridVisible = false;
                            }
                        }
                        if (catMobile.ThirdTile == "" || catMobile.ThirdTile == null)
                        {
                            if (catMobile.FourthTile == "" || catMobile.FourthTile == null)
                            {
                                catMobile.SecondGridVisible = false;
                            }
                        }
                        MobileContents.Add(new ContentTileMobileViewModel
                            ("secondImage",
                            catMobile.FirstMonster, catMobile.SecondMonster,catMobile.FirstTileID,catMobile.FirstTile
                            , catMobile.SecondTileID,catMobile.SecondTile,catMobile.ThirdTileID,catMobile.ThirdTile,
                            catMobile.FourthTitleID,catMobile.FourthTile, catMobile.FirstGridVisible, catMobile.SecondGridVisible, Constants.Pages.CategoryPage)
                             );
                        break;

                    case 2:
                        string FirstMonstTempImg = MonsterImageSelector.GetFirstMonsterTemplate();
                        string SecondMonstTempImg = MonsterImageSelector.GetSecondMonsterTemplate();

                        catMobile.FirstMonster = "ms-appx:///Assets/Images/" + FirstMonstTempImg;
                        catMobile.SecondMonster = "ms-appx:///Assets/Images/" + SecondMonstTempImg;

                        catMobile.FirstGridVisible = true;
                        catMobile.SecondGridVisible = true;

                        if (catMobile.FirstTile == "" || catMobile.FirstTile == null)
                        {
                            if (catMobile.SecondTile == "" || catMobile.SecondTile == null)
                            {
                                catMobile.FirstGridVisible = false;
                            }
                        }
                        if (catMobile.ThirdTile == "" || catMobile.ThirdTile == null)
                        {
                            if (catMobile.FourthTile == "" || catMobile.FourthTile == null)
                            {
                                catMobile.SecondGridVisible = false;
                            }
                        }
                        MobileContents.Add(new ContentTileMobileViewModel
                            ("firstImage",
                            catMobile.FirstMonster, catMobile.SecondMonster, catMobile.FirstTileID, catMobile.FirstTile
                            , catMobile.SecondTileID, catMobile.SecondTile, catMobile.ThirdTileID, catMobile.ThirdTile,
                             catMobile.FourthTitleID, catMobile.FourthTile, catMobile.FirstGridVisible, catMobile.SecondGridVisible, Constants.Pages.CategoryPage));
                        break;

                    case 3:
                        string ThiMonsTempImg = MonsterImageSelector.GetThirdMonsterTemplate();
                        string FouMonsTempImg = MonsterImageSelector.GetFourthMonsterTemplate();

                        catMobile.FirstMonster = "ms-appx:///Assets/Images/" + ThiMonsTempImg;
                        catMobile.SecondMonster = "ms-appx:///Assets/Images/" + FouMonsTempImg;

                        catMobile.FirstGridVisible = true;
                        catMobile.SecondGridVisible = true;

                        if (catMobile.FirstTile == "" || catMobile.FirstTile == null)
                        {
                            if (catMobile.SecondTile == "" || catMobile.SecondTile == null)
                            {
                                catMobile.FirstGridVisible = false;
                            }
                        }
                        if (catMobile.ThirdTile == "" || catMobile.ThirdTile == null)
                        {
                            if (catMobile.FourthTile == "" || catMobile.FourthTile == null)
                            {
                                catMobile.SecondGridVisible = false;
                            }
                        }
                        MobileContents.Add(new ContentTileMobileViewModel
                            ("secondImage",
                            catMobile.FirstMonster, catMobile.SecondMonster, catMobile.FirstTileID,catMobile.FirstTile
                            , catMobile.SecondTileID,catMobile.SecondTile,catMobile.ThirdTileID,catMobile.ThirdTile,
                            catMobile.FourthTitleID,catMobile.FourthTile, catMobile.FirstGridVisible, catMobile.SecondGridVisible, Constants.Pages.CategoryPage));
                        break;

                    // Every group from the fifth on, templatecount 4 and up, gets the same layout
                    // and images as group 0.
                    default:
                        string FMonsterTemplateImg = MonsterImageSelector.GetFirstMonsterTemplate();
                        string SMonsterTemplateImg = MonsterImageSelector.GetSecondMonsterTemplate();

                        catMobile.FirstMonster = "ms-appx:///Assets/Images/" + FMonsterTemplateImg;
                        catMobile.SecondMonster = "ms-appx:///Assets/Images/" + SMonsterTemplateImg;

                        catMobile.FirstGridVisible = true;
                        catMobile.SecondGridVisible = true;

                        if (catMobile.FirstTile == "" || catMobile.FirstTile == null)
                        {
                            if (catMobile.SecondTile == "" || catMobile.SecondTile == null)
                            {
                                catMobile.FirstGridVisible = false;
                            }
                        }
                        if (catMobile.ThirdTile == "" || catMobile.ThirdTile == null)
                        {
                            if (catMobile.FourthTile == "" || catMobile.FourthTile == null)
                            {
                                catMobile.SecondGridVisible = false;
                            }
                        }
                        MobileContents.Add(new ContentTileMobileViewModel
                            ("firstImage",
                            catMobile.FirstMonster, catMobile.SecondMonster, catMobile.FirstTileID, catMobile.FirstTile
                            , catMobile.SecondTileID, catMobile.SecondTile, catMobile.ThirdTileID, catMobile.ThirdTile,
                             catMobile.FourthTitleID, catMobile.FourthTile, catMobile.FirstGridVisible, catMobile.SecondGridVisible, Constants.Pages.CategoryPage));
                        break;
                }
            }
        }

        /// <summary>
        /// GetContent
        /// </summary>
        /// <returns></returns>
        private async Task GetContent()
        {
            try
            {
                // j restarts at 0 so the A, B, C cycle begins at A for each load. Contents is not
                // cleared, so tiles from an earlier load on this instance stay and new ones are
                // appended.
                j = 0;
                IsLoading = IsActivityVisible = true;

                #region Backgroud image

                #region CategoryList 

                // The video format depends on the platform: VIDEO_FORMAT_IOS on iOS,
                // VIDEO_FORMAT_ANDROID on every other platform. A null or 0 ProfileId sends the
                // request without a profile.
                if (AppContext.ProfileId != null && AppContext.ProfileId != 0)
                {
                    if (Xamarin.Forms.Device.RuntimePlatform == "iOS")
                        categoryModel = await Service.Category.GetAsync(CategoryID, AppContext.ProfileId, Constants.VIDEO_FORMAT_IOS);
                    else
                        categoryModel = await Service.Category.GetAsync(CategoryID, AppContext.ProfileId, Constants.VIDEO_FORMAT_ANDROID);
                }
                else
                {
                    if (Xamarin.Forms.Device.RuntimePlatform == "iOS")
                        categoryModel = await Service.Category.GetAsync(CategoryID, null, Constants.VIDEO_FORMAT_IOS);
                    else
                        categoryModel = await Service.Category.GetAsync(CategoryID, null, Constants.VIDEO_FORMAT_ANDROID);
                }

                AzureService.SendBackendEvent(Constants.CATEGORY, "Category", categoryModel.Resultcode, categoryModel.Message);

                // On a null Category or an empty Content list the No_Contents text is set, but
                // HasNoContent turns true only when Contents has no tiles yet, so earlier tiles
                // stay visible without the empty state.
                if (categoryModel.Category != null)
                {
                    if (categoryModel.Category.Content.Count == 0)
                    {
                        NoContents = Constants.No_Contents;

                        if (Contents.Count == 0)
                        {
                            HasNoContent = true;
                        }

                        IsLoading = IsActivityVisible = false;

                        return;
                    }
                }
                else
                {
                    NoContents = Constants.No_Contents;

                    if (Contents.Count == 0)
                    {
                        HasNoContent = true;
                    }
                    IsLoading = IsActivityVisible = false;
                    return;
                }
                // Reached only with at least one item, so the empty state is cleared before tiles
                // are built.
                NoContents = string.Empty;
                HasNoContent = false;


                // Count is 0 while the upper slot of a pair is open and 1 while the lower slot is.
                var Count = 0;

                ContentTileViewModel Cat = new ContentTileViewModel();


                // Example with 5 items: items 0 and 1 form tile A, 2 and 3 tile B, and item 4
                // alone forms tile C through the last-item check, with its Down fields null.
                for (int i = 0; i < categoryModel.Category.Content.Count; i++)
                {

                    /*Cat 1*/
                    if (Count == 0)
                    {
                        // A fresh tile for each pair, so the lower fields of a lone last item are
                        // null rather than carried over from the previous pair.
                        Cat = new ContentTileViewModel();

                        Cat.UpID = categoryModel.Category.Content[i].ID.ToString();
                        // Unlike the mobile path, Poster and PosterRectangle are read here without
                        // an empty check. A null value leaves the image slot null.
                        Cat.UpImage = (categoryModel.Category.Content[i].Poster)?.ToString();

                        Cat.UpRectImage = (categoryModel.Category.Content[i].PosterRectangle)?.ToString();

                        Count++;
                    }
                    else if (Count == 1)
                    {

                        Cat.DownID = categoryModel.Category.Content[i].ID.ToString();
                        Cat.DownImage = (categoryModel.Category.Content[i].Poster)?.ToString();
                        Cat.DownRectImage = (categoryModel.Category.Content[i].PosterRectangle)?.ToString();

                        // Count returns to 0 before the last-item check, so an even-length list
                        // sends its final pair only once.
                        Count = 0;

                        getDataTemplate(categoryModel.Category.Content.Count, Cat);
                    }

                    // Sends the unpaired last item of an odd-length list.
                    if (i == (categoryModel.Category.Content.Count - 1) && Count != 0)
                    {
                        getDataTemplate(categoryModel.Category.Content.Count, Cat);
                    }
                }

                #endregion

                #endregion

            }
            catch (Exception e)
            {
                // A failed request or bad item ends here: the exception is reported, and
                // HasNoContent is set true even when Contents already holds tiles.
                AzureService.SendError("CategoryDetailPageViewModel", e, new Dictionary<string, string> {
                    { "Network Error",e.Message},
                    {"StackTrace",e.StackTrace }
                }, ActivityType.ERROR);

                AzureService.SendReport(Constants.BACKENDRESPONS, new Dictionary<string, string>
                {
                    {"PageId",Constants.CATEGORY },
                    {"EventType",Constants.BACKENDRESPONS},
                    {"Status","KO" },
                    {"ReturnCode",e.Message},
                    {"System","Backend" },
                    {"Functionality","Category"}
                }, ActivityType.EVENT);

                NoContents = Constants.No_Contents;

                HasNoContent = true;

                IsLoading = IsActivityVisible = false;
            }
            finally
            {
                // Runs after every path, including the early returns, so the loading indicators
                // never stay on after a load.
                IsLoading = IsActivityVisible = false;
            }
        }

        /// <summary>
        /// To  get Data Template
        /// </summary>
        /// <param name="Value"></param>
        /// <param name="cat"></param>
        private void getDataTemplate(int Value, ContentTileViewModel cat)
        {
            // The break at the end makes the loop body run at most once, so each call adds one
            // tile while j is below Value. Value is the item count and j counts tiles, which for a
            // normal load are never more than the items.
            while (j < Value)
            {
                // Cycles the layout by position: tiles 0, 3, 6 get "A" with the first monster
                // template, 1, 4, 7 get "B" with the second, 2, 5, 8 get "C" with the third.
                var Count = j % 3;

                switch (Count)
                {
                    case 0:

                        var FirstMonterTemplateImg = MonsterImageSelector.GetFirstMonsterTemplate();
                        cat.MonsterImage = "ms-appx:///Assets/Images/" + FirstMonterTemplateImg;
                        // A new ContentTileViewModel is built from cat's values, so the caller can
                        // replace cat afterwards without changing the added tile.
                        Contents.Add(new ContentTileViewModel("A", cat.UpID, cat.UpImage, cat.UpRectImage, cat.DownID,
                            cat.DownImage, cat.DownRectImage, cat.MonsterImage,Constants.Pages.CategoryPage));

                        break;

                    case 1:
                        var SecondMonterTemplateImg = MonsterImageSelector.GetSecondMonsterTemplate();
                        cat.MonsterImage = "ms-appx:///Assets/Images/" + SecondMonterTemplateImg;
                        Contents.Add(new ContentTileViewModel("B", cat.UpID, cat.UpImage, cat.UpRectImage, cat.DownID,
                            cat.DownImage, cat.DownRectImage, cat.MonsterImage, Constants.Pages.CategoryPage));

                        break;

                    case 2:

                        var ThirdMonterTemplateImg = MonsterImageSelector.GetThirdMonsterTemplate();
                        cat.MonsterImage = "ms-appx:///Assets/Images/" + ThirdMonterTemplateImg;
                        Contents.Add(new ContentTileViewModel("C", cat.UpID, cat.UpImage, cat.UpRectImage, cat.DownID,
                             cat.DownImage, cat.DownRectImage, cat.MonsterImage, Constants.Pages.CategoryPage));

                        break;
                }

                j++;
                break;
            }
        }
        #endregion


        #region Navigation
        /// <summary>
        /// Detaches the handlers and sends the STOP report each time the page is left.
        /// </summary>
        public override void OnNavigatedFrom(NavigationParameters parameters)
        {
            UnSubscribe();

        }

        public override void OnNavigatedTo(NavigationParameters parameters)
        {

            // The handlers and the START report are attached only on platforms other than iOS, so
            // on iOS the tile event and connectivity handler stay detached.
            if (Device.RuntimePlatform != "iOS")
            {
                Subscribe();
            }
            /*Category Title*/
            foreach (var item in parameters)
            {
                // Keys match those NavigateToCategoryPage sends. categoryID may arrive as any
                // value Convert.ToInt32 accepts, but the two flags must be boxed bool values or
                // the casts throw.
                if (item.Key == "categoryTitle" && item.Value != null)
                {
                    CategoryName = item.Value.ToString();
                }

                if (item.Key == "categoryID" && item.Value != null)
                {
                    CategoryID = Convert.ToInt32(item.Value);
                }

                if (item.Key == "IsDayVisible" && item.Value != null)
                {
                    IsDayVisible = (bool)item.Value;
                }

                if (item.Key == "IsNightVisible" && item.Value != null)
                {
                    IsNightVisible = (bool)item.Value;
                }
            }

            // A missing PREVIOUSPAGE leaves previousPage empty, which skips the load below.
            if (parameters != null && parameters.ContainsKey(Constants.PREVIOUSPAGE))
            {
                previousPage = parameters[Constants.PREVIOUSPAGE].ToString();
            }
            else
            {
                previousPage = string.Empty;
            }

            // Content is fetched only when the page is opened with PREVIOUSPAGE HOMEPREV_PAGE; any
            // other value keeps whatever Contents already holds. GetContent is not awaited, so
            // OnNavigatedTo returns while the request runs, and the empty continuation runs only
            // after successful completion.
            if (previousPage.Equals(Constants.HOMEPREV_PAGE))
            {
                GetContent().ContinueWith(task =>
                {
                }, TaskContinuationOptions.OnlyOnRanToCompletion);

            }
        }

        /// <summary>
        /// NavigationForSubscriptionPage
        /// </summary>
        /// <param name="mobileNumberAndOTP"></param>
        /// <returns></returns>
        public async Task NavigationForSubscriptionPage(Dictionary<string, string> mobileNumberAndOTP)
        {
            // The outcome goes to IsPurchaseSucceeded and, on failure, often to ErrorMsg, for the
            // view to read. With an AppContext.Id already stored it purchases directly; otherwise
            // it first validates the dictionary's first key/value pair through Service.OTP.
            PurchaseModel purchaseModel = new PurchaseModel();
            try
            {
                if (!string.IsNullOrEmpty(AppContext.Id))
                {
                    var isPurchased = await PurchaseSubscription();
                    if (isPurchased)
                    {
                        IsPurchaseSucceeded = true;
                    }
                    else
                    {
                        IsPurchaseSucceeded = false;
                    }
                }
                else
                {
                    OTPModel OTPData = new OTPModel();
                    // Only the first entry is used; an empty dictionary makes First throw, which
                    // ends in the catch with UNABLE_TO_PURCHASE_SUBSCRIPTION.
                    KeyValuePair<string, string> item = mobileNumberAndOTP.First();
                    OTPData = await Service.OTP.GetAsync(item.Key, item.Value);
                    AzureService.SendBackendEvent(Constants.CATEGORY, "OTP", OTPData.Resultcode, OTPData.Message);
                    // Success needs both RESULT_OK and a non-null ID; the ID and the current local
                    // time are then stored in AppContext before the account details are fetched.
                    if (OTPData.Resultcode.Equals(Constants.RESULT_OK) && OTPData.ID != null)
                    {
                        AppContext.Id = OTPData.ID;
                        AppContext.ActivationDate = DateTime.Now;

                        await AccountDetails.GetAccountDetails();

                        // An account that is not ACTIVE is bought through PurchaseSubscription; an
                        // ACTIVE one is switched on locally by ActiveSubscription without a
                        // purchase call.
                        if (AppContext.AccountStatus != Constants.ACTIVE)
                        {
                            var isPurchased = await PurchaseSubscription();
                            if (isPurchased)
                            {
                                IsPurchaseSucceeded = true;
                            }
                            else
                            {
                                IsPurchaseSucceeded = false;
                            }
                        }
                        else
                        {
                            ActiveSubscription();
                            IsPurchaseSucceeded = true;
                        }

                    }
                    else
                    {
                        IsPurchaseSucceeded = false;
                        ErrorMsg = OTPData.Message;
                    }
                }

                // AppContext is saved on every path that ends without an exception, including
                // failed OTP checks and purchases; SaveJsonAsync is not awaited.
                var saveLoadService = new SaveAndLoadService();
                saveLoadService.SaveJsonAsync(AppContext);
            }
            catch (Exception e)
            {
                // An exception from the OTP call, the account details or the save sets
                // UNABLE_TO_PURCHASE_SUBSCRIPTION as the message and is reported as a KO response
                // for OTP.
                IsPurchaseSucceeded = false;

                ErrorMsg = Constants.UNABLE_TO_PURCHASE_SUBSCRIPTION;
                AzureService.SendError("Subscription API", e, new Dictionary<string, string> {
                    { "Error",e.Message},{ "Trace",e.StackTrace}
                },
                ActivityType.ERROR);
                AzureService.SendReport(Constants.BACKENDRESPONS, new Dictionary<string, string>
                {
                    {"PageId",Constants.CATEGORY },
                    {"EventType",Constants.BACKENDRESPONS},
                    {"Status","KO" },
                    {"ReturnCode",e.Message},
                    {"System","Backend" },
                    {"Functionality","OTP"}
                }, ActivityType.EVENT);
            }
        }

        /// <summary>
        /// Marks the subscription active in AppContext before the EventFired check, so the flags
        /// change even when navigation is skipped. With HasSubscription just set, the first test
        /// reduces to !IsFirstLaunch: not a first launch goes to WELCOME_PAGE, a first launch
        /// without the tutorial to TUTORIALPREPAGE, otherwise CREATEPROFILE_PAGE.
        /// </summary>
        private void ActiveSubscription()
        {
            NavigationParameters navigationParameters = new NavigationParameters();
            navigationParameters.Add("page", Constants.HOMEPREV_PAGE);
            navigationParameters.Add(Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE);

            AppContext.HasSubscription = true;
            AppContext.AccountStatus = Constants.ACTIVE;
            if (!EventFired)
            {
                EventFired = true;

                if (!AppContext.IsFirstLaunch && AppContext.HasSubscription)
                {
                    NavigateToPage(Constants.WELCOME_PAGE, null);
                }
                else if (!AppContext.IsTutorialShown)
                {
                    // Stores this page's navigation service in the static
                    // BaseViewModel.TutorialNavigationService before the tutorial navigation.
                    BaseViewModel.TutorialNavigationService = _navigationService;
                    NavigateToPage(Constants.TUTORIALPREPAGE, navigationParameters);
                }
                else
                {
                    /*Navigate to Create Profile Page*/
                    NavigateToPage(Constants.CREATEPROFILE_PAGE, new NavigationParameters()
                    {
                        { Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE}
                    });
                }
            }
        }
        /// <summary>
        /// NavigateInAppSubscriptionPage
        /// </summary>
        public void NavigateInAppSubscriptionPage()
        {
            // Clears EventFired in finally whether or not navigation throws, so callers that set
            // the flag before calling here, such as ContentClick, leave it clear. The subscription
            // page receives WELCOME_PAGE as the previous page.
            try
            {
                NavigationParameters navigationParameters = new NavigationParameters();
                navigationParameters.Add(Constants.PREVIOUSPAGE, Constants.WELCOME_PAGE);
                NavigateToPage(Constants.INAPPSUBSCRIPTION_PAGE, navigationParameters);
            }
            catch (Exception e)
            {
                EventFired = false;
            }
            finally
            {
                // To enable back to the navigation
                EventFired = false;
            }

        }

        /// <summary>
        /// PurchaseSubscription
        /// </summary>
        /// <returns></returns>
        private async Task<bool> PurchaseSubscription()
        {
            // Posts a purchase for AppContext.Id and returns true only for RESULT_OK. On success
            // it applies the same flag changes and guarded navigation as ActiveSubscription; a
            // non-OK code copies the backend message into ErrorMsg; an exception is reported and
            // returns false without setting ErrorMsg.
            try
            {
                PurchaseModel purchaseModel = new PurchaseModel();
                purchaseModel = await Service.Purchase.PostAsync(AppContext.Id, null);
                AzureService.SendBackendEvent(Constants.CATEGORY, "Purchase", purchaseModel.Resultcode, purchaseModel.Message);
                var isPurchased = false;
                if (purchaseModel.Resultcode.Equals(Constants.RESULT_OK))
                {
                    NavigationParameters navigationParameters = new NavigationParameters();
                    navigationParameters.Add("page", Constants.HOMEPREV_PAGE);
                    navigationParameters.Add(Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE);

                    AppContext.HasSubscription = true;
                    AppContext.AccountStatus = Constants.ACTIVE;
                    if (!EventFired)
                    {
                        EventFired = true;


                        // Same three-way choice as ActiveSubscription; with HasSubscription just
                        // set, only IsFirstLaunch and IsTutorialShown decide it.
                        if (!AppContext.IsFirstLaunch && AppContext.HasSubscription)
                        {
                            NavigateToPage(Constants.WELCOME_PAGE, null);
                        }
                        else if (!AppContext.IsTutorialShown)
                        {
                            BaseViewModel.TutorialNavigationService = _navigationService;
                            NavigateToPage(Constants.TUTORIALPREPAGE, navigationParameters);
                        }
                        else
                        {
                            /*Navigate to Create Profile Page*/
                            NavigateToPage(Constants.CREATEPROFILE_PAGE, new NavigationParameters()
                            {
                                { Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE}
                            });
                        }
                    }
                    isPurchased = true;
                }
                else
                {
                    ErrorMsg = purchaseModel.Message;
                    isPurchased = false;
                }
                return isPurchased;
            }
            catch (Exception e)
            {
                AzureService.SendError(Constants.CATEGORY_PAGE, e, new Dictionary<string, string> {
                            { "Exception",e.Message},
                                {"StackTrace",e.StackTrace }
                }, ActivityType.ERROR);

                AzureService.SendReport(Constants.BACKENDRESPONS, new Dictionary<string, string>
                {
                    {"PageId",Constants.CATEGORY },
                    {"EventType",Constants.BACKENDRESPONS},
                    {"Status","KO" },
                    {"ReturnCode",e.Message},
                    {"System","Backend" },
                    {"Functionality","Purchase"}
                }, ActivityType.EVENT);

                return false;
            }

        }

        /// <summary>
        /// Handles links from the subscription page: the first entry's key selects the link and its
        /// value is the URL, and both "Privacy" and "TermsAndConditions" open the web viewer with
        /// it.
        /// </summary>
        public void NavigationForSubscriptionPageEvents(Dictionary<string, string> subcriptionPageParameters)
        {
            try
            {
                if (!EventFired)
                {
                    EventFired = true;

                    KeyValuePair<string, string> item = subcriptionPageParameters.First();

                    if (item.Key.Equals("Privacy"))
                    {
                        NavigateToWebViewerPage(item.Value);
                    }
                    else if (item.Key.Equals("TermsAndConditions"))
                    {
                        NavigateToWebViewerPage(item.Value);
                    }
                }
            }
            catch(Exception ex)
            {
                // An exception, such as First on an empty dictionary, clears EventFired so the
                // links can be tapped again.
                EventFired = false;
            }
        }
        #endregion
    }
}
