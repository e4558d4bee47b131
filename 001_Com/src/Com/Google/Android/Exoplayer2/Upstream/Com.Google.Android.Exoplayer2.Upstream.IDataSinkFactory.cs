using System;
using Android.Runtime;
using Android.OS;

namespace Com.Google.Android.Exoplayer2.Upstream {

	// https://github.com/google/ExoPlayer/blob/release-v2/library/core/src/main/java/com/google/android/exoplayer2/upstream/DataSink.java
	[Register("com/google/android/exoplayer2/upstream/DataSink$Factory", "", "Com.Google.Android.Exoplayer2.Upstream.IDataSinkFactoryInvoker")]
	public interface IDataSinkFactory : IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='DataSink.Factory']/method[@name='createDataSink' and count(parameter)=0]"
		[Register ("createDataSink", "()Lcom/google/android/exoplayer2/upstream/DataSink;", "GetCreateDataSinkHandler:Com.Google.Android.Exoplayer2.Upstream.IDataSinkFactoryInvoker, SecurePlayerLib")]
		Com.Google.Android.Exoplayer2.Upstream.IDataSink CreateDataSink ();
	}
}
