/*
 * Renders the Xamarin.Forms SecurePlayer on Android with one of two native players: a
 * TLPlayerManager for video streams, which may be DRM-protected, or an ExoPlayer-based VideoPlayer
 * for URLs ending in .mp3, .wav or .aac. The renderer reacts to property changes on the
 * MediaControl element and to "Play", "Pause" and "Dispose" messages from MainActivity, and uses
 * them to start, pause, seek, swap or tear down playback. It writes progress and state back to
 * MediaPlayerPageViewModel. A 200 ms timer pushes the current position to the UI thread. On
 * release the position is saved as a bookmark and usage time is reported through IUsageTracking.
 * The isVideo flag selects which player field is live, and DisposeIfChange frees the objects of
 * the other kind.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Prism.Common;
using IT.Velbenix.Secure_player_lib;
using EvriNia.Controls;
using EvriNia.Droid;
using EvriNia.Droid.CustomRenderers;
using EvriNia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using System.Timers;
using static IT.Velbenix.Secure_player_lib.TLPlayerLib;
using static Com.Google.Android.Exoplayer.ExoPlayer;
using System.Collections.Generic;
using Android.Views;

using Com.Google.Android.Exoplayer.Audio;
using Com.Google.Android.Exoplayer.Chunk;
using Com.Google.Android.Exoplayer.Util;
using Java.IO;
using System.IO;
using Prism.Unity;
using Unity;
using EvriNia.Utilities;
using Android.Net;
using Android.Graphics;
using Android.Widget;
using EvriNia.Droid.Player;
using EvriNia.Droid.DependencyServices;
using EvriNia.IDependencyServices;

[assembly: ExportRenderer(typeof(SecurePlayer), typeof(SecurePlayerRenderer))]
namespace EvriNia.Droid.CustomRenderers
{
    /// <summary>
    /// Implements the callbacks of both player libraries plus the surface and audio-capability
    /// listeners, so this one object receives every playback, surface and device event and can
    /// route it by isVideo.
    /// </summary>
    public class SecurePlayerRenderer : ViewRenderer, ITLPlayerEvents,
                                ISurfaceHolderCallback, VideoPlayer.IListener,
                                AudioCapabilitiesReceiver.IListener
    {
        /// <summary>
        /// Video player. It is only used while isVideo is true, and it is recreated by the "Play"
        /// message handler and by InitPlayer.
        /// </summary>
        private TLPlayerManager player;
        private Android.Views.View playerView;
        private Android.Widget.RelativeLayout playerContainer;
        private System.Timers.Timer timer;
        /// <summary>
        /// Last known playback position, used as the resume point by PreparePlayer and
        /// PreparePlayerAudio when no bookmark is set. It is zeroed when the next media item starts
        /// or when media ends.
        /// </summary>
        private long _playerPosition;
        private MediaPlayerPageViewModel MediaPlayerPageViewModelObj;
        private MediaControl mediaControlObj;

        private VisualStudioAppCenterService AzureService { get; set; }

        private const string MP3 = ".mp3";
        private const string WAV = ".wav";
        private const string AAC = ".aac";
        /// <summary>
        /// Starts as true. InitPlayer clears it only when the URL extension matches one of the
        /// three audio constants, and every isVideo branch below depends on it being current.
        /// </summary>
        private bool isVideo = true;

        private string url;
        /// <summary>
        /// Path.GetExtension keeps the leading dot, so ".mp3" matches MP3. The comparison is exact,
        /// so an extension in upper case takes the video path.
        /// </summary>
        private string urlExtension = string.Empty;
        private VideoPlayer _player;
        /// <summary>
        /// Set whenever an audio player is created or reattached, and cleared right after
        /// _player.Prepare(), so Prepare runs once for each VideoPlayer instance.
        /// </summary>
        private bool _playerNeedsPrepare;
        private MediaController _mediaController;
        private SurfaceView _surfaceView;
        private Android.Views.View _shutterView;
        /// <summary>
        /// Set by the play and pause property handlers. SurfaceCreated reads it to decide whether
        /// to prepare the player again when a surface comes back.
        /// </summary>
        private bool _isPlayerPlayning;
        /// <summary>
        /// Replaced each time InitPlayer builds an audio player. The old receiver is unregistered
        /// first, and Dispose unregisters the last one.
        /// </summary>
        AudioCapabilitiesReceiver _audioCapabilitiesReceiver;

        
        public SecurePlayerRenderer(Context context) : base(context)
        {
            // The error reporter used by every catch block below.
            AzureService = new VisualStudioAppCenterService();
        }

        /// <summary>
        /// Runs when a SecurePlayer element is attached. It caches the view model from the
        /// BindingContext and the element cast to MediaControl, builds the player for the current
        /// URL, and then subscribes to the MainActivity lifecycle messages.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.View> e)
        {
            try
            {
                base.OnElementChanged(e);

                if (e.NewElement != null)
                {
                    // The `as` cast leaves this null when the BindingContext is some other type,
                    // and most handlers below dereference it.
                    MediaPlayerPageViewModelObj = e.NewElement.BindingContext as MediaPlayerPageViewModel;
                    mediaControlObj = (MediaControl)e.NewElement;

                    // Must run after both fields above are set, because InitPlayer and
                    // PreparePlayer read the URL, the type and the bookmark from them.
                    InitPlayer();

                    // "Play" handler. For video it inflates a fresh layout and disposes and
                    // replaces the TLPlayerManager, so playback restarts on a new native view.
                    // PlayMediaOnResume(true) then decides whether to keep playing.
                    MessagingCenter.Subscribe<MainActivity>(this, "Play", sender =>
                    {
                        if (isVideo)
                        {
                            playerView = LayoutInflater.From(Android.App.Application.Context).Inflate(Resource.Layout.exoplayer, null);
                            playerContainer = playerView.FindViewById<Android.Widget.RelativeLayout>(Resource.Id.video_frame);

                            player.Dispose();
                            player = null;

                            player = new TLPlayerManager();

                            player.SetView(playerContainer);

                            SetNativeControl(playerView);
                            player.SetTLPlayerEvents(this);
                            // A nonzero slider value becomes the bookmark, so PreparePlayer
                            // resumes from where the slider was.
                            if (mediaControlObj.MediaDragValue != 0)
                                MediaPlayerPageViewModelObj.BookmarkValue = (long)Convert.ToInt32(mediaControlObj.MediaDragValue);
                        }
                        PlayMediaOnResume(true);

                    });

                    // "Pause" handler. An existing bookmark is kept, and the slider value is used
                    // only when no bookmark is set. After that, ReleasePlayer saves the position
                    // and reports usage.
                    MessagingCenter.Subscribe<MainActivity>(this, "Pause", sender =>
                    {
                        if (MediaPlayerPageViewModelObj.BookmarkValue == 0)
                        {
                            MediaPlayerPageViewModelObj.BookmarkValue = (long)Convert.ToInt32(mediaControlObj.MediaDragValue);
                        }
                        ReleasePlayer();
                    });

                    // Dispose unsubscribes "Play" and "Pause" but not "Dispose".
                    MessagingCenter.Subscribe<MainActivity>(this, "Dispose", sender =>
                    {
                        this.Dispose(true);
                    });
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Dispatches on the name of the changed MediaControl property. Each branch either drives
        /// the native player or consumes a one-shot flag that the view model set.
        /// </summary>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            try
            {

                // The view model's IsPlayModeOn is reset to false after playback starts, so the
                // next true value raises a fresh change. Usage timing starts at the same moment.
                if (e.PropertyName.Equals(Common.Constants.IsPlayModeOn))
                {
                    if (mediaControlObj.IsPlayModeOn)
                    {
                        PlayMedia();
                        MediaPlayerPageViewModelObj.IsPlayModeOn = false;
                        _isPlayerPlayning = true;
                        (((PrismApplication)Xamarin.Forms.Application.Current).Container.Resolve<IUsageTracking>()).InitializeStartTime();
                    }
                }
                else if (e.PropertyName.Equals(Common.Constants.IsPauseModeOn))
                {

                    // Pause mirrors play. It releases the player, clears the one-shot flag, and
                    // marks the renderer as not playing.
                    if (mediaControlObj.IsPauseModeOn)
                    {
                        ReleasePlayer();
                        MediaPlayerPageViewModelObj.IsPauseModeOn = false;
                        _isPlayerPlayning = false;
                    }
                }
                else if (e.PropertyName.Equals(Common.Constants.MediaDragValue))
                {
                    // Seeks only while media has not ended. After the end, only the stored
                    // position changes, so the next play starts from the slider.
                    if (!mediaControlObj.MediaEnded)
                    {
                        if (isVideo)
                        {
                            if (player != null)
                            {

                                // Video seeks by assigning CurrentTimeOffset. SetUpdateInterval is
                                // handed the same drag value first.
                                player.SetUpdateInterval(Convert.ToInt32(mediaControlObj.MediaDragValue));
                                player.CurrentTimeOffset = Convert.ToInt32(mediaControlObj.MediaDragValue);

                                // The play button is visible, the player reports offset 0 and the
                                // slider is above 0: the video player has not started at this
                                // position yet. The slider value is stored as a bookmark, the
                                // player is prepared there and then paused, so it waits at that
                                // point.
                                if (MediaPlayerPageViewModelObj.IsPlayButtonVisible && player.CurrentTimeOffset == 0 && mediaControlObj.MediaDragValue > 0)
                                {
                                    MediaPlayerPageViewModelObj.BookmarkValue = Convert.ToInt64(mediaControlObj.MediaDragValue);
                                    PreparePlayer();
                                    player.OnPause();
                                }
                            }
                        }
                        else
                        {
                            // Audio seeks the live player directly. If there is none and playback
                            // is paused, the player is built with playWhenReady false so it stays
                            // paused.
                            if (_player != null)
                            {
                                _player.SeekTo(Convert.ToInt32(mediaControlObj.MediaDragValue));
                            }
                            else if (MediaPlayerPageViewModelObj.IsPlayButtonVisible)
                            {
                                PreparePlayerAudio(false);
                                _player.SeekTo(Convert.ToInt32(mediaControlObj.MediaDragValue));
                            }
                        }

                        // Recorded after the seek so ReleasePlayer, PreparePlayer and
                        // PreparePlayerAudio resume from the new slider position.
                        _playerPosition = Convert.ToInt32(mediaControlObj.MediaDragValue);
                    }
                    else
                    {
                        _playerPosition = Convert.ToInt32(mediaControlObj.MediaDragValue);
                    }
                }
                else if (e.PropertyName.Equals(Common.Constants.MediaURL))
                {
                }
                else if (e.PropertyName.Equals(Common.Constants.MediaType))
                {
                    // On a media type change the old video player is stopped, paused and closed.
                    // InitPlayer builds the player for the new URL, and DisposeIfChange frees the
                    // objects of the kind not chosen.
                    if (player != null)
                    {
                        player.Stop();
                        player.OnPause();
                        player.Close();
                    }
                    InitPlayer();
                    DisposeIfChange();
                }
                else if (e.PropertyName.Equals(Common.Constants.IsNextMediaPlay))
                {
                    if (mediaControlObj.IsNextMediaPlay)
                    {
                        // The position is zeroed before the player is rebuilt, so the next item
                        // starts at the beginning unless a bookmark is set.
                        _playerPosition = 0;
                        if (player != null)
                        {
                            player.Stop();
                            player.OnPause();
                            player.Close();
                        }

                        InitPlayer();

                        DisposeIfChange();
                       
                    }
                }
                else if (e.PropertyName.Equals(Common.Constants.MediaEnded))
                {
                    if (mediaControlObj.MediaEnded)
                    {
                        // Zeroing the position means a replay after the end starts from the
                        // beginning.
                        _playerPosition = 0;
                        (((PrismApplication)Xamarin.Forms.Application.Current).Container.Resolve<IUsageTracking>()).PostTotalUsage();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in these handlers is reported with its message and is not
                // rethrown.
                AzureService.SendError(nameof(SecurePlayerRenderer), ex, new Dictionary<string, string>()
                {
                    { "Error", ex.Message }
                });
            }
        }

        /// <summary>
        /// Only defers to the base layout.
        /// </summary>
        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            base.OnLayout(changed, left, top, right, bottom);
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            // Every touch on the native view runs the element's CommandTap before the default
            // touch handling.
            mediaControlObj.CommandTap.Execute(null);
            return base.OnTouchEvent(e);
        }

        #region Native Video Player

        /// <summary>
        /// Builds the native player for the current MediaURL and does nothing when the URL is
        /// empty. For example, a URL ending in song.mp3 gives ".mp3" and takes the audio branch,
        /// while any other extension takes the video branch.
        /// </summary>
        void InitPlayer()
        {
            if (mediaControlObj != null && !string.IsNullOrEmpty(mediaControlObj.MediaURL))
            {
                url = mediaControlObj.MediaURL;
                urlExtension = System.IO.Path.GetExtension(url);

                if (urlExtension.Equals(WAV) || urlExtension.Equals(MP3) || urlExtension.Equals(AAC))
                {
                    // ReleasePlayer runs while isVideo still holds the previous kind, so it
                    // releases whichever player was active for the previous item.
                    ReleasePlayer();
                    isVideo = false;

                    // GetRendererBuilderForAudio reads the url field, which is assigned above, so
                    // that assignment must come first.
                    _player = new VideoPlayer(GetRendererBuilderForAudio());

                    playerView = LayoutInflater.From(Android.App.Application.Context).Inflate(Resource.Layout.exoplayer_audio, null);
                    SetNativeControl(playerView);

                    // FindViewById searches the native control that was just set, so these lookups
                    // must follow SetNativeControl.
                    Android.Views.View root = FindViewById(Resource.Id.root);
                    _shutterView = FindViewById(Resource.Id.shutter);
                    _surfaceView = FindViewById<SurfaceView>(Resource.Id.surface_view);
                    // Registering the callback makes the SurfaceCreated and SurfaceDestroyed
                    // handlers below run as the audio surface appears and goes away.
                    _surfaceView.Holder.AddCallback(this);

                    _mediaController = new MediaController(Android.App.Application.Context);
                    _mediaController.SetAnchorView(root);

                    // The previous receiver is unregistered first, so only one receiver is
                    // registered per renderer.
                    if (_audioCapabilitiesReceiver != null)
                        _audioCapabilitiesReceiver.Unregister();
                    _audioCapabilitiesReceiver = new AudioCapabilitiesReceiver(Android.App.Application.Context, this);
                    _audioCapabilitiesReceiver.Register();
                }
                else
                {
                    // Video branch. A new TLPlayerManager is bound to the video_frame container of
                    // a freshly inflated layout and reports its events to this renderer.
                    isVideo = true;
                    playerView = LayoutInflater.From(Android.App.Application.Context).Inflate(Resource.Layout.exoplayer, null);
                    player = new TLPlayerManager();
                    playerContainer = playerView.FindViewById<Android.Widget.RelativeLayout>(Resource.Id.video_frame);
                    player.SetView(playerContainer);
                    player.SetTLPlayerEvents(this);
                }

                // DisposeIfChange runs after isVideo is settled so it frees the other kind's
                // objects. The native control is then set to the new layout and the player is
                // prepared at the bookmark or the saved position.
                DisposeIfChange();
                SetNativeControl(playerView);
                PreparePlayer();
            }
        }

        /// <summary>
        /// Starts playback. If a next item is pending, it first stops the timer, releases the
        /// current player and clears the view model's flag. It clears MediaEnded, starts the active
        /// player, and restarts the position timer.
        /// </summary>
        private void PlayMedia()
        {
            try
            {
                if (mediaControlObj.IsNextMediaPlay)
                {
                    timer.Stop();
                    ReleasePlayer();
                    if (mediaControlObj.IsNextMediaPlay)
                    {
                        MediaPlayerPageViewModelObj.IsNextMediaPlay = false;
                    }
                }
                mediaControlObj.MediaEnded = false;

                // A video player is resumed and started in place, while an audio player is
                // (re)built or reused by PreparePlayerAudio with playWhenReady true.
                if (isVideo)
                {
                    player.OnResume();
                    player.Play();
                }
                else
                {
                    PreparePlayerAudio(true);
                }

                StartTimer();
            }
            catch (Exception ex)
            {
                AzureService.SendError(nameof(SecurePlayerRenderer), ex, new Dictionary<string, string>()
                {
                    { "Error", ex.Message }
                });
            }
        }

        /// <summary>
        /// Called by the "Play" message with isOnResumeEvent true. When the rating grid is hidden,
        /// play mode is set on the view model and playback starts. Otherwise pause mode is set, the
        /// player is prepared and a video player is started briefly, then ReleasePlayer pauses it
        /// again.
        /// </summary>
        private void PlayMediaOnResume(bool isOnResumeEvent)
        {
            try
            {
                if (!MediaPlayerPageViewModelObj.GridRatingControlsVisibility)
                {
                    MediaPlayerPageViewModelObj.IsPauseModeOn = false;
                    MediaPlayerPageViewModelObj.IsPlayModeOn = true;
                    PreparePlayer();
                    PlayMedia();
                }
                else
                {

                    MediaPlayerPageViewModelObj.IsPauseModeOn = true;
                    MediaPlayerPageViewModelObj.IsPlayModeOn = false;
                    PreparePlayer();
                    if (isVideo)
                    {
                        player.OnResume();
                        player.Play();
                    }
                    // The resume flag together with the pause mode set just above keeps
                    // ReleasePlayer from sending a bookmark here.
                    ReleasePlayer(isOnResumeEvent);
                }
            }
            catch (Exception ex)
            {
                AzureService.SendError(nameof(SecurePlayerRenderer), ex, new Dictionary<string, string>()
                {
                    { "Error", ex.Message }
                });
            }
        }

        /// <summary>
        /// Pauses or releases the active player. Usage time is reported, the position is saved and
        /// a bookmark is sent unless media ended or a next item is pending, and OnTimedEvent is
        /// detached from the timer. The video player is paused and kept, while the audio player is
        /// released and nulled.
        /// </summary>
        private void ReleasePlayer(bool isOnResumeEvent = false)
        {
            try
            {
                if (isVideo)
                {
                    if (player != null)
                    {
                        player.OnPause();

                        // The element's pause flag picks between recording elapsed usage and
                        // posting the total. Only the total path also stops the video player.
                        if (mediaControlObj.IsPauseModeOn)
                        {
                            (((PrismApplication)Xamarin.Forms.Application.Current).Container.Resolve<IUsageTracking>()).Calculate();
                        }
                        else
                        {
                            (((PrismApplication)Xamarin.Forms.Application.Current).Container.Resolve<IUsageTracking>()).PostTotalUsage();
                            player.Stop();
                        }

                        if (!mediaControlObj.MediaEnded && !mediaControlObj.IsNextMediaPlay)
                        {
                            _playerPosition = player.CurrentTimeOffset;
                            MediaPlayerPageViewModelObj.CurrentSeekPosition = _playerPosition;
                            // The bookmark is sent only outside a resume event and while the view
                            // model is not in pause mode.
                            if (!isOnResumeEvent && !MediaPlayerPageViewModelObj.IsPauseModeOn)
                            {
                                MediaPlayerPageViewModelObj.SendBookmark();
                            }

                        }

                        if (timer != null)
                            timer.Elapsed -= OnTimedEvent;

                    }
                    // A forced generation-2 collection followed by a generation-1 collection runs
                    // after every video release, even when there was no player.
                    GC.Collect(2, GCCollectionMode.Forced);
                    GC.Collect(1);
                }
                else
                {
                    if (_player != null)
                    {
                        if (mediaControlObj.IsPauseModeOn)
                        {
                            (((PrismApplication)Xamarin.Forms.Application.Current).Container.Resolve<IUsageTracking>()).Calculate();
                        }
                        else
                        {
                            (((PrismApplication)Xamarin.Forms.Application.Current).Container.Resolve<IUsageTracking>()).PostTotalUsage();
                        }

                        // The audio position comes from CurrentPosition. Unlike the video path,
                        // the bookmark here is sent regardless of pause mode.
                        if (!mediaControlObj.MediaEnded && !mediaControlObj.IsNextMediaPlay)
                        {
                            _playerPosition = _player.CurrentPosition;
                            MediaPlayerPageViewModelObj.CurrentSeekPosition = _playerPosition;
                            MediaPlayerPageViewModelObj.SendBookmark();
                        }

                        // Nulling after Release makes PreparePlayerAudio build a new VideoPlayer
                        // the next time.
                        _player.Release();
                        _player = null;

                        if (timer != null)
                            timer.Elapsed -= OnTimedEvent;

                    }
                    GC.Collect(2, GCCollectionMode.Forced);
                    GC.Collect(1);
                }
            }
            catch (Exception ex)
            {
                AzureService.SendError(nameof(SecurePlayerRenderer), ex, new Dictionary<string, string>()
                {
                    { "Error", ex.Message }
                });
            }
        }

        /// <summary>
        /// Gets the active player ready at a start position and then starts the timer. For video
        /// the start position is the bookmark if above 0, otherwise the saved position if above 0,
        /// otherwise 0. For audio it attaches the listener to an existing player or creates one
        /// through PreparePlayerAudio, then hands the media controller the player's control.
        /// </summary>
        internal void PreparePlayer()
        {
            if (isVideo)
            {
                var url = mediaControlObj.MediaURL;
                var type = mediaControlObj.MediaType;
                TLPlayerParams param = null;

                // Only the MediaType "videoDRM" gets license parameters. Other types pass null
                // params to Prepare.
                if (type != null && type.Equals("videoDRM"))
                {
                    param = new TLPlayerParams();
                    var externalId = MediaPlayerPageViewModelObj.cataloge.ExternalID;
                    var internalId = MediaPlayerPageViewModelObj.cataloge.ID.ToString();
                    var masterId = MediaPlayerPageViewModelObj.cataloge.MasterID;
                    // An empty content provider id falls back to the catalogue's internal ID.
                    var contentProviderId = string.IsNullOrEmpty(MediaPlayerPageViewModelObj.cataloge.ContentProvidereId) ? MediaPlayerPageViewModelObj.cataloge.ID.ToString() : MediaPlayerPageViewModelObj.cataloge.ContentProvidereId;
                    // Milliseconds since the Unix epoch in UTC. A moment one second after the
                    // epoch would give "1000".
                    var epochnow = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
                    var epoch = epochnow.ToString();
                    // LicenseManagerUrl is followed by seven slash-separated segments: external
                    // id, master id, content provider id, a fixed token, the epoch, and two more
                    // fixed tokens.
                    param.WidevineLicenseUrl = string.Format(MediaPlayerPageViewModelObj.LicenseManagerUrl + "{0}/{1}/{2}/{3}/{4}/{5}/{6}", externalId, masterId, contentProviderId, "VOD", epoch, "ANDROIDSMARTPHONE", "ANDROIDMOBILE");
                    // The same session id is sent under both header names of the key request.
                    var cookie = ViewModels.BaseViewModel.AppContext.Id;
                    var widevineKeyProperties = new Dictionary<string, string>
                    {
                        { "AVS_COOKIE", cookie},
                        { "Cookie", cookie}
                    };
                    param.WidevineKeyRequestProperties = (IDictionary<string, string>)widevineKeyProperties;
                }
                else
                {
                    // Non-DRM manifests have the format qualifier dropped, so
                    // ".../manifest(format=mpd-time-csf)" becomes ".../manifest".
                    url = url.Replace("/manifest(format=mpd-time-csf)", "/manifest");
                }
                if (MediaPlayerPageViewModelObj.BookmarkValue > 0)
                {
                    // The video path leaves BookmarkValue unchanged, so later prepares keep
                    // starting from it until something else resets it.
                    int bookmark = (int)MediaPlayerPageViewModelObj.BookmarkValue;
                    player.Prepare(url, param, bookmark);
       
                }
                else if (_playerPosition > 0)
                {
                    player.Prepare(url, param, (int)_playerPosition);
                }
                else
                {
                    player.Prepare(url, param, 0);
                }
            }
            else
            {
                if (_player != null)
                {
                    _player.AddListener(this);
                }
                else
                {
                    PreparePlayerAudio(true);
                }

                // Marked before the controller is wired, so the next PreparePlayerAudio call runs
                // Prepare on this player.
                _playerNeedsPrepare = true;
                _mediaController.SetMediaPlayer(_player.PlayerControl);
                _mediaController.Enabled = true;
            }

            StartTimer();
        }

        /// <summary>
        /// Lazily builds the audio player when the URL has an audio extension. It seeks to the
        /// bookmark, or else to the saved position, runs Prepare once, attaches the surface, and
        /// either starts or holds playback according to playWhenReady. It returns without effect
        /// when no player exists and the URL is empty.
        /// </summary>
        internal void PreparePlayerAudio(bool playWhenReady)
        {
            if (_player == null)
            {
                if (mediaControlObj != null && !string.IsNullOrEmpty(mediaControlObj.MediaURL))
                {
                    var type = mediaControlObj.MediaType;
                    url = mediaControlObj.MediaURL;
                    urlExtension = System.IO.Path.GetExtension(url);

                    if (urlExtension.Equals(WAV) || urlExtension.Equals(MP3) || urlExtension.Equals(AAC))
                    {
                        _player = new VideoPlayer(GetRendererBuilderForAudio());
                    }

                    _player.AddListener(this);
                    _playerNeedsPrepare = true;

                    _mediaController.SetMediaPlayer(_player.PlayerControl);
                    _mediaController.Enabled = true;
                }
                else
                {
                    return;
                }
            }

            if (MediaPlayerPageViewModelObj.BookmarkValue > 0)
            {

                // The bookmark is consumed once. A bookmark of 30000 seeks to 30000 and is then
                // set to 0, so later prepares fall back to _playerPosition.
                _player.SeekTo(MediaPlayerPageViewModelObj.BookmarkValue);

                MediaPlayerPageViewModelObj.BookmarkValue = 0;

            }
            else
            {
                _player.SeekTo(_playerPosition);
            }

            // The seek is issued before Prepare so playback begins at that position.
            if (_playerNeedsPrepare)
            {
                _player.Prepare();
                _playerNeedsPrepare = false;
            }

            // The player renders to the SurfaceView that InitPlayer found in the audio layout.
            _player.Surface = _surfaceView.Holder.Surface;
            _player.PlayWhenReady = playWhenReady;

            (((PrismApplication)Xamarin.Forms.Application.Current).Container.Resolve<IUsageTracking>()).InitializeStartTime();
        }

        /// <summary>
        /// Creates the timer once and reuses it at a 200 ms interval, which is five position
        /// updates per second. Each call subscribes OnTimedEvent and enables the timer.
        /// </summary>
        private void StartTimer()
        {
            try
            {
                if (timer == null)
                {
                    timer = new System.Timers.Timer();
                }
                timer.Interval = 200;
                timer.Elapsed += OnTimedEvent;
                timer.Enabled = true;

            }
            catch (Exception ex)
            {
                AzureService.SendError(nameof(SecurePlayerRenderer), ex, new Dictionary<string, string>()
                {
                    { "Error", ex.Message }
                });
            }
        }

        /// <summary>
        /// System.Timers raises Elapsed on a pool thread, so the body is marshalled to the main
        /// thread before it touches bindable properties. Only the video path also updates
        /// _playerPosition. The audio path reads CurrentPosition directly where it needs it.
        /// </summary>
        private void OnTimedEvent(Object sender, ElapsedEventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
            try
            {
                if (isVideo)
                {
                    if (player != null)
                    {
                        MediaPlayerPageViewModelObj.CurrentSeekPosition = player.CurrentTimeOffset;
                        mediaControlObj.MediaCurrentSeekValue = player.CurrentTimeOffset;
                        _playerPosition = player.CurrentTimeOffset;
                    }
                }
                else
                {
                    if (_player != null)
                    {
                        MediaPlayerPageViewModelObj.CurrentSeekPosition = _player.CurrentPosition;
                        mediaControlObj.MediaCurrentSeekValue = _player.CurrentPosition;
                    }
                }
            }
            catch (Exception ex)
            {
                AzureService.SendError(nameof(SecurePlayerRenderer), ex, new Dictionary<string, string>()
                {
                    { "Error", ex.Message }
                });
            }
            });
        }

        /// <summary>
        /// ITLPlayerEvents callback that takes no action here.
        /// </summary>
        public void OnAudioReady(IList<string> p0)
        {
        }

        /// <summary>
        /// Reports the player error together with the asset ID of the current catalogue item.
        /// </summary>
        public void OnError(TLErrorsLib p0)
        {
            AzureService.SendError(nameof(SecurePlayerRenderer), new Exception("SecurePlayerRenderer error" + p0.ToString()), new Dictionary<string, string>()
            {
                {"Method", "OnError"},
                {"Error", p0.ToString()},
                {"AssetId", MediaPlayerPageViewModelObj.cataloge.ID.ToString()}
            });
        }

        public void OnProgressChanged()
        {
        }

        public void OnResolutionsParsed(IList<string> p0)
        {
        }

        public void OnSecondScreenEvent(int p0, int p1)
        {
        }

        /// <summary>
        /// Matches the video player status by its Name string. Buffering shows the busy indicator,
        /// ready hides it and sets the slider maximum from Duration, and the end state resets the
        /// controls.
        /// </summary>
        public void OnStatusChanged(TLPlayerManager.TLPlayerStatus p0)
        {
            try
            {
                switch (p0.Name())
                {
                    case "STATE_BUFFERING":
                        MediaPlayerPageViewModelObj.IsRunning = true;
                        break;
                    case "STATE_ENDEND":
                        ResetMediaPlayer();
                        break;
                    case "STATE_READY":
                        MediaPlayerPageViewModelObj.IsRunning = false;
                        mediaControlObj.MediaMaxSeekValue = player.Duration;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                AzureService.SendError(nameof(SecurePlayerRenderer), ex, new Dictionary<string, string>()
                {
                    { "Error", ex.Message },
                    {"Method", "OnStatusChanged"},
                    {"Status", p0.ToString()},
                    {"AssetId", MediaPlayerPageViewModelObj.cataloge.ID.ToString()},
                });
            }
        }

        public void OnSubtitlesReady(IList<string> p0)
        {
        }
        #endregion

        #region Audio Player

        /// <summary>
        /// Builds an extractor-based renderer for the current url field with an ExoPlayer user
        /// agent, so url must be set before this is called.
        /// </summary>
        private VideoPlayer.IRendererBuilder GetRendererBuilderForAudio()
        {
            var userAgent = ExoPlayerUtil.GetUserAgent(Android.App.Application.Context, "ExoPlayer");
            return new ExtractorRendererBuilder(Android.App.Application.Context, userAgent, Android.Net.Uri.Parse(url));
        }

        /// <summary>
        /// When audio output capabilities change, the audio player is released and built again with
        /// its Backgrounded flag carried over. ReleasePlayer nulls _player and PreparePlayer
        /// recreates it through PreparePlayerAudio(true).
        /// </summary>
        public void OnAudioCapabilitiesChanged(AudioCapabilities p0)
        {
            if (_player == null)
            {
                return;
            }

            bool _backgrounded = _player.Backgrounded;
            bool _playWhenReady = _player.PlayWhenReady;

            ReleasePlayer(false);
            PreparePlayer();
            _player.Backgrounded = _backgrounded;
        }

        /// <summary>
        /// Maps the audio player's numeric playback states as the labels in the switch give them. 3
        /// (buffering) shows the busy indicator, 4 (ready) sets the slider maximum and hides it,
        /// and 5 (ended) resets the controls.
        /// </summary>
        public void OnStateChanged(bool playWhenReady, int playbackState)
        {
            string text = "playWhenReady=" + playWhenReady + ", playbackState=";
            switch (playbackState)
            {
                case 3:
                    text += "buffering";
                    MediaPlayerPageViewModelObj.IsRunning = true;
                    break;
                case 5:
                    text += "ended";
                    ResetMediaPlayer();
                    break;
                case 1:
                    text += "idle";
                    break;
                case 2:
                    text += "preparing";
                    break;
                case 4:
                    text += "ready";
                    if (_player != null)
                        mediaControlObj.MediaMaxSeekValue = _player.Duration;
                  
                    MediaPlayerPageViewModelObj.IsRunning = false;
                    break;
                default:
                    text += "unknown";
                    break;
            }
        }

        /// <summary>
        /// Shared end-of-media path for both players. It shows the end-state controls, stops the
        /// position timer, turns play mode off and marks the element as ended, which stops later
        /// slider changes from seeking.
        /// </summary>
        private void ResetMediaPlayer()
        {
            try
            {
                SetPlayerControlsOnMediaEnd();
                if (timer != null)
                    timer.Stop();
                MediaPlayerPageViewModelObj.IsPlayModeOn = false;
                mediaControlObj.MediaEnded = true;

            }
            catch (Exception ex)
            {
                AzureService.SendError(nameof(SecurePlayerRenderer), ex, new Dictionary<string, string>()
                {
                    { "Error", ex.Message }
                });
            }
        }

        public void SetPlayerControlsOnMediaEnd()
        {
            // The next-episode grid is shown only when the view model already marks the next
            // episode as visible.
            MediaPlayerPageViewModelObj.SetGridControlsVisibility(true);
            MediaPlayerPageViewModelObj.IsPauseButtonVisible = false;
            MediaPlayerPageViewModelObj.IsPlayButtonVisible = true;
            if (MediaPlayerPageViewModelObj.IsNextEpisodeVisible)
            {
                MediaPlayerPageViewModelObj.GridNextEpisodeVisibility = true;
            }
        }

        /// <summary>
        /// Player exception callback; no action is taken here.
        /// </summary>
        public void OnError(Java.Lang.Exception e)
        {
        }

        public void OnVideoSizeChanged(int width, int height, int unappliedRotationDegrees, float pixelWidthHeightRatio)
        {
        }

        public void SurfaceChanged(ISurfaceHolder holder, [Android.Runtime.GeneratedEnum] Format format, int width, int height)
        {
        }

        /// <summary>
        /// When the audio surface is created again, the player is prepared only if playback was
        /// running, so a paused player stays idle.
        /// </summary>
        public void SurfaceCreated(ISurfaceHolder holder)
        {
            if (_isPlayerPlayning)
            {
                PreparePlayer();
            }
        }

        /// <summary>
        /// Destroying the surface has the same effect as the audio branch of ReleasePlayer: usage
        /// is reported, the position and bookmark are saved, the player is released and nulled, and
        /// the timer handler is detached.
        /// </summary>
        public void SurfaceDestroyed(ISurfaceHolder holder)
        {
            try
            {
                if (_player != null)
                {
                    if (mediaControlObj.IsPauseModeOn)
                    {
                        (((PrismApplication)Xamarin.Forms.Application.Current).Container.Resolve<IUsageTracking>()).Calculate();
                    }
                    else
                    {
                        (((PrismApplication)Xamarin.Forms.Application.Current).Container.Resolve<IUsageTracking>()).PostTotalUsage();
                    }

                    if (!mediaControlObj.MediaEnded && !mediaControlObj.IsNextMediaPlay)
                    {
                        _playerPosition = _player.CurrentPosition;
                        MediaPlayerPageViewModelObj.CurrentSeekPosition = _playerPosition;
                        MediaPlayerPageViewModelObj.SendBookmark();
                    }

                    _player.Release();
                    _player = null;

                    if (timer != null)
                        timer.Elapsed -= OnTimedEvent;
                }
                GC.Collect(2, GCCollectionMode.Forced);
                GC.Collect(1);
            }
            catch (Exception ex)
            {
                AzureService.SendError(nameof(SecurePlayerRenderer), ex, new Dictionary<string, string>()
                {
                    { "Error", ex.Message }
                });
            }
        }
        #endregion

        /// <summary>
        /// Releases the active player through ReleasePlayer first, while mediaControlObj and the
        /// view model are still set, then disposes each native object and clears its field. It also
        /// unregisters the audio receiver and unsubscribes the "Play" and "Pause" messages.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            ReleasePlayer();

            if (disposing)
            {
                if (timer != null)
                    timer.Elapsed -= OnTimedEvent;
            }

            if (player != null)
            {
                player.Dispose();
                player = null;
            }

            if (_player != null)
            {
                _player.Dispose();
                _player = null;
            }

            if (_mediaController != null)
            {
                _mediaController.Dispose();
                _mediaController = null;
            }

            if (_shutterView != null)
            {
                _shutterView.Dispose();
                _shutterView = null;
            }

            if (_surfaceView != null)
            {
                _surfaceView.Dispose();
                _surfaceView = null;
            }

            if (playerView != null)
            {


                playerView.Dispose();
                playerView = null;
            }

            if (timer != null)
            {
                timer.Elapsed -= OnTimedEvent;
                timer.Dispose();
                timer = null;
            }

            if (_audioCapabilitiesReceiver != null)
            {
                _audioCapabilitiesReceiver.Unregister();
                _audioCapabilitiesReceiver = null;
            }

            MessagingCenter.Unsubscribe<MainActivity>(this, "Play");
            MessagingCenter.Unsubscribe<MainActivity>(this, "Pause");

            // These are cleared last because ReleasePlayer above reads both of them.
            MediaPlayerPageViewModelObj = null;
            mediaControlObj = null;
        }

        /// <summary>
        /// Frees the objects of the player kind that isVideo does not select. Switching to video
        /// disposes the audio player, media controller, shutter and surface views, and switching to
        /// audio disposes the TLPlayerManager.
        /// </summary>
        private void DisposeIfChange()
        {
            if (isVideo)
            {
                if (_player != null)
                {
                    _player.Dispose();
                    _player = null;
                }

                if (_mediaController != null)
                {
                    _mediaController.Dispose();
                    _mediaController = null;
                }

                if (_shutterView != null)
                {
                    _shutterView.Dispose();
                    _shutterView = null;
                }

                if (_surfaceView != null)
                {
                    _surfaceView.Dispose();
                    _surfaceView = null;
                }
            }
            else
            {
                if (player != null)
                {
                    player.Dispose();
                    player = null;
                }
            }
        }
    }
}
