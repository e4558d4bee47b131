using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.UI {
	// https://github.com/google/ExoPlayer/blob/release-v2/library/ui/src/main/java/com/google/android/exoplayer2/ui/TimeBar.java
	[Register("com/google/android/exoplayer2/ui/TimeBar", "", "Com.Google.Android.Exoplayer2.UI.ITimeBarInvoker")]
	public interface ITimeBar : IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.ui']/interface[@name='TimeBar']/method[@name='addListener' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.ui.TimeBar.OnScrubListener']]"
		[Register ("addListener", "(Lcom/google/android/exoplayer2/ui/TimeBar$OnScrubListener;)V", "GetAddListener_Lcom_google_android_exoplayer2_ui_TimeBar_OnScrubListener_Handler:Com.Google.Android.Exoplayer2.UI.ITimeBarInvoker, SecurePlayerLib")]
		void AddListener (Com.Google.Android.Exoplayer2.UI.ITimeBarOnScrubListener listener);

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.ui']/interface[@name='TimeBar']/method[@name='removeListener' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.ui.TimeBar.OnScrubListener']]"
		[Register ("removeListener", "(Lcom/google/android/exoplayer2/ui/TimeBar$OnScrubListener;)V", "GetRemoveListener_Lcom_google_android_exoplayer2_ui_TimeBar_OnScrubListener_Handler:Com.Google.Android.Exoplayer2.UI.ITimeBarInvoker, SecurePlayerLib")]
		void RemoveListener (Com.Google.Android.Exoplayer2.UI.ITimeBarOnScrubListener listener);

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.ui']/interface[@name='TimeBar']/method[@name='setAdGroupTimesMs' and count(parameter)=3 and parameter[1][@type='long[]'] and parameter[2][@type='boolean[]'] and parameter[3][@type='int']]"
		[Register ("setAdGroupTimesMs", "([J[ZI)V", "GetSetAdGroupTimesMs_arrayJarrayZIHandler:Com.Google.Android.Exoplayer2.UI.ITimeBarInvoker, SecurePlayerLib")]
		void SetAdGroupTimesMs (long[] adGroupTimesMs, bool[] playedAdGroups, int adGroupCount);

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.ui']/interface[@name='TimeBar']/method[@name='setBufferedPosition' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("setBufferedPosition", "(J)V", "GetSetBufferedPosition_JHandler:Com.Google.Android.Exoplayer2.UI.ITimeBarInvoker, SecurePlayerLib")]
		void SetBufferedPosition (long bufferedPosition);

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.ui']/interface[@name='TimeBar']/method[@name='setDuration' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("setDuration", "(J)V", "GetSetDuration_JHandler:Com.Google.Android.Exoplayer2.UI.ITimeBarInvoker, SecurePlayerLib")]
		void SetDuration (long duration);

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.ui']/interface[@name='TimeBar']/method[@name='setEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setEnabled", "(Z)V", "GetSetEnabled_ZHandler:Com.Google.Android.Exoplayer2.UI.ITimeBarInvoker, SecurePlayerLib")]
		void SetEnabled (bool enabled);

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.ui']/interface[@name='TimeBar']/method[@name='setKeyCountIncrement' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setKeyCountIncrement", "(I)V", "GetSetKeyCountIncrement_IHandler:Com.Google.Android.Exoplayer2.UI.ITimeBarInvoker, SecurePlayerLib")]
		void SetKeyCountIncrement (int count);

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.ui']/interface[@name='TimeBar']/method[@name='setKeyTimeIncrement' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("setKeyTimeIncrement", "(J)V", "GetSetKeyTimeIncrement_JHandler:Com.Google.Android.Exoplayer2.UI.ITimeBarInvoker, SecurePlayerLib")]
		void SetKeyTimeIncrement (long time);

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.ui']/interface[@name='TimeBar']/method[@name='setPosition' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("setPosition", "(J)V", "GetSetPosition_JHandler:Com.Google.Android.Exoplayer2.UI.ITimeBarInvoker, SecurePlayerLib")]
		void SetPosition (long position);
	}
}
