using System;
using Android.Runtime;
using Com.Google.Android.Exoplayer2.Source.Chunk;
using Com.Google.Android.Exoplayer2.Source.Smoothstreaming.Manifest;
using Com.Google.Android.Exoplayer2.Trackselection;
using Com.Google.Android.Exoplayer2.Upstream;

namespace Com.Google.Android.Exoplayer2.Source.Smoothstreaming {
	// https://github.com/google/ExoPlayer/blob/3a45245e54d3b520a09e933f06340f4be1c18b64/library/smoothstreaming/src/main/java/com/google/android/exoplayer2/source/smoothstreaming/SsChunkSource.java
	[Register("com/google/android/exoplayer2/source/smoothstreaming/SsChunkSource", "", "Com.Google.Android.Exoplayer2.Source.Smoothstreaming.ISsChunkSourceInvoker")]
	public interface ISsChunkSource : global::Com.Google.Android.Exoplayer2.Source.Chunk.IChunkSource, IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.source.smoothstreaming']/interface[@name='SsChunkSource']/method[@name='updateManifest' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.source.smoothstreaming.manifest.SsManifest']]"
		[Register ("updateManifest", "(Lcom/google/android/exoplayer2/source/smoothstreaming/manifest/SsManifest;)V", "GetUpdateManifest_Lcom_google_android_exoplayer2_source_smoothstreaming_manifest_SsManifest_Handler:Com.Google.Android.Exoplayer2.Source.Smoothstreaming.ISsChunkSourceInvoker, SecurePlayerLib")]
		void UpdateManifest (global::Com.Google.Android.Exoplayer2.Source.Smoothstreaming.Manifest.SsManifest manifest);
	}

	// https://github.com/google/ExoPlayer/blob/3a45245e54d3b520a09e933f06340f4be1c18b64/library/smoothstreaming/src/main/java/com/google/android/exoplayer2/source/smoothstreaming/SsChunkSource.java#L221
	[Register("com/google/android/exoplayer2/source/smoothstreaming/SsChunkSource$Factory", "", "Com.Google.Android.Exoplayer2.Source.Smoothstreaming.ISsChunkSourceFactoryInvoker")]
	public interface ISsChunkSourceFactory : IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.source.smoothstreaming']/interface[@name='SsChunkSource.Factory']/method[@name='createChunkSource' and count(parameter)=5 and parameter[1][@type='com.google.android.exoplayer2.upstream.LoaderErrorThrower'] and parameter[2][@type='com.google.android.exoplayer2.source.smoothstreaming.manifest.SsManifest'] and parameter[3][@type='int'] and parameter[4][@type='com.google.android.exoplayer2.trackselection.TrackSelection'] and parameter[5][@type='com.google.android.exoplayer2.extractor.mp4.TrackEncryptionBox[]']]"
		[Register ("createChunkSource", "(Lcom/google/android/exoplayer2/upstream/LoaderErrorThrower;Lcom/google/android/exoplayer2/source/smoothstreaming/manifest/SsManifest;ILcom/google/android/exoplayer2/trackselection/TrackSelection;[Lcom/google/android/exoplayer2/extractor/mp4/TrackEncryptionBox;)Lcom/google/android/exoplayer2/source/smoothstreaming/SsChunkSource;", "GetCreateChunkSource_Lcom_google_android_exoplayer2_upstream_LoaderErrorThrower_Lcom_google_android_exoplayer2_source_smoothstreaming_manifest_SsManifest_ILcom_google_android_exoplayer2_trackselection_TrackSelection_arrayLcom_google_android_exoplayer2_extractor_mp4_TrackEncryptionBox_Handler:Com.Google.Android.Exoplayer2.Source.Smoothstreaming.ISsChunkSourceFactoryInvoker, SecurePlayerLib")]
		global::Com.Google.Android.Exoplayer2.Source.Smoothstreaming.ISsChunkSource CreateChunkSource (global::Com.Google.Android.Exoplayer2.Upstream.ILoaderErrorThrower manifestLoaderErrorThrower, global::Com.Google.Android.Exoplayer2.Source.Smoothstreaming.Manifest.SsManifest manifest, int streamElementIndex, global::Com.Google.Android.Exoplayer2.Trackselection.ITrackSelection trackSelection, global::Com.Google.Android.Exoplayer2.Extractor.Mp4.TrackEncryptionBox[] trackEncryptionBoxes);
	}
}
