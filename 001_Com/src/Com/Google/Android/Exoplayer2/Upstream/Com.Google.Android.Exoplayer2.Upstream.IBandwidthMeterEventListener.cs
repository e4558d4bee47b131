using System;
using Android.Runtime;
using Android.OS;

namespace Com.Google.Android.Exoplayer2.Upstream {

	// https://github.com/google/ExoPlayer/blob/release-v2/library/core/src/main/java/com/google/android/exoplayer2/upstream/BandwidthMeter.java
	[Register("com/google/android/exoplayer2/upstream/BandwidthMeter$EventListener", "", "Com.Google.Android.Exoplayer2.Upstream.IBandwidthMeterEventListenerInvoker")]
	public interface IBandwidthMeterEventListener : IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='BandwidthMeter.EventListener']/method[@name='onBandwidthSample' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='long'] and parameter[3][@type='long']]"
		[Register ("onBandwidthSample", "(IJJ)V", "GetOnBandwidthSample_IJJHandler:Com.Google.Android.Exoplayer2.Upstream.IBandwidthMeterEventListenerInvoker, SecurePlayerLib")]
		void OnBandwidthSample (int elapsedMs, long bytes, long bitrateEstimate);
	}
}
