/*
 * Runs a media player page. OnNavigatedTo copies the item to play from navigation parameters into
 * cataloge, loads its saved bookmark, sets the source URL and type, starts playback and asks for
 * suggested items; the first suggestion becomes the next episode. Many bindable flags, set in
 * groups by the Set* helpers and the rating methods, show or hide the play, pause, rating,
 * next-episode and close controls. EventFired is a guard shared by the play, pause, cancel,
 * next-media and navigation methods, so overlapping taps do nothing. Switching items or leaving
 * posts the position as a bookmark and the rating, and subscription events can run an OTP check
 * and a purchase.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using EvriNia.DAL;
using EvriNia.DAL.Models;
using EvriNia.IDependencyServices;
using EvriNia.Utilities;
using EvriNia.ViewModels.Common;

namespace EvriNia.ViewModels
{
    public class MediaPlayerPageViewModel : BaseViewModel
    {
        #region Variables

        /// <summary>
        /// Reentrancy guard read through EventFired. Play, Pause, Cancel, both next-media methods
        /// and the navigation handlers check it and do nothing while it is true. Each of them sets
        /// it before its work, and most clear it again afterwards.
        /// </summary>
        private bool eventFired = false;
        string txtEpisode;
        string txtEpisodeDescription;
        private bool isPauseCliked = false;
        double imageOpacity;
        double borderOpacity;
        bool isRatingText;
        bool isActive;
        string txtEpisodeTitle;
        string txtNextEpisode;
        int? nextEpisodeID;
        string nextEpisodeURL;
        string[] mediaExtensions;

        double currentSeekPosition;
        string totalTime;
        string currentTime;
        /// <summary>
        /// Media length used only by SendBookmark to find the last position that may still be saved
        /// as a bookmark. Android multiplies it by 1000 before comparing; iOS uses it as it is.
        /// </summary>
        long totalMediaLenght;
        bool isPlayButtonVisible;
        bool isPauseButtonVisible;
        private string mediaSourceUrl;
        private string mediaSourceType;
        private string licenseManagerUrl;
        string mediaExternalId;
        double gridOpacity;
        bool isRunning;
        bool isPlayModeOn;
        bool mediaEnded;
        bool isPauseModeOn;
        bool isSeekForward;
        bool isSeekBackward;
        bool isLullaby;
        string mediaImage;
        string nextposter;
        bool isOverLay;
        bool isGridTapped;
        int widthRequest;
        double placeHolderOpacity;
        int heightRequest;
        bool isVisible;
        bool nextVideoPlayButtonVisibility;
        bool isLandscapeModeOn;
        bool freeContent;
        /// <summary>
        /// Backing field for cataloge, the item now playing. Initialize creates it empty and each
        /// next-media switch replaces it with a fresh Content, so any field that is not copied
        /// across keeps the default value of a new Content.
        /// </summary>
        Content _cataloge;
        /// <summary>
        /// Filled from the Constants.catalogueList navigation parameter by a direct cast, and set
        /// to null by Dispose on Android.
        /// </summary>
        public IEnumerable<Content> catalogeList;
        public INavigationService _navigationService;

        bool gridDefaultGoodRatingUnGlow;
        bool gridDefaultMediumRatingUnGlow;
        bool gridDefaultBadRatingUnGlow;
        bool gridDefaultGoodRatingVisibility;
        bool gridGoodRatingVisibility;
        bool gridDefaultMediumRatingVisibility;
        bool gridMediumRatingVisibility;
        bool gridDefualtBadRatingVisibility;
        bool titleRatingVisibility;
        bool gridBadRatingVisibility;
        bool gridRatingControlsVisibility;
        bool gridMediaControlVisibility;
        bool isNextMediaPlay;
        bool gridTopControlsVisibility;
        bool overlayCatpureVisibility;
        bool closeButtonVisibility;
        bool gridNextEpisodeTextVisibility;
        bool nextEpisodeVisibility;
        bool gridNextEpisodeVisibility;
        double sliderSeekValue;
        /// <summary>
        /// The last suggested-content response. Its Content list becomes
        /// SuggestedContentCollection, and its first entry becomes nextEpisode.
        /// </summary>
        public SuggestedContentModel suggestedEpisode;
        IList<Content> suggestedContentCollection;
        bool isPurchaseSucceeded;
        string errorMsg;
        DelegateCommand<Content> selectedContent;
        /// <summary>
        /// Subscribe keeps the handler here so UnSubscribe can pass back the very same delegate
        /// instance. A lambda built again would be a different delegate and would not match the
        /// registered subscription.
        /// </summary>
        Action<Dictionary<string, string>> subscriptionPageSelectionHandler;
        /// <summary>
        /// Starts at 1.2. The rating and reset methods write 1.2 back into this field directly,
        /// which raises no change notification for SelectedScale.
        /// </summary>
        double selectedScale = 1.2;
        #endregion

        #region Properties
        /// <summary>
        /// Plain accessors with no change notification, because the flag is read only by this
        /// class's guard checks.
        /// </summary>
        public bool EventFired
        {
            get { return eventFired; }
            set { eventFired = value; }
        }
        public string TxtEpisode
        {
            get
            {
                return txtEpisode;
            }

            set
            {
                SetProperty(ref txtEpisode, value);
            }
        }
        public string TxtEpisodeDescription
        {
            get
            {
                return txtEpisodeDescription;
            }

            set
            {
                SetProperty(ref txtEpisodeDescription, value);
            }
        }
        public bool IsPauseCliked
        {
            get
            {
                return isPauseCliked;
            }

            set
            {
                SetProperty(ref isPauseCliked, value);
            }
        }
        public double ImageOpacity
        {
            get
            {
                return imageOpacity;
            }

            set
            {
                SetProperty(ref imageOpacity, value);
            }
        }
        public double BorderOpacity
        {
            get
            {
                return borderOpacity;
            }

            set
            {
                SetProperty(ref borderOpacity, value);
            }
        }
        public bool IsRatingText
        {
            get
            {
                return isRatingText;
            }

            set
            {
                SetProperty(ref isRatingText, value);
            }
        }
        /// <summary>
        /// Raises PropertyChanged on every assignment, even when the value is the same. Prism's
        /// SetProperty would raise it only on a change. It is true while a next-media switch is
        /// running and is cleared in the finally blocks.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return isActive;
            }

            set
            {
                isActive = value;
                OnPropertyChanged("IsActive");
            }
        }

        public string TxtEpisodeTitle
        {
            get { return txtEpisodeTitle; }
            set { SetProperty(ref txtEpisodeTitle, value); }
        }

        public string TxtNextEpisode
        {
            get { return txtNextEpisode; }
            set { SetProperty(ref txtNextEpisode, value); }
        }

        public int? NextEpisodeID
        {
            get { return nextEpisodeID; }
            set { SetProperty(ref nextEpisodeID, value); }
        }

        public string NextEpisodeURL
        {
            get { return nextEpisodeURL; }
            set { SetProperty(ref nextEpisodeURL, value); }
        }

        public double CurrentSeekPosition
        {
            get
            {
                return currentSeekPosition;
            }

            set
            {
                SetProperty(ref currentSeekPosition, value);
            }
        }

        /// <summary>
        /// First entry of the latest suggested-content response. GetSuggestedMedia replaces it with
        /// a blank Content before its request, so between request and response it holds an empty
        /// item, not null.
        /// </summary>
        public Content nextEpisode
        {
            get;
            set;
        }

        /// <summary>
        /// SetProperty already raises the notification when the value changes. The explicit
        /// OnPropertyChanged raises it again, including when the value did not change.
        /// </summary>
        public string TotalTime
        {
            get
            {
                return totalTime;
            }
            set
            {
                SetProperty(ref totalTime, value);
                OnPropertyChanged("TotalTime");
            }
        }

        /// <summary>
        /// Has no equality check, so every write raises CurrentTime's notification, even when the
        /// same text is written again.
        /// </summary>
        public string CurrentTime
        {
            get
            {
                return currentTime;
            }
            set
            {
                currentTime = value;
                OnPropertyChanged("CurrentTime");
            }
        }

        public long TotalMediaLenght
        {
            get
            {
                return totalMediaLenght;
            }
            set
            {
                SetProperty(ref totalMediaLenght, value);
            }
        }

        public bool IsPlayButtonVisible
        {
            get
            {
                return isPlayButtonVisible;
            }
            set
            {
                SetProperty(ref isPlayButtonVisible, value);
            }
        }

        public bool IsPauseButtonVisible
        {
            get
            {
                return isPauseButtonVisible;
            }
            set
            {
                SetProperty(ref isPauseButtonVisible, value);
            }
        }

        public string MediaSourceUrl
        {
            get
            {
                return mediaSourceUrl;
            }
            set
            {
                SetProperty(ref mediaSourceUrl, value);
            }
        }
        public string MediaSourceType
        {
            get
            {
                return mediaSourceType;
            }
            set
            {
                SetProperty(ref mediaSourceType, value);
            }
        }

        public string LicenseManagerUrl
        {
            get
            {
                return licenseManagerUrl;
            }
            set
            {
                SetProperty(ref licenseManagerUrl, value);
            }
        }



        public string MediaExternalId
        {
            get
            {
                return mediaExternalId;
            }
            set
            {
                SetProperty(ref mediaExternalId, value);
            }
        }

        public double SelectedScale
        {
            get
            {
                return selectedScale;
            }
            set
            {
                SetProperty(ref selectedScale, value);
            }
        }

        public double GridOpacity
        {
            get
            {
                return gridOpacity;
            }
            set
            {
                SetProperty(ref gridOpacity, value);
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
                SetProperty(ref isRunning, value);
            }
        }

        public bool IsPlayModeOn
        {
            get
            {
                return isPlayModeOn;
            }
            set
            {
                SetProperty(ref isPlayModeOn, value);
            }
        }

        public bool MediaEnded
        {
            get
            {
                return mediaEnded;
            }
            set
            {
                SetProperty(ref mediaEnded, value);
            }
        }

        public bool IsPauseModeOn
        {
            get
            {
                return isPauseModeOn;
            }
            set
            {
                SetProperty(ref isPauseModeOn, value);
            }
        }
        public bool IsSeekForward
        {
            get
            {
                return isSeekForward;
            }
            set
            {
                SetProperty(ref isSeekForward, value);
            }
        }

        public bool IsSeekBackward
        {
            get
            {
                return isSeekBackward;
            }
            set
            {
                SetProperty(ref isSeekBackward, value);
            }
        }
        public bool IsLullaby
        {
            get
            {
                return isLullaby;
            }
            set
            {
                SetProperty(ref isLullaby, value);
            }
        }

        /// <summary>
        /// The stored value is the result of GetResizeURLHeight with App.ScreenHeight, not the
        /// string that was assigned. The getter therefore returns the adjusted address. It is
        /// assigned only for audio items, from their poster.
        /// </summary>
        public string MediaImage
        {
            get
            {
                return mediaImage;
            }
            set
            {
                SetProperty(ref mediaImage, value.GetResizeURLHeight(App.ScreenHeight));
            }
        }
        public string Nextposter
        {
            get
            {
                return nextposter;
            }
            set
            {
                SetProperty(ref nextposter, value);
            }
        }

        /// <summary>
        /// Notifies on every write without an equality check. OnNextMediaContentSelectionAsync sets
        /// IsGridTapped to true after a switch and NextMediaPlay sets it to false.
        /// </summary>
        public bool IsOverLay
        {
            get { return isOverLay; }
            set { isOverLay = value; OnPropertyChanged("IsOverLay"); }
        }
        public bool IsGridTapped
        {
            get { return isGridTapped; }
            set { isGridTapped = value; OnPropertyChanged("IsGridTapped"); }
        }

        public int WidthRequest
        {
            get { return widthRequest; }
            set { SetProperty(ref widthRequest, value); }
        }

        /// <summary>
        /// Writes the field without raising a change notification. NextMediaPlay sets it to 0.8
        /// when it starts and back to 0 in its finally block.
        /// </summary>
        public double PlaceHolderOpacity
        {
            get { return placeHolderOpacity; }
            set { placeHolderOpacity = value; }
        }

        public int HeightRequest
        {
            get { return heightRequest; }
            set { SetProperty(ref heightRequest, value); }
        }
        public bool IsVisible
        {
            get { return isVisible; }
            set { SetProperty(ref isVisible, value); }
        }
        public bool NextVideoPlayButtonVisibility
        {
            get { return nextVideoPlayButtonVisibility; }
            set { SetProperty(ref nextVideoPlayButtonVisibility, value); }
        }

        public bool IsLandscapeModeOn
        {
            get { return isLandscapeModeOn; }
            set { SetProperty(ref isLandscapeModeOn, value); }
        }

        /// <summary>
        /// Set to true when Play lets playback start and to false when the subscription popup is
        /// shown. OnNavigatedTo sets it from the item's free flag or AppContext.HasSubscription,
        /// but only when the free-content parameter is present.
        /// </summary>
        public bool FreeContent
        {
            get { return freeContent; }
            set { SetProperty(ref freeContent, value); }
        } 

        public IVisualStudioAppCenterService AzureService { get; set; }

        public ITelecomVASAPI Service { get; set; }

        public EvriNia.Utilities.IUsageTracking TrackingUtilService { get; set; }

        public Content cataloge
        {
            get
            {
                return _cataloge;
            }
            set
            {
                _cataloge = value;
            }
        }

        /// <summary>
        /// The last bookmark read from the service or posted to it, in the same units as
        /// CurrentSeekPosition. It goes into the content-stop reports sent by Cancel and
        /// OnNavigatedFrom.
        /// </summary>
        public long BookmarkValue { get; set; }
        /// <summary>
        /// 0 means no rating has been chosen. The rating methods set it to Constants values,
        /// SetGridControlsVisibility branches on 1, 2 and 3, RateContent posts it, and every item
        /// switch resets it to 0.
        /// </summary>
        public int rating { get; set; }

        public bool GridDefaultGoodRatingUnGlow
        {
            get
            {
                return gridDefaultGoodRatingUnGlow;
            }
            set
            {
                SetProperty(ref gridDefaultGoodRatingUnGlow, value);
            }
        }
        public bool GridDefaultMediumRatingUnGlow
        {
            get
            {
                return gridDefaultMediumRatingUnGlow;
            }
            set
            {
                SetProperty(ref gridDefaultMediumRatingUnGlow, value);
            }
        }
        public bool GridDefaultBadRatingUnGlow
        {
            get
            {
                return gridDefaultBadRatingUnGlow;
            }
            set
            {
                SetProperty(ref gridDefaultBadRatingUnGlow, value);
            }
        }
        public bool GridDefaultGoodRatingVisibility
        {
            get
            {
                return gridDefaultGoodRatingVisibility;
            }
            set
            {
                SetProperty(ref gridDefaultGoodRatingVisibility, value);
            }
        }
        public bool GridGoodRatingVisibility
        {
            get
            {
                return gridGoodRatingVisibility;
            }
            set
            {
                SetProperty(ref gridGoodRatingVisibility, value);
            }
        }
        public bool GridDefaultMediumRatingVisibility
        {
            get
            {
                return gridDefaultMediumRatingVisibility;
            }
            set
            {
                SetProperty(ref gridDefaultMediumRatingVisibility, value);
            }
        }
        public bool GridMediumRatingVisibility
        {
            get
            {
                return gridMediumRatingVisibility;
            }
            set
            {
                SetProperty(ref gridMediumRatingVisibility, value);
            }
        }
        public bool GridDefualtBadRatingVisibility
        {
            get
            {
                return gridDefualtBadRatingVisibility;
            }
            set
            {
                SetProperty(ref gridDefualtBadRatingVisibility, value);
            }
        }
        public bool TitleRatingVisibility
        {
            get
            {
                return titleRatingVisibility;
            }
            set
            {
                SetProperty(ref titleRatingVisibility, value);
            }
        }
        public bool GridBadRatingVisibility
        {
            get
            {
                return gridBadRatingVisibility;
            }
            set
            {
                SetProperty(ref gridBadRatingVisibility, value);
            }
        }
        public bool GridRatingControlsVisibility
        {
            get
            {
                return gridRatingControlsVisibility;
            }
            set
            {
                SetProperty(ref gridRatingControlsVisibility, value);
            }
        }

        public bool GridMediaControlVisibility
        {
            get
            {
                return gridMediaControlVisibility;
            }
            set
            {
                SetProperty(ref gridMediaControlVisibility, value);
            }
        }

        public bool IsNextMediaPlay
        {
            get
            {
                return isNextMediaPlay;
            }
            set
            {
                SetProperty(ref isNextMediaPlay, value);
            }
        }

        public bool GridTopControlsVisibility
        {
            get
            {
                return gridTopControlsVisibility;
            }
            set
            {
                SetProperty(ref gridTopControlsVisibility, value);
            }
        }

        public bool OverlayCatpureVisibility
        {
            get
            {
                return overlayCatpureVisibility;
            }
            set
            {
                SetProperty(ref overlayCatpureVisibility, value);
            }
        }
        public bool CloseButtonVisibility
        {
            get
            {
                return closeButtonVisibility;
            }
            set
            {
                SetProperty(ref closeButtonVisibility, value);
            }
        }

        public bool GridNextEpisodeTextVisibility
        {
            get
            {
                return gridNextEpisodeTextVisibility;
            }
            set
            {
                SetProperty(ref gridNextEpisodeTextVisibility, value);
            }
        }
        public bool NextEpisodeVisibility
        {
            get
            {
                return nextEpisodeVisibility;
            }
            set
            {
                SetProperty(ref nextEpisodeVisibility, value);
            }
        }
        public bool GridNextEpisodeVisibility
        {
            get
            {
                return gridNextEpisodeVisibility;
            }
            set
            {
                SetProperty(ref gridNextEpisodeVisibility, value);
            }
        }

        /// <summary>
        /// Each rating method sets this to true and SetGridRatingControlsVisibilityOnNextMedia sets
        /// it to false. SetPlayerModeOnPause shows the next-episode controls again only while it is
        /// true, so they come back on pause only after a rating.
        /// </summary>
        public bool IsNextEpisodeVisible { get; set; }
        public IList<Content> SuggestedContentCollection
        {
            get => suggestedContentCollection;
            set
            {
                SetProperty(ref suggestedContentCollection, value);
            }
        }
        public double SliderSeekValue
        {
            get => sliderSeekValue;
            set
            {
                SetProperty(ref sliderSeekValue, value);
            }
        }

        public OTPModel OTPModelObj { get; set; }
        public PurchaseModel PurchaseModelObj { get; set; }
        
        public bool IsPurchaseSucceeded
        {
            get
            {
                return isPurchaseSucceeded;
            }
            set
            {
                SetProperty(ref isPurchaseSucceeded, value);
            }
        }

        public string ErrorMsg
        {
            get
            {
                return errorMsg;
            }
            set
            {
                SetProperty(ref errorMsg, value);
            }
        }

        /// <summary>
        /// Built on first read and cached in selectedContent, so every binding gets the same
        /// command instance.
        /// </summary>
        public DelegateCommand<Content> SelectedContent =>
            selectedContent ?? (selectedContent = new DelegateCommand<Content>(OnNextMediaContentSelected));

        /// <summary>
        /// Starts the switch without waiting, so the command returns at once while the switch
        /// continues in the background.
        /// </summary>
        void OnNextMediaContentSelected(Content content)
        {
            #pragma warning disable 4014
            OnNextMediaContentSelectionAsync(content);
            #pragma warning restore 4014
        }

        /// <summary>
        /// Finds the tapped suggestion by ID in the suggested list; a null or 0 ID is ignored. When
        /// no item matches, content is null: OnNextMediaContentSelectionAsync still posts the
        /// bookmark and rating, but it changes nothing else because it checks for null.
        /// </summary>
        void NextMobilePlay(int? contentID)
        {
            if (contentID != null && contentID != 0)
            {
                var content = suggestedContentCollection.FirstOrDefault(a => a.ID == contentID);

                #pragma warning disable 4014
                OnNextMediaContentSelectionAsync(content);
                #pragma warning restore 4014
            }
        }

        /// <summary>
        /// Get  media bookmark
        /// </summary>
        public void GetBookValueVideo()
        {
            // Reads Result, which blocks the calling thread until the bookmark request finishes. A
            // non-OK result code or a null bookmark sets both cataloge.Bookmark and BookmarkValue
            // to 0. The backend event is sent in every case.
            var result = Service.Bookmark.GetAsync((AppContext.Id).ToString(), Convert.ToInt32(cataloge.ID), Convert.ToInt32(AppContext.ProfileId)).Result;
            if (result.Resultcode.Equals("OK"))
            {
                if (result.Bookmark != null)
                {
                    cataloge.Bookmark = Convert.ToInt32(result.Bookmark);
                    BookmarkValue = Convert.ToInt32(result.Bookmark);
                }

                else
                {
                    cataloge.Bookmark = 0;
                    BookmarkValue = 0;
                }
            }
            else
            {
                cataloge.Bookmark = 0;
                BookmarkValue = 0;
            }
            AzureService.SendBackendEvent(Constants.MEDIAPLAYER, "Bookmark", result.Resultcode, result.Message);
        }
        /// <summary>
        /// Switches playback to a chosen suggested item. It runs only while EventFired is clear and
        /// goes on only if SendBookmark returns true. It then rates the outgoing item, copies the
        /// chosen item into a new cataloge, reloads the bookmark, texts, suggestions and tracking,
        /// and calls Play.
        /// </summary>
        public async void OnNextMediaContentSelectionAsync(Content content)
        {
            try
            {
                if (!EventFired)
                {
                    EventFired = true;
                    IsActive = true;
                    // cataloge still refers to the item being left at this point, so the bookmark
                    // is posted for that item. This call must stay before cataloge is replaced
                    // further down.
                    if (await SendBookmark())
                    {
                        // RateContent evaluates its arguments before its first await, so it
                        // captures the outgoing item's ID and rating even though cataloge and
                        // rating are replaced right after this call.
                        RateContent();
                        if (Device.RuntimePlatform == "iOS")
                        {
                            Pause();
                            IsRunning = false; //for next media causing to show run 
                        }
                        if (content != null)
                        {
                            // A fresh Content keeps fields of the previous item, such as Poster,
                            // Type and Bookmark, from carrying over. Only the fields copied below
                            // are set.
                            cataloge = new Content();
                            if (content.Url != null)
                            {
                                IsRunning = true;
                                SetGridRatingControlsVisibilityOnNextMedia();
                                cataloge.ID = content.ID;
                                cataloge.Url = content.Url;
                                cataloge.Title = content.Title;
                                cataloge.Description = content.Description;
                                cataloge.Episode = content.Episode;
                                cataloge.Contenttype = content.Contenttype;
                                // A null free flag becomes false, so Play treats the item as not
                                // free unless the user has a subscription.
                                cataloge.Freecontent = content.Freecontent.HasValue ? content.Freecontent : false;
                                cataloge.MasterID = content.MasterID;
                                cataloge.ContentProvidereId = content.ContentProvidereId;
                                cataloge.ExternalID = content.ExternalID;
                                // The bookmark is fetched only when a profile exists. Without one,
                                // cataloge.Bookmark stays as the new Content leaves it, and
                                // BookmarkValue keeps the previous item's value.
                                if (AppContext.ProfileId != null)
                                {

                                    // The bookmark GET is awaited before playback continues.
                                    var result = await Service.Bookmark.GetAsync((AppContext.Id).ToString(), Convert.ToInt32(cataloge.ID), Convert.ToInt32(AppContext.ProfileId));
                                    if (result.Resultcode.Equals("OK"))
                                    {
                                        if (result.Bookmark != null)
                                        {
                                            cataloge.Bookmark = Convert.ToInt32(result.Bookmark);
                                            BookmarkValue = Convert.ToInt32(result.Bookmark);
                                        }

                                        else
                                        {
                                            cataloge.Bookmark = 0;
                                            BookmarkValue = 0;
                                        }
                                    }
                                    else
                                    {
                                        cataloge.Bookmark = 0;
                                        BookmarkValue = 0;
                                    }
                                    AzureService.SendBackendEvent(Constants.MEDIAPLAYER, "Bookmark", result.Resultcode, result.Message);
                                }


                                // Hides the title and the three default rating choices.
                                // ResetRateContect below turns them on again, so after a switch
                                // the rating UI ends in its reset state.
                                SetRatingControls(false);



                                // Contenttype is lowercased and compared with the literal "audio".
                                // A null Contenttype throws, which the catch reports as a Next
                                // Media failure and which ends the switch. Audio items set
                                // IsLullaby and show their poster through MediaImage.
                                if (cataloge.Contenttype.ToLower() == "audio")
                                {
                                    IsLullaby = true;
                                    MediaImage = content.Poster;
                                }
                                else
                                {
                                    IsLullaby = false;
                                }
                                rating = 0;
                                // GetSuggestedMedia is async void. It runs up to its service
                                // request, blanking nextEpisode, and returns; the next-episode
                                // fields are filled only when the response arrives, which can be
                                // after the rest of this method.
                                GetSuggestedMedia(content.ID);
                                SetGridControlsVisibility(false);
                                IsGridTapped = true;
                                GetMediaElement();
                                ResetRateContect();
                                MediaSourceType = cataloge.Contenttype;
                                // Every Constants.BlankSpace in the address is replaced with
                                // Constants.UrlEncode before the address is handed to
                                // MediaSourceUrl.
                                MediaSourceUrl = cataloge.Url.Replace(Constants.BlankSpace,Constants.UrlEncode);
                                IsNextMediaPlay = true;
                                // Play does nothing while EventFired is set, so the guard is
                                // cleared here, before the call. The finally block clears it again
                                // in any case.
                                EventFired = false;
                                // Usage is posted before TrackingUtilService is initialized again
                                // with the new content ID, profile, account ID and media type.
                                TrackingUtilService.PostTotalUsage();
                                TrackingUtilService.Initialize(cataloge.ID.ToString(), AppContext.ProfileId.ToString(), AppContext.Id, MediaSourceType);

                                Play();
                                LogToAzure(Constants.CONTENTSUGGESTEDSELECTED);
                                var contentInfo = cataloge.Title + " - contentid " + cataloge.ID.ToString();
                                BaseViewModel.ADBMobileService.TrackAction(Constants.GUARDAANCHE, new Dictionary<string, object>() { { "smartkid.categoria", cataloge.Contenttype }, { "smartkid.contenuto", contentInfo }, { "smartkid.contentid", cataloge.ID } }, AppContext);
                                // CheckPlayedContent is not awaited. After 10 seconds it tracks a
                                // play only if this item is still current. Play above also
                                // schedules one through SetPlayerModeOnPlay, so each switch
                                // schedules two such checks.
                                if (cataloge.ID != null)
                                    CheckPlayedContent(cataloge.ID);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, such as a failed bookmark request or a null Url, is reported as a
                // Next Media failure. The fields already set before the failure stay as they are.
                AzureService.SendError("MediaPlayerPage", e, new Dictionary<string, string>() { { "Network Error", e.Message }, { "StackTrace", e.StackTrace } }, ActivityType.ERROR);
                AzureService.SendReport(Constants.CONTENTERROR, new Dictionary<string, string>() { { "PageId", Constants.MEDIAPLAYER }, { "EventType", Constants.CONTENTERROR }, { "Status", "KO" }, { "ReturnCode", e.Message }, { "Functionality", "Next Media" } }, ActivityType.EVENT);
            }
            finally
            {
                // Runs on every exit, including when SendBookmark returns false or content is
                // null, so neither EventFired nor IsActive is left set.
                EventFired = false;
                IsActive = false;
            }
        }



        /// <summary>
        /// Puts the rating UI back in its unrated state: rating is 0, the title and all three
        /// default choices are shown, no unglow flag is set and no selected-choice grid is shown.
        /// </summary>
        private void ResetRateContect()
        {
            rating = 0;
            selectedScale = 1.2;
            TitleRatingVisibility = true;
            GridDefaultGoodRatingVisibility = true;
            GridDefaultMediumRatingVisibility = true;
            GridDefualtBadRatingVisibility = true;
            GridDefaultGoodRatingUnGlow = false;
            GridDefaultMediumRatingUnGlow = false;
            GridDefaultBadRatingUnGlow = false;
            GridGoodRatingVisibility = false;
            GridMediumRatingVisibility = false;
            GridBadRatingVisibility = false;
        }

        private string backgroundMaskImage;
        private string backgroundImage;

        public string BackgroundMaskImage
        {
            get { return backgroundMaskImage; }
            set { SetProperty(ref backgroundMaskImage, value); }
        }
        public string BackgroundImage
        {
            get { return backgroundImage; }
            set { SetProperty(ref backgroundImage, value); }
        }

        /// <summary>
        /// Chooses day or night images from the local clock hour: hours 8 through 19 are day. For
        /// example, 19:59 has Hours 19 and gives day, 20:00 gives night, and 07:30 gives night.
        /// </summary>
        public void GetBackgroundURL()
        {
            try
            {
                TimeSpan startTime = DateTime.Now.TimeOfDay;
                var currentTime = string.Empty;
                if ((startTime.Hours < 20 && startTime.Hours >= 8))
                {
                    // day time
                    currentTime = "day";
                }
                else
                {
                    // night time
                    currentTime = "night";
                }
                // Day uses the cloudDay and ContentListBgImage pair; night uses the nightCloud and
                // bgmobilenight pair.
                if (currentTime.Equals("day"))
                {
                    BackgroundMaskImage = "cloudDay.png";
                    BackgroundImage = "ContentListBgImage.png";
                }
                else
                {
                    BackgroundMaskImage = "nightCloud.png";
                    BackgroundImage = "bgmobilenight.png";
                }

            }
            catch (Exception e)
            {

            }
        }

        #endregion

        #region Commands

        public DelegateCommand CancelCommand { get; set; }
        public DelegateCommand BackwardSeekCommand { get; set; }
        public DelegateCommand PlayCommand { get; set; }
        public DelegateCommand PauseCommand { get; set; }
        public DelegateCommand ForwardSeekCommand { get; set; }
        public DelegateCommand<int?> NextMediaPlayCommand { get; set; }
        public DelegateCommand<int?> NextMobileMediaPlayCommand { get; set; }
        public DelegateCommand GoodRatingCommand { get; set; }
        public DelegateCommand MediumRatingCommand { get; set; }

        public DelegateCommand BadRatingCommand { get; set; }
        public DelegateCommand<int?> PostTotalUsageDataCommand { get; set; }

        public DelegateCommand BecomeFriendsCommand { get; set; }

        #endregion

        #region Constructor
        /// <summary>
        /// Initialize runs before AzureService and TrackingUtilService are assigned, so Initialize
        /// must not use either of them. LicenseManagerUrl is read from AppContext.DRMinfo only
        /// once, here.
        /// </summary>
        public MediaPlayerPageViewModel(INavigationService navigationService, ITelecomVASAPI telecomVASAPI, IVisualStudioAppCenterService azureService, EvriNia.Utilities.IUsageTracking TrackingUtil)
            : base(navigationService)
        {
            _navigationService = navigationService;         
            Initialize(telecomVASAPI);
            AzureService = azureService;
            TrackingUtilService = TrackingUtil;
            HeightRequest = 0;
            WidthRequest = 0;
            GetBackgroundURL();
            LicenseManagerUrl = AppContext.DRMinfo.LicenseManagerUrl;

        } 
        /// <summary>
        /// Registers the sleep, subscription-selection and subscription-page event handlers.
        /// OnNavigatedTo calls it only when the platform is not iOS. Each call builds a new
        /// selection handler and overwrites the stored one.
        /// </summary>
        public void Subscribe()
        {
            subscriptionPageSelectionHandler = async a => await NavigationForSubscriptionPage(a);
            eventAggregator.GetEvent<SleepPageSelectionEvent>().Subscribe(NavigationForSleep);
            eventAggregator.GetEvent<SubscriptionPageSelectionEvent>().Subscribe(subscriptionPageSelectionHandler);
            eventAggregator.GetEvent<SubscriptionPageEvent>().Subscribe(NavigationForSubscriptionPageEvents);
        }

        /// <summary>
        /// OnNavigatedFrom calls this on every platform. The null check skips the selection handler
        /// when Subscribe never ran.
        /// </summary>
        public void UnSubscribe()
        {
            eventAggregator.GetEvent<SleepPageSelectionEvent>().Unsubscribe(NavigationForSleep);
            if (subscriptionPageSelectionHandler != null)
                eventAggregator.GetEvent<SubscriptionPageSelectionEvent>().Unsubscribe(subscriptionPageSelectionHandler);
            eventAggregator.GetEvent<SubscriptionPageEvent>().Unsubscribe(NavigationForSubscriptionPageEvents);
         
        }
        #endregion

        #region Methods

        /// <summary>
        /// Creates the commands and sets the starting visibility state. cataloge is created empty
        /// here so that OnNavigatedTo can fill its fields in place.
        /// </summary>
        public void Initialize(ITelecomVASAPI telecomVASAPI)
        {
            Service = telecomVASAPI;
            CancelCommand = new DelegateCommand(Cancel);
            NextMediaPlayCommand = new DelegateCommand<int?>(NextMediaPlay);
            NextMobileMediaPlayCommand = new DelegateCommand<int?>(NextMobilePlay);
            GoodRatingCommand = new DelegateCommand(GoodRating);
            MediumRatingCommand = new DelegateCommand(MediumRating);
            BadRatingCommand = new DelegateCommand(BadRating);
            BecomeFriendsCommand = new DelegateCommand(NavigateInAppSubscriptionPage);
            // Shows the rating title and the three default rating choices, and turns the media
            // controls on.
            SetGridRatingControls();
            GridMediaControlVisibility = true;
            cataloge = new Content();
            IsVisible = false;
            NextVideoPlayButtonVisibility = false;
            IsPauseCliked = false;
        }

        /// <summary>
        /// Only Android releases the commands and the catalogue list; on other platforms this does
        /// nothing. Cancel calls it even when its guard blocked the rest of the cancel.
        /// </summary>
        public void Dispose()
        {
            if (Device.RuntimePlatform == "Android")
            {
                CancelCommand = null;
                NextMediaPlayCommand = null;
                NextMobileMediaPlayCommand = null;
                GoodRatingCommand = null;
                MediumRatingCommand = null;

                BadRatingCommand = null;
                catalogeList = null;
            }
        }

        /// <summary>
        /// Cancel the media play
        /// </summary>
        public void Cancel()
        {
            try
            {
                #pragma warning disable 4014
                // On success EventFired stays set while the page navigates back. The order is:
                // pause mode, post usage, post the bookmark (iOS only), clear the suggestions and
                // source on Android, post the rating, go back, then send the stop report.
                if (!EventFired)
                {
                    EventFired = true;
                    SetPlayerModeOnPause();
                    TrackingUtilService.PostTotalUsage();
                    if (Device.RuntimePlatform == "iOS")
                    {
                        // Not awaited. The bookmark request runs on while GoBack and the report
                        // below go ahead.
                        SendBookmark();
                    }
                    if (Device.RuntimePlatform == "Android")
                    {
                        // Stop the player when the cancel button is clicked
                        SuggestedContentCollection = null;
                        // With a null source address the player has nothing to play, which stops
                        // playback before the page is left.
                        MediaSourceUrl = null;
                    }
                    
                    RateContent();
                    _navigationService?.GoBack();
                    AzureService.SendReport(Constants.CONTENTSTOP, new Dictionary<string, string>() { { "PageId", Constants.MEDIAPLAYER }, { "EventType", "Content Stop" }, { "ContentId", cataloge.ID.ToString() }, { "ContentName", cataloge.Title }, { "ContentType", cataloge.Type }, { "Bookmark", BookmarkValue.ToString() } }, ActivityType.EVENT);
                }
                // Sits outside the guard, so a repeated Cancel while EventFired is set still runs
                // Dispose.
                Dispose();
            }
            catch (Exception e)
            {
                EventFired = false;
                AzureService.SendError("MediaPlayerPage", e, new Dictionary<string, string>() { { "Network Error", e.Message }, { "StackTrace", e.StackTrace } }, ActivityType.ERROR);
                AzureService.SendReport(Constants.CONTENTERROR, new Dictionary<string, string>() { { "PageId", Constants.MEDIAPLAYER }, { "EventType", Constants.CONTENTERROR }, { "Status", "KO" }, { "ReturnCode", e.Message }, { "Functionality", "Cancel" } }, ActivityType.EVENT);
            }
        }

        /// <summary>
        /// Forward Seek method
        /// </summary>
        public void ForwardSeek()
        {
            // Only raises the flag and logs. No code in this class sets IsSeekForward back to
            // false.
            IsSeekForward = true;
            LogToAzure(Constants.CONTENTFASTFORWARD);
        }

        /// <summary>
        /// Backward method
        /// </summary>
        public void BackwardSeek()
        {
           // Only raises the flag and logs. No code in this class sets IsSeekBackward back to
           // false.
           IsSeekBackward = true;
            LogToAzure(Constants.CONTENTREWIND);
        }

        /// <summary>
        /// Pause the video or media
        /// </summary>
        public void Pause()
        {
            try
            {
                #pragma warning disable 4014
                // Runs only when no other guarded action is in progress. It marks playback as not
                // running, shows the overlay controls, switches the buttons to pause mode and
                // releases the guard before logging.
                if (!EventFired)
                {
                    IsRunning = false;
                    EventFired = true;
                    SetGridControlsVisibility(true);
                    SetPlayerModeOnPause();
                    EventFired = false;
                    LogToAzure(Constants.CONTENTPAUSE);
                }
            }
            catch (Exception e)
            {
                EventFired = false;
                AzureService.SendError("MediaPlayerPage", e, new Dictionary<string, string>() { { "Network Error", e.Message }, { "StackTrace", e.StackTrace } }, ActivityType.ERROR);
                AzureService.SendReport(Constants.CONTENTERROR, new Dictionary<string, string>() { { "PageId", Constants.MEDIAPLAYER }, { "EventType", Constants.CONTENTERROR }, { "Status", "KO" }, { "ReturnCode", e.Message }, { "Functionality", "Pause" } }, ActivityType.EVENT);
            }
        }

        /// <summary>
        /// Called by Play when the user has no subscription and the item is not free. On non-tablet
        /// devices, MessagingCenter first sends "AllowLandscapeModeFalse". It then sets up the
        /// overlay controls and clears FreeContent. Pause runs last, and when the guard is clear
        /// its SetGridControlsVisibility(true) overrides the earlier false.
        /// </summary>
        public void ShowPopupSubscription()
        {
            try
            {
                //For Pop up shown the device orientation should be portrait 
                if (ApplicationContext.DeviceType != ApplicationContext.DeviceStyle.Tablet)
                    MessagingCenter.Send(this, "AllowLandscapeModeFalse");

                SetGridControlsVisibility(false);
                GridRatingControlsVisibility = true;
                GridTopControlsVisibility = true;
                OverlayCatpureVisibility = true;
                CloseButtonVisibility = true;
                FreeContent = false;
                Pause();
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Post bookmark
        /// </summary>
        /// <returns></returns>
        public async Task<bool> SendBookmark()
        {
            try
            {
                
                // Without a Service or a profile, nothing is posted but the method still returns
                // true, so callers go ahead. It returns false only when an exception was caught.
                if (Service != null && AppContext.ProfileId != null)
                {
                    double bookmarkValue = CurrentSeekPosition;
                    BookmarkModel result = null;
                    if (Device.RuntimePlatform == "Android")
                    {
                        // Android bound: TotalMediaLenght times 1000 minus the Android margin
                        // constant. With TotalMediaLenght 300 the bound is 300000 minus that
                        // margin. A position below the minimum constant, or past the bound, is
                        // posted as 0.
                        var validmaxBookmarkValue = ((TotalMediaLenght* 1000L) - Constants.MaxValidBookmarkValueDroid);
                        if (CurrentSeekPosition < Constants.MinValidBookmarkValueDroid || CurrentSeekPosition > validmaxBookmarkValue)
                        {
                            bookmarkValue = 0;
                        }
                        // Convert.ToInt32 on a double rounds to the nearest integer, with halves
                        // going to the even neighbour: 1500.5 becomes 1500 and 1501.5 becomes
                        // 1502.
                        result = await Service.Bookmark.PostAsync(AppContext.Id, Convert.ToInt32(cataloge.ID), Convert.ToInt32(AppContext.ProfileId), Convert.ToInt32(bookmarkValue));
                    }
                    else if (Device.RuntimePlatform == "iOS")
                    {
                        // iOS compares CurrentSeekPosition with TotalMediaLenght without scaling,
                        // minus the iOS margin. Positions below the iOS minimum or inside that
                        // margin at the end are posted as 0.
                        var validmaxBookmarkValue = TotalMediaLenght - Constants.MaxValidBookmarkValueIOS;
                        if (CurrentSeekPosition < Constants.MinValidBookmarkValueIOS || CurrentSeekPosition > validmaxBookmarkValue)
                        {
                            bookmarkValue = 0;
                        }
                        result = await Service.Bookmark.PostAsync(AppContext.Id, Convert.ToInt32(cataloge.ID), Convert.ToInt32(AppContext.ProfileId), Convert.ToInt32(bookmarkValue));
                    }

                    // Stores the value that was posted, with the fraction cut off by the cast; it
                    // is 0 when the position fell outside the valid range.
                    BookmarkValue = (long)bookmarkValue;
                    AzureService.SendBackendEvent(Constants.CATEGORY, "Bookmark_Post", result.Resultcode, result.Message);
                    return true;
                }
                return true;
            }
            catch (Exception e)
            {
                AzureService.SendError("MediaPlayerPage", e, new Dictionary<string, string>() { { "Network Error", e.Message }, { "StackTrace", e.StackTrace } }, ActivityType.ERROR);
                AzureService.SendReport(Constants.CONTENTERROR, new Dictionary<string, string>() { { "PageId", Constants.MEDIAPLAYER }, { "EventType", Constants.CONTENTERROR }, { "Status", "KO" }, { "ReturnCode", e.Message }, { "Functionality", "Bookmark" } }, ActivityType.EVENT);
            }
            return false;
            
        }

        /// <summary>
        /// Rate the content
        /// </summary>
        /// <returns></returns>
        public async void RateContent()
        {
            try
            {
                if (Service != null)
                {
                    // Posts the current rating, which is 0 if none was chosen. Convert.ToInt32
                    // turns a null ID or ProfileId into 0, so unlike SendBookmark this posts even
                    // without a profile.
                    var result = await Service.Rating.PostAsync(AppContext.Id, Convert.ToInt32(cataloge.ID), Convert.ToInt32(AppContext.ProfileId), rating);
                    AzureService.SendBackendEvent(Constants.MEDIAPLAYER, "Rating", result.Resultcode, result.Message);

                }
            }
            catch (Exception e)
            {
                AzureService.SendError("MediaPlayerPage", e, new Dictionary<string, string>() { { "Network Error", e.Message }, { "StackTrace", e.StackTrace } }, ActivityType.ERROR);
                AzureService.SendReport(Constants.CONTENTERROR, new Dictionary<string, string>()
                    {
                        { "PageId", Constants.MEDIAPLAYER },{ "EventType", Constants.CONTENTERROR },
                        { "Status", "KO" },{ "ReturnCode", e.Message },{ "Functionality", "Rating"} },
                     ActivityType.EVENT);
            }
        }

        /// <summary>
        /// Play the video or media
        /// </summary>
        public void Play()
        {
            try
            {
                #pragma warning disable 4014
                if (!EventFired)
                {
                    // Nullable Equals(true) is false for a null free flag, so such an item plays
                    // only with a subscription. Otherwise the subscription popup is shown instead.
                    if (AppContext.HasSubscription || cataloge.Freecontent.Equals(true))
                    {
                        EventFired = true;
                        SetGridControlsVisibility(false);
                        FreeContent = true;
                        // Hides the overlay controls, marks the content as allowed, sets the grid
                        // to full opacity and switches the buttons to play mode, all under the
                        // guard.
                        GridOpacity = Constants.GridOpacityMax;
                        SetPlayerModeOnPlay();
                        EventFired = false;

                        LogToAzure(Constants.CONTENTPLAY);
                    }
                    else
                    {
                        ShowPopupSubscription();
                    }
                }

            }
            catch (Exception e)
            {
                EventFired = false;
                AzureService.SendError(Constants.MEDIAPLAYER_PAGE, e, new Dictionary<string, string>() { { "Network Error", e.Message }, { "StackTrace", e.StackTrace } }, ActivityType.ERROR);
                AzureService.SendReport(Constants.CONTENTERROR, new Dictionary<string, string>() { { "PageId", Constants.MEDIAPLAYER }, { "EventType", Constants.CONTENTERROR }, { "Status", "KO" }, { "ReturnCode", e.Message }, { "Functionality", "Play" } }, ActivityType.EVENT);
               
            }
        }

        /// <summary>
        /// Log media details and post it to the Azure
        /// </summary>
        /// <param name="action"></param>
        public void LogToAzure(string action)
        {
            // Builds the report from cataloge. The ContentRating entry is added only for the
            // rating action. A null nullable ID prints as an empty string.
            var bookmark = cataloge.Bookmark.ToString();
            if (action == Constants.CONTENTRATING)
            {
                var rate = rating.ToString();
                AzureService.SendReport(action, new Dictionary<string, string>() { { "PageId", Constants.MEDIAPLAYER }, { "EventType", action }, { "ContentId", cataloge.ID.ToString() }, { "ContentName", cataloge.Title }, { "ContentType", cataloge.Contenttype }, { "Bookmark", bookmark }, { "ContentRating", rate } }, ActivityType.EVENT);
            }
            else
            {
                AzureService.SendReport(action, new Dictionary<string, string>() { { "PageId", Constants.MEDIAPLAYER }, { "EventType", action }, { "ContentId", cataloge.ID.ToString() }, { "ContentName", cataloge.Title }, { "ContentType", cataloge.Contenttype }, { "Bookmark", bookmark } }, ActivityType.EVENT);
            }
        }

        /// <summary>
        /// Play the next media
        /// </summary>
        /// <param name="nextID"></param>
        public async void NextMediaPlay(int? nextID)
        {
            try
            {
                // These run before the guard check, so they change even when the guard blocks. The
                // finally block restores IsActive and PlaceHolderOpacity.
                IsActive = true;
                PlaceHolderOpacity = 0.8;
                IsPauseCliked = false;
                #pragma warning disable 4014
                // Plays nextEpisode from the last suggestion response. nextID is only checked for
                // null and 0; it is never compared with nextEpisode.ID.
                if (!EventFired)
                {

                    if (Device.RuntimePlatform == "iOS")
                    {
                        // Only iOS posts the bookmark here, and the call is not awaited.
                        SendBookmark();
                    }
                    GridRatingControlsVisibility = false;
                    IsGridTapped = false;
                    EventFired = true;
                    // Evaluates the outgoing item's ID and rating before its first await, so
                    // replacing cataloge on the next lines does not change what is posted.
                    RateContent();
                    if (nextID != null && nextID != 0)
                    {
                        cataloge = new Content();
                        if (nextEpisode != null)
                        {
                            IsRunning = true;
                            SetGridRatingControlsVisibilityOnNextMedia();
                            // Every field is copied from nextEpisode before GetSuggestedMedia
                            // below blanks it. Moving that call earlier would copy an empty item.
                            cataloge.ID = nextEpisode.ID;
                            cataloge.Url = nextEpisode.Url;
                            cataloge.Title = nextEpisode.Title;
                            cataloge.Description = nextEpisode.Description;
                            cataloge.Episode = nextEpisode.Episode;
                            cataloge.Contenttype = nextEpisode.Contenttype;
                            cataloge.Freecontent = nextEpisode.Freecontent.HasValue ? nextEpisode.Freecontent : false;
                            cataloge.MasterID = nextEpisode.MasterID;
                            cataloge.ContentProvidereId = nextEpisode.ContentProvidereId;
                            cataloge.ExternalID = nextEpisode.ExternalID;
                            if (AppContext.ProfileId != null)
                            {

                                var result = await Service.Bookmark.GetAsync((AppContext.Id).ToString(), Convert.ToInt32(cataloge.ID), Convert.ToInt32(AppContext.ProfileId));
                                if (result.Resultcode.Equals("OK"))
                                {
                                    if (result.Bookmark != null)
                                    {
                                        cataloge.Bookmark = Convert.ToInt32(result.Bookmark);
                                        BookmarkValue = Convert.ToInt32(result.Bookmark);
                                    }

                                    else
                                    {
                                        cataloge.Bookmark = 0;
                                        BookmarkValue = 0;
                                    }
                                }
                                else
                                {
                                    cataloge.Bookmark = 0;
                                    BookmarkValue = 0;
                                }
                                AzureService.SendBackendEvent(Constants.MEDIAPLAYER, "Bookmark", result.Resultcode, result.Message);
                            }


                            SetRatingControls(false);


                            if (cataloge.Contenttype.ToLower() == "audio")
                            {
                                IsLullaby = true;
                                // The poster is read while nextEpisode still points to the chosen
                                // item.
                                MediaImage = nextEpisode.Poster;
                            }
                            else
                            {
                                IsLullaby = false;
                            }
                            rating = 0;
                            // Replaces nextEpisode with a blank Content right away and refills the
                            // next-episode fields only when the response arrives.
                            GetSuggestedMedia(nextEpisode.ID);
                            SetGridControlsVisibility(false);
                            GetMediaElement();
                            ResetRateContect();
                            // NextEpisodeURL is rewritten only after the suggestion request
                            // finishes. While that request is still pending, it holds the chosen
                            // item's URL. Spaces are replaced as in the other paths.
                            MediaSourceUrl = NextEpisodeURL.Replace(Constants.BlankSpace, Constants.UrlEncode);
                            MediaSourceType = cataloge.Contenttype;
                            IsNextMediaPlay = true;
                            // Cleared before Play because Play does nothing while the guard is
                            // set.
                            EventFired = false;
                            TrackingUtilService.PostTotalUsage();
                            TrackingUtilService.Initialize(cataloge.ID.ToString(), AppContext.ProfileId.ToString(), AppContext.Id, MediaSourceType);

                            Play();
                            LogToAzure(Constants.CONTENTSUGGESTEDSELECTED);
                            var contentInfo = cataloge.Title + " - contentid " + cataloge.ID.ToString();
                           BaseViewModel.ADBMobileService.TrackAction(Constants.GUARDAANCHE, new Dictionary<string, object>() { { "smartkid.categoria", cataloge.Contenttype }, { "smartkid.contenuto", contentInfo }, { "smartkid.contentid", cataloge.ID } }, AppContext);
                            if (cataloge.ID != null)
                                CheckPlayedContent(cataloge.ID);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                AzureService.SendError(Constants.MEDIAPLAYER_PAGE, e, new Dictionary<string, string>() { { "Network Error", e.Message }, { "StackTrace", e.StackTrace } }, ActivityType.ERROR);
                AzureService.SendReport(Constants.CONTENTERROR, new Dictionary<string, string>() { { "PageId", Constants.MEDIAPLAYER }, { "EventType", Constants.CONTENTERROR }, { "Status", "KO" }, { "ReturnCode", e.Message }, { "Functionality", "Next Media Play" } }, ActivityType.EVENT);
              
            }
            finally
            {
                // Runs on every exit, so the guard, the busy flag and the placeholder opacity are
                // always restored.
                EventFired = false;
                IsActive = false;
                PlaceHolderOpacity = 0;
            }
        }

        /// <summary>
        /// Copies the title, description and episode into the bound texts. A null field leaves the
        /// text from the previous item in place.
        /// </summary>
        public void GetMediaElement()
        {
            try
            {
                if (cataloge.Title != null)
                {
                    TxtEpisodeTitle = cataloge.Title;
                }
                if (cataloge.Description != null)
                {
                    TxtEpisodeDescription = cataloge.Description;
                }
                if (cataloge.Episode != null)
                {
                    TxtEpisode = Convert.ToString(cataloge.Episode);
                }

            }
            catch (Exception e)
            {
                AzureService.SendError(Constants.MEDIAPLAYER_PAGE, e, new Dictionary<string, string>() { { "Error", e.Message }, { "StackTrace", e.StackTrace } }, ActivityType.ERROR);
                AzureService.SendReport(Constants.CONTENTERROR, new Dictionary<string, string>() { { "PageId", Constants.MEDIAPLAYER }, { "EventType", Constants.BACKENDRESPONS }, { "Status", "KO" }, { "ReturnCode", e.Message }, { "System", "Backend" }, { "Functionality", "SuggestedContent" } }, ActivityType.EVENT);
            }
        }

        /// <summary>
        /// Is the value to bad rating
        /// </summary>
        public void BadRating()
        {
            // Marks the bad choice as selected: it hides the title and the default bad choice,
            // shows the selected bad grid, keeps the other two defaults visible, and sets image
            // and border opacity to 0.6. It stores Constants.BadRating, logs, and shows the
            // next-episode controls if a next episode exists.
            TitleRatingVisibility = false;
            GridDefualtBadRatingVisibility = false;
            GridGoodRatingVisibility = false;
            GridMediumRatingVisibility = false;
            GridBadRatingVisibility = true;
            IsNextEpisodeVisible = true;
            GridDefaultMediumRatingUnGlow = false;
            GridDefaultGoodRatingUnGlow = false;
            GridDefaultBadRatingUnGlow = false;
            GridDefaultGoodRatingVisibility = true;
            GridDefaultMediumRatingVisibility = true;
            ImageOpacity = 0.6;
            BorderOpacity = 0.6;
            selectedScale = 1.2;
            IsRatingText = false;
            rating = Constants.BadRating;
            LogToAzure(Constants.CONTENTRATING);
            HanldeNextSuggestedContentVisibility();
        }

        /// <summary>
        /// sets the value to medium rating
        /// </summary>
        public void MediumRating()
        {
            // Marks the medium choice as selected: it hides the default medium choice, shows the
            // selected medium grid, and keeps the good and bad defaults visible. Image opacity
            // goes to 0.3 and border opacity to 0.6. It stores Constants.MediumRating and then
            // updates the next-episode controls.
            TitleRatingVisibility = false;
            GridDefaultMediumRatingVisibility = false;
            GridGoodRatingVisibility = false;
            GridMediumRatingVisibility = true;
            GridBadRatingVisibility = false;
            IsNextEpisodeVisible = true;
            GridDefaultBadRatingUnGlow = false;
            GridDefaultGoodRatingUnGlow = false;
            GridDefaultMediumRatingUnGlow = false;
            GridDefaultGoodRatingVisibility = true;
            GridDefualtBadRatingVisibility = true;
            ImageOpacity = 0.3;
            BorderOpacity = 0.6;
            IsRatingText = false;
            selectedScale = 1.2;
            rating = Constants.MediumRating;
            LogToAzure(Constants.CONTENTRATING);
            HanldeNextSuggestedContentVisibility();
        }

        /// <summary>
        /// Sets the value to Good rating
        /// </summary>
        public void GoodRating()
        {
            // Marks the good choice as selected: it hides the default good choice, shows the
            // selected good grid, and keeps the medium and bad defaults. Image and border opacity
            // both go to 0.3. It stores Constants.GoodRating and then updates the next-episode
            // controls.
            GridDefaultGoodRatingVisibility = false;
            TitleRatingVisibility = false;
            GridGoodRatingVisibility = true;
            GridMediumRatingVisibility = false;
            GridBadRatingVisibility = false;
            IsNextEpisodeVisible = true;
            LogToAzure(Constants.CONTENTRATING);
            rating = Constants.GoodRating;
            GridDefaultBadRatingUnGlow = false;
            GridDefaultMediumRatingUnGlow = false;
            GridDefaultGoodRatingUnGlow = false;
            GridDefaultMediumRatingVisibility = true;
            GridDefualtBadRatingVisibility = true;
            selectedScale = 1.2;
            ImageOpacity = 0.3;
            BorderOpacity = 0.3;
            IsRatingText = false;
            HanldeNextSuggestedContentVisibility();

        }

        /// <summary>
        /// The three next-episode flags follow whether nextEpisode is null. A blank Content set
        /// while suggestions load counts as present.
        /// </summary>
        public void HanldeNextSuggestedContentVisibility()
        {
            if (nextEpisode == null)
            {
                NextVideoPlayButtonVisibility = false;
                NextEpisodeVisibility = false;
                GridNextEpisodeVisibility = false;
            }
            else
            {
                NextVideoPlayButtonVisibility = true;
                NextEpisodeVisibility = true;
                GridNextEpisodeVisibility = true;
            }
        }

        /// <summary>
        /// Sets the rating controls
        /// </summary>
        /// <param name="isValid"></param>
        void SetRatingControls(bool isValid)
        {
            // Sets the title and the three default choices to isValid, leaving the selected-choice
            // grids and unglow flags unchanged.
            GridDefaultGoodRatingVisibility = isValid;
            GridDefaultMediumRatingVisibility = isValid;
            GridDefualtBadRatingVisibility = isValid;
            TitleRatingVisibility = isValid;
        }


        /// <summary>
        /// Sets the grid rating controls
        /// </summary>
        public void SetGridRatingControls()
        {
            // Shows the title and the three default choices, leaving the selected-choice grids and
            // unglow flags as they were.
            TitleRatingVisibility = true;
            GridDefaultGoodRatingVisibility = true;
            GridDefaultMediumRatingVisibility = true;
            GridDefualtBadRatingVisibility = true;
        }


        /// <summary>
        /// Sets the Grid rating controls while navigating to the next media
        /// </summary>
        public void SetGridRatingControlsVisibilityOnNextMedia()
        {
            // Clears every rating and next-episode flag except the title. IsNextEpisodeVisible
            // becomes false, so pausing will not show the next-episode controls again until a new
            // rating is chosen.
            TitleRatingVisibility = true;
            GridDefaultGoodRatingVisibility = false;
            GridDefaultMediumRatingVisibility = false;
            GridDefualtBadRatingVisibility = false;
            GridGoodRatingVisibility = false;
            GridMediumRatingVisibility = false;
            GridBadRatingVisibility = false;
            NextEpisodeVisibility = false;
            GridNextEpisodeVisibility = false;
            IsNextEpisodeVisible = false;
            GridDefaultBadRatingUnGlow = false;
            GridDefaultGoodRatingUnGlow = false;
            GridDefaultMediumRatingUnGlow = false;
            selectedScale = 1.2;

        }

        /// <summary>
        /// Sets the gird control visibiltiy
        /// </summary>
        /// <param name="isValid"></param>
        public void SetGridControlsVisibility(bool isValid)
        {
            // With a rating of 1, 2 or 3, the unglow flags of the other two choices follow
            // isValid. With 0 or any other value, the three default choices follow it instead. For
            // example, rating 2 sets bad and good unglow and leaves medium alone. The four overlay
            // flags below always follow isValid.
            if (rating == 1)
            {
                GridDefaultBadRatingUnGlow = isValid;
                GridDefaultMediumRatingUnGlow = isValid;
            }
            else if (rating == 2)
            {
                GridDefaultBadRatingUnGlow = isValid;
                GridDefaultGoodRatingUnGlow = isValid;
            }
            else if (rating == 3)
            {
                GridDefaultMediumRatingUnGlow = isValid;
                GridDefaultGoodRatingUnGlow = isValid;
            }
            else
            {
                GridDefaultGoodRatingVisibility = isValid;
                GridDefaultMediumRatingVisibility = isValid;
                GridDefualtBadRatingVisibility = isValid;
            }

            GridRatingControlsVisibility = isValid;
            GridTopControlsVisibility = isValid;
            OverlayCatpureVisibility = isValid;
            CloseButtonVisibility = isValid;
        }

        /// <summary>
        /// Sets the player to pause
        /// </summary>
        public void SetPlayerModeOnPause()
        {
            // Shows the play button and the close button. The next-episode controls are shown
            // again only after a rating has set IsNextEpisodeVisible.
            IsPlayModeOn = false;
            IsPauseModeOn = true;
            IsPlayButtonVisible = true;
            IsPauseButtonVisible = false;
            CloseButtonVisibility = true;
            if (IsNextEpisodeVisible)
                HanldeNextSuggestedContentVisibility();
        }

        /// <summary>
        /// Sets the player to play
        /// </summary>
        public void SetPlayerModeOnPlay()
        {
            // Hides the close button, the rating grid and the next-episode grid, tracks the start
            // action, and schedules the delayed played check for the current ID.
            IsPlayModeOn = true;
            IsPauseModeOn = false;
            IsPlayButtonVisible = false;
            IsPauseButtonVisible = true;
            CloseButtonVisibility = false;
            GridRatingControlsVisibility = false;
            GridNextEpisodeVisibility = false;

            var contentInfo = cataloge.Title + " - contentid " + cataloge.ID.ToString();
            BaseViewModel.ADBMobileService.TrackAction(Constants.INIZIORIPRODUZIONE, new Dictionary<string, object>() { { "smartkid.categoria", cataloge.Contenttype }, { "smartkid.contenuto", contentInfo }, { "smartkid.contentid", cataloge.ID } }, AppContext);
            if (cataloge.ID != null)
                CheckPlayedContent(cataloge.ID);
        }

        /// <summary>
        /// Navigate away for the page
        /// </summary>
        /// <param name="parameters"></param>
        public override void OnNavigatedFrom(NavigationParameters parameters)
        {

            // Runs outside the try block, so a failing report below cannot skip unsubscribing.
            UnSubscribe();

            try
            {
                AzureService.SendJobReport("MediaPlayerPage", new Dictionary<string, string>() { { "MediaId", cataloge.ID.ToString() }, { "IsAudio", IsLullaby.ToString() } }, EvriNia.IDependencyServices.ActivityAction.STOP);
                AzureService.SendReport(Constants.CONTENTSTOP, new Dictionary<string, string>() { { "PageId", Constants.MEDIAPLAYER }, { "EventType", Constants.CONTENTSTOP }, { "ContentId", cataloge.ID.ToString() }, { "ContentName", cataloge.Title }, { "ContentType", cataloge.Contenttype }, { "Bookmark", BookmarkValue.ToString() } }, ActivityType.EVENT);
                AzureService.SendActivityReport(Constants.MEDIAPLAYER, new Dictionary<string, string>() { { "MediaId", cataloge.ID.ToString() }, { "IsAudio", IsLullaby.ToString() } }, ActivityAction.START);
            }
            catch (Exception e)
            {
                AzureService.SendError(Constants.MEDIAPLAYER_PAGE, e, new Dictionary<string, string>() { { "Error", e.Message }, { "StackTrace", e.StackTrace } }, ActivityType.ERROR);
             
            }
        }

        /// <summary>
        /// Navigate to the page
        /// </summary>
        /// <param name="parameters"></param>
        public async override void OnNavigatedTo(NavigationParameters parameters)
        {
            // Resets opacity and the rating text for a fresh visit. The platform check matches the
            // Subscribe/UnSubscribe pairing, and the pause button is shown first because Play
            // follows.
            BorderOpacity = 1.0;
            ImageOpacity = 1.0;
            IsRatingText = true;

            if (Device.RuntimePlatform != "iOS")
            {
                Subscribe();
            }
            IsPlayButtonVisible = false;
            IsPauseButtonVisible = true;
            try
            {
                // Each known key writes one field of cataloge. Null values and unknown keys are
                // skipped.
                foreach (KeyValuePair<string, object> keyValue in parameters)
                {
                    // Url
                    if (keyValue.Key.Equals(Constants.mediaURL) && keyValue.Value != null)
                        cataloge.Url = keyValue.Value.ToString();

                    // Type
                    if (keyValue.Key.Equals(Constants.mediaType) && keyValue.Value != null)
                        cataloge.Type = keyValue.Value.ToString();

                    // ID
                    if (keyValue.Key.Equals(Constants.mediaID) && keyValue.Value != null)
                        cataloge.ID = Convert.ToInt32(keyValue.Value);

                    // Poster
                    if (keyValue.Key.Equals(Constants.mediaPoster) && keyValue.Value != null)
                        cataloge.Poster = keyValue.Value.ToString();

                    // Title
                    if (keyValue.Key.Equals(Constants.mediaTitle) && keyValue.Value != null)
                        cataloge.Title = keyValue.Value.ToString();

                    // Description
                    if (keyValue.Key.Equals(Constants.mediaDescription) && keyValue.Value != null)
                        cataloge.Description = keyValue.Value.ToString();

                    // Episode
                    if (keyValue.Key.Equals(Constants.mediaEpisode) && keyValue.Value != null)
                        cataloge.Episode = Convert.ToInt32(keyValue.Value);

                    // Content Type
                    if (keyValue.Key.Equals(Constants.mediaContentType) && keyValue.Value != null)
                        cataloge.Contenttype = keyValue.Value.ToString();

                    // Free Content
                    if (keyValue.Key.Equals(Constants.mediaFeecontent) && keyValue.Value != null)
                    {
                        // Convert.ToBoolean on a string accepts true or false in any case; other
                        // text throws a FormatException, which the catch reports and which stops
                        // setup. When this key is absent, FreeContent is not changed.
                        cataloge.Freecontent = Convert.ToBoolean(keyValue.Value.ToString());
                        if (cataloge.Freecontent.Value || AppContext.HasSubscription)
                            FreeContent = true;
                        else
                            FreeContent = false;
                    }

                    // External Id
                    if (keyValue.Key.Equals(Constants.mediaExternalID) && keyValue.Value != null)
                    {
                        cataloge.ExternalID = keyValue.Value.ToString();
                    }

                    // Content Provider Id
                    if (keyValue.Key.Equals(Constants.contentProviderID) && keyValue.Value != null)
                    {
                        cataloge.ContentProvidereId = keyValue.Value.ToString();
                    }

                    // Master Id
                    if (keyValue.Key.Equals(Constants.masterID) && keyValue.Value != null)
                    {
                        cataloge.MasterID = keyValue.Value.ToString();
                    }

                    // Catalogue list 
                  
                    if (keyValue.Key.Equals(Constants.catalogueList) && keyValue.Value != null)
                        catalogeList = (IEnumerable<Content>)keyValue.Value;
                }

                if (AppContext.ProfileId != null)
                {

                    // Unlike the next-media paths, a non-OK result or a null bookmark leaves the
                    // existing values in place instead of setting them to 0.
                    var result =await Service.Bookmark.GetAsync((AppContext.Id).ToString(), Convert.ToInt32(cataloge.ID), Convert.ToInt32(AppContext.ProfileId));

                    if (result.Resultcode.Equals("OK"))
                    {
                        if (result.Bookmark != null)
                        {
                            cataloge.Bookmark = Convert.ToInt32(result.Bookmark);
                            BookmarkValue = Convert.ToInt32(result.Bookmark);
                        }                      
                    }                  
                    AzureService.SendBackendEvent(Constants.MEDIAPLAYER, "Bookmark", result.Resultcode, result.Message);
                }


                if (cataloge.Contenttype != null)
                {
                    // Compares with Constants.Audio, where the next-media paths compare with the
                    // literal "audio".
                    if (cataloge.Contenttype.ToLower().Equals(Constants.Audio))
                    {
                        IsLullaby = true;
                        MediaImage = cataloge.Poster;
                    }
                    else
                    {
                        IsLullaby = false;
                    }
                }

                if (cataloge != null)
                {
                    MediaExternalId = cataloge.ExternalID;
                    // A null Url throws here, and the catch reports a Navigation failure, so
                    // neither Play nor the suggestions run.
                    MediaSourceUrl = cataloge.Url.Replace(Constants.BlankSpace,Constants.UrlEncode);
                    MediaSourceType = cataloge.Contenttype;
                    AzureService.SendJobReport("MediaPlayerPage", new Dictionary<string, string>() { { "MediaId", cataloge.ID.ToString() }, { "IsAudio", IsLullaby.ToString() } }, ActivityAction.START);
                    AzureService.SendActivityReport("MediaPlayerPage", new Dictionary<string, string>() { { "MediaId", cataloge.ID.ToString() }, { "IsAudio", IsLullaby.ToString() } }, ActivityAction.START);
                }

                // Play may show the subscription popup instead of playing. GetSuggestedMedia is
                // not awaited. Convert.ToString turns a null ID or profile into an empty string
                // for tracking.
                Play();
                GetMediaElement();
                GetSuggestedMedia(cataloge.ID);
                TrackingUtilService.Initialize(Convert.ToString(cataloge.ID), Convert.ToString(AppContext.ProfileId), AppContext.Id, MediaSourceType);
            }
            catch (Exception e)
            {
                AzureService.SendError("MediaPlayerPage", e, new Dictionary<string, string>() { { "Error", e.Message }, { "StackTrace", e.StackTrace } }, ActivityType.ERROR);
                AzureService.SendReport(Constants.CONTENTERROR, new Dictionary<string, string>() { { "PageId", Constants.MEDIAPLAYER }, { "EventType", Constants.CONTENTERROR }, { "Status", "KO" }, { "ReturnCode", e.Message }, { "Functionality", "Navigation" } }, ActivityType.EVENT);
               
            }
        }


        /// <summary>
        /// Navigate to the respective page after the selection of subscription page
        /// </summary>
        /// <param name="mobileNumberAndOTP">Contains the mobile number and the OTP</param>
        /// <returns></returns>
        public async Task NavigationForSubscriptionPage(Dictionary<string, string> mobileNumberAndOTP)
        {
            // With an existing AppContext.Id, the subscription is bought directly. Otherwise the
            // first dictionary entry (mobile number, OTP) is verified first. An empty dictionary
            // makes First throw; the catch then sets IsPurchaseSucceeded to false and sets the
            // generic error message.
            PurchaseModelObj = new PurchaseModel();
            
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
                    OTPModelObj = new OTPModel();
                    var keyValuePair = mobileNumberAndOTP.First();
                    var otpResult = await Service.OTP.GetAsync(keyValuePair.Key, keyValuePair.Value);
                    OTPModelObj = otpResult;
                    AzureService.SendBackendEvent(Constants.HOME, "OTP", OTPModelObj.Resultcode, OTPModelObj.Message);
                    // On an OK result with an ID, the ID and activation time are stored and the
                    // account details are loaded. An account that is not active is then sent to
                    // purchase, while an active one goes straight to ActiveSubscription.
                    if (OTPModelObj.Resultcode.Equals(Constants.RESULT_OK) && OTPModelObj.ID != null)
                    {
                        AppContext.Id = OTPModelObj.ID;
                        AppContext.ActivationDate = DateTime.Now;
                        await EvriNia.Utilities.AccountDetails.GetAccountDetails();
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
                            ActiveSubscription();
                            IsPurchaseSucceeded = true;
                        }
                    }
                    else
                    {
                        IsPurchaseSucceeded = false;
                        // A failed OTP check shows the message from the service response.
                        ErrorMsg = OTPModelObj.Message;
                    }
                }

                // The context is saved after either branch, without waiting for the save to
                // finish.
                ServiceImplemetation.SaveAndLoadService saveAndLoadService = new ServiceImplemetation.SaveAndLoadService();
                saveAndLoadService.SaveJsonAsync(AppContext);
                AzureService.SendReport(Constants.SUBSCRIPTION, new Dictionary<string, string>() { {"Status","Success"}, {"EventType",Constants.SUBSCRIPTION} , {"PageId",Constants.HOME }}, ActivityType.EVENT);
            }
            catch (Exception e)
            {
                IsPurchaseSucceeded = false;
                ErrorMsg = Constants.UNABLE_TO_PURCHASE_SUBSCRIPTION;
                AzureService.SendError("Subscription API", e, new Dictionary<string, string>() { { "Error", e.Message }, { "Trace", e.StackTrace } }, ActivityType.ERROR);
                AzureService.SendReport(Constants.BACKENDRESPONS, new Dictionary<string, string>() { { "PageId", Constants.HOME }, { "EventType", Constants.CONTENTERROR }, { "Status", "KO" }, { "ReturnCode", e.Message }, { "System", "Backend" }, { "Functionality", "OTP" } }, ActivityType.EVENT);
            }
        }

        /// <summary>
        /// Hanldes the subsciption Purchasing
        /// </summary>
        /// <returns></returns>
        private async Task<bool> PurchaseSubscription()
        {
            try
            {
                // Posts the purchase with a null second argument. On an OK result, the
                // subscription flags in AppContext are set before navigation.
                var response = await Service.Purchase.PostAsync(AppContext.Id, null);
                PurchaseModelObj = response;
                AzureService.SendBackendEvent(Constants.HOME, "Purchase", PurchaseModelObj.Resultcode, PurchaseModelObj.Message);
                bool isPurchseSucceeded = false;
                if (PurchaseModelObj.Resultcode.Equals(Constants.RESULT_OK))
                {
                    NavigationParameters param = new NavigationParameters();
                    param.Add("page", Constants.MEDIAPLAYER_PAGE);
                    param.Add(Constants.PREVIOUSPAGE, Constants.MEDIAPLAYER_PAGE);
                    AppContext.HasSubscription = true;
                    AppContext.AccountStatus = Constants.ACTIVE;

                    // EventFired is set here and not cleared, so only one navigation happens. The
                    // method still returns true when the guard blocked navigation.
                    if (!EventFired)
                    {
                        EventFired = true;
                        // HasSubscription was just set to true, so this test comes down to
                        // !IsFirstLaunch. With IsFirstLaunch false the welcome page opens.
                        // Otherwise an unseen tutorial opens the tutorial page, and a seen one
                        // opens create-profile.
                        if (!AppContext.IsFirstLaunch && AppContext.HasSubscription)
                        {
                            NavigateToPage(Constants.WELCOME_PAGE);
                        }
                        else if (!AppContext.IsTutorialShown)
                        {
                            BaseViewModel.TutorialNavigationService = _navigationService;
                            NavigateToPage(Constants.TUTORIALPREPAGE, param);
                        }
                        else
                        {
                            NavigateToPage(Constants.CREATEPROFILE_PAGE, new NavigationParameters() { { Constants.PREVIOUSPAGE, Constants.MEDIAPLAYER_PAGE } });
                        }
                    }
                    isPurchseSucceeded = true;
                    AzureService.SendReport(Constants.SUBSCRIPTION, new Dictionary<string, string>() { { "Status", "Success" }, { "EventType", Constants.SUBSCRIPTION }, { "PageId", Constants.HOME } }, ActivityType.EVENT);
                }
                else
                {
                    ErrorMsg = PurchaseModelObj.Message;
                    isPurchseSucceeded = false;
                    AzureService.SendReport(Constants.SUBSCRIPTION, new Dictionary<string, string>() { { "Status", "Failure" }, { "EventType", Constants.SUBSCRIPTION }, { "PageId", Constants.HOME } }, ActivityType.EVENT);
                }
                return isPurchseSucceeded;
            }
            catch (Exception e)
            {
                AzureService.SendError(Constants.HOME, e, new Dictionary<string, string>() { { "Exception", e.Message }, { "StackTrace", e.StackTrace } }, ActivityType.ERROR);
                AzureService.SendReport(Constants.BACKENDRESPONS, new Dictionary<string, string>() { { "PageId", Constants.HOME }, { "EventType", Constants.CONTENTERROR }, { "Status", "KO" }, { "ReturnCode", e.Message }, { "System", "Backend" }, { "Functionality", "Purchase" } }, ActivityType.EVENT);
             
            }
            // Reached only after an exception has been reported; a failed purchase returns false.
            return false;
        }

        /// <summary>
        /// handles the Active Subscription
        /// </summary>
        private void ActiveSubscription()
        {
            // Same flags and navigation as a successful purchase, without calling the purchase
            // service.
            NavigationParameters param = new NavigationParameters();
            param.Add("page", Constants.MEDIAPLAYER_PAGE);
            param.Add(Constants.PREVIOUSPAGE, Constants.MEDIAPLAYER_PAGE);
            AppContext.HasSubscription = true;
            AppContext.AccountStatus = Constants.ACTIVE;
            if (!EventFired)
            {
                EventFired = true;
                if (!AppContext.IsFirstLaunch && AppContext.HasSubscription)
                {
                    NavigateToPage(Constants.WELCOME_PAGE);
                }
                else if (!AppContext.IsTutorialShown)
                {
                    BaseViewModel.TutorialNavigationService = _navigationService;
                    NavigateToPage(Constants.TUTORIALPREPAGE, param);
                }
                else
                {
                    NavigateToPage(Constants.CREATEPROFILE_PAGE, new NavigationParameters() { { Constants.PREVIOUSPAGE, Constants.MEDIAPLAYER_PAGE } });
                }
            }
        }

        /// <summary>
        /// Navigate to the In App Subscription Page
        /// </summary>        
        public void NavigateInAppSubscriptionPage()
        {
            try
            {
                // Never sets EventFired itself, but the finally block sets it to false on every
                // exit.
                if(!EventFired)
                {
                    NavigationParameters param = new NavigationParameters();
                    param.Add(Constants.PREVIOUSPAGE, Constants.MEDIAPLAYER_PAGE);
                    NavigateToPage(Constants.INAPPSUBSCRIPTION_PAGE, param);
                }
            }
            catch (Exception e)
            {
                EventFired = false;
            }
            finally
            {
                EventFired = false;
            }
          
        }

        /// <summary>
        /// Navigate to the respective page after the selection of subscription page
        /// </summary>
        /// <param name="subcriptionPageParameters"></param>
        public void NavigationForSubscriptionPageEvents(Dictionary<string, string> subcriptionPageParameters)
        {
            try
            {
                // Privacy and TermsAndConditions both open the entry's value as an address in the
                // web viewer; other keys do nothing. EventFired is set first and cleared only in
                // the catch, for example when an empty dictionary makes First throw.
                if (!EventFired)
                {
                    EventFired = true;
                    var keyValuePair = subcriptionPageParameters.First();
                    if (keyValuePair.Key.Equals("Privacy"))
                    {
                        NavigateToWebViewerPage(keyValuePair.Value);
                    }
                    else if (keyValuePair.Key.Equals("TermsAndConditions"))
                    {
                        NavigateToWebViewerPage(keyValuePair.Value);
                    }
                }
            }
            catch (Exception e)
            {
                EventFired = false;
            }

        }
        /// <summary>
        /// Navigate to the webviewer page
        /// </summary>
        /// <param name="content"></param>
        private void NavigateToWebViewerPage(string content)
        {
            try
            {
                // Passes the address under the "Url" key, then reports the page change.
                NavigationParameters param = new NavigationParameters();
                param.Add("Url", content);
                NavigateToPage(Constants.WEBVIEWER_PAGE, param);
                AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string>() { { "PageId", Constants.GAME }, { "EventType", Constants.CHANGEPAGEEVENT }, { "PreviousPageId", Constants.MEDIAPLAYER_PAGE }, { "Platform", Constants.Platform } }, ActivityType.EVENT);
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// get the suggested media
        /// </summary>
        /// <param name="Id"></param>
        private async void GetSuggestedMedia(int? Id)
        {
            try
            {
                // A null Id does nothing. nextEpisode is blanked before the request, so if the
                // request fails it stays an empty Content rather than null.
                if (Id != null)
                {
                    nextEpisode = new Content();
                    int id = Convert.ToInt32(Id);
                    // The video format constant sent with the request depends on the platform: iOS
                    // uses one, and every other platform uses the Android one.
                    if (Device.RuntimePlatform == "iOS")
                    {
                        var result = await Service.SuggestedContent.GetAsync(id, null, Constants.VIDEO_FORMAT_IOS, null, true);
                        suggestedEpisode = result;
                    }
                    else
                    {
                        var result = await Service.SuggestedContent.GetAsync(id, null, Constants.VIDEO_FORMAT_ANDROID, null, true);
                        suggestedEpisode = result;
                    }
                    AzureService.SendBackendEvent(Constants.MEDIAPLAYER, "SuggestedContent", suggestedEpisode.Resultcode, suggestedEpisode.Message);

                    // A null Content list makes ToList throw; the catch reports it and nextEpisode
                    // stays blank.
                    SuggestedContentCollection = suggestedEpisode.Content.ToList();

                    // An empty list sets nextEpisode to null, and the next-episode texts, poster,
                    // ID and URL keep their previous values.
                    nextEpisode = suggestedEpisode.Content.FirstOrDefault();
                    if (nextEpisode != null)
                    {
                        Nextposter = nextEpisode.Poster;
                        TxtNextEpisode = nextEpisode.Title;
                        NextEpisodeID = nextEpisode.ID;
                        NextEpisodeURL = nextEpisode.Url;
                    }
                }

            }
            catch (Exception e)
            {
                AzureService.SendError(Constants.MEDIAPLAYER_PAGE, e, new Dictionary<string, string>() { { "Error", e.Message }, { "StackTrace", e.StackTrace } }, ActivityType.ERROR);
                AzureService.SendReport(Constants.CONTENTERROR, new Dictionary<string, string>() { { "PageId", Constants.MEDIAPLAYER }, { "EventType", Constants.CONTENTERROR }, { "Status", "KO" }, { "ReturnCode", e.Message }, { "Functionality", "SuggestedContent" } }, ActivityType.EVENT);
            }
        }

        /// <summary>
        /// Navigate to the sleep page
        /// </summary>
        /// <param name="obj"></param>
        public void NavigationForSleep(string obj)
        {
            // Puts the player in pause mode, then opens the sleep page.
            IsPauseModeOn = true;
            NavigateToPage(Constants.SLEEP_PAGE);
        }

        public async Task CheckPlayedContent(int? contentId)
        {
            // Waits 10000 ms, then tracks a play only if the same ID is still in cataloge.
            // Switching items within that time skips the tracking for the old item. Callers do not
            // await this method.
            await Task.Delay(10000);
            if (contentId != null && contentId == cataloge.ID)
            {
                var contentInfo = cataloge.Title + " - contentid " + cataloge.ID.ToString();
                BaseViewModel.ADBMobileService.TrackAction(Constants.PLAY, new Dictionary<string, object>() { { "smartkid.categoria", cataloge.Contenttype }, { "smartkid.contenuto", contentInfo }, { "smartkid.contentid", cataloge.ID } }, AppContext);
            }
        }
         #endregion
    }
}
