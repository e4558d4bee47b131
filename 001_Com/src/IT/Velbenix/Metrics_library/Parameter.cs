using System;
using Android.Runtime;

namespace IT.Velbenix.Metrics_library {
	/// <summary>
	/// A named parameter of a Trap (Trap.GetParameter).
	/// </summary>
	[global::Android.Runtime.Register ("it/velbenix/metrics_library/Parameter", DoNotGenerateAcw=true)]
	public class Parameter : global::Java.Lang.Object {

		protected Parameter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
