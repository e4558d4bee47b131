/*
 * Declares the C# side of a Java event-listener callback, with one method. The Register attributes
 * tie the interface and the method to their Java names, and the connector string names the invoker
 * type that carries calls between the two sides.
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Drm {
  [global::Android.Runtime.Register ("com/google/android/exoplayer2/drm/ExoMediaDrm$OnEventListener", "", "Com.Google.Android.Exoplayer2.Drm.IExoMediaDrmOnEventListenerInvoker")]
  [global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.google.android.exoplayer2.drm.ExoMediaCrypto"})]
  public interface IExoMediaDrmOnEventListener : IJavaObject, IDisposable {

    // The JNI signature maps to the five parameters in order: a drm object, a byte array, two Java
    // ints, a second byte array, and a void result.
    [global::Android.Runtime.Register ("onEvent", "(Lcom/google/android/exoplayer2/drm/ExoMediaDrm;[BII[B)V", "GetOnEvent_Lcom_google_android_exoplayer2_drm_ExoMediaDrm_arrayBIIarrayBHandler:Com.Google.Android.Exoplayer2.Drm.IExoMediaDrmOnEventListenerInvoker, SecurePlayerLib")]
    void OnEvent (IExoMediaDrm p0, byte[] p1, int p2, int p3, byte[] p4);

  }
}
