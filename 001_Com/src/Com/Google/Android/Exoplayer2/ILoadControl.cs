namespace Com.Google.Android.Exoplayer2
{
    using System;
    using global::Android.Runtime;
    using Com.Google.Android.Exoplayer2.Source;
    using Com.Google.Android.Exoplayer2.Trackselection;
    using Com.Google.Android.Exoplayer2.Upstream;

    /// <summary>
    /// Controls buffering of media.
    /// </summary>
    [Register("com/google/android/exoplayer2/LoadControl", "", "Com.Google.Android.Exoplayer2.ILoadControlInvoker")]
    public interface ILoadControl : IJavaObject, IDisposable
    {
        /// <summary>
        /// Returns the <see cref="IAllocator"/> used to obtain media buffer allocations
        /// </summary>
        IAllocator Allocator { [Register("getAllocator", "()Lcom/google/android/exoplayer2/upstream/Allocator;", "GetGetAllocatorHandler:Com.Google.Android.Exoplayer2.ILoadControlInvoker, SecurePlayerLib")] get; }

        /// <summary>
        /// Returns the duration of media to retain in the back buffer for use when seeking backwards.
        /// Back-buffered media that exceeds this duration will be evicted and its allocations released.
        /// </summary>
        long BackBufferDurationUs { [Register("getBackBufferDurationUs", "()J", "GetGetBackBufferDurationUsHandler:Com.Google.Android.Exoplayer2.ILoadControlInvoker, SecurePlayerLib")] get; }

        /// <summary>
        /// Called with no arguments, so the control learns only that preparation happened;
        /// buffering state kept from an earlier prepare is not handed over and must be managed by
        /// the implementation itself.
        /// </summary>
        [Register("onPrepared", "()V", "GetOnPreparedHandler:Com.Google.Android.Exoplayer2.ILoadControlInvoker, SecurePlayerLib")]
        void OnPrepared();

        /// <summary>
        /// Called when the player is released; after this the control receives no further calls for
        /// that player, so it is the last point to give back allocations held by the
        /// implementation.
        /// </summary>
        [Register("onReleased", "()V", "GetOnReleasedHandler:Com.Google.Android.Exoplayer2.ILoadControlInvoker, SecurePlayerLib")]
        void OnReleased();

        /// <summary>
        /// Called when the player stops; unlike release, the player can be prepared again, so an
        /// implementation may receive this before a later OnPrepared on the same instance.
        /// </summary>
        [Register("onStopped", "()V", "GetOnStoppedHandler:Com.Google.Android.Exoplayer2.ILoadControlInvoker, SecurePlayerLib")]
        void OnStopped();

        /// <summary>
        /// Informs the control that new tracks have been selected.
        /// </summary>
        /// <param name="renderers">The renders for which the track was selected.</param>
        /// <param name="trackGroups">The <see cref="TrackGroupArray"/> from which the tracks originate.</param>
        /// <param name="trackSelections">The <see cref="TrackSelectionArray"/> that define the selected tracks.</param>
        [Register("onTracksSelected", "([Lcom/google/android/exoplayer2/Renderer;Lcom/google/android/exoplayer2/source/TrackGroupArray;Lcom/google/android/exoplayer2/trackselection/TrackSelectionArray;)V", "GetOnTracksSelected_arrayLcom_google_android_exoplayer2_Renderer_Lcom_google_android_exoplayer2_source_TrackGroupArray_Lcom_google_android_exoplayer2_trackselection_TrackSelectionArray_Handler:Com.Google.Android.Exoplayer2.ILoadControlInvoker, SecurePlayerLib")]
        void OnTracksSelected(IRenderer[] renderers, TrackGroupArray trackGroups, TrackSelectionArray trackSelections);

        /// <summary>
        /// Returns whether to retain media as a keyframe in the back-buffer when seeking backwards.
        /// When true, it's possible to seek to a location before the back-buffer's first keyframe.
        /// </summary>
        [Register("retainBackBufferFromKeyframe", "()Z", "GetRetainBackBufferFromKeyframeHandler:Com.Google.Android.Exoplayer2.ILoadControlInvoker, SecurePlayerLib")]
        bool RetainBackBufferFromKeyframe();

        /// <summary>
        /// Returns whether the loading should continue.
        /// </summary>
        /// <param name="bufferToDuration">The duration of media currently buffered from the current playback position.</param>
        /// <param name="playbackSpeed">The current factor by which playback is sped up.</param>
        /// <returns>Whether the loading should continue.</returns>
        [Register("shouldContinueLoading", "(JF)Z", "GetShouldContinueLoading_JFHandler:Com.Google.Android.Exoplayer2.ILoadControlInvoker, SecurePlayerLib")]
        bool ShouldContinueLoading(long bufferToDuration, float playbackSpeed);

        /// <summary>
        /// Returns whether playback should start.
        /// </summary>
        /// <param name="bufferToDuration">The duration of media currently buffered from the current playback position.</param>
        /// <param name="playbackSpeed">The current factor by which playback is sped up.</param>
        /// <param name="rebuffering">Whether the playback is currently rebuffering.</param>
        [Register("shouldStartPlayback", "(JFZ)Z", "GetShouldStartPlayback_JFZHandler:Com.Google.Android.Exoplayer2.ILoadControlInvoker, SecurePlayerLib")]
        bool ShouldStartPlayback(long bufferToDuration, float playbackSpeed, bool rebuffering);
    }
}
