using System;
using Android.Runtime;

namespace IT.Velbenix.Secure_player_lib.Player {
	/// <summary>
	/// The player that MyMediacontroller attaches to; it is only handed over as a Java reference.
	/// </summary>
	[global::Android.Runtime.Register ("it/velbenix/secure_player_lib/player/TLPlayer", DoNotGenerateAcw=true)]
	public class TLPlayer : global::Java.Lang.Object {

		protected TLPlayer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
