/*
 * Binds a Java downloader with a float getter and a long getter, plus Init and Remove, which take
 * nothing, and Download, which takes an IDownloaderProgressListener. Each getter keeps its Java
 * name in Register while C# exposes it as a property.
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Offline {
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/offline/Downloader", "", "Com.Google.Android.Exoplayer2.Offline.IDownloaderInvoker")]
	public interface IDownloader : IJavaObject, IDisposable {

		float DownloadPercentage {
			// "()F" is a Java float, matching the C# float property.
			[global::Android.Runtime.Register ("getDownloadPercentage", "()F", "GetGetDownloadPercentageHandler:Com.Google.Android.Exoplayer2.Offline.IDownloaderInvoker, SecurePlayerLib")] get;
		}

		long DownloadedBytes {
			[global::Android.Runtime.Register ("getDownloadedBytes", "()J", "GetGetDownloadedBytesHandler:Com.Google.Android.Exoplayer2.Offline.IDownloaderInvoker, SecurePlayerLib")] get;
		}

		/// <summary>
		/// The listener passed here is the same interface whose OnDownloadProgress receives an
		/// IDownloader as p0.
		/// </summary>
		[global::Android.Runtime.Register ("download", "(Lcom/google/android/exoplayer2/offline/Downloader$ProgressListener;)V", "GetDownload_Lcom_google_android_exoplayer2_offline_Downloader_ProgressListener_Handler:Com.Google.Android.Exoplayer2.Offline.IDownloaderInvoker, SecurePlayerLib")]
		void Download (IDownloaderProgressListener p0);

		[global::Android.Runtime.Register ("init", "()V", "GetInitHandler:Com.Google.Android.Exoplayer2.Offline.IDownloaderInvoker, SecurePlayerLib")]
		void Init ();

		[global::Android.Runtime.Register ("remove", "()V", "GetRemoveHandler:Com.Google.Android.Exoplayer2.Offline.IDownloaderInvoker, SecurePlayerLib")]
		void Remove ();

	}
}
