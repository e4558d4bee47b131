/*
 * Declares the C# side of a Java segment-index interface, so managed code can call a Java object
 * through it or implement it for Java to call back. Each member's Register attribute pairs the
 * Java method name with its JNI descriptor and names a handler on the invoker type that carries
 * the call across the bridge; for example, (JJ)J means two longs in and a long out. Segment
 * numbers and times travel as 64-bit longs, only GetSegmentCount returns an int, and GetSegmentUrl
 * hands back a RangedUri object. Because the interface extends IJavaObject and IDisposable, each
 * instance stands for a Java object whose reference Dispose releases.
 */
using System;
using Android.Runtime;
using Android.Util;
using Java.Interop;
using Java.IO;
using Java.Lang;
using Java.Nio;
using Java.Nio.Channels;
using Android.Media;
using Android.Net;
using Android.Views;
using Com.Google.Android.Exoplayer2.Extractor;
using Com.Google.Android.Exoplayer2.Source.Chunk;
using Com.Google.Android.Exoplayer2.Source.Dash;
using Com.Google.Android.Exoplayer2.Source.Dash.Manifest;
using Com.Google.Android.Exoplayer2.Source.Smoothstreaming;
using Com.Google.Android.Exoplayer2.Source.Smoothstreaming.Manifest;
using Com.Google.Android.Exoplayer2.Text;
using Com.Google.Android.Exoplayer2.Text.Cea;
using Com.Google.Android.Exoplayer2.Trackselection;
using Com.Google.Android.Exoplayer2.Trackselection;
using Com.Google.Android.Exoplayer2.UI;
using Com.Google.Android.Exoplayer2.Upstream;

namespace Com.Google.Android.Exoplayer2.Source.Dash {
	/// <summary>
	/// The empty second argument marks a type rather than a method, and the third names, as a
	/// string, the invoker class that wraps a Java object implementing this interface. The same
	/// name recurs in every member's connector, so renaming that class means changing all these
	/// strings together.
	/// </summary>
	[Register("com/google/android/exoplayer2/source/dash/DashSegmentIndex", "", "Com.Google.Android.Exoplayer2.Source.Dash.IDashSegmentIndexInvoker")]
	public interface IDashSegmentIndex : IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.source.dash']/interface[@name='DashSegmentIndex']/method[@name='getFirstSegmentNum' and count(parameter)=0]"
		long FirstSegmentNum {
			// Only the getter carries Register, since the Java side is the single method
			// getFirstSegmentNum with descriptor ()J: no arguments and a long result. That is the
			// same type that GetDurationUs, GetSegmentUrl and GetTimeUs take as their segment
			// number.
			[Register ("getFirstSegmentNum", "()J", "GetGetFirstSegmentNumHandler:Com.Google.Android.Exoplayer2.Source.Dash.IDashSegmentIndexInvoker, SecurePlayerLib")]
			get;
		}

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.source.dash']/interface[@name='DashSegmentIndex']/method[@name='isExplicit' and count(parameter)=0]"
		bool IsExplicit {
			// Descriptor ()Z means no arguments and a Java boolean result, which arrives as a C#
			// bool; the Java name keeps its is prefix, so the connector reads GetIsExplicitHandler
			// rather than a doubled Get form.
			[Register ("isExplicit", "()Z", "GetIsExplicitHandler:Com.Google.Android.Exoplayer2.Source.Dash.IDashSegmentIndexInvoker, SecurePlayerLib")]
			get;
		}

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.source.dash']/interface[@name='DashSegmentIndex']/method[@name='getDurationUs' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='long']]"
		[Register ("getDurationUs", "(JJ)J", "GetGetDurationUs_JJHandler:Com.Google.Android.Exoplayer2.Source.Dash.IDashSegmentIndexInvoker, SecurePlayerLib")]
		long GetDurationUs (long segmentNum, long periodDurationUs);

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.source.dash']/interface[@name='DashSegmentIndex']/method[@name='getSegmentCount' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("getSegmentCount", "(J)I", "GetGetSegmentCount_JHandler:Com.Google.Android.Exoplayer2.Source.Dash.IDashSegmentIndexInvoker, SecurePlayerLib")]
		int GetSegmentCount (long periodDurationUs);

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.source.dash']/interface[@name='DashSegmentIndex']/method[@name='getSegmentNum' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='long']]"
		[Register ("getSegmentNum", "(JJ)J", "GetGetSegmentNum_JJHandler:Com.Google.Android.Exoplayer2.Source.Dash.IDashSegmentIndexInvoker, SecurePlayerLib")]
		long GetSegmentNum (long timeUs, long periodDurationUs);

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.source.dash']/interface[@name='DashSegmentIndex']/method[@name='getSegmentUrl' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("getSegmentUrl", "(J)Lcom/google/android/exoplayer2/source/dash/manifest/RangedUri;", "GetGetSegmentUrl_JHandler:Com.Google.Android.Exoplayer2.Source.Dash.IDashSegmentIndexInvoker, SecurePlayerLib")]
		Com.Google.Android.Exoplayer2.Source.Dash.Manifest.RangedUri GetSegmentUrl (long segmentNum);

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.source.dash']/interface[@name='DashSegmentIndex']/method[@name='getTimeUs' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("getTimeUs", "(J)J", "GetGetTimeUs_JHandler:Com.Google.Android.Exoplayer2.Source.Dash.IDashSegmentIndexInvoker, SecurePlayerLib")]
		long GetTimeUs (long segmentNum);
	}
}
