using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Net;
using Com.Google.Android.Exoplayer2.Extractor;
using Com.Google.Android.Exoplayer2.Source.Chunk;
using Com.Google.Android.Exoplayer2.Trackselection;
using Com.Google.Android.Exoplayer2.Upstream;
using Java.Interop;
using Java.IO;
using Java.Lang;
using Java.Nio;
using Java.Nio.Channels;
using Android.Media;
using Android.Views;
using Com.Google.Android.Exoplayer2.Source.Dash;
using Android.Util;
using Com.Google.Android.Exoplayer2.Source.Dash.Manifest;
using Com.Google.Android.Exoplayer2.Source.Smoothstreaming;
using Com.Google.Android.Exoplayer2.Source.Smoothstreaming.Manifest;
using Com.Google.Android.Exoplayer2.Text;
using Com.Google.Android.Exoplayer2.Text.Cea;
using Com.Google.Android.Exoplayer2.Trackselection;
using Com.Google.Android.Exoplayer2.UI;
using Com.Google.Android.Exoplayer2.Drm;
using Com.Google.Android.Exoplayer2.Util;
using Com.Google.Android.Exoplayer2.Source.Hls.Playlist;
using Com.Google.Android.Exoplayer2.Source.Chunk;
using DrmInitData = Com.Google.Android.Exoplayer2.Drm.DrmInitData;

namespace Com.Google.Android.Exoplayer2.Source.Hls {

	// https://github.com/google/ExoPlayer/blob/release-v2/library/core/src/main/java/com/google/android/exoplayer2/source/hls/HlsExtractorFactory.java
	[Register("com/google/android/exoplayer2/source/hls/HlsExtractorFactory", "", "Com.Google.Android.Exoplayer2.Source.Hls.IHlsExtractorFactoryInvoker")]
	public interface IHlsExtractorFactory : IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.source.hls']/interface[@name='HlsExtractorFactory']/method[@name='createExtractor' and count(parameter)=6 and parameter[1][@type='com.google.android.exoplayer2.extractor.Extractor'] and parameter[2][@type='android.net.Uri'] and parameter[3][@type='com.google.android.exoplayer2.Format'] and parameter[4][@type='java.util.List&lt;com.google.android.exoplayer2.Format&gt;'] and parameter[5][@type='com.google.android.exoplayer2.drm.DrmInitData'] and parameter[6][@type='com.google.android.exoplayer2.util.TimestampAdjuster']]"
		[Register ("createExtractor", "(Lcom/google/android/exoplayer2/extractor/Extractor;Landroid/net/Uri;Lcom/google/android/exoplayer2/Format;Ljava/util/List;Lcom/google/android/exoplayer2/drm/DrmInitData;Lcom/google/android/exoplayer2/util/TimestampAdjuster;)Landroid/util/Pair;", "GetCreateExtractor_Lcom_google_android_exoplayer2_extractor_Extractor_Landroid_net_Uri_Lcom_google_android_exoplayer2_Format_Ljava_util_List_Lcom_google_android_exoplayer2_drm_DrmInitData_Lcom_google_android_exoplayer2_util_TimestampAdjuster_Handler:Com.Google.Android.Exoplayer2.Source.Hls.IHlsExtractorFactoryInvoker, SecurePlayerLib")]
		global::Android.Util.Pair CreateExtractor (global::Com.Google.Android.Exoplayer2.Extractor.IExtractor previousExtractor, global::Android.Net.Uri uri, global::Com.Google.Android.Exoplayer2.Format format, global::System.Collections.Generic.IList<global::Com.Google.Android.Exoplayer2.Format> muxedCaptionFormats, DrmInitData drmInitData, global::Com.Google.Android.Exoplayer2.Util.TimestampAdjuster timestampAdjuster);
	}
}
