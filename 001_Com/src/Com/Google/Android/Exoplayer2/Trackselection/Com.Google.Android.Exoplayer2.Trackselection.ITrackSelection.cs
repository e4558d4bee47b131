using System;
using System.Collections.Generic;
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
using Java.Interop;
using Java.IO;
using Java.Lang;
using Java.Nio;
using Java.Nio.Channels;
using DrmInitData = Com.Google.Android.Exoplayer2.Drm.DrmInitData;
using Exception = Java.Lang.Exception;
using Format = Com.Google.Android.Exoplayer2.Format;
using Handler = Android.OS.Handler;
using Math = Java.Lang.Math;
using MediaFormat = Android.Media.MediaFormat;
using Util = Com.Google.Android.Exoplayer2.Util.Util;

namespace Com.Google.Android.Exoplayer2.Trackselection {

	// https://github.com/google/ExoPlayer/blob/release-v2/library/core/src/main/java/com/google/android/exoplayer2/trackselection/TrackSelection.java
	[Register("com/google/android/exoplayer2/trackselection/TrackSelection", "", "Com.Google.Android.Exoplayer2.Trackselection.ITrackSelectionInvoker")]
	public interface ITrackSelection : IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.trackselection']/interface[@name='TrackSelection']/method[@name='getSelectedFormat' and count(parameter)=0]"
		Format SelectedFormat {
			// Descriptor ()Lcom/google/android/exoplayer2/Format; takes nothing and returns an
			// object of the Format class, which the alias at the top of the file fixes as the
			// Com.Google.Android.Exoplayer2 type. GetFormat(int) returns that same type for an
			// index the caller chooses.
			[Register ("getSelectedFormat", "()Lcom/google/android/exoplayer2/Format;", "GetGetSelectedFormatHandler:Com.Google.Android.Exoplayer2.Trackselection.ITrackSelectionInvoker, SecurePlayerLib")]
			get;
		}

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.trackselection']/interface[@name='TrackSelection']/method[@name='getSelectedIndex' and count(parameter)=0]"
		int SelectedIndex {
			// Returns a Java int through descriptor ()I. It is one of two int index properties
			// here, the other being SelectedIndexInTrackGroup. GetIndexInTrackGroup and
			// IndexOf(int) each take one int and return another, and the parameter name
			// indexInTrackGroup on IndexOf(int) marks which index that overload expects.
			[Register ("getSelectedIndex", "()I", "GetGetSelectedIndexHandler:Com.Google.Android.Exoplayer2.Trackselection.ITrackSelectionInvoker, SecurePlayerLib")]
			get;
		}

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.trackselection']/interface[@name='TrackSelection']/method[@name='getSelectedIndexInTrackGroup' and count(parameter)=0]"
		int SelectedIndexInTrackGroup {
			// Also ()I, a Java int. Since SelectedIndex has the same type, the compiler cannot
			// catch one being passed where the other belongs, so keep the two apart when comparing
			// or storing them. GetIndexInTrackGroup and IndexOf(int) are the members declared to
			// relate them.
			[Register ("getSelectedIndexInTrackGroup", "()I", "GetGetSelectedIndexInTrackGroupHandler:Com.Google.Android.Exoplayer2.Trackselection.ITrackSelectionInvoker, SecurePlayerLib")]
			get;
		}

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.trackselection']/interface[@name='TrackSelection']/method[@name='getSelectionData' and count(parameter)=0]"
		Java.Lang.Object SelectionData {
			// Descriptor ()Ljava/lang/Object; gives no concrete type, so the property is typed
			// Java.Lang.Object. A caller must convert the result itself, for instance with
			// JavaCast, before using it as anything narrower.
			[Register ("getSelectionData", "()Ljava/lang/Object;", "GetGetSelectionDataHandler:Com.Google.Android.Exoplayer2.Trackselection.ITrackSelectionInvoker, SecurePlayerLib")]
			get;
		}

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.trackselection']/interface[@name='TrackSelection']/method[@name='getSelectionReason' and count(parameter)=0]"
		int SelectionReason {
			[Register ("getSelectionReason", "()I", "GetGetSelectionReasonHandler:Com.Google.Android.Exoplayer2.Trackselection.ITrackSelectionInvoker, SecurePlayerLib")]
			get;
		}

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.trackselection']/interface[@name='TrackSelection']/method[@name='getTrackGroup' and count(parameter)=0]"
		Com.Google.Android.Exoplayer2.Source.TrackGroup TrackGroup {
			// Returns an instance of the Source.TrackGroup class through descriptor
			// ()Lcom/google/android/exoplayer2/source/TrackGroup;. The type is written with its
			// full namespace, which keeps it unambiguous next to a property of the same name and
			// among the many imported namespaces.
			[Register ("getTrackGroup", "()Lcom/google/android/exoplayer2/source/TrackGroup;", "GetGetTrackGroupHandler:Com.Google.Android.Exoplayer2.Trackselection.ITrackSelectionInvoker, SecurePlayerLib")]
			get;
		}

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.trackselection']/interface[@name='TrackSelection']/method[@name='blacklist' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='long']]"
		[Register ("blacklist", "(IJ)Z", "GetBlacklist_IJHandler:Com.Google.Android.Exoplayer2.Trackselection.ITrackSelectionInvoker, SecurePlayerLib")]
		bool Blacklist (int index, long blacklistDurationMs);

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.trackselection']/interface[@name='TrackSelection']/method[@name='disable' and count(parameter)=0]"
		[Register ("disable", "()V", "GetDisableHandler:Com.Google.Android.Exoplayer2.Trackselection.ITrackSelectionInvoker, SecurePlayerLib")]
		void Disable ();

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.trackselection']/interface[@name='TrackSelection']/method[@name='enable' and count(parameter)=0]"
		[Register ("enable", "()V", "GetEnableHandler:Com.Google.Android.Exoplayer2.Trackselection.ITrackSelectionInvoker, SecurePlayerLib")]
		void Enable ();

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.trackselection']/interface[@name='TrackSelection']/method[@name='evaluateQueueSize' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='java.util.List&lt;? extends com.google.android.exoplayer2.source.chunk.MediaChunk&gt;']]"
		[Register ("evaluateQueueSize", "(JLjava/util/List;)I", "GetEvaluateQueueSize_JLjava_util_List_Handler:Com.Google.Android.Exoplayer2.Trackselection.ITrackSelectionInvoker, SecurePlayerLib")]
		int EvaluateQueueSize (long playbackPositionUs, System.Collections.Generic.IList<Com.Google.Android.Exoplayer2.Source.Chunk.MediaChunk/*com.google.android.exoplayer2.source.chunk.MediaChunk*/>/*List<out MediaChunk>*/ queue);

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.trackselection']/interface[@name='TrackSelection']/method[@name='getFormat' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getFormat", "(I)Lcom/google/android/exoplayer2/Format;", "GetGetFormat_IHandler:Com.Google.Android.Exoplayer2.Trackselection.ITrackSelectionInvoker, SecurePlayerLib")]
		Format GetFormat (int index);

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.trackselection']/interface[@name='TrackSelection']/method[@name='getIndexInTrackGroup' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getIndexInTrackGroup", "(I)I", "GetGetIndexInTrackGroup_IHandler:Com.Google.Android.Exoplayer2.Trackselection.ITrackSelectionInvoker, SecurePlayerLib")]
		int GetIndexInTrackGroup (int index);

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.trackselection']/interface[@name='TrackSelection']/method[@name='indexOf' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.Format']]"
		[Register ("indexOf", "(Lcom/google/android/exoplayer2/Format;)I", "GetIndexOf_Lcom_google_android_exoplayer2_Format_Handler:Com.Google.Android.Exoplayer2.Trackselection.ITrackSelectionInvoker, SecurePlayerLib")]
		int IndexOf (Format format);

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.trackselection']/interface[@name='TrackSelection']/method[@name='indexOf' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("indexOf", "(I)I", "GetIndexOf_IHandler:Com.Google.Android.Exoplayer2.Trackselection.ITrackSelectionInvoker, SecurePlayerLib")]
		int IndexOf (int indexInTrackGroup);

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.trackselection']/interface[@name='TrackSelection']/method[@name='length' and count(parameter)=0]"
		[Register ("length", "()I", "GetLengthHandler:Com.Google.Android.Exoplayer2.Trackselection.ITrackSelectionInvoker, SecurePlayerLib")]
		int Length ();

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.trackselection']/interface[@name='TrackSelection']/method[@name='onPlaybackSpeed' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("onPlaybackSpeed", "(F)V", "GetOnPlaybackSpeed_FHandler:Com.Google.Android.Exoplayer2.Trackselection.ITrackSelectionInvoker, SecurePlayerLib")]
		void OnPlaybackSpeed (float playbackSpeed);

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.trackselection']/interface[@name='TrackSelection']/method[@name='updateSelectedTrack' and count(parameter)=3 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='long']]"
		[Register ("updateSelectedTrack", "(JJJ)V", "GetUpdateSelectedTrack_JJJHandler:Com.Google.Android.Exoplayer2.Trackselection.ITrackSelectionInvoker, SecurePlayerLib")]
		void UpdateSelectedTrack (long playbackPositionUs, long bufferedDurationUs, long availableDurationUs);
	}
}
