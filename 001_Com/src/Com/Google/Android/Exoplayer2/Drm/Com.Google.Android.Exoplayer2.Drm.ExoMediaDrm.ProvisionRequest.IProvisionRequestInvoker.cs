/*
 * Wraps a Java provisioning-request object as a C# interface with a string property and a
 * byte-array method, each bound to its Java getter by name and JNI signature.
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Drm {
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/drm/ExoMediaDrm$ProvisionRequest", "", "Com.Google.Android.Exoplayer2.Drm.IExoMediaDrmProvisionRequestInvoker")]
	public interface IExoMediaDrmProvisionRequest : IJavaObject, IDisposable {

		string DefaultUrl {
			// "()Ljava/lang/String;" returns a Java String, which C# sees as a string.
			[global::Android.Runtime.Register ("getDefaultUrl", "()Ljava/lang/String;", "GetGetDefaultUrlHandler:Com.Google.Android.Exoplayer2.Drm.IExoMediaDrmProvisionRequestInvoker, SecurePlayerLib")] get;
		}

		[global::Android.Runtime.Register ("getData", "()[B", "GetGetDataHandler:Com.Google.Android.Exoplayer2.Drm.IExoMediaDrmProvisionRequestInvoker, SecurePlayerLib")]
		byte[] GetData ();

	}
}
