using System;
using Android.Runtime;

namespace IT.Velbenix.Secure_player_lib {
	/// <summary>
	/// The error handed to ITLPlayerEvents.OnError and to the downloader and licence callbacks; callers only log it.
	/// </summary>
	[global::Android.Runtime.Register ("it/velbenix/secure_player_lib/TLErrorsLib", DoNotGenerateAcw=true)]
	public class TLErrorsLib : global::Java.Lang.Object {

		protected TLErrorsLib (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
