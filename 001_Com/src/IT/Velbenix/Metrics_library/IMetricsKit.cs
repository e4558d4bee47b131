using System;
using Android.Runtime;

namespace IT.Velbenix.Metrics_library {
	
	/// <java-name>
	/// it/velbenix/metrics_library/IMetricsKit
	/// </java-name>
	[global::Android.Runtime.Register ("it/velbenix/metrics_library/IMetricsKit", "", "IT.Velbenix.Metrics_library.IMetricsKitInvoker")]
	public interface IMetricsKit : IJavaObject, IDisposable {
		
		/// <java-name>
		/// metricsKit
		/// </java-name>
		[global::Android.Runtime.Register ("metricsKit", "()Lit/velbenix/metrics_library/MetricsKit;", "GetMetricsKitHandler:IT.Velbenix.Metrics_library.IMetricsKitInvoker, SecurePlayerLib")]
		global::IT.Velbenix.Metrics_library.MetricsKit MetricsKit ();
	}
	
}
