using System;
using Android.Runtime;
using Com.Google.Android.Exoplayer2.Source.Chunk;
using Com.Google.Android.Exoplayer2.Source.Hls.Playlist;
using Com.Google.Android.Exoplayer2.Trackselection;
using Com.Google.Android.Exoplayer2.Upstream;

using Android.Net;
using Com.Google.Android.Exoplayer2.Extractor;
using Java.Interop;
using Java.IO;
using Java.Lang;
using Java.Nio;
using Java.Nio.Channels;
using Android.Media;
using Android.Views;
using Android.Util;
using Com.Google.Android.Exoplayer2.Source.Dash;
using Com.Google.Android.Exoplayer2.Source.Dash.Manifest;
using Com.Google.Android.Exoplayer2.Source.Smoothstreaming;
using Com.Google.Android.Exoplayer2.Source.Smoothstreaming.Manifest;
using Com.Google.Android.Exoplayer2.Text;
using Com.Google.Android.Exoplayer2.Text.Cea;
using Com.Google.Android.Exoplayer2.Trackselection;
using Com.Google.Android.Exoplayer2.UI;
using Com.Google.Android.Exoplayer2.Drm;
using Com.Google.Android.Exoplayer2.Util;

namespace Com.Google.Android.Exoplayer2.Source.Hls {
	// https://github.com/google/ExoPlayer/blob/release-v2/library/core/src/main/java/com/google/android/exoplayer2/source/hls/HlsDataSourceFactory.java
	[Register("com/google/android/exoplayer2/source/hls/HlsDataSourceFactory", "", "Com.Google.Android.Exoplayer2.Source.Hls.IHlsDataSourceFactoryInvoker")]
	public interface IHlsDataSourceFactory : IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.source.hls']/interface[@name='HlsDataSourceFactory']/method[@name='createDataSource' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("createDataSource", "(I)Lcom/google/android/exoplayer2/upstream/DataSource;", "GetCreateDataSource_IHandler:Com.Google.Android.Exoplayer2.Source.Hls.IHlsDataSourceFactoryInvoker, SecurePlayerLib")]
		Com.Google.Android.Exoplayer2.Upstream.IDataSource CreateDataSource (int dataType);
	}
}
