using System;
using Android.Runtime;

namespace IT.Velbenix.Dash_downloader {
	
	/// <java-name>
	/// it/velbenix/dash_downloader/TLLicenseCallback
	/// </java-name>
	[global::Android.Runtime.Register ("it/velbenix/dash_downloader/TLLicenseCallback", "", "IT.Velbenix.Dash_downloader.ITLLicenseCallbackInvoker")]
	public interface ITLLicenseCallback : IJavaObject, IDisposable {
		
		/// <summary>
		/// <para>Called when the license has been acquired.</para>
		/// </summary>
		/// <java-name>
		/// onLicenseAcquired
		/// </java-name>
		[global::Android.Runtime.Register ("onLicenseAcquired", "()V", "GetOnLicenseAcquiredHandler:IT.Velbenix.Dash_downloader.ITLLicenseCallbackInvoker, SecurePlayerLib")]
		void OnLicenseAcquired ();

		/// <summary>
		/// <para>Called when the license has been released.</para>
		/// </summary>
		/// <java-name>
		/// onLicenseReleased
		/// </java-name>
		[global::Android.Runtime.Register ("onLicenseReleased", "()V", "GetOnLicenseReleasedHandler:IT.Velbenix.Dash_downloader.ITLLicenseCallbackInvoker, SecurePlayerLib")]
		void OnLicenseReleased ();

		/// <summary>
		/// <para>Called when the license has been renewed.</para>
		/// </summary>
		/// <java-name>
		/// onLicenseRenewed
		/// </java-name>
		[global::Android.Runtime.Register ("onLicenseRenewed", "()V", "GetOnLicenseRenewedHandler:IT.Velbenix.Dash_downloader.ITLLicenseCallbackInvoker, SecurePlayerLib")]
		void OnLicenseRenewed ();
	}
	
}
