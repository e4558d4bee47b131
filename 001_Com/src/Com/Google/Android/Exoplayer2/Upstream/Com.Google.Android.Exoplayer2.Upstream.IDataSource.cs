using System;
using Android.Runtime;
using Android.Net;
using Android.OS;
using Java.IO;
using Java.Nio;
using Java.Nio.Channels;

namespace Com.Google.Android.Exoplayer2.Upstream {

	// https://github.com/google/ExoPlayer/blob/release-v2/library/core/src/main/java/com/google/android/exoplayer2/upstream/DataSource.java
	[Register("com/google/android/exoplayer2/upstream/DataSource", "", "Com.Google.Android.Exoplayer2.Upstream.IDataSourceInvoker")]
	public interface IDataSource : IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='DataSource']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler:Com.Google.Android.Exoplayer2.Upstream.IDataSourceInvoker, SecurePlayerLib")]
		void Close ();

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='DataSource']/method[@name='open' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.upstream.DataSpec']]"
		[Register ("open", "(Lcom/google/android/exoplayer2/upstream/DataSpec;)J", "GetOpen_Lcom_google_android_exoplayer2_upstream_DataSpec_Handler:Com.Google.Android.Exoplayer2.Upstream.IDataSourceInvoker, SecurePlayerLib")]
		long Open (Com.Google.Android.Exoplayer2.Upstream.DataSpec dataSpec);

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='DataSource']/method[@name='read' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("read", "([BII)I", "GetRead_arrayBIIHandler:Com.Google.Android.Exoplayer2.Upstream.IDataSourceInvoker, SecurePlayerLib")]
		int Read (byte[] buffer, int offset, int readLength);

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='DataSource']/method[@name='getUri' and count(parameter)=0]"
		global::Android.Net.Uri Uri {
			// The type is written as global::Android.Net.Uri because the file imports both System
			// and Android.Net, and each defines a Uri, so the bare name would be ambiguous.
			// Descriptor ()Landroid/net/Uri; takes no arguments.
			[Register ("getUri", "()Landroid/net/Uri;", "GetGetUriHandler:Com.Google.Android.Exoplayer2.Upstream.IDataSourceInvoker, SecurePlayerLib")]
			get;
		}
	}
}
