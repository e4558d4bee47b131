/*
 * Maps two Java text interfaces into C#: one that is queried for event times and for cues at a
 * time, and one that is handed a list of cues. Event times form an int-indexed sequence read
 * through EventTimeCount and GetEventTime, GetNextEventTimeIndex turns a long time into an int
 * index, and GetCues turns a long time into an IList of Cue. The descriptors declare these lists
 * only as raw java.util.List, so the Cue element type rests on the C# declarations alone.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Com.Google.Android.Exoplayer2.Text.Cea;

namespace Com.Google.Android.Exoplayer2.Text {

	// https://github.com/google/ExoPlayer/blob/release-v2/library/core/src/main/java/com/google/android/exoplayer2/text/Subtitle.java
	[Register("com/google/android/exoplayer2/text/Subtitle", "", "Com.Google.Android.Exoplayer2.Text.ISubtitleInvoker")]
	public interface ISubtitle : IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.text']/interface[@name='Subtitle']/method[@name='getEventTimeCount' and count(parameter)=0]"
		int EventTimeCount {
			// Descriptor ()I: no arguments, a Java int result. The connector name is Get plus the
			// Java method name plus Handler, so a Java getter yields the doubled GetGet prefix
			// seen here. Indices passed to GetEventTime are ints to match this count.
			[Register ("getEventTimeCount", "()I", "GetGetEventTimeCountHandler:Com.Google.Android.Exoplayer2.Text.ISubtitleInvoker, SecurePlayerLib")]
			get;
		}

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.text']/interface[@name='Subtitle']/method[@name='getCues' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("getCues", "(J)Ljava/util/List;", "GetGetCues_JHandler:Com.Google.Android.Exoplayer2.Text.ISubtitleInvoker, SecurePlayerLib")]
		System.Collections.Generic.IList<Cue/*com.google.android.exoplayer2.text.Cue*/> GetCues (long timeUs);

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.text']/interface[@name='Subtitle']/method[@name='getEventTime' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getEventTime", "(I)J", "GetGetEventTime_IHandler:Com.Google.Android.Exoplayer2.Text.ISubtitleInvoker, SecurePlayerLib")]
		long GetEventTime (int index);

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.text']/interface[@name='Subtitle']/method[@name='getNextEventTimeIndex' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("getNextEventTimeIndex", "(J)I", "GetGetNextEventTimeIndex_JHandler:Com.Google.Android.Exoplayer2.Text.ISubtitleInvoker, SecurePlayerLib")]
		int GetNextEventTimeIndex (long timeUs);
	}

	// https://github.com/google/ExoPlayer/blob/release-v2/library/core/src/main/java/com/google/android/exoplayer2/text/TextOutput.java
	[Register("com/google/android/exoplayer2/text/TextOutput", "", "Com.Google.Android.Exoplayer2.Text.ITextOutputInvoker")]
	public interface ITextOutput : IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.text']/interface[@name='TextOutput']/method[@name='onCues' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
		[Register ("onCues", "(Ljava/util/List;)V", "GetOnCues_Ljava_util_List_Handler:Com.Google.Android.Exoplayer2.Text.ITextOutputInvoker, SecurePlayerLib")]
		void OnCues (System.Collections.Generic.IList<Cue/*com.google.android.exoplayer2.text.Cue*/> cues);
	}
}
