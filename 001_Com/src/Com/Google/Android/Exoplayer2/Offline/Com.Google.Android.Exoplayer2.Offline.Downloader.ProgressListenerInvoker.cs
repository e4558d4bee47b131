/*
 * Binds the nested Java listener Downloader$ProgressListener. Its single callback receives the
 * IDownloader, a float and a long, matching "(L.../Downloader;FJ)V".
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Offline {
  [global::Android.Runtime.Register ("com/google/android/exoplayer2/offline/Downloader$ProgressListener", "", "Com.Google.Android.Exoplayer2.Offline.IDownloaderProgressListenerInvoker")]
  public interface IDownloaderProgressListener : IJavaObject, IDisposable {

    [global::Android.Runtime.Register ("onDownloadProgress", "(Lcom/google/android/exoplayer2/offline/Downloader;FJ)V", "GetOnDownloadProgress_Lcom_google_android_exoplayer2_offline_Downloader_FJHandler:Com.Google.Android.Exoplayer2.Offline.IDownloaderProgressListenerInvoker, SecurePlayerLib")]
    void OnDownloadProgress (IDownloader p0, float p1, long p2);

  }
}
