/*
 * Binds the Java ads loader interface so managed code can attach a player, a listener and a view
 * group, detach the player, report preparation errors, set supported content types and release the
 * loader. Calls cross to Java through the invoker type named in each Register connector. Each C#
 * parameter list has to line up with its JNI signature.
 */
using System;

using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Source.Ads {
	[global::Android.Runtime.RegisterAttribute ("com/google/android/exoplayer2/source/ads/AdsLoader", "", "Com.Google.Android.Exoplayer2.Source.Ads.IAdsLoaderInvoker")]
	public interface IAdsLoader : global::Android.Runtime.IJavaObject, IDisposable {
		/// <summary>
		/// Takes the player, an IAdsLoaderEventListener for callbacks and an Android ViewGroup, in
		/// the order given by the JNI signature.
		/// </summary>
		[global::Android.Runtime.Register ("attachPlayer", "(Lcom/google/android/exoplayer2/ExoPlayer;Lcom/google/android/exoplayer2/source/ads/AdsLoader$EventListener;Landroid/view/ViewGroup;)V", "GetAttachPlayer_Lcom_google_android_exoplayer2_ExoPlayer_Lcom_google_android_exoplayer2_source_ads_AdsLoader_EventListener_Landroid_view_ViewGroup_Handler:Com.Google.Android.Exoplayer2.Source.Ads.IAdsLoaderInvoker, SecurePlayerLib")]
		void AttachPlayer (IExoPlayer p0, IAdsLoaderEventListener p1, global::Android.Views.ViewGroup p2);

		[global::Android.Runtime.Register ("detachPlayer", "()V", "GetDetachPlayerHandler:Com.Google.Android.Exoplayer2.Source.Ads.IAdsLoaderInvoker, SecurePlayerLib")]
		void DetachPlayer ();

		/// <summary>
		/// "(IILjava/io/IOException;)V" gives two ints followed by the IOException; the names p0
		/// and p1 carry no meaning, so only their position tells them apart.
		/// </summary>
		[global::Android.Runtime.Register ("handlePrepareError", "(IILjava/io/IOException;)V", "GetHandlePrepareError_IILjava_io_IOException_Handler:Com.Google.Android.Exoplayer2.Source.Ads.IAdsLoaderInvoker, SecurePlayerLib")]
		void HandlePrepareError (int p0, int p1, Java.IO.IOException p2);

		[global::Android.Runtime.Register ("release", "()V", "GetReleaseHandler:Com.Google.Android.Exoplayer2.Source.Ads.IAdsLoaderInvoker, SecurePlayerLib")]
		void Release ();

		/// <summary>
		/// The params modifier lets callers list ints one by one; they are packed into a single int
		/// array, which matches the "[I" parameter.
		/// </summary>
		[global::Android.Runtime.Register ("setSupportedContentTypes", "([I)V", "GetSetSupportedContentTypes_arrayIHandler:Com.Google.Android.Exoplayer2.Source.Ads.IAdsLoaderInvoker, SecurePlayerLib")]
		void SetSupportedContentTypes (params int [] p0);

	}
}
