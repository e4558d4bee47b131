/*
 * Binds the Java MediaPeriod$Callback interface; because it extends ISequenceableLoaderCallback,
 * an implementation must provide OnContinueLoadingRequested as well as OnPrepared, which receives
 * the prepared IMediaPeriod.
 */
using System;

using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Source {
	[global::Android.Runtime.RegisterAttribute ("com/google/android/exoplayer2/source/MediaPeriod$Callback", "", "Com.Google.Android.Exoplayer2.Source.IMediaPeriodCallbackInvoker")]
	public interface IMediaPeriodCallback : ISequenceableLoaderCallback, global::Android.Runtime.IJavaObject, IDisposable {
		[global::Android.Runtime.Register ("onPrepared", "(Lcom/google/android/exoplayer2/source/MediaPeriod;)V", "GetOnPrepared_Lcom_google_android_exoplayer2_source_MediaPeriod_Handler:Com.Google.Android.Exoplayer2.Source.IMediaPeriodCallbackInvoker, SecurePlayerLib")]
		void OnPrepared (IMediaPeriod p0);

	}
}
