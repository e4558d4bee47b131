using System;
using Android.Runtime;

namespace IT.Velbenix.Metrics_library {
	/// <summary>
	/// The user information a Trap carries (Trap.SetUserInformation).
	/// </summary>
	[global::Android.Runtime.Register ("it/velbenix/metrics_library/User", DoNotGenerateAcw=true)]
	public class User : global::Java.Lang.Object {

		protected User (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
