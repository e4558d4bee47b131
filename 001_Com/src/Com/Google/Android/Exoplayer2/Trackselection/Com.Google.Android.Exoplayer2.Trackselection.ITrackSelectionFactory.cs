using System;
using Java.Interop;
using Android.Runtime;
using Android.Media;
using Android.Net;
using Android.Views;
using Com.Google.Android.Exoplayer2;
using Com.Google.Android.Exoplayer2.Audio;
using Com.Google.Android.Exoplayer2.Drm;
using Com.Google.Android.Exoplayer2.Extractor;
using Com.Google.Android.Exoplayer2.Mediacodec;
using Com.Google.Android.Exoplayer2.Metadata;
using Com.Google.Android.Exoplayer2.Metadata.Id3;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Source.Chunk;
using Com.Google.Android.Exoplayer2.Source.Dash;
using Com.Google.Android.Exoplayer2.Source.Dash.Manifest;
using Com.Google.Android.Exoplayer2.Source.Hls;
using Com.Google.Android.Exoplayer2.Source.Hls.Playlist;
using Com.Google.Android.Exoplayer2.Source.Smoothstreaming;
using Com.Google.Android.Exoplayer2.Source.Smoothstreaming.Manifest;
using Com.Google.Android.Exoplayer2.Text;
using Com.Google.Android.Exoplayer2.Upstream;
using Com.Google.Android.Exoplayer2.Util;
using DrmInitData = Com.Google.Android.Exoplayer2.Drm.DrmInitData;
using Exception = Java.Lang.Exception;
using Format = Com.Google.Android.Exoplayer2.Format;
using Handler = Android.OS.Handler;
using Math = Java.Lang.Math;
using MediaFormat = Android.Media.MediaFormat;
using Util = Com.Google.Android.Exoplayer2.Util.Util;
using Java.IO;
using Java.Lang;
using Java.Nio;
using Java.Nio.Channels;

namespace Com.Google.Android.Exoplayer2.Trackselection {

	// https://github.com/google/ExoPlayer/blob/release-v2/library/core/src/main/java/com/google/android/exoplayer2/trackselection/TrackSelection.java
	[Register("com/google/android/exoplayer2/trackselection/TrackSelection$Factory", "", "Com.Google.Android.Exoplayer2.Trackselection.ITrackSelectionFactoryInvoker")]
	public interface ITrackSelectionFactory : IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.trackselection']/interface[@name='TrackSelection.Factory']/method[@name='createTrackSelection' and count(parameter)=2 and parameter[1][@type='com.google.android.exoplayer2.source.TrackGroup'] and parameter[2][@type='int[]']]"
		[Register ("createTrackSelection", "(Lcom/google/android/exoplayer2/source/TrackGroup;[I)Lcom/google/android/exoplayer2/trackselection/TrackSelection;", "GetCreateTrackSelection_Lcom_google_android_exoplayer2_source_TrackGroup_arrayIHandler:Com.Google.Android.Exoplayer2.Trackselection.ITrackSelectionFactoryInvoker, SecurePlayerLib")]
		ITrackSelection CreateTrackSelection (Com.Google.Android.Exoplayer2.Source.TrackGroup group, params int[] tracks);
	}
}
