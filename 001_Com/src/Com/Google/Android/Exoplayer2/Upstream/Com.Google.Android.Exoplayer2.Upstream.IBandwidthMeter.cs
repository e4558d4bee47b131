/*
 * Exposes a Java bandwidth meter to C# as one read-only long property, BitrateEstimate, which is
 * read by calling the Java method getBitrateEstimate.
 */
using System;
using Android.Runtime;
using Android.OS;

namespace Com.Google.Android.Exoplayer2.Upstream {

	// https://github.com/google/ExoPlayer/blob/release-v2/library/core/src/main/java/com/google/android/exoplayer2/upstream/BandwidthMeter.java
	[Register("com/google/android/exoplayer2/upstream/BandwidthMeter", "", "Com.Google.Android.Exoplayer2.Upstream.IBandwidthMeterInvoker")]
	public interface IBandwidthMeter : IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='BandwidthMeter']/method[@name='getBitrateEstimate' and count(parameter)=0]"
		long BitrateEstimate {
			// Descriptor ()J: no arguments and a 64-bit long result, which maps straight to C#
			// long.
			[Register ("getBitrateEstimate", "()J", "GetGetBitrateEstimateHandler:Com.Google.Android.Exoplayer2.Upstream.IBandwidthMeterInvoker, SecurePlayerLib")]
			get;
		}
	}
}
