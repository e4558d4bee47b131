using System;
using Android.Runtime;

namespace IT.Velbenix.Metrics_library {
	/// <summary>
	/// The metrics collector an IMetricsKit implementation returns; only handed over as a Java reference.
	/// </summary>
	[global::Android.Runtime.Register ("it/velbenix/metrics_library/MetricsKit", DoNotGenerateAcw=true)]
	public class MetricsKit : global::Java.Lang.Object {

		protected MetricsKit (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
