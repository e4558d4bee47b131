using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Prism.Commands;
using Prism.Navigation;
using Xamarin.Forms;
using EvriNia.DAL;
using EvriNia.DAL.Models;
using EvriNia.IDependencyServices;
using EvriNia.PubSubEvents;
using EvriNia.ServiceImplemetation;
using EvriNia.Utilities;
using EvriNia.ViewModels.Common;

namespace EvriNia.ViewModels
{
    /// <summary>
    /// Home page: the current profile's home tiles, loaded page by page, on a day or night
    /// background, with the ways to the profile picker, the search, the parent area and the
    /// subscription. Search, parent area and paid tiles need a subscription, as on the category
    /// page.
    /// </summary>
    public class HomePrevPageViewModel : BaseViewModel
    {
        #region Fields
        private bool eventFired;
        private bool freeContent;
        private bool isPurchaseSucceeded;
        private bool gridHomePageIsEnabled;
        private bool isDayVisible;
        private bool isNightVisible;
        private string backgroundImage;
        private string backgroundImageURL;
        private string backgroundMaskImage;
        private string cyrorixSmartKidImg;
        private ObservableCollection<ContentTileViewModel> contents;
        private bool hasNoContent;
        private string noContents;
        private bool isActivityVisible;
        private bool isLoading;
        private bool isVisible;
        private int width;
        private int height;
        private string profileName;
        private string profileImage;
        private bool btnBecomeFriendsVisibility;
        private string customPopUpMobilePageTitle;
        private string customPopUpMobilePageDescr;
        private bool haveSecondButton;
        private bool isVisibleCustomPopUp;
        private string previousPage = string.Empty;
        /// <summary>
        /// The home contents loaded so far, in the order of the tiles.
        /// </summary>
        private readonly List<Content> catalogue = new List<Content>();
        /// <summary>
        /// This becomes false after a short page, or once the catalogue size reported by the server
        /// is reached. A failed load leaves it unchanged, so loading can be retried.
        /// </summary>
        private bool hasMorePages = true;
        private readonly ISleepUtil sleepUtil;
        #endregion

        #region Properties
        /// <summary>
        /// Drops repeated taps while a navigation is pending; cleared when the page shows again.
        /// </summary>
        public bool EventFired
        {
            // Plain field with no change notification; nothing binds to it.
            get { return eventFired; }
            set { eventFired = value; }
        }

        /// <summary>
        /// Bound to the subscription overlay, which opens when this turns false.
        /// </summary>
        public bool FreeContent
        {
            get { return freeContent; }
            set { SetProperty(ref freeContent, value); }
        }

        public bool IsPurchaseSucceeded
        {
            get { return isPurchaseSucceeded; }
            set { SetProperty(ref isPurchaseSucceeded, value); }
        }

        public bool GridHomePageIsEnabled
        {
            get { return gridHomePageIsEnabled; }
            set { SetProperty(ref gridHomePageIsEnabled, value); }
        }

        public bool IsDayVisible
        {
            get { return isDayVisible; }
            set { SetProperty(ref isDayVisible, value); }
        }

        public bool IsNightVisible
        {
            get { return isNightVisible; }
            set { SetProperty(ref isNightVisible, value); }
        }

        /// <summary>
        /// Local day or night background, shown until the configured one has loaded.
        /// </summary>
        public string BackgroundImage
        {
            get { return backgroundImage; }
            set { SetProperty(ref backgroundImage, value); }
        }

        /// <summary>
        /// Day or night background of the configuration.
        /// </summary>
        public string BackgroundImageURL
        {
            get { return backgroundImageURL; }
            set { SetProperty(ref backgroundImageURL, value); }
        }

        public string BackgroundMaskImage
        {
            get { return backgroundMaskImage; }
            set { SetProperty(ref backgroundMaskImage, value); }
        }

        public string CyrorixSmartKidImg
        {
            get { return cyrorixSmartKidImg; }
            set { SetProperty(ref cyrorixSmartKidImg, value); }
        }

        /// <summary>
        /// Home tiles, two contents each.
        /// </summary>
        public ObservableCollection<ContentTileViewModel> Contents
        {
            get { return contents; }
            set { SetProperty(ref contents, value); }
        }

