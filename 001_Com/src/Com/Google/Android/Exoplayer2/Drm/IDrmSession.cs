/*
 * Exposes two Java DRM interfaces to C# through Xamarin.Android bindings: a session that reports
 * its error, crypto object, numeric state and key data, and a manager that hands out such sessions
 * and takes them back. Each member's Register attribute pairs it with a Java method name, a JNI
 * signature and a handler in an invoker type in the SecurePlayerLib assembly. That handler carries
 * out the call across JNI.
 */
using System;
using System.Collections.Generic;

using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Drm {
	/// <summary>
	/// The Java type parameter T is recorded only as metadata. C# callers see it erased, so
	/// MediaCrypto comes back as a plain Java.Lang.Object rather than a typed crypto object.
	/// </summary>
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/drm/DrmSession", "", "Com.Google.Android.Exoplayer2.Drm.IDrmSessionInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.google.android.exoplayer2.drm.ExoMediaCrypto"})]
	public interface IDrmSession : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{

		DrmSessionDrmSessionException Error {
			[global::Android.Runtime.Register ("getError", "()Lcom/google/android/exoplayer2/drm/DrmSession$DrmSessionException;", "GetGetErrorHandler:Com.Google.Android.Exoplayer2.Drm.IDrmSessionInvoker, SecurePlayerLib")] get;
		}

		Java.Lang.Object MediaCrypto {
			[global::Android.Runtime.Register ("getMediaCrypto", "()Lcom/google/android/exoplayer2/drm/ExoMediaCrypto;", "GetGetMediaCryptoHandler:Com.Google.Android.Exoplayer2.Drm.IDrmSessionInvoker, SecurePlayerLib")] get;
		}

		int State {
			[global::Android.Runtime.Register ("getState", "()I", "GetGetStateHandler:Com.Google.Android.Exoplayer2.Drm.IDrmSessionInvoker, SecurePlayerLib")] get;
		}
		// The signature ()[B gives a Java byte array, which is surfaced as byte[].
		[global::Android.Runtime.Register ("getOfflineLicenseKeySetId", "()[B", "GetGetOfflineLicenseKeySetIdHandler:Com.Google.Android.Exoplayer2.Drm.IDrmSessionInvoker, SecurePlayerLib")]
		byte[] GetOfflineLicenseKeySetId ();

		// The Java Map result is surfaced as a string-to-string dictionary.
		[global::Android.Runtime.Register ("queryKeyStatus", "()Ljava/util/Map;", "GetQueryKeyStatusHandler:Com.Google.Android.Exoplayer2.Drm.IDrmSessionInvoker, SecurePlayerLib")]
		System.Collections.Generic.IDictionary<string, string> QueryKeyStatus ();

	}

	[global::Android.Runtime.Register ("com/google/android/exoplayer2/drm/DrmSessionManager", "", "Com.Google.Android.Exoplayer2.Drm.IDrmSessionManagerInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.google.android.exoplayer2.drm.ExoMediaCrypto"})]
	public interface IDrmSessionManager : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{
		// Takes a Looper and DrmInitData. The returned IDrmSession is the same type that
		// ReleaseSession accepts, so each acquired session can be handed back through the same
		// manager.
		[global::Android.Runtime.Register ("acquireSession", "(Landroid/os/Looper;Lcom/google/android/exoplayer2/drm/DrmInitData;)Lcom/google/android/exoplayer2/drm/DrmSession;", "GetAcquireSession_Landroid_os_Looper_Lcom_google_android_exoplayer2_drm_DrmInitData_Handler:Com.Google.Android.Exoplayer2.Drm.IDrmSessionManagerInvoker, SecurePlayerLib")]
		IDrmSession AcquireSession (global::Android.OS.Looper p0, DrmInitData p1);

		// The JNI signature returns Z, a Java boolean, and needs no Looper, unlike AcquireSession.
		[global::Android.Runtime.Register ("canAcquireSession", "(Lcom/google/android/exoplayer2/drm/DrmInitData;)Z", "GetCanAcquireSession_Lcom_google_android_exoplayer2_drm_DrmInitData_Handler:Com.Google.Android.Exoplayer2.Drm.IDrmSessionManagerInvoker, SecurePlayerLib")]
		bool CanAcquireSession (DrmInitData p0);

		// The signature ends in V, so the Java method returns nothing.
		[global::Android.Runtime.Register ("releaseSession", "(Lcom/google/android/exoplayer2/drm/DrmSession;)V", "GetReleaseSession_Lcom_google_android_exoplayer2_drm_DrmSession_Handler:Com.Google.Android.Exoplayer2.Drm.IDrmSessionManagerInvoker, SecurePlayerLib")]
		void ReleaseSession (IDrmSession p0);

	}
}
