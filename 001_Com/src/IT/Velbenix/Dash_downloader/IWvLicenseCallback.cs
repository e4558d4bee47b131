/*
 * Declares the managed binding of a Java callback interface for reporting license outcomes. An
 * error arrives as a TLErrorsLib value, acquisition and renewal each pass a byte array and a
 * string, and release passes nothing. Each method's Register attribute gives its Java signature
 * and a connector handler, through which Java calls reach a managed implementation.
 */
using System;
using Android.Runtime;

namespace IT.Velbenix.Dash_downloader {
	
	/// <summary>
	/// The runtime uses the named invoker type to wrap a Java object that implements this interface
	/// when it is handed to managed code.
	/// </summary>
	[global::Android.Runtime.Register ("it/velbenix/dash_downloader/IWvLicenseCallback", "", "IT.Velbenix.Dash_downloader.IWvLicenseCallbackInvoker")]
	public interface IWvLicenseCallback : IJavaObject, IDisposable {
		
		/// <java-name>
		/// onError
		/// </java-name>
		[global::Android.Runtime.Register ("onError", "(Lit/velbenix/secure_player_lib/TLErrorsLib;)V", "GetOnError_Lit_velbenix_secure_player_lib_TLErrorsLib_Handler:IT.Velbenix.Dash_downloader.IWvLicenseCallbackInvoker, SecurePlayerLib")]
		void OnError (global::IT.Velbenix.Secure_player_lib.TLErrorsLib p0);

		/// <java-name>
		/// onLicenseAcquired
		/// </java-name>
		[global::Android.Runtime.Register ("onLicenseAcquired", "([BLjava/lang/String;)V", "GetOnLicenseAcquired_arrayBLjava_lang_String_Handler:IT.Velbenix.Dash_downloader.IWvLicenseCallbackInvoker, SecurePlayerLib")]
		void OnLicenseAcquired (byte[] p0, string p1);

		/// <java-name>
		/// onLicenseReleased
		/// </java-name>
		[global::Android.Runtime.Register ("onLicenseReleased", "()V", "GetOnLicenseReleasedHandler:IT.Velbenix.Dash_downloader.IWvLicenseCallbackInvoker, SecurePlayerLib")]
		void OnLicenseReleased ();

		/// <java-name>
		/// onLicenseRenewed
		/// </java-name>
		[global::Android.Runtime.Register ("onLicenseRenewed", "([BLjava/lang/String;)V", "GetOnLicenseRenewed_arrayBLjava_lang_String_Handler:IT.Velbenix.Dash_downloader.IWvLicenseCallbackInvoker, SecurePlayerLib")]
		void OnLicenseRenewed (byte[] p0, string p1);
	}
	
}
