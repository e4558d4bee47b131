/*
 * Extends the data source interface with HTTP request properties and response headers, for Java
 * objects called from C# or C# objects called from Java. Request properties are string name/value
 * pairs: SetRequestProperty sets one, ClearRequestProperty removes one by name, and
 * ClearAllRequestProperties removes them all, and all three return void, as their descriptors
 * ending in V show. Close, Open and Read repeat IDataSource's Java names and descriptors but point
 * their connectors at this interface's invoker. In C# these redeclarations hide the inherited
 * ones, so a class that implements them implicitly with one public method satisfies both
 * interfaces, while explicit implementations must be written for each.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Net;
using Android.OS;
using Java.IO;
using Java.Nio;
using Java.Nio.Channels;

namespace Com.Google.Android.Exoplayer2.Upstream {

	// https://github.com/google/ExoPlayer/blob/release-v2/library/core/src/main/java/com/google/android/exoplayer2/upstream/HttpDataSource.java
	[Register("com/google/android/exoplayer2/upstream/HttpDataSource", "", "Com.Google.Android.Exoplayer2.Upstream.IHttpDataSourceInvoker")]
	public interface IHttpDataSource : IDataSource, IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='HttpDataSource']/method[@name='clearAllRequestProperties' and count(parameter)=0]"
		[Register ("clearAllRequestProperties", "()V", "GetClearAllRequestPropertiesHandler:Com.Google.Android.Exoplayer2.Upstream.IHttpDataSourceInvoker, SecurePlayerLib")]
		void ClearAllRequestProperties ();

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='HttpDataSource']/method[@name='clearRequestProperty' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("clearRequestProperty", "(Ljava/lang/String;)V", "GetClearRequestProperty_Ljava_lang_String_Handler:Com.Google.Android.Exoplayer2.Upstream.IHttpDataSourceInvoker, SecurePlayerLib")]
		void ClearRequestProperty (string name);

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='HttpDataSource']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler:Com.Google.Android.Exoplayer2.Upstream.IHttpDataSourceInvoker, SecurePlayerLib")]
		void Close ();

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='HttpDataSource']/method[@name='open' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.upstream.DataSpec']]"
		[Register ("open", "(Lcom/google/android/exoplayer2/upstream/DataSpec;)J", "GetOpen_Lcom_google_android_exoplayer2_upstream_DataSpec_Handler:Com.Google.Android.Exoplayer2.Upstream.IHttpDataSourceInvoker, SecurePlayerLib")]
		long Open (Com.Google.Android.Exoplayer2.Upstream.DataSpec dataSpec);

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='HttpDataSource']/method[@name='read' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("read", "([BII)I", "GetRead_arrayBIIHandler:Com.Google.Android.Exoplayer2.Upstream.IHttpDataSourceInvoker, SecurePlayerLib")]
		int Read (byte[] buffer, int offset, int readLength);

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='HttpDataSource']/method[@name='getResponseHeaders' and count(parameter)=0]"
		global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>> ResponseHeaders {
			// The Java descriptor ()Ljava/util/Map; returns a raw Map with no element types, so
			// the shape declared here, with string keys each mapped to an IList of string values,
			// rests on the C# declaration alone. A header with several values therefore appears as
			// one key whose list holds more than one entry, and callers should expect lists rather
			// than single strings. The global:: prefixes fix the collection types to
			// System.Collections.Generic.
			[Register ("getResponseHeaders", "()Ljava/util/Map;", "GetGetResponseHeadersHandler:Com.Google.Android.Exoplayer2.Upstream.IHttpDataSourceInvoker, SecurePlayerLib")]
			get;
		}

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='HttpDataSource']/method[@name='setRequestProperty' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("setRequestProperty", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSetRequestProperty_Ljava_lang_String_Ljava_lang_String_Handler:Com.Google.Android.Exoplayer2.Upstream.IHttpDataSourceInvoker, SecurePlayerLib")]
		void SetRequestProperty (string name, string value);
	}
}
