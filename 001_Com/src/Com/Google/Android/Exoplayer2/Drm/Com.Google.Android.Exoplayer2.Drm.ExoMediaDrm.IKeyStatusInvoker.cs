/*
 * Exposes a Java key-status object to C# as an interface whose two members are each tied, by
 * Register attributes, to a Java method name and JNI signature.
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Drm {
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/drm/ExoMediaDrm$KeyStatus", "", "Com.Google.Android.Exoplayer2.Drm.IExoMediaDrmKeyStatusInvoker")]
	public interface IExoMediaDrmKeyStatus : IJavaObject, IDisposable {

		int StatusCode {
			// "()I" means no arguments and a Java int result, read through a C# int getter.
			[global::Android.Runtime.Register ("getStatusCode", "()I", "GetGetStatusCodeHandler:Com.Google.Android.Exoplayer2.Drm.IExoMediaDrmKeyStatusInvoker, SecurePlayerLib")] get;
		}

		[global::Android.Runtime.Register ("getKeyId", "()[B", "GetGetKeyIdHandler:Com.Google.Android.Exoplayer2.Drm.IExoMediaDrmKeyStatusInvoker, SecurePlayerLib")]
		byte[] GetKeyId ();

	}
}
