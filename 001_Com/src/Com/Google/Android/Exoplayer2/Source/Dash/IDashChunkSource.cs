/*
 * Extends IChunkSource by one member, so a managed implementation must supply all six chunk source
 * methods plus UpdateManifest.
 */
using System;

using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Source.Dash {
	[global::Android.Runtime.RegisterAttribute ("com/google/android/exoplayer2/source/dash/DashChunkSource", "", "Com.Google.Android.Exoplayer2.Source.Dash.IDashChunkSourceInvoker")]
	public interface IDashChunkSource : Com.Google.Android.Exoplayer2.Source.Chunk.IChunkSource, global::Android.Runtime.IJavaObject, IDisposable {

		/// <summary>
		/// Takes the replacement DashManifest and an int, as the "I" in its signature shows.
		/// </summary>
		[global::Android.Runtime.Register ("updateManifest", "(Lcom/google/android/exoplayer2/source/dash/manifest/DashManifest;I)V", "GetUpdateManifest_Lcom_google_android_exoplayer2_source_dash_manifest_DashManifest_IHandler:Com.Google.Android.Exoplayer2.Source.Dash.IDashChunkSourceInvoker, SecurePlayerLib")]
		void UpdateManifest (Com.Google.Android.Exoplayer2.Source.Dash.Manifest.DashManifest p0, int p1);

	}
}
