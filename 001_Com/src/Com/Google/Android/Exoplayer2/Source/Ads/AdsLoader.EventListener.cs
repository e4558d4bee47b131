/*
 * Declares the C# view of a Java listener interface nested in the ads loader, so managed code can
 * receive ad events raised on the Java side. Each member's Register attribute pairs the C# method
 * with a Java method name and JNI signature. It also gives a connector naming a handler on the
 * invoker type, which routes Java calls to the managed implementation.
 */
using System;

using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Source.Ads {
	/// <summary>
	/// The "$" in the Java name marks a nested Java type; the third argument names the invoker
	/// class that wraps a Java object implementing this interface.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/google/android/exoplayer2/source/ads/AdsLoader$EventListener", "", "Com.Google.Android.Exoplayer2.Source.Ads.IAdsLoaderEventListenerInvoker")]
	public interface IAdsLoaderEventListener : global::Android.Runtime.IJavaObject, IDisposable {

		[global::Android.Runtime.Register ("onAdClicked", "()V", "GetOnAdClickedHandler:Com.Google.Android.Exoplayer2.Source.Ads.IAdsLoaderEventListenerInvoker, SecurePlayerLib")]
		void OnAdClicked ();

		/// <summary>
		/// "(Ljava/io/IOException;)V" means one IOException argument and no return value, so p0
		/// arrives as a Java.IO.IOException.
		/// </summary>
		[global::Android.Runtime.Register ("onAdLoadError", "(Ljava/io/IOException;)V", "GetOnAdLoadError_Ljava_io_IOException_Handler:Com.Google.Android.Exoplayer2.Source.Ads.IAdsLoaderEventListenerInvoker, SecurePlayerLib")]
		void OnAdLoadError (Java.IO.IOException p0);

		[global::Android.Runtime.Register ("onAdPlaybackState", "(Lcom/google/android/exoplayer2/source/ads/AdPlaybackState;)V", "GetOnAdPlaybackState_Lcom_google_android_exoplayer2_source_ads_AdPlaybackState_Handler:Com.Google.Android.Exoplayer2.Source.Ads.IAdsLoaderEventListenerInvoker, SecurePlayerLib")]
		void OnAdPlaybackState (AdPlaybackState p0);

		[global::Android.Runtime.Register ("onAdTapped", "()V", "GetOnAdTappedHandler:Com.Google.Android.Exoplayer2.Source.Ads.IAdsLoaderEventListenerInvoker, SecurePlayerLib")]
		void OnAdTapped ();

		/// <summary>
		/// Unlike OnAdLoadError, this takes a Java RuntimeException, as the
		/// "(Ljava/lang/RuntimeException;)V" signature requires.
		/// </summary>
		[global::Android.Runtime.Register ("onInternalAdLoadError", "(Ljava/lang/RuntimeException;)V", "GetOnInternalAdLoadError_Ljava_lang_RuntimeException_Handler:Com.Google.Android.Exoplayer2.Source.Ads.IAdsLoaderEventListenerInvoker, SecurePlayerLib")]
		void OnInternalAdLoadError (Java.Lang.RuntimeException p0);

	}
}
