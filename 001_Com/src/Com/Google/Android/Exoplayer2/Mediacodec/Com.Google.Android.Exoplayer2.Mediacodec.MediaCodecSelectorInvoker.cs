/*
 * Binds a Java decoder selector with two ways to get a MediaCodecInfo: a read-only property, and
 * GetDecoderInfo, which takes a string and a bool.
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Mediacodec {
  [global::Android.Runtime.Register ("com/google/android/exoplayer2/mediacodec/MediaCodecSelector", "", "Com.Google.Android.Exoplayer2.Mediacodec.IMediaCodecSelectorInvoker")]
  public interface IMediaCodecSelector : IJavaObject, IDisposable {

    MediaCodecInfo PassthroughDecoderInfo {
      // The Java getter getPassthroughDecoderInfo appears in C# as a read-only property without
      // the get prefix.
      [global::Android.Runtime.Register ("getPassthroughDecoderInfo", "()Lcom/google/android/exoplayer2/mediacodec/MediaCodecInfo;", "GetGetPassthroughDecoderInfoHandler:Com.Google.Android.Exoplayer2.Mediacodec.IMediaCodecSelectorInvoker, SecurePlayerLib")] get;
    }

    /// <summary>
    /// In "(Ljava/lang/String;Z)" the string and the boolean map to p0 and p1.
    /// </summary>
    [global::Android.Runtime.Register ("getDecoderInfo", "(Ljava/lang/String;Z)Lcom/google/android/exoplayer2/mediacodec/MediaCodecInfo;", "GetGetDecoderInfo_Ljava_lang_String_ZHandler:Com.Google.Android.Exoplayer2.Mediacodec.IMediaCodecSelectorInvoker, SecurePlayerLib")]
    MediaCodecInfo GetDecoderInfo (string p0, bool p1);

  }
}
