using System;
using Android.Runtime;

namespace IT.Velbenix.Dash_downloader {
	/// <summary>
	/// What TLDownloadManager.GetInfo reports about a downloaded video.
	/// </summary>
	[global::Android.Runtime.Register ("it/velbenix/dash_downloader/TLDownloadInfo", DoNotGenerateAcw=true)]
	public class TLDownloadInfo : global::Java.Lang.Object {

		protected TLDownloadInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