        public bool HasNoContent
        {
            get { return hasNoContent; }
            set { SetProperty(ref hasNoContent, value); }
        }

        public string NoContents
        {
            get { return noContents; }
            set { SetProperty(ref noContents, value); }
        }

        public bool IsActivityVisible
        {
            get { return isActivityVisible; }
            set { SetProperty(ref isActivityVisible, value); }
        }

        public bool IsLoading
        {
            get { return isLoading; }
            set { SetProperty(ref isLoading, value); }
        }

        /// <summary>
        /// Visibility of the offline overlay.
        /// </summary>
        public bool IsVisible
        {
            get { return isVisible; }
            set { SetProperty(ref isVisible, value); }
        }

        /// <summary>
        /// Size of the overlays; the page sizes them itself when it shows them.
        /// </summary>
        public int Width
        {
            get { return width; }
            set { SetProperty(ref width, value); }
        }

        public int Height
        {
            get { return height; }
            set { SetProperty(ref height, value); }
        }

        public string ProfileName
        {
            get { return profileName; }
            set { SetProperty(ref profileName, value); }
        }

        public string ProfileImage
        {
            get { return profileImage; }
            set { SetProperty(ref profileImage, value); }
        }

        /// <summary>
        /// The subscribe button shows only without a subscription.
        /// </summary>
        public bool BtnBecomeFriendsVisibility
        {
            get { return btnBecomeFriendsVisibility; }
            set { SetProperty(ref btnBecomeFriendsVisibility, value); }
        }

        /// <summary>
        /// Texts and state of the pop-up asking to accept changed terms and conditions.
        /// </summary>
        public string CustomPopUpMobilePageTitle
        {
            get { return customPopUpMobilePageTitle; }
            set { SetProperty(ref customPopUpMobilePageTitle, value); }
        }

        public string CustomPopUpMobilePageDescr
        {
            get { return customPopUpMobilePageDescr; }
            set { SetProperty(ref customPopUpMobilePageDescr, value); }
        }

        public bool HaveSecondButton
        {
            get { return haveSecondButton; }
            set { SetProperty(ref haveSecondButton, value); }
        }

        public bool IsVisibleCustomPopUp
        {
            get { return isVisibleCustomPopUp; }
            set { SetProperty(ref isVisibleCustomPopUp, value); }
        }

        public DelegateCommand NavigateToProfileCommand { get; set; }

        public DelegateCommand NavigateToSearchCommand { get; set; }

        public DelegateCommand ParentAreaCommand { get; set; }

        public DelegateCommand BecomeFriendsCommand { get; set; }

        public ITelecomVASAPI Service { get; set; }

        public IVisualStudioAppCenterService AzureService { get; set; }
        #endregion

        #region Constructor
        public HomePrevPageViewModel(INavigationService navigationService, ITelecomVASAPI telecomVASAPI, IVisualStudioAppCenterService azureService, ISleepUtil sleepUtil) : base(navigationService)
        {
            this.sleepUtil = sleepUtil;
            Service = telecomVASAPI;
            AzureService = azureService;
            NavigateToProfileCommand = new DelegateCommand(NavigateToProfilePage);
            NavigateToSearchCommand = new DelegateCommand(NavigateToSearchPage);
            ParentAreaCommand = new DelegateCommand(NavigateToParentArea);
            BecomeFriendsCommand = new DelegateCommand(NavigateInAppSubscriptionPage);
            Contents = new ObservableCollection<ContentTileViewModel>();
            // True keeps the subscription overlay closed at start.
            FreeContent = true;
            GridHomePageIsEnabled = true;
            IsVisible = false;
            // Computed once, when the page is built.
            BtnBecomeFriendsVisibility = !AppContext.HasSubscription;

            // With no profile list or no matching id, the name is null and the default image is
            // used.
            var profile = AppContext.Profiles?.FirstOrDefault(p => p.ID == AppContext.ProfileId);
            ProfileName = profile?.Name;
            ProfileImage = profile == null || string.IsNullOrEmpty(profile.Image) ? Constants.DEFAULTPROFILE_IMAGE : profile.Image;

            // The flag must be exactly true, and account info must exist, for the pop-up to show.
            IsVisibleCustomPopUp = AppContext.AccountInfo != null && AppContext.AccountInfo.ForceTermCondition == true;
            CustomPopUpMobilePageTitle = Constants.TERMS_CONDICTION_POPUP_TITLE;
            CustomPopUpMobilePageDescr = Constants.TERMS_CONDICTION_POPUP_DESCR;
            HaveSecondButton = false;

            GetBackgroundURL();
            // Loading starts before the page is shown. The task is discarded because a constructor
            // cannot await it; GetContent catches its own errors.
            _ = GetContent();
        }
        #endregion

