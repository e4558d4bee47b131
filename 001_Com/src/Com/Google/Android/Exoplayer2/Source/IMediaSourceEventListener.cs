/*
 * Binds the Java listener for media source events: downstream format changes; the start,
 * completion, cancellation and failure of loads; and discarded upstream ranges. The four load
 * callbacks share six leading parameters (a DataSpec, two ints, a Format, an int and an object).
 * They differ in how many longs follow and whether an error comes with them. Every parameter is
 * named p0, p1 and so on, so the JNI signature in each Register attribute is the only record of
 * which argument is which.
 */
using System;

using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Source {
	[global::Android.Runtime.RegisterAttribute ("com/google/android/exoplayer2/source/MediaSourceEventListener", "", "Com.Google.Android.Exoplayer2.Source.IMediaSourceEventListenerInvoker")]
	public interface IMediaSourceEventListener : global::Android.Runtime.IJavaObject, IDisposable {
		/// <summary>
		/// The signature gives an int, a Format, an int, an object and a long, in that order.
		/// </summary>
		[global::Android.Runtime.Register ("onDownstreamFormatChanged", "(ILcom/google/android/exoplayer2/Format;ILjava/lang/Object;J)V", "GetOnDownstreamFormatChanged_ILcom_google_android_exoplayer2_Format_ILjava_lang_Object_JHandler:Com.Google.Android.Exoplayer2.Source.IMediaSourceEventListenerInvoker, SecurePlayerLib")]
		void OnDownstreamFormatChanged (int p0, Format p1, int p2, Java.Lang.Object p3, long p4);

		/// <summary>
		/// Has exactly the same parameter list as OnLoadCompleted: the six shared leading
		/// arguments, then five longs, p6 through p10.
		/// </summary>
		[global::Android.Runtime.Register ("onLoadCanceled", "(Lcom/google/android/exoplayer2/upstream/DataSpec;IILcom/google/android/exoplayer2/Format;ILjava/lang/Object;JJJJJ)V", "GetOnLoadCanceled_Lcom_google_android_exoplayer2_upstream_DataSpec_IILcom_google_android_exoplayer2_Format_ILjava_lang_Object_JJJJJHandler:Com.Google.Android.Exoplayer2.Source.IMediaSourceEventListenerInvoker, SecurePlayerLib")]
		void OnLoadCanceled (Com.Google.Android.Exoplayer2.Upstream.DataSpec p0, int p1, int p2, Format p3, int p4, Java.Lang.Object p5, long p6, long p7, long p8, long p9, long p10);

		[global::Android.Runtime.Register ("onLoadCompleted", "(Lcom/google/android/exoplayer2/upstream/DataSpec;IILcom/google/android/exoplayer2/Format;ILjava/lang/Object;JJJJJ)V", "GetOnLoadCompleted_Lcom_google_android_exoplayer2_upstream_DataSpec_IILcom_google_android_exoplayer2_Format_ILjava_lang_Object_JJJJJHandler:Com.Google.Android.Exoplayer2.Source.IMediaSourceEventListenerInvoker, SecurePlayerLib")]
		void OnLoadCompleted (Com.Google.Android.Exoplayer2.Upstream.DataSpec p0, int p1, int p2, Format p3, int p4, Java.Lang.Object p5, long p6, long p7, long p8, long p9, long p10);

		/// <summary>
		/// Takes the same arguments as the completed and canceled callbacks plus two more at the
		/// end: p11, the IOException, and p12, a boolean from the final "Z".
		/// </summary>
		[global::Android.Runtime.Register ("onLoadError", "(Lcom/google/android/exoplayer2/upstream/DataSpec;IILcom/google/android/exoplayer2/Format;ILjava/lang/Object;JJJJJLjava/io/IOException;Z)V", "GetOnLoadError_Lcom_google_android_exoplayer2_upstream_DataSpec_IILcom_google_android_exoplayer2_Format_ILjava_lang_Object_JJJJJLjava_io_IOException_ZHandler:Com.Google.Android.Exoplayer2.Source.IMediaSourceEventListenerInvoker, SecurePlayerLib")]
		void OnLoadError (Com.Google.Android.Exoplayer2.Upstream.DataSpec p0, int p1, int p2, Format p3, int p4, Java.Lang.Object p5, long p6, long p7, long p8, long p9, long p10, Java.IO.IOException p11, bool p12);

		/// <summary>
		/// Ends with only three longs, p6 to p8, two fewer than the completed, canceled and error
		/// callbacks.
		/// </summary>
		[global::Android.Runtime.Register ("onLoadStarted", "(Lcom/google/android/exoplayer2/upstream/DataSpec;IILcom/google/android/exoplayer2/Format;ILjava/lang/Object;JJJ)V", "GetOnLoadStarted_Lcom_google_android_exoplayer2_upstream_DataSpec_IILcom_google_android_exoplayer2_Format_ILjava_lang_Object_JJJHandler:Com.Google.Android.Exoplayer2.Source.IMediaSourceEventListenerInvoker, SecurePlayerLib")]
		void OnLoadStarted (Com.Google.Android.Exoplayer2.Upstream.DataSpec p0, int p1, int p2, Format p3, int p4, Java.Lang.Object p5, long p6, long p7, long p8);

		/// <summary>
		/// "(IJJ)V" gives one int followed by two longs and returns nothing.
		/// </summary>
		[global::Android.Runtime.Register ("onUpstreamDiscarded", "(IJJ)V", "GetOnUpstreamDiscarded_IJJHandler:Com.Google.Android.Exoplayer2.Source.IMediaSourceEventListenerInvoker, SecurePlayerLib")]
		void OnUpstreamDiscarded (int p0, long p1, long p2);

	}
}
