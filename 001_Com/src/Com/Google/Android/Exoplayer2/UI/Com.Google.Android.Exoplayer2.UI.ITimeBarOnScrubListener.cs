using System;
using Android.Runtime;
using Com.Google.Android.Exoplayer2.Trackselection;

namespace Com.Google.Android.Exoplayer2.UI {
	// https://github.com/google/ExoPlayer/blob/release-v2/library/ui/src/main/java/com/google/android/exoplayer2/ui/TimeBar.java
	[Register("com/google/android/exoplayer2/ui/TimeBar$OnScrubListener", "", "Com.Google.Android.Exoplayer2.UI.ITimeBarOnScrubListenerInvoker")]
	public interface ITimeBarOnScrubListener : IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.ui']/interface[@name='TimeBar.OnScrubListener']/method[@name='onScrubMove' and count(parameter)=2 and parameter[1][@type='com.google.android.exoplayer2.ui.TimeBar'] and parameter[2][@type='long']]"
		[Register ("onScrubMove", "(Lcom/google/android/exoplayer2/ui/TimeBar;J)V", "GetOnScrubMove_Lcom_google_android_exoplayer2_ui_TimeBar_JHandler:Com.Google.Android.Exoplayer2.UI.ITimeBarOnScrubListenerInvoker, SecurePlayerLib")]
		void OnScrubMove (Com.Google.Android.Exoplayer2.UI.ITimeBar timeBar, long position);

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.ui']/interface[@name='TimeBar.OnScrubListener']/method[@name='onScrubStart' and count(parameter)=2 and parameter[1][@type='com.google.android.exoplayer2.ui.TimeBar'] and parameter[2][@type='long']]"
		[Register ("onScrubStart", "(Lcom/google/android/exoplayer2/ui/TimeBar;J)V", "GetOnScrubStart_Lcom_google_android_exoplayer2_ui_TimeBar_JHandler:Com.Google.Android.Exoplayer2.UI.ITimeBarOnScrubListenerInvoker, SecurePlayerLib")]
		void OnScrubStart (Com.Google.Android.Exoplayer2.UI.ITimeBar timeBar, long position);

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.ui']/interface[@name='TimeBar.OnScrubListener']/method[@name='onScrubStop' and count(parameter)=3 and parameter[1][@type='com.google.android.exoplayer2.ui.TimeBar'] and parameter[2][@type='long'] and parameter[3][@type='boolean']]"
		[Register ("onScrubStop", "(Lcom/google/android/exoplayer2/ui/TimeBar;JZ)V", "GetOnScrubStop_Lcom_google_android_exoplayer2_ui_TimeBar_JZHandler:Com.Google.Android.Exoplayer2.UI.ITimeBarOnScrubListenerInvoker, SecurePlayerLib")]
		void OnScrubStop (Com.Google.Android.Exoplayer2.UI.ITimeBar timeBar, long position, bool canceled);
	}
}
