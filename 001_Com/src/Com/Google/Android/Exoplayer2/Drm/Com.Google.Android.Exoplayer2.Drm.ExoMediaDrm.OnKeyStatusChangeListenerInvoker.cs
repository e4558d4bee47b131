/*
 * Maps a Java key-status-change listener onto a C# interface with one callback, whose Java List
 * argument arrives as an IList of key-status wrappers.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Drm {
  /// <summary>
  /// The bound T exists only on the Java side; the C# interface is not generic, so the bound is
  /// kept as JavaTypeParameters metadata.
  /// </summary>
  [global::Android.Runtime.Register ("com/google/android/exoplayer2/drm/ExoMediaDrm$OnKeyStatusChangeListener", "", "Com.Google.Android.Exoplayer2.Drm.IExoMediaDrmOnKeyStatusChangeListenerInvoker")]
  [global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.google.android.exoplayer2.drm.ExoMediaCrypto"})]
  public interface IExoMediaDrmOnKeyStatusChangeListener : IJavaObject, IDisposable {

    // "[BLjava/util/List;Z)V" gives the byte array, the list and the trailing boolean, with no
    // result.
    [global::Android.Runtime.Register ("onKeyStatusChange", "(Lcom/google/android/exoplayer2/drm/ExoMediaDrm;[BLjava/util/List;Z)V", "GetOnKeyStatusChange_Lcom_google_android_exoplayer2_drm_ExoMediaDrm_arrayBLjava_util_List_ZHandler:Com.Google.Android.Exoplayer2.Drm.IExoMediaDrmOnKeyStatusChangeListenerInvoker, SecurePlayerLib")]
    void OnKeyStatusChange (IExoMediaDrm p0, byte[] p1, IList<IExoMediaDrmKeyStatus> p2, bool p3);

  }
}
