using System;
using Android.Runtime;

namespace IT.Velbenix.Dash_downloader {
	
	/// <summary>
	/// <para>Callback invoked when something is going on the downloads</para>
	/// </summary><java-name>
	/// it/velbenix/dash_downloader/TLDownloaderCallbacks
	/// </java-name>
	[global::Android.Runtime.Register ("it/velbenix/dash_downloader/TLDownloaderCallbacks", "", "IT.Velbenix.Dash_downloader.ITLDownloaderCallbacksInvoker")]
	public interface ITLDownloaderCallbacks : IJavaObject, IDisposable {
		
		/// <java-name>
		/// onError
		/// </java-name>
		[global::Android.Runtime.Register ("onError", "(Lit/velbenix/secure_player_lib/TLErrorsLib;)V", "GetOnError_Lit_velbenix_secure_player_lib_TLErrorsLib_Handler:IT.Velbenix.Dash_downloader.ITLDownloaderCallbacksInvoker, SecurePlayerLib")]
		void OnError (global::IT.Velbenix.Secure_player_lib.TLErrorsLib p0);

		/// <java-name>
		/// onInfoComplete
		/// </java-name>
		[global::Android.Runtime.Register ("onInfoComplete", "(Ljava/util/ArrayList;)V", "GetOnInfoComplete_Ljava_util_ArrayList_Handler:IT.Velbenix.Dash_downloader.ITLDownloaderCallbacksInvoker, SecurePlayerLib")]
		void OnInfoComplete (global::System.Collections.Generic.IList<global::Android.Util.Pair> p0);

		/// <java-name>
		/// onReadyForNextDownload
		/// </java-name>
		[global::Android.Runtime.Register ("onReadyForNextDownload", "()V", "GetOnReadyForNextDownloadHandler:IT.Velbenix.Dash_downloader.ITLDownloaderCallbacksInvoker, SecurePlayerLib")]
		void OnReadyForNextDownload ();
	}
	
}
