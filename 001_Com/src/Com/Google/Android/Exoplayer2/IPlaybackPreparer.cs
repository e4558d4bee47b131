/*
 * Binds a Java interface with one method that asks its implementer to prepare playback. The
 * Register attributes tie the interface and the method to their Java names and their invoker
 * handlers.
 */
namespace Com.Google.Android.Exoplayer2
{
    using System;
    using global::Android.Runtime;

    /// <summary>
    ///  Interface for media source holders.
    /// </summary>
    [Register("com/google/android/exoplayer2/PlaybackPreparer", "", "Com.Google.Android.Exoplayer2.IPlaybackPreparerInvoker")]
    public interface IPlaybackPreparer : IJavaObject, IDisposable
    {
        /// <summary>
        /// The "()V" signature means the method takes no arguments and returns nothing.
        /// </summary>
        [Register("preparePlayback", "()V", "GetPreparePlaybackHandler:Com.Google.Android.Exoplayer2.IPlaybackPreparerInvoker, SecurePlayerLib")]
        void PreparePlayback();
    }
}
