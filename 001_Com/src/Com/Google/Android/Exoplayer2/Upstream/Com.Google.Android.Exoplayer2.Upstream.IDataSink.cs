using System;
using Android.Runtime;
using Android.OS;
using Java.IO;
using Java.Nio;
using Java.Nio.Channels;

namespace Com.Google.Android.Exoplayer2.Upstream {
	// https://github.com/google/ExoPlayer/blob/release-v2/library/core/src/main/java/com/google/android/exoplayer2/upstream/DataSink.java
	[Register("com/google/android/exoplayer2/upstream/DataSink", "", "Com.Google.Android.Exoplayer2.Upstream.IDataSinkInvoker")]
	public interface IDataSink : IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='DataSink']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler:Com.Google.Android.Exoplayer2.Upstream.IDataSinkInvoker, SecurePlayerLib")]
		void Close ();

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='DataSink']/method[@name='open' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.upstream.DataSpec']]"
		[Register ("open", "(Lcom/google/android/exoplayer2/upstream/DataSpec;)V", "GetOpen_Lcom_google_android_exoplayer2_upstream_DataSpec_Handler:Com.Google.Android.Exoplayer2.Upstream.IDataSinkInvoker, SecurePlayerLib")]
		void Open (Com.Google.Android.Exoplayer2.Upstream.DataSpec dataSpec);

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='DataSink']/method[@name='write' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("write", "([BII)V", "GetWrite_arrayBIIHandler:Com.Google.Android.Exoplayer2.Upstream.IDataSinkInvoker, SecurePlayerLib")]
		void Write (byte[] buffer, int offset, int length);
	}
}
