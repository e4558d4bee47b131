using System;
using Android.Runtime;

namespace IT.Velbenix.Secure_player_lib.Player {
	/// <summary>
	/// What the DASH, HLS and Smooth Streaming parsers fill in about a content; ContentManager holds the current one.
	/// </summary>
	[global::Android.Runtime.Register ("it/velbenix/secure_player_lib/player/ContentProperties", DoNotGenerateAcw=true)]
	public class ContentProperties : global::Java.Lang.Object {

		protected ContentProperties (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
