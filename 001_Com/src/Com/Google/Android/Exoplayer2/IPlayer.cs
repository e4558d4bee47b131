namespace Com.Google.Android.Exoplayer2
{
    using System;
    using global::Android.Content;
    using global::Android.Runtime;
    using Com.Google.Android.Exoplayer2.Source;
    using Com.Google.Android.Exoplayer2.Text;
    using Com.Google.Android.Exoplayer2.Trackselection;
    using Java.Lang;

    /// <summary>
    /// A media player interface defining basic playback controls and listener management.
    /// Methods should be called on the application event thread. This is typically the "main" thread of the process.
    /// </summary>
    [Register("com/google/android/exoplayer2/Player", "", "Com.Google.Android.Exoplayer2.IPlayerInvoker")]
    public interface IPlayer : IJavaObject, IDisposable
    {
        /// <summary>
        /// Returns an estimate of the percentage in the current content window or ad up to which data is buffered, or 0 if no estimate is available.
        /// </summary>
        int BufferedPercentage { [Register("getBufferedPercentage", "()I", "GetGetBufferedPercentageHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")] get; }

        /// <summary>
        /// Returns an estimate of the position in the current content window or ad up to which data is buffered, in milliseconds.
        /// </summary>
        long BufferedPosition { [Register("getBufferedPosition", "()J", "GetGetBufferedPositionHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")] get; }

        /// <summary>
        /// If <see cref="IsPlayingAd"/> returns true, returns the playback position relative to the start of the enclosing content window.
        /// If <see cref="IsPlayingAd"/> returns false, returns the same value as <see cref="CurrentPosition"/>.
        /// </summary>
        long ContentPosition { [Register("getContentPosition", "()J", "GetGetContentPositionHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")] get; }

        /// <summary>
        /// If <see cref="IsPlayingAd"/> returns true, returns the index of the ad group that the current ad playback position belongs to.
        /// If <see cref="IsPlayingAd"/> returns false, returns <see cref="C.INDEX_UNSET"/>.
        /// </summary>
        int CurrentAdGroupIndex { [Register("getCurrentAdGroupIndex", "()I", "GetGetCurrentAdGroupIndexHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")] get; }

        /// <summary>
        /// If <see cref="IsPlayingAd"/> returns true, returns the index of the ad in its ad group that the current ad playback position belongs to.
        /// If <see cref="IsPlayingAd"/> returns false, returns <see cref="C.INDEX_UNSET"/>.
        /// </summary>
        int CurrentAdIndexInAdGroup { [Register("getCurrentAdIndexInAdGroup", "()I", "GetGetCurrentAdIndexInAdGroupHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")] get; }

        /// <summary>
        /// Returns the current manifest.
        /// The type depends on the type of media being played. May be null.
        /// </summary>
        Java.Lang.Object CurrentManifest { [Register("getCurrentManifest", "()Ljava/lang/Object;", "GetGetCurrentManifestHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")] get; }

        /// <summary>
        /// Returns the index of the period currently being played.
        /// </summary>
        int CurrentPeriodIndex { [Register("getCurrentPeriodIndex", "()I", "GetGetCurrentPeriodIndexHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")] get; }

        /// <summary>
        /// Returns the current playback position in milliseconds.
        /// </summary>
        long CurrentPosition { [Register("getCurrentPosition", "()J", "GetGetCurrentPositionHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")] get; }

        /// <summary>
        /// Get the currently timeline.
        /// May be empty if the data passed to the player preparation methods do not exhibit a timeline.
        /// </summary>
        Timeline CurrentTimeline { [Register("getCurrentTimeline", "()Lcom/google/android/exoplayer2/Timeline;", "GetGetCurrentTimelineHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")] get; }

        /// <summary>
        /// Gets the available track groups.
        /// </summary>
        TrackGroupArray CurrentTrackGroups { [Register("getCurrentTrackGroups", "()Lcom/google/android/exoplayer2/source/TrackGroupArray;", "GetGetCurrentTrackGroupsHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")] get; }

        /// <summary>
        /// Returns the current <see cref="TrackGroupArray"/> selections.
        /// </summary>
        TrackSelectionArray CurrentTrackSelections { [Register("getCurrentTrackSelections", "()Lcom/google/android/exoplayer2/trackselection/TrackSelectionArray;", "GetGetCurrentTrackSelectionsHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")] get; }

        /// <summary>
        /// Returns the index of the current <see cref="Timeline.IWindow"/> in <see cref="CurrentTimeline"/>, or the prospective window index if the timeline is not yet known and empty.
        /// </summary>
        int CurrentWindowIndex { [Register("getCurrentWindowIndex", "()I", "GetGetCurrentWindowIndexHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")] get; }

        /// <summary>
        /// Returns the duration of the current content window or ad in milliseconds, or <see cref="C.TIME_UNSET"/> if the duration is not known.
        /// </summary>
        long Duration { [Register("getDuration", "()J", "GetGetDurationHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")] get; }

        /// <summary>
        /// Returns whether the current window is dynamic, or false if the <see cref="CurrentTimeline"/> is empty.
        /// </summary>
        bool IsCurrentWindowDynamic { [Register("isCurrentWindowDynamic", "()Z", "GetIsCurrentWindowDynamicHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")] get; }

        /// <summary>
        /// Returns whether the current window is seekable, or false if the <see cref="CurrentTimeline"/> is empty.
        /// </summary>
        bool IsCurrentWindowSeekable { [Register("isCurrentWindowSeekable", "()Z", "GetIsCurrentWindowSeekableHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")] get; }

        /// <summary>
        /// Whether the player is currently loading the source.
        /// </summary>
        bool IsLoading { [Register("isLoading", "()Z", "GetIsLoadingHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")] get; }

        /// <summary>
        /// Returns whether the player is currently playing an ad.
        /// </summary>
        bool IsPlayingAd { [Register("isPlayingAd", "()Z", "GetIsPlayingAdHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")] get; }

        /// <summary>
        /// Returns the index of the <see cref="Timeline.IWindow"/> to be played next, or <see cref="C.INDEX_UNSET"/> if <see cref="CurrentTimeline"/> is empty or <see cref="RepeatMode"/>.OFF is set and the current window is the last window.
        /// </summary>
        int NextWindowIndex { [Register("getNextWindowIndex", "()I", "GetGetNextWindowIndexHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")] get; }

        /// <summary>
        /// Whether playback should proceed when the player is ready.
        /// </summary>
        bool PlayWhenReady { [Register("getPlayWhenReady", "()Z", "GetGetPlayWhenReadyHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")] get; [Register("setPlayWhenReady", "(Z)V", "GetSetPlayWhenReady_ZHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")]set; }

        /// <summary>
        /// Returns the currently active playback parameters.
        /// </summary>
        PlaybackParameters PlaybackParameters { [Register("getPlaybackParameters", "()Lcom/google/android/exoplayer2/PlaybackParameters;", "GetGetPlaybackParametersHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")] get; [Register("setPlaybackParameters", "(Lcom/google/android/exoplayer2/PlaybackParameters;)V", "GetSetPlaybackParameters_Lcom_google_android_exoplayer2_PlaybackParameters_Handler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")]set; }

        /// <summary>
        /// Returns the current playback state of the player.
        /// This is one of the idle, buffering, ready or ended states.
        /// </summary>
        int PlaybackState { [Register("getPlaybackState", "()I", "GetGetPlaybackStateHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")] get; }

        /// <summary>
        /// Returns the index of the <see cref="Timeline.IWindow"/> to be played before the current one, or <see cref="C.INDEX_UNSET"/> if <see cref="CurrentTimeline"/> is empty or <see cref="RepeatMode"/>.OFF is set and the current window is the first window.
        /// </summary>
        int PreviousWindowIndex { [Register("getPreviousWindowIndex", "()I", "GetGetPreviousWindowIndexHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")] get; }

        /// <summary>
        /// Returns the number of renderers.
        /// </summary>
        int RendererCount { [Register("getRendererCount", "()I", "GetGetRendererCountHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")] get; }

        /// <summary>
        /// Returns the current <see cref="RepeatMode"/> used for playback.
        /// </summary>
        int RepeatMode { [Register("getRepeatMode", "()I", "GetGetRepeatModeHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")] get; [Register("setRepeatMode", "(I)V", "GetSetRepeatMode_IHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")]set; }

        /// <summary>
        /// Returns whether shuffling of windows is enabled.
        /// </summary>
        bool ShuffleModeEnabled { [Register("getShuffleModeEnabled", "()Z", "GetGetShuffleModeEnabledHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")] get; [Register("setShuffleModeEnabled", "(Z)V", "GetSetShuffleModeEnabled_ZHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")]set; }

        /// <summary>
        /// Returns the <see cref="TextComponent"/> to which captions should be rendered, or null if these captions should be handled by the video component.
        /// </summary>
        IPlayerTextComponent TextComponent { [Register("getTextComponent", "()Lcom/google/android/exoplayer2/Player$TextComponent;", "GetGetTextComponentHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")] get; }

        /// <summary>
        /// Returns the video component, or null if video is not handled.
        /// </summary>
        IPlayerVideoComponent VideoComponent { [Register("getVideoComponent", "()Lcom/google/android/exoplayer2/Player$VideoComponent;", "GetGetVideoComponentHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")] get; }

        /// <summary>
        /// Register a listener to receive events from the player.
        /// </summary>
        /// <param name="listener">The listener to register.</param>
        [Register("addListener", "(Lcom/google/android/exoplayer2/Player$EventListener;)V", "GetAddListener_Lcom_google_android_exoplayer2_Player_EventListener_Handler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")]
        void AddListener(IPlayerEventListener listener);

        /// <summary>
        /// Returns the type of the renderer at a specified index.
        /// </summary>
        /// <param name="index">The index of the renderer.</param>
        /// <returns>One of <see cref="C.TRACK_TYPE_DEFAULT"/>, <see cref="C.TRACK_TYPE_AUDIO"/>, <see cref="C.TRACK_TYPE_VIDEO"/>, <see cref="C.TRACK_TYPE_TEXT"/>, <see cref="C.TRACK_TYPE_METADATA"/> or <see cref="C.TRACK_TYPE_CAMERA_MOTION"/>.</returns>
        [Register("getRendererType", "(I)I", "GetGetRendererType_IHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")]
        int GetRendererType(int index);

        /// <summary>
        /// Releases the player.
        /// </summary>
        /// <remarks>
        /// This method must be called when the player is no longer required.
        /// The player must not be used after calling this method.
        /// </remarks>
        [Register("release", "()V", "GetReleaseHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")]
        void Release();

        /// <summary>
        /// Unregister a listener registered through <see cref="AddListener"/>. The listener will no longer receive events from the player.
        /// </summary>
        /// <param name="listener">The listener to unregister.</param>
        [Register("removeListener", "(Lcom/google/android/exoplayer2/Player$EventListener;)V", "GetRemoveListener_Lcom_google_android_exoplayer2_Player_EventListener_Handler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")]
        void RemoveListener(IPlayerEventListener listener);

        /// <summary>
        /// Seeks to a position specified in milliseconds in the specified window.
        /// </summary>
        /// <param name="windowIndex">The index of the window.</param>
        /// <param name="positionMs">The seek position in the specified window, or <see cref="C.TIME_UNSET"/> to seek to the window's default position.</param>
        [Register("seekTo", "(IJ)V", "GetSeekTo_IJHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")]
        void SeekTo(int windowIndex, long positionMs);

        /// <summary>
        /// Seeks to a position specified in milliseconds in the current window.
        /// </summary>
        /// <param name="positionMs">The seek position in the current window.</param>
        [Register("seekTo", "(J)V", "GetSeekTo_JHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")]
        void SeekTo(long positionMs);

        /// <summary>
        /// Seeks to the default position of the current window.
        /// </summary>
        [Register("seekToDefaultPosition", "()V", "GetSeekToDefaultPositionHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")]
        void SeekToDefaultPosition();

        /// <summary>
        /// Same as <see cref="SeekToDefaultPosition()"/> except seeks to the default position of the specified window.
        /// </summary>
        /// <param name="windowIndex">The index of the window whose default position should be seeked to.</param>
        [Register("seekToDefaultPosition", "(I)V", "GetSeekToDefaultPosition_IHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")]
        void SeekToDefaultPosition(int windowIndex);

        /// <summary>
        /// Stops playback without resetting the player. Use this method only when reusing the player.
        /// To stop playback, release the player instead. This method does nothing if the player is already stopped.
        /// </summary>
        [Register("stop", "()V", "GetStopHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")]
        void Stop();

        /// <summary>
        /// Stops playback. Optionally, the player's state can be reset. Use <see cref="Stop()"/> or this method only when reusing the player.
        /// To stop playback and release the player, use <see cref="Release"/> instead. This method does nothing if the player is already stopped.
        /// </summary>
        /// <param name="reset">Whether the player's state should be reset, including resetting the current position to the start of the default window in the timeline.</param>
        [Register("stop", "(Z)V", "GetStop_ZHandler:Com.Google.Android.Exoplayer2.IPlayerInvoker, SecurePlayerLib")]
        void Stop(bool reset);
    }
}
