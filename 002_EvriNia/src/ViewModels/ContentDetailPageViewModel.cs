/*
 * Backs a detail page for one catalogue entry. OnNavigatedTo reads the series ID and title from
 * the navigation parameters, and GetImageContent fetches that catalogue from Service.Catalogue and
 * fills Imagelist with its contents. It then stores the same model for GetRecommendContent, which
 * packs the recommended items two per row into RecommendedList. Taps arrive through Prism
 * event-aggregator events (subscribed in OnNavigatedTo on non-iOS, removed in OnNavigatedFrom) or
 * through public methods, and each one opens the media player or web viewer, reloads the page for
 * a non-leaf recommendation, or diverts to the in-app subscription page. A shared EventFired flag
 * blocks repeat navigation until Subscribe or some catch blocks reset it, and a separate
 * OTP-and-purchase flow updates subscription state on AppContext and saves it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Prism.Commands;
using Prism.Navigation;
using EvriNia.DAL;
using EvriNia.DAL.Models;
using EvriNia.IDependencyServices;
using EvriNia.ServiceImplemetation;
using EvriNia.Utilities;
using EvriNia.ViewModels;
using EvriNia.ViewModels.PubSubsEvents;
using Xamarin.Forms;

namespace EvriNia.ViewModels
{
    public class ContentDetailPageViewModel : BaseViewModel
    {
        #region Fields

        /// <summary>
        /// Cover tiles for the current catalogue's Content, built by GetImageContent as a fresh
        /// collection and assigned in one step; SelectedEpisode is an index into this collection.
        /// </summary>
        private ObservableCollection<ImageItemsViewModel> imagelist;

        /// <summary>
        /// Rows of up to two recommended items each, appended by getDataTemplate while
        /// GetRecommendContent walks RecommededcatalogueItem.Reccomended.
        /// </summary>
        private ObservableCollection<RecommendContent> recommendedList;

        private int? selectedCoverIndex;

        public ITelecomVASAPI Service { get; set; }

        private string episodeTitle;

        /// <summary>
        /// Position in Imagelist of the catalogue's Defaultcontent; set only when GetImageContent
        /// finds a Defaultcontent.
        /// </summary>
        private int selectedEpisode;

        /// <summary>
        /// The catalogue shown by this page. It is set from the "seriesID" parameter in
        /// OnNavigatedTo or from a tapped recommendation in LoadGetRecommendContent, and
        /// GetImageContent sends it as the request ID.
        /// </summary>
        private int catalogeID;

        /// <summary>
        /// Raised when a recommendation tap starts handling; the finally block of
        /// GetRecommendContent lowers it again.
        /// </summary>
        private bool isActive;

        /// <summary>
        /// Width and height requests both start at 0 in the constructor and nothing in this class
        /// changes them afterwards.
        /// </summary>
        private int widthRequest;

        private int heightRequest;

        /// <summary>
        /// Starts false in the constructor.
        /// </summary>
        private bool _isVisible;

        /// <summary>
        /// True while GetImageContent is loading; that method clears it on the empty,
        /// no-recommendation, completed and error paths.
        /// </summary>
        private bool _isRunning;

        /// <summary>
        /// Navigation guard shared by several commands: each sets it before navigating and skips
        /// its work when it is already true. Subscribe resets it, and so do the catch blocks of
        /// NavigateToSearchPage and NavigationForSubscriptionPageEvents.
        /// </summary>
        private bool eventFired=false;

        private bool _isCollapse = false;

        /// <summary>
        /// NoContents holds Constants.No_Contents and HasNoContent is true while the catalogue is
        /// empty or failed to load; both are cleared as soon as items arrive.
        /// </summary>
        private string noContents;

        private bool hasNoContent;

        /// <summary>
        /// Set to true in Initialize.
        /// </summary>
        private bool _freeContent;

        /// <summary>
        /// Kept so NavigateBack can call GoBack and the tutorial route can hand this instance to
        /// BaseViewModel.TutorialNavigationService.
        /// </summary>
        public INavigationService _navigationService;

        #endregion

        #region Constructor

        /// <summary>
        /// Initialize runs first, so the commands, the service and both collections exist before
        /// any binding reads them. GetBackgroundURL then picks the day or night artwork for the
        /// current time.
        /// </summary>
        public ContentDetailPageViewModel(INavigationService navigationService, ITelecomVASAPI telecomVASAPI, IVisualStudioAppCenterService azureService) : base(navigationService)
        {
            _navigationService = navigationService;
            this.Initialize(telecomVASAPI);
            AzureService = azureService;
            HeightRequest = 0;
            WidthRequest = 0;
            IsVisible = false;
            GetBackgroundURL();
        }

        #endregion

        #region Properties

        public ObservableCollection<ImageItemsViewModel> Imagelist
        {
            get { return imagelist; }
            set { SetProperty(ref imagelist, value); }
        }

        public DelegateCommand<string> ContentCommand { get; set; }

        public DelegateCommand<string> RecommendedContentCommand { get; set; }

        public DelegateCommand NavigateParentAreaCommand { get; set; }

        public ObservableCollection<RecommendContent> RecommendedList
        {
            get { return recommendedList; }
            set { SetProperty(ref recommendedList, value); }
        }

        public int? SelectedCoverIndex
        {
            get { return selectedCoverIndex; }
            // Assigned directly and notified on every set, so setting the same index again still
            // raises PropertyChanged, unlike the SetProperty-based properties.
            set { selectedCoverIndex = value; OnPropertyChanged("SelectedCoverIndex"); }
        }

        public string EpisodeTitle
        {
            get { return episodeTitle; }
            set { SetProperty(ref episodeTitle, value); }
        }

        public int SelectedEpisode
        {
            get { return selectedEpisode; }
            set { SetProperty(ref selectedEpisode, value); }
        }

        public bool IsActive
        {
            get { return isActive; }
            // Like SelectedCoverIndex, it notifies even when the value does not change.
            set { isActive = value; OnPropertyChanged("IsActive"); }
        }


        public int WidthRequest
        {
            get { return widthRequest; }
            set { SetProperty(ref widthRequest, value); }
        }

        public int HeightRequest
        {
            get { return heightRequest; }
            set { SetProperty(ref heightRequest, value); }
        }

        public bool IsVisible
        {
            get { return _isVisible; }
            set { SetProperty(ref _isVisible, value); }
        }

        public bool IsRunning
        {
            get { return _isRunning; }
            set { SetProperty(ref _isRunning, value); }
        }

        public bool EventFired
        {
            get { return eventFired; }
            // Raises no PropertyChanged, unlike the other properties; it only gates navigation.
            set { eventFired = value; }
        }

        public bool IsCollapse
        {
            get { return _isCollapse; }
            set { SetProperty(ref _isCollapse, value); }
        }

        public string NoContents
        {
            get { return noContents; }

            set { SetProperty(ref noContents, value); }
        }

        public bool HasNoContent
        {
            get { return hasNoContent; }

            set { SetProperty(ref hasNoContent, value); }
        }

        public bool FreeContent
        {
            get
            {
                return _freeContent;
            }

            set
            {
                SetProperty(ref _freeContent, value);
            }
        }

        /// <summary>
        /// Telemetry sink used for SendReport, SendError and SendBackendEvent calls throughout this
        /// class.
        /// </summary>
        private IVisualStudioAppCenterService AzureService { get; set; }

        public DelegateCommand NavigateBackCommand { get; set; }

        public DelegateCommand NavigateToSearchCommand { get; set; }

        public DelegateCommand BecomeFriendsCommand { get; set; }

        /// <summary>
        /// BackgroundMaskImage, BackgroundImage, WaveImage and VediAncheTxtColor are all assigned
        /// together by GetBackgroundURL.
        /// </summary>
        private String _backgroundMaskImage;
        public String BackgroundMaskImage
        {
            get { return _backgroundMaskImage; }
            set { SetProperty(ref _backgroundMaskImage, value); }
        }

        private String _backgroundImage;
        public String BackgroundImage
        {
            get { return _backgroundImage; }
            set { SetProperty(ref _backgroundImage, value); }
        }

        private String _waveImage;
        public String WaveImage
        {
            get { return _waveImage; }
            set { SetProperty(ref _waveImage, value); }
        }

        private String _vediAncheTxtColor;
        public String VediAncheTxtColor
        {
            get { return _vediAncheTxtColor; }
            set { SetProperty(ref _vediAncheTxtColor, value); }
        }

        /// <summary>
        /// Picks the page artwork from the local clock hour and ApplicationContext.DeviceType. The
        /// mask image and text colour depend only on day or night, while the background and wave
        /// files also differ between mobile and other device styles.
        /// </summary>
        public void GetBackgroundURL()
        {
            try
            {
                TimeSpan get24HrTime = DateTime.Now.TimeOfDay;
                string sunMoonType = string.Empty;
                // Day covers hours 8 through 19. For example, 07:59 gives hour 7 and therefore
                // night, 19:59 gives hour 19 and therefore day, and 20:00 gives hour 20 and
                // therefore night again.
                if (get24HrTime.Hours < 20 && get24HrTime.Hours >= 8)
                {
                    sunMoonType = "day";
                }
                else
                {
                    sunMoonType = "night";
                }
                if (sunMoonType.Equals("day"))
                {
                    // Any device style other than Mobile takes the tablet-named files in the else
                    // branch.
                    if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
                    {
                        BackgroundMaskImage = "sun.png";
                        BackgroundImage = "bgMobileDaySun.png";
                        WaveImage = "waverelated.png";
                        VediAncheTxtColor = "#4cb0fe";
                    }
                    else
                    {
                        BackgroundMaskImage = "sun.png";
                        BackgroundImage = "bgTabDaySun.png";
                        WaveImage = "wave.png";
                        VediAncheTxtColor = "#4cb0fe";
                    }
                }
                else
                {
                    if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
                    {
                        BackgroundMaskImage = "moon.png";
                        BackgroundImage = "bgMobileNightMoon.png";
                        VediAncheTxtColor = "#ffffff";
                        WaveImage = "waverelatedNight.png";
                    }
                    else
                    {
                        BackgroundMaskImage = "moon.png";
                        BackgroundImage = "bgTabNightMoon.png";
                        WaveImage = "waveNight.png";
                        VediAncheTxtColor = "#ffffff";
                    }
                }
            }
            catch (Exception e)
            {

            }
        }

        #endregion
        #region Methods
        /// <summary>
        /// Resets EventFired so the page accepts navigation again, then wires three events: a cover
        /// tap goes to NavigationForVideo, a recommendation tap to LoadGetRecommendContent, and a
        /// sleep selection to NavigationForSleep. UnSubscribe in OnNavigatedFrom removes the same
        /// three handlers, which keeps the pair balanced across visits.
        /// </summary>
        public void Subscribe()
        {
            EventFired = false;
            eventAggregator.GetEvent<ImageItemsViewModelEvent>().Subscribe(NavigationForVideo);
            eventAggregator.GetEvent<RecommendContentEvent>().Subscribe(LoadGetRecommendContent);
            eventAggregator.GetEvent<SleepPageSelectionEvent>().Subscribe(NavigationForSleep);
        }

        public void UnSubscribe()
        {
            eventAggregator.GetEvent<ImageItemsViewModelEvent>().Unsubscribe(NavigationForVideo);
            eventAggregator.GetEvent<RecommendContentEvent>().Unsubscribe(LoadGetRecommendContent);
            eventAggregator.GetEvent<SleepPageSelectionEvent>().Unsubscribe(NavigationForSleep);
        }
        /// <summary>
        /// Creates the commands, stores the API service and creates empty collections, so the later
        /// Clear calls and the view bindings have non-null targets.
        /// </summary>
        private void Initialize(ITelecomVASAPI telecomVASAPI)
        {
            NavigateBackCommand = new DelegateCommand(this.NavigateBack);
            NavigateParentAreaCommand = new DelegateCommand(this.NavigateParentArea);
            this.Service = telecomVASAPI;
            this.Imagelist = new ObservableCollection<ImageItemsViewModel>();
            this.RecommendedList = new ObservableCollection<RecommendContent>();
            NavigateToSearchCommand = new DelegateCommand(this.NavigateToSearchPage);
            BecomeFriendsCommand = new DelegateCommand(this.NavigateInAppSubscriptionPage);
            FreeContent = true;

        }

        /// <summary>
        /// Checks the subscription before the EventFired guard, so a user without one is always
        /// sent to the subscription page, even after another navigation has already fired.
        /// </summary>
        private void NavigateToSearchPage()
        {
            try
            {
                if (!AppContext.HasSubscription)
                {
                    NavigateInAppSubscriptionPage();
                    return;
                }
                if (!EventFired)
                {
                    // The static search flags are set before navigating; if navigation throws, the
                    // catch reopens the guard so a later tap can try again.
                    Constants.IsSearchResultsSaved = true;
                    Constants.IsSearchFirst = true;
                    EventFired = true;
                    this.NavigateToPage(Constants.SEARCH_PAGE);
                    AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string> { { "PageId", Constants.SEARCH }, { "EventType", Constants.CHANGEPAGEEVENT }, { "PreviousPageId", Constants.SERIES }, { "Platform", Constants.Platform } }, ActivityType.EVENT);
                }
            }
            catch (Exception)
            {
                EventFired = false;
            }
        }

        /// <summary>
        /// Handles a recommendation tap, where value is the recommendation ID as a string.
        /// CatalogeID takes the new ID before the subscription check, so it has already changed
        /// when the user is diverted to the subscription page. Leaf items open a player or the web
        /// viewer and are tracked with ADBMobileService; any other item is treated as a
        /// sub-catalogue and this page reloads itself for it. A tile-click report closes the
        /// method.
        /// </summary>
        public void LoadGetRecommendContent(string value)
        {
            try
            {
                IsActive = true;
                var previousCatalogeID = CatalogeID;
                int mastersContID = CatalogeID = Convert.ToInt32(value);
                if (!AppContext.HasSubscription)
                {
                    NavigateInAppSubscriptionPage();
                    return;
                }
                // First throws when the ID is not in the Reccomended list, and the catch turns
                // that into a SendError report.
                var result = RecommededcatalogueItem.Reccomended.First(a => a.ID == CatalogeID);
                // Only Depth equal to Constants.LEAF_NODE counts as playable; a null, empty or
                // different Depth takes the reload branch.
                if (!string.IsNullOrEmpty(result.Depth) && result.Depth.Equals(Constants.LEAF_NODE))
                {
                    if (!string.IsNullOrEmpty(result.Contenttype))
                    {
                        // The video, videoDRM, episode, lullaby and audio cases all share the
                        // media player, and game opens the web viewer. Any other content type
                        // navigates nowhere but is still tracked below.
                        switch (result.Contenttype)
                        {
                            case "video":
                                NavigateToMediaPlayerPage(result);
                                break;
                            case "videoDRM":
                                NavigateToMediaPlayerPage(result);
                                break;
                            case "episode":
                                NavigateToMediaPlayerPage(result);
                                break;
                            case "lullaby":
                                NavigateToMediaPlayerPage(result);
                                break;
                            case "audio":
                                NavigateToMediaPlayerPage(result);
                                break;
                            case "game":
                                NavigateToWebViewerPage(result);
                                break;
                        }
                        // For example, a title of "Gioco" with ID 42 gives the label "Gioco -
                        // contentid 42".
                        string GuardaAnche = result.Title + " - contentid " + result.ID;
                        ADBMobileService.TrackAction(Constants.GUARDAANCHE, new Dictionary<string, object> { { "smartkid.categoria", result.Contenttype }, { "smartkid.contenuto", GuardaAnche }, { "smartkid.contentid", result.ID } }, AppContext);
                    }
                }
                else
                {
                    // Clears both lists so the rows of the old catalogue do not mix with the new
                    // ones; GetImageContent later assigns a new Imagelist in place of the null.
                    Imagelist.Clear();
                    Imagelist = null;
                    RecommendedList.Clear();
                    GetImageContent();
                    GetRecommendContent();
                }
                // The position of the tapped item in the Reccomended list is reported as ItemIdS;
                // for example, the third item gives "2". Single requires exactly one item with
                // that ID.
                var ownerIndex = RecommededcatalogueItem.Reccomended.IndexOf(RecommededcatalogueItem.Reccomended.Single(a => a.ID == catalogeID));
                string itemIds = ownerIndex.ToString();
                // Uses the active profile's Agegroup. If no profile matches ProfileId, reading
                // Agegroup throws and the catch reports an error instead of the tile click.
                string agegroup = AppContext.Profiles.FirstOrDefault(a => a.ID == AppContext.ProfileId).Agegroup;
                // A null or empty age group is reported as "NONE".
                agegroup = !string.IsNullOrEmpty(agegroup) ? agegroup : "NONE";
                AzureService.SendReport(Constants.TILECLICK, new Dictionary<string, string> { { "PageId", Constants.SERIES }, { "EventType", Constants.TILECLICK }, { "ContentId", result.ID.ToString() }, { "ContentName", result.Title }, { "ContentType", result.Type }, { "ItemIdS", itemIds }, { "AgeGroup", agegroup } }, ActivityType.EVENT);
            }
            catch (Exception ex)
            {
                AzureService.SendError(Constants.SERIES, ex, new Dictionary<string, string> { { "Exception", ex.Message }, { "StackTrace", ex.StackTrace } }, ActivityType.ERROR);
            }
        }

        /// <summary>
        /// Builds the parameter bag the media player page reads for a recommended item and sets the
        /// previous page to HOMEPREV_PAGE. Unlike NavigationForVideo, it passes PosterRectangle but
        /// sends no episode, bookmark or free-content flag.
        /// </summary>
        private void NavigateToMediaPlayerPage(Reccomended content)
        {
            NavigationParameters parameters = new NavigationParameters();
            parameters.Add("mediaURL", content.Url);
            parameters.Add("mediaType", content.Type);
            parameters.Add("mediaID", content.ID);
            parameters.Add("mediaPoster", content.PosterRectangle);
            parameters.Add("mediaTitle", content.Title);
            parameters.Add("mediaDescription", content.Description);
            parameters.Add("mediaContentType", content.Contenttype);
            parameters.Add("mediaExternalID", content.ExternalID);
            parameters.Add(Constants.contentProviderID, content.ContentProvidereId);
            parameters.Add(Constants.masterID, content.MasterID);
            parameters.Add(Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE);
            this.NavigateToPage(Constants.MEDIAPLAYER_PAGE, parameters);
        }

        /// <summary>
        /// Opens a plain URL in the web viewer with CONTENT_PAGE as the previous page;
        /// NavigationForSubscriptionPageEvents uses it for the privacy and terms links.
        /// </summary>
        private void NavigateToWebViewerPage(String url)
        {
            try
            {

                var navigationParameters = new NavigationParameters();
                navigationParameters.Add("Url", url);
                navigationParameters.Add(Constants.PREVIOUSPAGE, Constants.CONTENT_PAGE);
                this.NavigateToPage(Constants.WEBVIEWER_PAGE, navigationParameters);
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Opens a recommended game in the web viewer with its ID, title and URL, then reports a
        /// page change to the game page.
        /// </summary>
        private void NavigateToWebViewerPage(Reccomended content)
        {
            NavigationParameters parameters = new NavigationParameters();
            parameters.Add("ContentID", content.ID);
            parameters.Add("ContentTitle", content.Title);
            parameters.Add("Url", content.Url);
            parameters.Add(Constants.PREVIOUSPAGE, Constants.CATEGORY_PAGE);
            this.NavigateToPage(Constants.WEBVIEWER_PAGE, parameters);
            AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string> { { "PageId", Constants.GAME }, { "EventType", Constants.CHANGEPAGEEVENT }, { "PreviousPageId", Constants.SERIES }, { "Platform", Constants.Platform } }, ActivityType.EVENT);
        }

        /// <summary>
        /// Every subscription-gated path ends here. It neither reads nor sets EventFired, so the
        /// guard never blocks it.
        /// </summary>
        public void NavigateInAppSubscriptionPage()
        {
            var navigationParameters = new NavigationParameters();
            navigationParameters.Add(Constants.PREVIOUSPAGE, Constants.CATEGORY_PAGE);
            this.NavigateToPage(Constants.INAPPSUBSCRIPTION_PAGE, navigationParameters);
        }

        /// <summary>
        /// Handler for ImageItemsViewModelEvent, where obj is a tile's ID string parsed back to an
        /// int. It does nothing until catalogueItem has loaded. Content that is free or a user with
        /// a subscription goes to the media player, this time with the episode, bookmark and
        /// free-content flag included; anyone else goes to the subscription page.
        /// </summary>
        public void NavigationForVideo(string obj)
        {

            try
            {
                int id = Convert.ToInt32(obj);
                if (catalogueItem != null)
                {
                    Content contentObj = catalogueItem.Content.FirstOrDefault(a => a.ID == id);
                    if (contentObj.Freecontent.Equals(true) || AppContext.HasSubscription)
                    {
                        NavigationParameters parameters = new NavigationParameters();
                        parameters.Add("mediaURL", contentObj.Url);
                        parameters.Add("mediaType", contentObj.Type);
                        parameters.Add("mediaID", contentObj.ID);
                        parameters.Add("mediaPoster", contentObj.PosterRectangle);
                        parameters.Add("mediaTitle", contentObj.Title);
                        parameters.Add("mediaDescription", contentObj.Description);
                        parameters.Add("mediaEpisode", contentObj.Episode);
                        parameters.Add("mediaContentBookmark", contentObj.Bookmark);
                        parameters.Add("mediaContentType", contentObj.Contenttype);
                        parameters.Add("mediaExternalID", contentObj.ExternalID);
                        parameters.Add(Constants.contentProviderID, contentObj.ContentProvidereId);
                        parameters.Add(Constants.masterID, contentObj.MasterID);
                        parameters.Add(Constants.mediaFeecontent, contentObj.Freecontent);
                        this.NavigateToPage(Constants.MEDIAPLAYER_PAGE, parameters);
                        AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string> { { "PageId", Constants.MEDIAPLAYER }, { "EventType", Constants.CHANGEPAGEEVENT }, { "PreviousPageId", Constants.SERIES }, { "Platform", Constants.Platform } }, ActivityType.EVENT);
                    }
                    else
                    {
                        this.NavigateInAppSubscriptionPage();
                        return;
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Sets the guard before GoBack and leaves it set, so repeated back taps do nothing until
        /// Subscribe runs again.
        /// </summary>
        public void NavigateBack()
        {
            if (!EventFired)
            {
                EventFired = true;
                _navigationService.GoBack();
            }
        }

        /// <summary>
        /// Checks the subscription first and then the guard before opening the login page with
        /// empty parameters.
        /// </summary>
        private void NavigateParentArea()
        {
            if (!AppContext.HasSubscription)
            {
                NavigateInAppSubscriptionPage();
                return;
            }
            if (!EventFired)
            {
                EventFired = true;
                this.NavigateToPage(Constants.LOGIN_PAGE, new NavigationParameters());
                AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string> { { "PageId", Constants.LOGIN }, { "EventType", Constants.CHANGEPAGEEVENT }, { "PreviousPageId", Constants.SERIES }, { "Platform", Constants.Platform } }, ActivityType.EVENT);
            }
        }

        /// <summary>
        /// Ignores its argument and is not gated by EventFired.
        /// </summary>
        private void NavigationForSleep(string obj)
        {
            this.NavigateToPage(Constants.SLEEP_PAGE, new NavigationParameters());
        }

        /// <summary>
        /// Holds the message from a failed OTP or purchase response, or
        /// Constants.UNABLE_TO_PURCHASE_SUBSCRIPTION when the flow throws.
        /// </summary>
        private string errorMsg;
        public string ErrorMsg
        {
            get { return errorMsg; }
            set { SetProperty(ref errorMsg, value); }
        }

        /// <summary>
        /// The outcome of the last NavigationForSubscriptionPage run; every branch and the catch
        /// assign it.
        /// </summary>
        private bool isPurchaseSucceeded;

        public bool IsPurchaseSucceeded
        {
            get { return isPurchaseSucceeded; }
            set { SetProperty(ref isPurchaseSucceeded, value); }
        }

        /// <summary>
        /// Follows one of two routes. When AppContext.Id is already set, it purchases straight
        /// away. Otherwise the first key/value pair of mobileNumberAndOTP is checked through
        /// Service.OTP.GetAsync; on success the returned ID and the activation time are stored and
        /// the account details refreshed. An account that is already active skips the purchase, and
        /// any other account buys one.
        /// </summary>
        public async Task NavigationForSubscriptionPage(Dictionary<string, string> mobileNumberAndOTP)
        {
            PurchaseModel purchaseContent = new PurchaseModel();
            try
            {
                if (!string.IsNullOrEmpty(AppContext.Id))
                {
                    if (await PurchaseSubscription())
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
                    OTPModel otpModel = new OTPModel();
                    // An empty dictionary makes First throw, so the catch reports the failure.
                    var pairValue = mobileNumberAndOTP.First();
                    otpModel = await Service.OTP.GetAsync(pairValue.Key, pairValue.Value);
                    // Both an OK result code and a non-null ID are needed; otherwise the response
                    // message becomes ErrorMsg.
                    if (otpModel.Resultcode.Equals(Constants.RESULT_OK) && otpModel.ID != null)
                    {

                        AppContext.Id = otpModel.ID;
                        AppContext.ActivationDate = DateTime.Now;
                        // AccountStatus is read straight after this call, so the refresh has to
                        // finish first.
                        await AccountDetails.GetAccountDetails();
                        if (AppContext.AccountStatus != Constants.ACTIVE)
                        {
                            if (await PurchaseSubscription())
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
                            // An already active account gets the same state and navigation as a
                            // successful purchase, without calling the purchase API.
                            ActiveSubscription();
                            IsPurchaseSucceeded = true;
                        }
                    }
                    else
                    {
                        IsPurchaseSucceeded = false;
                        ErrorMsg = otpModel.Message;
                    }
                }
                // AppContext is saved after both routes, whether the purchase succeeded or not. It
                // is skipped only when an exception reaches the catch.
                SaveAndLoadService saveAndLoadService = new SaveAndLoadService();
                saveAndLoadService.SaveJsonAsync(AppContext);
            }
            catch (Exception ex)
            {
                // Any exception in the flow counts as a failed purchase and is reported as a KO
                // backend response with Functionality set to OTP.
                IsPurchaseSucceeded = false;
                ErrorMsg = Constants.UNABLE_TO_PURCHASE_SUBSCRIPTION;
                AzureService.SendError("Subscription API", ex, new Dictionary<string, string> { { "Error", ex.Message }, { "Trace", ex.StackTrace } }, ActivityType.ERROR);
                AzureService.SendReport(Constants.BACKENDRESPONS, new Dictionary<string, string>() { { "PageId", Constants.SERIES }, { "EventType", Constants.BACKENDRESPONS }, { "Status", "KO" }, { "ReturnCode", ex.Message }, { "System", "Backend" }, { "Functionality", "OTP" } }, ActivityType.EVENT);
            }
        }

        /// <summary>
        /// Marks the account subscribed and active, then navigates once under the guard. Because
        /// HasSubscription was just set true, the first test comes down to !IsFirstLaunch:
        /// returning users go to the welcome page. On first launch, users who have not seen the
        /// tutorial go to its prepage, and those who have seen it go to profile creation. For
        /// example, IsFirstLaunch true and IsTutorialShown false leads to TUTORIALPREPAGE.
        /// </summary>
        private void ActiveSubscription()
        {
            NavigationParameters parameters = new NavigationParameters();
            parameters.Add("page", Constants.HOMEPREV_PAGE);
            parameters.Add(Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE);
            AppContext.HasSubscription = true;
            AppContext.AccountStatus = Constants.ACTIVE;
            if (!EventFired)
            {
                EventFired = true;
                if (!AppContext.IsFirstLaunch && AppContext.HasSubscription)
                {
                    this.NavigateToPage(Constants.WELCOME_PAGE);
                }
                else if (!AppContext.IsTutorialShown)
                {
                    // The tutorial receives this page's navigation service through the static
                    // BaseViewModel.TutorialNavigationService before it is opened.
                    BaseViewModel.TutorialNavigationService = _navigationService;
                    this.NavigateToPage(Constants.TUTORIALPREPAGE, parameters);
                }
                else
                {
                    NavigationParameters parameterss = new NavigationParameters();
                    parameterss.Add(Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE);
                    this.NavigateToPage(Constants.CREATEPROFILE_PAGE, parameterss);
                }
            }
        }

        /// <summary>
        /// Posts a purchase for AppContext.Id. On RESULT_OK it sets the subscription flags, runs
        /// the same guarded navigation as ActiveSubscription and returns true. Any other result
        /// code puts the response message into ErrorMsg and returns false.
        /// </summary>
        private async Task<bool> PurchaseSubscription()
        {
            try
            {
                PurchaseModel model = await Service.Purchase.PostAsync(AppContext.Id);
                bool status = false;
                if (model.Resultcode.Equals(Constants.RESULT_OK))
                {
                    NavigationParameters parameters = new NavigationParameters();
                    parameters.Add("page", Constants.HOMEPREV_PAGE);
                    parameters.Add(Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE);
                    AppContext.HasSubscription = true;
                    AppContext.AccountStatus = Constants.ACTIVE;
                    // When the guard is already set, the subscription state is still saved on
                    // AppContext and the method still returns true; only the navigation is
                    // skipped.
                    if (!EventFired)
                    {
                        EventFired = true;
                        if (!AppContext.IsFirstLaunch && AppContext.HasSubscription)
                        {
                            this.NavigateToPage(Constants.WELCOME_PAGE);
                        }
                        else if (!AppContext.IsTutorialShown)
                        {
                            BaseViewModel.TutorialNavigationService = _navigationService;
                            this.NavigateToPage(Constants.TUTORIALPREPAGE, parameters);
                        }
                        else
                        {
                            NavigationParameters parameterss = new NavigationParameters();
                            parameterss.Add(Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE);
                            this.NavigateToPage(Constants.CREATEPROFILE_PAGE, parameterss);
                        }
                    }
                    status = true;
                }
                else
                {
                    ErrorMsg = model.Message;
                    status = false;
                }
                return status;
            }

            catch (Exception ex)
            {
                AzureService.SendError(Constants.SERIES, ex, new Dictionary<string, string> { { "Exception", ex.Message }, { "StackTrace", ex.StackTrace } }, ActivityType.ERROR);
                AzureService.SendReport(Constants.BACKENDRESPONS, new Dictionary<string, string>() { { "PageId", Constants.SERIES }, { "EventType", Constants.BACKENDRESPONS }, { "Status", "KO" }, { "ReturnCode", ex.Message }, { "System", "Backend" }, { "Functionality", "Purchase" } }, ActivityType.EVENT);
            }
            // Reached only after the catch, so an exception yields false without setting ErrorMsg
            // here.
            return false;
        }

        /// <summary>
        /// Uses the first entry only: a "Privacy" or "TermsAndConditions" key opens its value as a
        /// URL in the web viewer. Any other key navigates nowhere but leaves EventFired set.
        /// </summary>
        public void NavigationForSubscriptionPageEvents(Dictionary<string, string> subcriptionPageParameters)
        {
            try
            {
                if (!EventFired)
                {
                    EventFired = true;
                    var pairValue = subcriptionPageParameters.First();
                    if (pairValue.Key.Equals("Privacy"))
                    {
                        NavigateToWebViewerPage(pairValue.Value);

                    }
                    else if (pairValue.Key.Equals("TermsAndConditions"))
                    {
                        NavigateToWebViewerPage(pairValue.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                EventFired = false;
            }
        }
        #region Get Content from API

        /// <summary>
        /// Gets the selected cover images.
        /// </summary>
        public async Task GetImageContent()
        {
            // Loads the catalogue for CatalogeID, shows its contents as Imagelist, selects the
            // default episode and, when there are recommendations, rebuilds RecommendedList from
            // the same response.
            try
            {
                IsRunning = true;
                int catalogueID = 0;
                ObservableCollection<ImageItemsViewModel> list = new ObservableCollection<ImageItemsViewModel>();
                int catalogeIDNew = CatalogeID;
                catalogueID = CatalogeID;
                // ProfileId is nullable; null or 0 means no profile is chosen, so the request
                // leaves out the profile. The video format constant is picked per platform: iOS
                // gets its own, and every other platform gets the Android one.
                if (AppContext.ProfileId != null && AppContext.ProfileId != 0)
                {
                    if (Xamarin.Forms.Device.RuntimePlatform == "iOS")
                    {
                        catalogueItem = await Service.Catalogue.GetAsync(catalogueID, AppContext.ProfileId, Constants.VIDEO_FORMAT_IOS, isFeedRequired: true);
                    }
                    else
                    {
                        catalogueItem = await Service.Catalogue.GetAsync(catalogueID, AppContext.ProfileId, Constants.VIDEO_FORMAT_ANDROID, isFeedRequired: true);
                    }
                }
                else
                {
                    if (Xamarin.Forms.Device.RuntimePlatform == "iOS")
                    {
                        catalogueItem = await Service.Catalogue.GetAsync(catalogueID, isFeedRequired: true, videoFormat: Constants.VIDEO_FORMAT_IOS);
                    }
                    else
                    {
                        catalogueItem = await Service.Catalogue.GetAsync(catalogueID, isFeedRequired: true, videoFormat: Constants.VIDEO_FORMAT_ANDROID);
                    }
                }
                // The result code and message are reported before anything else is read; a null
                // result throws here, and the catch then shows the no-content state.
                AzureService.SendBackendEvent(Constants.SERIES, "Catalogue", catalogueItem.Resultcode, catalogueItem.Message);

                if (catalogueItem != null || catalogueItem.Content != null)
                {
                    // An empty catalogue shows the no-content message and stops, leaving the
                    // recommendations untouched.
                    if (catalogueItem.Content.Count == 0)
                    {
                        NoContents = Constants.No_Contents;
                        HasNoContent = true;
                        IsRunning = false;
                        return;
                    }
                    NoContents = string.Empty;
                    HasNoContent = false;
                    // Items are collected into a separate list, and Imagelist is replaced once
                    // they are all in.
                    for (int i = 0; i < catalogueItem.Content.Count; i++)
                    {
                        list.Add(new ImageItemsViewModel(catalogueItem.Content[i].ID.ToString(), catalogueItem.Content[i].Poster, catalogueItem.Content[i].Title, catalogueItem.Content[i].Description));
                    }
                    this.Imagelist = list;

                    #region set selected episode details

                    // For example, a default content ID of 57 and tiles with ImageIDs "12", "57"
                    // and "90" give SelectedEpisode 1. When no tile matches, FirstOrDefault
                    // returns null and IndexOf gives -1.
                    if (catalogueItem.Defaultcontent != null)
                    {
                        string episodeID = Convert.ToString(catalogueItem.Defaultcontent.ID);
                        int indexPosition = 0;
                        if (!string.IsNullOrEmpty(episodeID))
                        {
                            indexPosition = Imagelist.IndexOf(Imagelist.Where(X => X.ImageID == episodeID).FirstOrDefault());
                        }
                        SelectedEpisode = indexPosition;
                    }
                    // Without recommendations, RecommededcatalogueItem keeps its previous value
                    // and RecommendedList is not cleared.
                    if (catalogueItem.Reccomended == null)
                    {
                        IsRunning = false;
                        return;
                    }
                    // GetRecommendContent reads RecommededcatalogueItem, so the field is assigned
                    // and the old rows cleared before it runs. It contains no await, so it
                    // completes before IsRunning is cleared.
                    this.RecommededcatalogueItem = catalogueItem;
                    this.RecommendedList.Clear();
                    this.GetRecommendContent();
                    IsRunning = false;
                }
                #endregion
            }
            catch (Exception e)
            {
                // A failed load is reported as an error plus a KO backend response for Catalogue,
                // and the page switches to the no-content state.
                AzureService.SendError("ContentDetailPage", e, new Dictionary<string, string> { { "Network Error", e.Message }, { "StackTrace", e.StackTrace } }, ActivityType.ERROR);
                AzureService.SendReport(Constants.BACKENDRESPONS, new Dictionary<string, string>() { { "PageId", Constants.SERIES }, { "EventType", Constants.BACKENDRESPONS }, { "Status", "KO" }, { "ReturnCode", e.Message }, { "System", "Backend" }, { "Functionality", "Catalogue" } }, ActivityType.EVENT);

                IsRunning = false;
                NoContents = Constants.No_Contents;
                HasNoContent = true;
            }
        }

        /// <summary>
        /// Handles a tile tap given the content ID string, and returns early when the catalogue has
        /// not loaded or the argument is blank. int.Parse throws on text that is not numeric, and
        /// nothing here catches it. The tapped item is kept in currentCatalogue, and the tile click
        /// is reported after the player or the subscription page has been opened.
        /// </summary>
        public void ContentClick(string obj)
        {
            if (catalogueItem == null || string.IsNullOrWhiteSpace(obj))
            {
                return;
            }
            int index = int.Parse(obj);
            currentCatalogue = catalogueItem.Content.FirstOrDefault(a => a.ID == index);
            if (currentCatalogue.Freecontent.Equals(true) || AppContext.HasSubscription)
            {
                if (currentCatalogue != null)
                {
                    NavigationParameters param = new NavigationParameters();
                    param.Add("mediaURL", currentCatalogue.Url);
                    param.Add("mediaType", currentCatalogue.Type);
                    param.Add("mediaID", currentCatalogue.ID);
                    param.Add("mediaPoster", currentCatalogue.Poster);
                    param.Add("mediaTitle", currentCatalogue.Title);
                    param.Add("mediaDescription", currentCatalogue.Description);
                    param.Add("mediaEpisode", currentCatalogue.Episode);
                    param.Add("mediaContentType", currentCatalogue.Contenttype);
                    param.Add("mediaExternalID", currentCatalogue.ExternalID);
                    param.Add(Constants.contentProviderID, currentCatalogue.ContentProvidereId);
                    param.Add(Constants.masterID, currentCatalogue.MasterID);
                    this.NavigateToPage(Constants.MEDIAPLAYER_PAGE, param);
                }
            }
            else
            {
                NavigateInAppSubscriptionPage();
            }
            // The tile's position in Content is reported as ItemIdS; Single requires exactly one
            // item with that ID.
            var value = catalogueItem.Content.IndexOf(catalogueItem.Content.Single(a => a.ID == index));
            string itemIds = value.ToString();
            // Unlike LoadGetRecommendContent, a null ProfileId is checked first and reported as
            // "NONE" without a profile lookup.
            string agegroup = AppContext.ProfileId != null ? AppContext.Profiles.FirstOrDefault(a => a.ID == AppContext.ProfileId).Agegroup : "NONE";
            agegroup = !string.IsNullOrEmpty(agegroup) ? agegroup : "NONE";
            AzureService.SendReport(Constants.TILECLICK, new Dictionary<string, string> { { "PageId", Constants.SERIES }, { "EventType", Constants.TILECLICK }, { "ContentId", currentCatalogue.ID.ToString() }, { "ContentName", currentCatalogue.Title }, { "ContentType", currentCatalogue.Type }, { "ItemIdS", itemIds }, { "AgeGroup", agegroup } }, ActivityType.EVENT);
        }

        public int CatalogeID
        {
            get { return catalogeID; }

            set { SetProperty(ref catalogeID, value); }
        }
        /// <summary>
        /// Builds one row per recommendation with only the first slot filled, using app asset paths
        /// for the centre icons. getDataTemplate builds a new RecommendContent from the field
        /// values, so each row stays separate even though recommendContent is reused.
        /// </summary>
        private async Task GetMobileRecommendContent()
        {
            try
            {
                int catalogue = CatalogeID;
                int catalogeIDNew = CatalogeID;
                RecommendContent recommendContent = new RecommendContent();
                for (int recCount = 0; recCount < this.RecommededcatalogueItem.Reccomended.Count; recCount++)
                {
                    recommendContent.FirstImageID = this.RecommededcatalogueItem.Reccomended[recCount].ID.ToString();
                    recommendContent.FirstImage = this.RecommededcatalogueItem.Reccomended[recCount].Poster.ToString();
                    recommendContent.SecondImageID = string.Empty;
                    recommendContent.SecondImage = string.Empty;
                    string contentType = this.RecommededcatalogueItem.Reccomended[recCount].Contenttype.ToLower();
                    if (contentType == "video" || contentType.Equals("videoDRM", StringComparison.OrdinalIgnoreCase))
                    {
                        recommendContent.FirstCeterImage = "ms-appx:///Assets/MobileImages/playMobile.png";
                        recommendContent.SecondCenterImage = string.Empty;
                    }
                    else if (contentType == "audio")
                    {
                        recommendContent.FirstCeterImage = "ms-appx:///Assets/MobileImages/Mobileaudio.png";
                        recommendContent.SecondCenterImage = string.Empty;
                    }
                    else if (contentType == "game")
                    {
                        recommendContent.FirstCeterImage = "ms-appx:///Assets/MobileImages/Mobilegame.png";
                        recommendContent.SecondCenterImage = string.Empty;
                    }
                    getDataTemplate(this.RecommededcatalogueItem.Reccomended.Count, recommendContent);
                }


            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Pairs recommendations into rows: recommendedItemsCount alternates between 0 (start a
        /// row) and 1 (complete and append it). For example, five items A to E give [A,B], [C,D]
        /// and then [E], which the last-index check appends with an empty second slot. An empty
        /// list runs no iterations and adds no rows, and the finally block clears IsActive in every
        /// case.
        /// </summary>
        public async Task GetRecommendContent()
        {
            try
            {
                int catalogue = CatalogeID;
                int catalogeIDNew = CatalogeID;
                int recommendedItemsCount = 0;
                RecommendContent recommendContent = new RecommendContent();
                for (int recCount = 0; recCount < this.RecommededcatalogueItem.Reccomended.Count; recCount++)
                {
                    if (recommendedItemsCount == 0)
                    {
                        // Each row starts from a fresh instance, so the second-slot fields of the
                        // previous row are not carried over.
                        recommendContent = new RecommendContent();
                        recommendContent.FirstImageID = this.RecommededcatalogueItem.Reccomended[recCount].ID.ToString();
                        recommendContent.FirstImage = this.RecommededcatalogueItem.Reccomended[recCount].Poster.ToString();
                        string contentType = this.RecommededcatalogueItem.Reccomended[recCount].Contenttype.ToLower();
                        if (contentType == "video" || contentType.Equals("videoDRM", StringComparison.OrdinalIgnoreCase))
                        {
                            recommendContent.FirstCeterImage = "PlayButton.png";
                            recommendContent.IsAudio = false;
                            recommendContent.IsVideo = true;
                        }
                        else if (contentType == "audio")
                        {
                            recommendContent.FirstCeterImage = "audioicon.png";
                            recommendContent.IsAudio = true;
                            recommendContent.IsVideo = false;
                        }
                        else if (contentType == "game")
                        {
                            // A game sets only the centre image and leaves IsAudio and IsVideo as
                            // they are.
                            recommendContent.FirstCeterImage = "gameicon.png";
                        }
                        recommendedItemsCount = recommendedItemsCount + 1;
                    }
                    else if (recommendedItemsCount == 1)
                    {
                        recommendContent.SecondImageID = this.RecommededcatalogueItem.Reccomended[recCount].ID.ToString();
                        recommendContent.SecondImage = this.RecommededcatalogueItem.Reccomended[recCount].Poster.ToString();
                        string contentType = this.RecommededcatalogueItem.Reccomended[recCount].Contenttype.ToLower();
                        if (contentType == "video" || contentType.Equals("videoDRM", StringComparison.OrdinalIgnoreCase))
                        {
                            recommendContent.SecondCenterImage = "PlayButton.png";
                            recommendContent.IsAudio = false;
                        }
                        else if (contentType == "audio")
                        {
                            recommendContent.SecondCenterImage = "audioicon.png";
                            recommendContent.IsAudio = true;
                        }
                        else if (contentType == "game")
                        {
                            recommendContent.SecondCenterImage = "gameicon.png";
                        }
                        // Resetting the counter here makes the next item start a new row.
                        recommendedItemsCount = 0;
                        getDataTemplate(this.RecommededcatalogueItem.Reccomended.Count, recommendContent);
                    }
                    // On the last item, a half-filled row (counter still 1) is appended; for an
                    // even count the row was already appended above.
                    if (recCount == this.RecommededcatalogueItem.Reccomended.Count - 1)
                    {
                        if (recommendedItemsCount != 0)
                        {
                            getDataTemplate(this.RecommededcatalogueItem.Reccomended.Count, recommendContent);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                AzureService.SendError("ContentDetailPage", e, new Dictionary<string, string> { { "Network Error", e.Message }, { "StackTrace", e.StackTrace } }, ActivityType.ERROR);
            }
            finally
            {
                if (IsActive)
                {
                    IsActive = false;
                }
            }
        }

        /// <summary>
        /// Appends a new row built from the two IDs, the two posters and the two centre images of
        /// reccat, and counts it in j. Nothing else in reccat is passed to the new row.
        /// </summary>
        public void getDataTemplate(int Value, RecommendContent reccat)
        {
            this.RecommendedList.Add(new RecommendContent(reccat.FirstImageID, reccat.FirstImage, reccat.SecondImageID, reccat.SecondImage, reccat.FirstCeterImage, reccat.SecondCenterImage));
            j++;
        }
        #endregion
        #endregion

        /// <summary>
        /// Removes the three event handlers added by Subscribe when the page is left.
        /// </summary>
        public override void OnNavigatedFrom(NavigationParameters parameters)
        {
            UnSubscribe();
        }

        /// <summary>
        /// Subscribes on every platform except iOS, reads the "seriesID" and "seriesTitle"
        /// parameters, and then starts GetImageContent without awaiting it. The OnlyOnFaulted
        /// continuation does nothing beyond observing a fault of that background load.
        /// </summary>
        public override void OnNavigatedTo(NavigationParameters parameters)
        {
            if (Xamarin.Forms.Device.RuntimePlatform != "iOS")
            {
                Subscribe();
            }
            if (parameters.Count > 0 && parameters != null)
            {

                foreach (var param in parameters)
                {
                    // For example, {"seriesID": "42", "seriesTitle": "Storie"} gives CatalogeID 42
                    // and EpisodeTitle "Storie"; Convert.ToInt32 accepts both an int and a numeric
                    // string.
                    if (param.Key == "seriesID")
                    {
                        CatalogeID = Convert.ToInt32(param.Value);
                    }
                    if (param.Key == "seriesTitle")
                    {
                        EpisodeTitle = Convert.ToString(param.Value);
                    }
                }
                GetImageContent().ContinueWith(task => { return; }, TaskContinuationOptions.OnlyOnFaulted);
            }
        }
        /// <summary>
        /// The last catalogue loaded for CatalogeID; NavigationForVideo and ContentClick look up
        /// tapped items in its Content.
        /// </summary>
        public CatalogueModel catalogueItem;
        /// <summary>
        /// The catalogue whose Reccomended list backs RecommendedList and the lookups in
        /// LoadGetRecommendContent; it is replaced only when a load returns recommendations.
        /// </summary>
        public CatalogueModel RecommededcatalogueItem;
        public CatalogueModel nextCatalogueItem;
        /// <summary>
        /// The item last tapped through ContentClick, read again for its tile-click report.
        /// </summary>
        Content currentCatalogue;
        /// <summary>
        /// Running count of rows appended by getDataTemplate; nothing in this class resets it.
        /// </summary>
        private int j;
    }
}