        #region Subscription of events
        public void Subscribe()
        {
            // Every showing of the page reopens the taps.
            EventFired = false;
            // A failure is swallowed. If one subscription throws, the ones after it and the start
            // report are skipped.
            try
            {
                // Paired with UnSubscribe in OnNavigatedFrom, so only a visible home reacts to
                // tile, paging and sleep events.
                eventAggregator.GetEvent<HomeTileSelectionEvent>().Subscribe(ContentClick);
                eventAggregator.GetEvent<GetContentPage>().Subscribe(GetPagedContent);
                eventAggregator.GetEvent<SleepPageSelectionEvent>().Subscribe(NavigationForSleep);
                AzureService.SendActivityReport("Home Page", new Dictionary<string, string>
                {
                    { Constants.PREVIOUSPAGE, previousPage }
                }, ActivityAction.START);
            }
            catch (Exception)
            {
            }
        }

        private void UnSubscribe()
        {
            try
            {
                eventAggregator.GetEvent<HomeTileSelectionEvent>().Unsubscribe(ContentClick);
                eventAggregator.GetEvent<GetContentPage>().Unsubscribe(GetPagedContent);
                eventAggregator.GetEvent<SleepPageSelectionEvent>().Unsubscribe(NavigationForSleep);
                AzureService.SendActivityReport("Home Page", null, ActivityAction.STOP);
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Content
        /// <summary>
        /// Loads the next page of home contents (Constants.PAGE_SIZE of them) for the current
        /// profile and adds them as tiles of two, cycling the layouts A, B and C with their
        /// monsters as the category page does.
        /// </summary>
        private async Task GetContent()
        {
            // GetContent is started without being awaited, from the constructor and on every
            // scroll to the end. This guard drops a request that arrives during a load instead of
            // queuing it.
            if (IsLoading || !hasMorePages)
            {
                return;
            }
            try
            {
                IsLoading = IsActivityVisible = true;
                // A profile id of 0 is sent as null, like a missing one.
                int? profileId = AppContext.ProfileId != null && AppContext.ProfileId != 0 ? AppContext.ProfileId : null;
                string format = Device.RuntimePlatform == "iOS" ? Constants.VIDEO_FORMAT_IOS : Constants.VIDEO_FORMAT_ANDROID;
                string accountId = string.IsNullOrEmpty(AppContext.Id) ? null : AppContext.Id;
                // The offset is the number of contents already loaded, so each page continues
                // where the last one ended. A failed page adds nothing, so a retry asks for the
                // same offset.
                HomePageModel homePage = await Service.HomePage.GetAsync(profileId, Constants.PAGE_SIZE, catalogue.Count, format, accountId);
                // A null response throws here and is handled below as a failure.
                AzureService.SendBackendEvent(Constants.HOME, "HomePage", homePage.Resultcode, homePage.Message);

                var page = homePage.Catalogue == null ? new List<Content>() : homePage.Catalogue.ToList();
                catalogue.AddRange(page);
                // Example with a page size of 10 and a Cataloguesize of 25: pages of 10, 10 and 5
                // are loaded, and the short third page stops further requests. With a
                // Cataloguesize of 20, loading stops after the second page without requesting an
                // empty one.
                hasMorePages = page.Count == Constants.PAGE_SIZE && (homePage.Cataloguesize == null || catalogue.Count < homePage.Cataloguesize);

                // Contents are paired into tiles, upper and lower. An odd count leaves the last
                // tile's lower half as empty strings. Tiles never span two pages.
                for (int i = 0; i < page.Count; i += 2)
                {
                    Content up = page[i];
                    Content down = i + 1 < page.Count ? page[i + 1] : null;
                    string layout;
                    string monster;
                    // The layout follows the total number of tiles, not the index within the page,
                    // so the cycle carries across pages: tiles 0, 1, 2, 3 get A, B, C, A.
                    switch (Contents.Count % 3)
                    {
                        case 0:
                            layout = "A";
                            monster = MonsterImageSelector.GetFirstMonsterTemplate();
                            break;
                        case 1:
                            layout = "B";
                            monster = MonsterImageSelector.GetSecondMonsterTemplate();
                            break;
                        default:
                            layout = "C";
                            monster = MonsterImageSelector.GetThirdMonsterTemplate();
                            break;
                    }
                    // Ids travel as strings; the tile sends them back to ContentClick, which
                    // parses them.
                    Contents.Add(new ContentTileViewModel(layout, up.ID.ToString(), up.Poster, up.PosterRectangle,
                        down == null ? string.Empty : down.ID.ToString(), down == null ? string.Empty : down.Poster,
                        down == null ? string.Empty : down.PosterRectangle, "ms-appx:///Assets/Images/" + monster));
                }

                // This is true only when nothing has been loaded at all. An empty later page keeps
                // the tiles already shown.
                HasNoContent = Contents.Count == 0;
                NoContents = HasNoContent ? Constants.No_Contents : string.Empty;
            }
            catch (Exception e)
            {
                AzureService.SendError("HomePrevPageViewModel", e, new Dictionary<string, string>
                {
                    { "Network Error", e.Message },
                    { "StackTrace", e.StackTrace }
                }, ActivityType.ERROR);
                AzureService.SendReport(Constants.BACKENDRESPONS, new Dictionary<string, string>
                {
                    { "PageId", Constants.HOME },
                    { "EventType", Constants.BACKENDRESPONS },
                    { "Status", "KO" },
                    { "ReturnCode", e.Message },
                    { "System", "Backend" },
                    { "Functionality", "HomePage" }
                }, ActivityType.EVENT);
                // Tiles from earlier pages stay after a failed page; the empty message appears
                // only when there are none.
                if (Contents.Count == 0)
                {
                    NoContents = Constants.No_Contents;
                    HasNoContent = true;
                }
            }
            finally
            {
                // Clearing IsLoading here, on failure too, lets the next scroll try again.
                IsLoading = IsActivityVisible = false;
            }
        }

        /// <summary>
        /// Published by the tiles when the grid is scrolled to its end.
        /// </summary>
        private void GetPagedContent(string obj)
        {
            _ = GetContent();
        }

        /// <summary>
        /// A tile sends the id of its content. Free contents open for everyone, the others only
        /// with a subscription; otherwise the subscription page opens.
        /// </summary>
        private void ContentClick(string obj)
        {
            try
            {
                // A blank id is ignored. The flag is set before parsing, so a bad id still ends in
                // the catch, which reopens the taps.
                if (!EventFired && !string.IsNullOrWhiteSpace(obj))
                {
                    EventFired = true;
                    int id = int.Parse(obj);
                    // First throws for an id that is not in the loaded catalogue; the catch
                    // handles it.
                    Content content = catalogue.First(a => a.ID == id);
                    // A null Freecontent counts as paid.
                    if (content.Freecontent == true || AppContext.HasSubscription)
                    {
                        NavigateToContentPage(content);

                        var ageGroup = AppContext.Profiles?.FirstOrDefault(a => a.ID == AppContext.ProfileId)?.Agegroup;
                        AzureService.SendReport(Constants.TILECLICK, new Dictionary<string, string>
                        {
                            { "PageId", Constants.HOME },
                            { "EventType", Constants.TILECLICK },
                            { "ContentId", content.ID.ToString() },
                            { "ContentName", content.Title },
                            { "ContentType", content.Type },
                            { "ItemIdS", catalogue.IndexOf(content).ToString() },
                            { "AgeGroup", string.IsNullOrEmpty(ageGroup) ? "NONE" : ageGroup }
                        }, ActivityType.EVENT);
                    }
                    else
                    {
                        // The subscription page reopens the taps itself.
                        NavigateInAppSubscriptionPage();
                    }
                }
            }
            catch (Exception ex)
            {
                EventFired = false;
                AzureService.SendError(Constants.HOMEPREV_PAGE, ex, new Dictionary<string, string>
                {
                    { "Exception", ex.Message },
                    { "StackTrace", ex.StackTrace }
                }, ActivityType.ERROR);
            }
        }

        /// <summary>
        /// A node opens the category or series page, a leaf the player or, for a game, the web
        /// viewer. Anything else opens nothing and reopens the taps.
        /// </summary>
        private void NavigateToContentPage(Content content)
        {
            var parameters = new NavigationParameters();
            string page = null;
            string pageId = null;
            // Nodes are told apart by Type, leaves by Contenttype.
            if (content.Depth == Constants.NODE && content.Type == "category")
            {
                parameters.Add("categoryID", content.ID);
                parameters.Add("categoryTitle", content.Title);
                // The category page receives the day or night state so that it shows the same
                // background.
                parameters.Add("IsDayVisible", IsDayVisible);
                parameters.Add("IsNightVisible", IsNightVisible);
                page = Constants.CATEGORY_PAGE;
                pageId = Constants.CATEGORY;
            }
            else if (content.Depth == Constants.NODE && content.Type == "series")
            {
                parameters.Add("seriesID", content.ID);
                parameters.Add("seriesTitle", content.Title);
                page = Constants.CONTENT_PAGE;
                pageId = Constants.SERIES;
            }
            else if (content.Depth == Constants.LEAF_NODE && content.Contenttype == "game")
            {
                parameters.Add("Url", content.Url);
                parameters.Add("ContentID", content.ID);
                parameters.Add("ContentTitle", content.Title);
                page = Constants.WEBVIEWER_PAGE;
                pageId = Constants.GAME;
            }
            else if (content.Depth == Constants.LEAF_NODE && new[] { "video", "videoDRM", "episode", "lullaby", "audio" }.Contains(content.Contenttype))
            {
                parameters.Add("mediaURL", content.Url);
                parameters.Add("mediaType", content.Type);
                parameters.Add("mediaID", content.ID);
                parameters.Add("mediaPoster", content.PosterRectangle);
                parameters.Add("mediaTitle", content.Title);
                parameters.Add("mediaDescription", content.Description);
                parameters.Add("mediaEpisode", content.Episode);
                parameters.Add("mediaContentType", content.Contenttype);
                parameters.Add("mediaContentBookmark", content.Bookmark);
                parameters.Add("mediaExternalID", content.ExternalID);
                parameters.Add(Constants.contentProviderID, content.ContentProvidereId);
                parameters.Add(Constants.masterID, content.MasterID);
                parameters.Add(Constants.mediaFeecontent, content.Freecontent);
                page = Constants.MEDIAPLAYER_PAGE;
                pageId = Constants.MEDIAPLAYER;
            }

            // An unmatched content reopens the taps. Otherwise the flag stays set until the page
            // shows again.
            if (page == null)
            {
                EventFired = false;
                return;
            }
            parameters.Add(Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE);
            NavigateToPage(page, parameters);
            SendChangePage(pageId);
        }
        #endregion

        #region Navigation
        private void NavigateToProfilePage()
        {
            if (!EventFired)
            {
                EventFired = true;
                NavigateToPage(Constants.WHOAREYOUPROFILE_PAGE, new NavigationParameters
                {
                    { Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE }
                });
                SendChangePage(Constants.WHOAREYOU);
            }
        }

        private void NavigateToSearchPage()
        {
            // The subscription check comes before the guard. The subscription page opens even
            // while another navigation is pending.
            if (AppContext.HasSubscription == false)
            {
                NavigateInAppSubscriptionPage();
                return;
            }
            if (!EventFired)
            {
                EventFired = true;
                // These are static flags, set before the search page opens.
                Constants.IsSearchFirst = true;
                Constants.IsSearchResultsSaved = true;
                NavigateToPage(Constants.SEARCH_PAGE, null);
                SendChangePage(Constants.SEARCH);
            }
        }

        /// <summary>
        /// An account with a PIN logs in; otherwise a PIN is registered first.
        /// </summary>
        private void NavigateToParentArea()
        {
            if (AppContext.HasSubscription == false)
            {
                NavigateInAppSubscriptionPage();
                return;
            }
            if (!EventFired)
            {
                EventFired = true;
                // The id reported is the page NavigateToParentDoor returns.
                SendChangePage(NavigateToParentDoor(Constants.HOMEPREV_PAGE));
            }
        }

        /// <summary>
        /// The subscription page leaves this page on the stack, so the taps stay open.
        /// </summary>
        public void NavigateInAppSubscriptionPage()
        {
            try
            {
                NavigateToPage(Constants.INAPPSUBSCRIPTION_PAGE, new NavigationParameters
                {
                    { Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE }
                });
                SendChangePage(Constants.SUBSCRIPTION);
            }
            finally
            {
                // The flag is reopened even when navigation throws; the exception still leaves
                // this method.
                EventFired = false;
            }
        }

        /// <summary>
        /// Terms and conditions or privacy, as the first entry's key says, opened in the web viewer
        /// at the entry's URL.
        /// </summary>
        public void NavigationForSubscriptionPageEvents(Dictionary<string, string> subcriptionPageParameters)
        {
            try
            {
                // An empty or null dictionary throws here, and the catch reopens the taps. Only
                // the first entry is read, and other keys leave the flag unset.
                KeyValuePair<string, string> item = subcriptionPageParameters.First();
                if (!EventFired && (item.Key.Equals("Privacy") || item.Key.Equals("TermsAndConditions")))
                {
                    EventFired = true;
                    NavigateToPage(Constants.WEBVIEWER_PAGE, new NavigationParameters
                    {
                        { "Url", item.Value },
                        { Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE }
                    });
                    SendChangePage(Constants.WEBVIEW);
                }
            }
            catch (Exception)
            {
                EventFired = false;
            }
        }

        /// <summary>
        /// Subscription from the overlay: without an account id the first entry (number, SMS code)
        /// identifies the account first; an account without a subscription then buys it.
        /// IsPurchaseSucceeded tells the overlay the outcome.
        /// </summary>
        public async Task NavigationForSubscriptionPage(Dictionary<string, string> mobileNumberAndOTP)
        {
            try
            {
                // Without an account id there is no account yet, so the number and SMS code
                // identify it first.
                if (string.IsNullOrEmpty(AppContext.Id))
                {
                    KeyValuePair<string, string> item = mobileNumberAndOTP.First();
                    OTPModel otpModel = await Service.OTP.GetAsync(item.Key, item.Value);
                    AzureService.SendBackendEvent(Constants.HOME, "OTP", otpModel.Resultcode, otpModel.Message);
                    // A failed check returns before anything is saved.
                    if (!otpModel.Resultcode.Equals(Constants.RESULT_OK) || otpModel.ID == null)
                    {
                        IsPurchaseSucceeded = false;
                        return;
                    }
                    AppContext.Id = otpModel.ID;
                    AppContext.ActivationDate = DateTime.Now;
                    // Awaited before the check below, which reads AppContext.HasSubscription.
                    await AccountDetails.GetAccountDetails();
                }

                if (AppContext.HasSubscription)
                {
                    IsPurchaseSucceeded = true;
                }
                else
                {
                    PurchaseModel purchaseModel = await Service.Purchase.PostAsync(AppContext.Id, null);
                    AzureService.SendBackendEvent(Constants.HOME, "Purchase", purchaseModel.Resultcode, purchaseModel.Message);
                    // Any result code other than RESULT_OK counts as a failed purchase.
                    IsPurchaseSucceeded = purchaseModel.Resultcode.Equals(Constants.RESULT_OK);
                }

                if (IsPurchaseSucceeded)
                {
                    // The local state becomes active only on success.
                    AppContext.HasSubscription = true;
                    AppContext.AccountStatus = Constants.ACTIVE;
                    NavigateAfterSubscription();
                }
                // Saved after both success and failure, but not after the early OTP return or an
                // exception.
                new SaveAndLoadService().SaveJsonAsync(AppContext);
            }
            catch (Exception e)
            {
                IsPurchaseSucceeded = false;
                AzureService.SendError("Subscription API", e, new Dictionary<string, string>
                {
                    { "Error", e.Message },
                    { "Trace", e.StackTrace }
                }, ActivityType.ERROR);
            }
        }

        /// <summary>
        /// After subscribing, as on the category page: the welcome page, or on a first launch the
        /// tutorial (once) and then the profile creation.
        /// </summary>
        private void NavigateAfterSubscription()
        {
            // If a tap navigation is already pending, the page after subscribing is not opened.
            if (EventFired)
            {
                return;
            }
            EventFired = true;
            if (!AppContext.IsFirstLaunch)
            {
                NavigateToPage(Constants.WELCOME_PAGE, null);
            }
            else if (!AppContext.IsTutorialShown)
            {
                TutorialNavigationService = _navigationService;
                NavigateToPage(Constants.TUTORIALPREPAGE, new NavigationParameters
                {
                    { "page", Constants.HOMEPREV_PAGE },
                    { Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE }
                });
            }
            else
            {
                NavigateToPage(Constants.CREATEPROFILE_PAGE, new NavigationParameters
                {
                    { Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE }
                });
            }
        }

        /// <summary>
        /// Opened by the sleep event whatever the state of EventFired.
        /// </summary>
        private void NavigationForSleep(string obj)
        {
            NavigateToPage(Constants.SLEEP_PAGE, new NavigationParameters
            {
                { Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE }
            });
        }

        private void SendChangePage(string pageId)
        {
            // PreviousPageId is always the home, since every change reported from here starts on
            // it.
            AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string>
            {
                { "PageId", pageId },
                { "EventType", Constants.CHANGEPAGEEVENT },
                { "PreviousPageId", Constants.HOME },
                { "Platform", Constants.Platform }
            }, ActivityType.EVENT);
        }

        public override void OnNavigatedFrom(NavigationParameters parameters)
        {
            UnSubscribe();
        }

        public override void OnNavigatedTo(NavigationParameters parameters)
        {
            // previousPage keeps its last value, empty at first, when the parameters carry none.
            if (parameters != null && parameters.ContainsKey(Constants.PREVIOUSPAGE))
            {
                // It has to be set before Subscribe, which sends it in the start report.
                previousPage = parameters[Constants.PREVIOUSPAGE].ToString();
            }
            // On iOS neither the events nor the usage clock are started here.
            if (Device.RuntimePlatform != Device.iOS)
            {
                Subscribe();
                // The child's usage clock runs from the home (after a cold start or a choice in
                // the picker too); its start checks the day's limit at once.
                sleepUtil.Start();
            }
        }
        #endregion

        #region Background
        /// <summary>
        /// Day from 08:00 to 19:59, night otherwise. The configured background is the one for the
        /// time of day and the screen's orientation (landscape on a tablet, portrait on a phone),
        /// sized to the screen width; the last match wins.
        /// </summary>
        public Task GetBackgroundURL()
        {
            try
            {
                // Example: at 07:59 and at 20:00 it is night; at 08:00 and at 19:59 it is day.
                string timeOfDay = DateTime.Now.Hour < 20 && DateTime.Now.Hour >= 8 ? "day" : "night";
                bool isTablet = ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Tablet;
                IsDayVisible = timeOfDay == "day";
                IsNightVisible = !IsDayVisible;
                if (IsDayVisible)
                {
                    BackgroundMaskImage = "cloudDay.png";
                    CyrorixSmartKidImg = "ralsarexday.png";
                    BackgroundImage = isTablet ? "bgTabDay.png" : "bgmobileday.png";
                }
                else
                {
                    BackgroundMaskImage = "nightCloud.png";
                    CyrorixSmartKidImg = "ralsarexnight.png";
                    BackgroundImage = isTablet ? "bgTabNight.png" : "bgmobilenight.png";
                }

                if (AppContext.Configuration != null && AppContext.Configuration.Background != null)
                {
                    string orientation = isTablet ? "landscape" : "portrait";
                    foreach (Background item in AppContext.Configuration.Background)
                    {
                        // Every match overwrites the last one. With no match, BackgroundImageURL
                        // keeps its value, null at first, and the local image stays.
                        if (item.Timeofday == timeOfDay && item.Type == orientation)
                        {
                            // Example: an Url ending in bg.png on a screen 1080 wide gives
                            // bg.png?width=1080.
                            BackgroundImageURL = item.Url + "?width=" + App.ScreenWidth.ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AzureService.SendError(Constants.HOMEPREV_PAGE, ex, new Dictionary<string, string>
                {
                    { "Exception", ex.Message },
                    { "StackTrace", ex.StackTrace }
                }, ActivityType.ERROR);
            }
            // The work is synchronous; the completed task only lets callers await it.
            return Task.CompletedTask;
        }
        #endregion
    }
}
