/*
 * Binds a Java callback interface with two request methods. Each takes a Java UUID plus a request
 * object and returns its response as a byte array, per the "[B" result in its JNI signature. The
 * connector strings name the invoker type that reaches implementations on the Java side.
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Drm {
  [global::Android.Runtime.Register ("com/google/android/exoplayer2/drm/MediaDrmCallback", "", "Com.Google.Android.Exoplayer2.Drm.IMediaDrmCallbackInvoker")]
  public interface IMediaDrmCallback : IJavaObject, IDisposable {

    /// <summary>
    /// The nested Java type ExoMediaDrm$KeyRequest named in the signature appears in C# as
    /// IExoMediaDrmKeyRequest.
    /// </summary>
    [global::Android.Runtime.Register ("executeKeyRequest", "(Ljava/util/UUID;Lcom/google/android/exoplayer2/drm/ExoMediaDrm$KeyRequest;)[B", "GetExecuteKeyRequest_Ljava_util_UUID_Lcom_google_android_exoplayer2_drm_ExoMediaDrm_KeyRequest_Handler:Com.Google.Android.Exoplayer2.Drm.IMediaDrmCallbackInvoker, SecurePlayerLib")]
    byte[] ExecuteKeyRequest (global::Java.Util.UUID p0, IExoMediaDrmKeyRequest p1);

    /// <summary>
    /// Takes the same UUID first parameter as ExecuteKeyRequest, but its second parameter is the
    /// provisioning-request interface declared in this namespace.
    /// </summary>
    [global::Android.Runtime.Register ("executeProvisionRequest", "(Ljava/util/UUID;Lcom/google/android/exoplayer2/drm/ExoMediaDrm$ProvisionRequest;)[B", "GetExecuteProvisionRequest_Ljava_util_UUID_Lcom_google_android_exoplayer2_drm_ExoMediaDrm_ProvisionRequest_Handler:Com.Google.Android.Exoplayer2.Drm.IMediaDrmCallbackInvoker, SecurePlayerLib")]
    byte[] ExecuteProvisionRequest (global::Java.Util.UUID p0, IExoMediaDrmProvisionRequest p1);

  }
}
