/*
 * Declares the C# view of the Java ExoPlayer interface, which extends IPlayer with a playback
 * Looper, message creation and sending, media source preparation and seek parameters; each member
 * is tied to its Java method by JNI name and signature.
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2
{
    [global::Android.Runtime.Register ("com/google/android/exoplayer2/ExoPlayer", "", "Com.Google.Android.Exoplayer2.IExoPlayerInvoker")]
    public interface IExoPlayer : global::Com.Google.Android.Exoplayer2.IPlayer
    {

        /// <summary>
        /// Getter bound to getPlaybackLooper, returning the android.os.Looper the Java player
        /// reports.
        /// </summary>
        global::Android.OS.Looper PlaybackLooper {
            [global::Android.Runtime.Register ("getPlaybackLooper", "()Landroid/os/Looper;", "GetGetPlaybackLooperHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, SecurePlayerLib")] get;
        }

        /// <summary>
        /// Obsolete; the params array is passed to Java as an array of ExoPlayer$ExoPlayerMessage,
        /// and the signature returns void.
        /// </summary>
        [global::Android.Runtime.Register ("blockingSendMessages", "([Lcom/google/android/exoplayer2/ExoPlayer$ExoPlayerMessage;)V", "GetBlockingSendMessages_arrayLcom_google_android_exoplayer2_ExoPlayer_ExoPlayerMessage_Handler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, SecurePlayerLib")]
        [global::System.Obsolete (@"deprecated")]
        void BlockingSendMessages (params global::Com.Google.Android.Exoplayer2.ExoPlayerExoPlayerMessage[] p0);

        /// <summary>
        /// Takes a PlayerMessage.ITarget and returns the PlayerMessage that the Java side builds
        /// for it.
        /// </summary>
        [global::Android.Runtime.Register ("createMessage", "(Lcom/google/android/exoplayer2/PlayerMessage$Target;)Lcom/google/android/exoplayer2/PlayerMessage;", "GetCreateMessage_Lcom_google_android_exoplayer2_PlayerMessage_Target_Handler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, SecurePlayerLib")]
        global::Com.Google.Android.Exoplayer2.PlayerMessage CreateMessage (global::Com.Google.Android.Exoplayer2.PlayerMessage.ITarget p0);

        [global::Android.Runtime.Register ("prepare", "(Lcom/google/android/exoplayer2/source/MediaSource;)V", "GetPrepare_Lcom_google_android_exoplayer2_source_MediaSource_Handler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, SecurePlayerLib")]
        void Prepare (global::Com.Google.Android.Exoplayer2.Source.IMediaSource p0);

        /// <summary>
        /// Overload whose signature adds two booleans (ZZ) after the media source; both go to Java
        /// unchanged.
        /// </summary>
        [global::Android.Runtime.Register ("prepare", "(Lcom/google/android/exoplayer2/source/MediaSource;ZZ)V", "GetPrepare_Lcom_google_android_exoplayer2_source_MediaSource_ZZHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, SecurePlayerLib")]
        void Prepare (global::Com.Google.Android.Exoplayer2.Source.IMediaSource p0, bool p1, bool p2);

        /// <summary>
        /// Obsolete like BlockingSendMessages, with the same parameter type and void return.
        /// </summary>
        [global::Android.Runtime.Register ("sendMessages", "([Lcom/google/android/exoplayer2/ExoPlayer$ExoPlayerMessage;)V", "GetSendMessages_arrayLcom_google_android_exoplayer2_ExoPlayer_ExoPlayerMessage_Handler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, SecurePlayerLib")]
        [global::System.Obsolete (@"deprecated")]
        void SendMessages (params global::Com.Google.Android.Exoplayer2.ExoPlayerExoPlayerMessage[] p0);

        /// <summary>
        /// Passes a SeekParameters object to the Java setter; nothing is returned.
        /// </summary>
        [global::Android.Runtime.Register ("setSeekParameters", "(Lcom/google/android/exoplayer2/SeekParameters;)V", "GetSetSeekParameters_Lcom_google_android_exoplayer2_SeekParameters_Handler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, SecurePlayerLib")]
        void SetSeekParameters (global::Com.Google.Android.Exoplayer2.SeekParameters p0);
    }
}
