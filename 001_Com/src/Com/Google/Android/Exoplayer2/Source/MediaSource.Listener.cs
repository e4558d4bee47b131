/*
 * Binds the Java MediaSource$Listener interface, which has the single callback
 * OnSourceInfoRefreshed.
 */
using System;

using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Source {
	[global::Android.Runtime.RegisterAttribute ("com/google/android/exoplayer2/source/MediaSource$Listener", "", "Com.Google.Android.Exoplayer2.Source.IMediaSourceListenerInvoker")]
	public interface IMediaSourceListener : global::Android.Runtime.IJavaObject, IDisposable {
		/// <summary>
		/// Receives the IMediaSource, a Timeline and a Java object; p2 is typed only as
		/// Java.Lang.Object, so a handler has to inspect or convert it itself.
		/// </summary>
		[global::Android.Runtime.Register ("onSourceInfoRefreshed", "(Lcom/google/android/exoplayer2/source/MediaSource;Lcom/google/android/exoplayer2/Timeline;Ljava/lang/Object;)V", "GetOnSourceInfoRefreshed_Lcom_google_android_exoplayer2_source_MediaSource_Lcom_google_android_exoplayer2_Timeline_Ljava_lang_Object_Handler:Com.Google.Android.Exoplayer2.Source.IMediaSourceListenerInvoker, SecurePlayerLib")]
		void OnSourceInfoRefreshed (IMediaSource p0, Timeline p1, Java.Lang.Object p2);

	}
}
