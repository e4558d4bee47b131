/*
 * Binds the Java media source interface: preparing the source with a player and a listener,
 * creating and releasing media periods, surfacing refresh errors and releasing the source. A
 * period obtained from CreatePeriod is the kind of object ReleasePeriod takes back. The listener
 * given to PrepareSource is an IMediaSourceListener, whose callback receives a source, a Timeline
 * and an object. All calls route through the invoker type named in the Register connectors.
 */
using System;

using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Source {
	[global::Android.Runtime.RegisterAttribute ("com/google/android/exoplayer2/source/MediaSource", "", "Com.Google.Android.Exoplayer2.Source.IMediaSourceInvoker")]
	public interface IMediaSource : global::Android.Runtime.IJavaObject, IDisposable {
		/// <summary>
		/// The id parameter is the nested Java type MediaSource$MediaPeriodId, seen in C# as
		/// MediaSourceMediaPeriodId, and it is followed by an allocator from the Upstream
		/// namespace.
		/// </summary>
		[global::Android.Runtime.Register ("createPeriod", "(Lcom/google/android/exoplayer2/source/MediaSource$MediaPeriodId;Lcom/google/android/exoplayer2/upstream/Allocator;)Lcom/google/android/exoplayer2/source/MediaPeriod;", "GetCreatePeriod_Lcom_google_android_exoplayer2_source_MediaSource_MediaPeriodId_Lcom_google_android_exoplayer2_upstream_Allocator_Handler:Com.Google.Android.Exoplayer2.Source.IMediaSourceInvoker, SecurePlayerLib")]
		IMediaPeriod CreatePeriod (MediaSourceMediaPeriodId p0, Com.Google.Android.Exoplayer2.Upstream.IAllocator p1);

		[global::Android.Runtime.Register ("maybeThrowSourceInfoRefreshError", "()V", "GetMaybeThrowSourceInfoRefreshErrorHandler:Com.Google.Android.Exoplayer2.Source.IMediaSourceInvoker, SecurePlayerLib")]
		void MaybeThrowSourceInfoRefreshError ();

		/// <summary>
		/// The "Z" in the signature makes p1 a boolean, placed between the player and the listener.
		/// </summary>
		[global::Android.Runtime.Register ("prepareSource", "(Lcom/google/android/exoplayer2/ExoPlayer;ZLcom/google/android/exoplayer2/source/MediaSource$Listener;)V", "GetPrepareSource_Lcom_google_android_exoplayer2_ExoPlayer_ZLcom_google_android_exoplayer2_source_MediaSource_Listener_Handler:Com.Google.Android.Exoplayer2.Source.IMediaSourceInvoker, SecurePlayerLib")]
		void PrepareSource (IExoPlayer p0, bool p1, IMediaSourceListener p2);

		[global::Android.Runtime.Register ("releasePeriod", "(Lcom/google/android/exoplayer2/source/MediaPeriod;)V", "GetReleasePeriod_Lcom_google_android_exoplayer2_source_MediaPeriod_Handler:Com.Google.Android.Exoplayer2.Source.IMediaSourceInvoker, SecurePlayerLib")]
		void ReleasePeriod (IMediaPeriod p0);

		[global::Android.Runtime.Register ("releaseSource", "()V", "GetReleaseSourceHandler:Com.Google.Android.Exoplayer2.Source.IMediaSourceInvoker, SecurePlayerLib")]
		void ReleaseSource ();

	}
}
