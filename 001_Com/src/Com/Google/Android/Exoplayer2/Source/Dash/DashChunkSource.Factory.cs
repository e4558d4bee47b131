/*
 * Binds a Java factory interface nested in DashChunkSource; its one method builds an
 * IDashChunkSource from a manifest, a track selection and related settings. The ten parameters
 * follow the JNI signature order exactly, and since the p-numbered names carry no meaning, callers
 * and implementations must keep that order.
 */
using System;

using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Source.Dash {
	[global::Android.Runtime.RegisterAttribute ("com/google/android/exoplayer2/source/dash/DashChunkSource$Factory", "", "Com.Google.Android.Exoplayer2.Source.Dash.IDashChunkSourceFactoryInvoker")]
	public interface IDashChunkSourceFactory : global::Android.Runtime.IJavaObject, IDisposable {

		/// <summary>
		/// Per the signature, p2 and p5 are ints, p3 is an int array, p6 is a long and p7 and p8
		/// are booleans; the rest are the error thrower, the manifest, the track selection and the
		/// PlayerTrackEmsgHandler.
		/// </summary>
		[global::Android.Runtime.Register ("createDashChunkSource", "(Lcom/google/android/exoplayer2/upstream/LoaderErrorThrower;Lcom/google/android/exoplayer2/source/dash/manifest/DashManifest;I[ILcom/google/android/exoplayer2/trackselection/TrackSelection;IJZZLcom/google/android/exoplayer2/source/dash/PlayerEmsgHandler$PlayerTrackEmsgHandler;)Lcom/google/android/exoplayer2/source/dash/DashChunkSource;", "GetCreateDashChunkSource_Lcom_google_android_exoplayer2_upstream_LoaderErrorThrower_Lcom_google_android_exoplayer2_source_dash_manifest_DashManifest_IarrayILcom_google_android_exoplayer2_trackselection_TrackSelection_IJZZLcom_google_android_exoplayer2_source_dash_PlayerEmsgHandler_PlayerTrackEmsgHandler_Handler:Com.Google.Android.Exoplayer2.Source.Dash.IDashChunkSourceFactoryInvoker, SecurePlayerLib")]
		IDashChunkSource CreateDashChunkSource (Com.Google.Android.Exoplayer2.Upstream.ILoaderErrorThrower p0, Com.Google.Android.Exoplayer2.Source.Dash.Manifest.DashManifest p1, int p2, int [] p3, Com.Google.Android.Exoplayer2.Trackselection.ITrackSelection p4, int p5, long p6, bool p7, bool p8, PlayerEmsgHandler.PlayerTrackEmsgHandler p9);

	}
}
