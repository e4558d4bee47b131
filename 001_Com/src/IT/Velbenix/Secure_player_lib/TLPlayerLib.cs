using System;
using Android.Runtime;

namespace IT.Velbenix.Secure_player_lib {
	/// <summary>
	/// The library's entry class; the Android head imports it with using static and calls none of its members.
	/// </summary>
	[global::Android.Runtime.Register ("it/velbenix/secure_player_lib/TLPlayerLib", DoNotGenerateAcw=true)]
	public class TLPlayerLib : global::Java.Lang.Object {

		protected TLPlayerLib (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
