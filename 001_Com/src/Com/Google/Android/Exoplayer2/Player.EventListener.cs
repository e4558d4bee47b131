namespace Com.Google.Android.Exoplayer2
{
    using System;
    using global::Android.Runtime;
    using Com.Google.Android.Exoplayer2.Source;
    using Com.Google.Android.Exoplayer2.Trackselection;
    using Java.Lang;

    /// <summary>
    /// A listener for changes to a <see cref="IPlayer"/>.
    /// </summary>
    [Register("com/google/android/exoplayer2/Player$EventListener", "", "Com.Google.Android.Exoplayer2.IPlayerEventListenerInvoker")]
    public interface IPlayerEventListener : IJavaObject, IDisposable
    {
        /// <summary>
        /// Called when the value of <see cref="IPlayer.IsLoading"/> changes.
        /// </summary>
        /// <param name="isLoading">Whether the source is currently being loaded.</param>
        [Register("onLoadingChanged", "(Z)V", "GetOnLoadingChanged_ZHandler:Com.Google.Android.Exoplayer2.IPlayerEventListenerInvoker, SecurePlayerLib")]
        void OnLoadingChanged(bool isLoading);

        /// <summary>
        /// Called when the current playback parameters change. The playback parameters may change due to a call to <see cref="IPlayer.PlaybackParameters"/>, or the player itself may change them (for example, if audio playback switches to passthrough mode, where speed adjustment is no longer possible).
        /// </summary>
        /// <param name="playbackParameters">The playback parameters.</param>
        [Register("onPlaybackParametersChanged", "(Lcom/google/android/exoplayer2/PlaybackParameters;)V", "GetOnPlaybackParametersChanged_Lcom_google_android_exoplayer2_PlaybackParameters_Handler:Com.Google.Android.Exoplayer2.IPlayerEventListenerInvoker, SecurePlayerLib")]
        void OnPlaybackParametersChanged(PlaybackParameters playbackParameters);

        /// <summary>
        /// Called when an error occurs. The playback state will transition to idle immediately after this method is called. The player instance can still be used, and <see cref="IPlayer.Release"/> must still be called on the player should it no longer be required.
        /// </summary>
        /// <param name="error">The error.</param>
        [Register("onPlayerError", "(Lcom/google/android/exoplayer2/ExoPlaybackException;)V", "GetOnPlayerError_Lcom_google_android_exoplayer2_ExoPlaybackException_Handler:Com.Google.Android.Exoplayer2.IPlayerEventListenerInvoker, SecurePlayerLib")]
        void OnPlayerError(ExoPlaybackException error);

        /// <summary>
        /// Called when the value of <see cref="IPlayer.PlayWhenReady"/> or the value of <see cref="IPlayer.PlaybackState"/> changes.
        /// </summary>
        /// <param name="playWhenReady">Whether playback should proceed when ready.</param>
        /// <param name="playbackState">One of the buffering, ended, idle and ready state constants.</param>
        [Register("onPlayerStateChanged", "(ZI)V", "GetOnPlayerStateChanged_ZIHandler:Com.Google.Android.Exoplayer2.IPlayerEventListenerInvoker, SecurePlayerLib")]
        void OnPlayerStateChanged(bool playWhenReady, int playbackState);

        /// <summary>
        /// Called when a position discontinuity occurs without a change to the timeline. A position discontinuity occurs when the current window or period index changes (for example, because the player transitioned to playing the next video in a playlist), when playback jumps within the period currently being played (for example, when the player was buffering and then jumped ahead to catch up), or when the player was waiting to enter the next period for playback.
        /// Not called when the timeline changes as a result of a source update (for example, because the manifest has been updated, or because the player has transitioned from using one source to another).
        /// </summary>
        /// <param name="reason">The discontinuity reason for this change.</param>
        [Register("onPositionDiscontinuity", "(I)V", "GetOnPositionDiscontinuity_IHandler:Com.Google.Android.Exoplayer2.IPlayerEventListenerInvoker, SecurePlayerLib")]
        void OnPositionDiscontinuity(int reason);

        /// <summary>
        /// Called when the value of <see cref="IPlayer.RepeatMode"/> changes.
        /// </summary>
        /// <param name="repeatMode">The repeat mode used for playback.</param>
        [Register("onRepeatModeChanged", "(I)V", "GetOnRepeatModeChanged_IHandler:Com.Google.Android.Exoplayer2.IPlayerEventListenerInvoker, SecurePlayerLib")]
        void OnRepeatModeChanged(int repeatMode);

        /// <summary>
        /// Called when all pending seek requests have been processed by the player. This is guaranteed
        /// to happen after any necessary changes to the player state were reported to <see cref="OnPlayerStateChanged"/>.
        /// </summary>
        [Register("onSeekProcessed", "()V", "GetOnSeekProcessedHandler:Com.Google.Android.Exoplayer2.IPlayerEventListenerInvoker, SecurePlayerLib")]
        void OnSeekProcessed();

        /// <summary>
        /// Called when the value of <see cref="IPlayer.ShuffleModeEnabled"/> changes.
        /// </summary>
        /// <param name="shuffleModeEnabled">Whether shuffling of windows is enabled.</param>
        [Register("onShuffleModeEnabledChanged", "(Z)V", "GetOnShuffleModeEnabledChanged_ZHandler:Com.Google.Android.Exoplayer2.IPlayerEventListenerInvoker, SecurePlayerLib")]
        void OnShuffleModeEnabledChanged(bool shuffleModeEnabled);

        /// <summary>
        /// Called when the timeline has been refreshed.
        /// Note that if the timeline has changed then a position discontinuity may also have occurred.
        /// The current playback position may have changed if the position discontinuity was to a new window in the new timeline.
        /// </summary>
        /// <param name="timeline">The latest timeline. Never null, but may be empty.</param>
        /// <param name="manifest">The latest manifest. May be null.</param>
        /// <param name="reason">The reason that caused the timeline change.</param>
        [Register("onTimelineChanged", "(Lcom/google/android/exoplayer2/Timeline;Ljava/lang/Object;I)V", "GetOnTimelineChanged_Lcom_google_android_exoplayer2_Timeline_Ljava_lang_Object_IHandler:Com.Google.Android.Exoplayer2.IPlayerEventListenerInvoker, SecurePlayerLib")]
        void OnTimelineChanged(Timeline timeline, Java.Lang.Object manifest, int reason);

        /// <summary>
        /// Called when the current track selection has changed.
        /// </summary>
        /// <param name="trackGroups">The available track groups.</param>
        /// <param name="trackSelections">The current track selections for each renderer.</param>
        [Register("onTracksChanged", "(Lcom/google/android/exoplayer2/source/TrackGroupArray;Lcom/google/android/exoplayer2/trackselection/TrackSelectionArray;)V", "GetOnTracksChanged_Lcom_google_android_exoplayer2_source_TrackGroupArray_Lcom_google_android_exoplayer2_trackselection_TrackSelectionArray_Handler:Com.Google.Android.Exoplayer2.IPlayerEventListenerInvoker, SecurePlayerLib")]
        void OnTracksChanged(TrackGroupArray trackGroups, TrackSelectionArray trackSelections);
    }
}
