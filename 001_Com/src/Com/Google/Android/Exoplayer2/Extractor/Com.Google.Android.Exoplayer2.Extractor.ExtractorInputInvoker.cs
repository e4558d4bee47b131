/*
 * Exposes a Java byte-input source to C#. It has three long getters for length, peek position and
 * read position, plus read, peek and skip methods. Several of these come in pairs where the second
 * overload adds a trailing bool and returns a bool. Each member is bound to its Java method by
 * name and JNI signature, so overloads that share a Java name are told apart only by signature.
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Extractor {
  [global::Android.Runtime.Register ("com/google/android/exoplayer2/extractor/ExtractorInput", "", "Com.Google.Android.Exoplayer2.Extractor.IExtractorInputInvoker")]
  public interface IExtractorInput : IJavaObject, IDisposable {

    long Length {
      // "()J" is a 64-bit Java long, matching the C# long.
      [global::Android.Runtime.Register ("getLength", "()J", "GetGetLengthHandler:Com.Google.Android.Exoplayer2.Extractor.IExtractorInputInvoker, SecurePlayerLib")] get;
    }

    long PeekPosition {
      [global::Android.Runtime.Register ("getPeekPosition", "()J", "GetGetPeekPositionHandler:Com.Google.Android.Exoplayer2.Extractor.IExtractorInputInvoker, SecurePlayerLib")] get;
    }

    long Position {
      [global::Android.Runtime.Register ("getPosition", "()J", "GetGetPositionHandler:Com.Google.Android.Exoplayer2.Extractor.IExtractorInputInvoker, SecurePlayerLib")] get;
    }

    /// <summary>
    /// This member shares its Java name with the next one. The two differ only in signature, "(I)V"
    /// versus "(IZ)Z", so editing either string would bind the other Java method.
    /// </summary>
    [global::Android.Runtime.Register ("advancePeekPosition", "(I)V", "GetAdvancePeekPosition_IHandler:Com.Google.Android.Exoplayer2.Extractor.IExtractorInputInvoker, SecurePlayerLib")]
    void AdvancePeekPosition (int p0);

    [global::Android.Runtime.Register ("advancePeekPosition", "(IZ)Z", "GetAdvancePeekPosition_IZHandler:Com.Google.Android.Exoplayer2.Extractor.IExtractorInputInvoker, SecurePlayerLib")]
    bool AdvancePeekPosition (int p0, bool p1);

    /// <summary>
    /// "([BII)V" is a byte array followed by two ints, matching p0, p1 and p2 in order. The
    /// overload below adds Z to the arguments and also returns Z.
    /// </summary>
    [global::Android.Runtime.Register ("peekFully", "([BII)V", "GetPeekFully_arrayBIIHandler:Com.Google.Android.Exoplayer2.Extractor.IExtractorInputInvoker, SecurePlayerLib")]
    void PeekFully (byte[] p0, int p1, int p2);

    [global::Android.Runtime.Register ("peekFully", "([BIIZ)Z", "GetPeekFully_arrayBIIZHandler:Com.Google.Android.Exoplayer2.Extractor.IExtractorInputInvoker, SecurePlayerLib")]
    bool PeekFully (byte[] p0, int p1, int p2, bool p3);

    /// <summary>
    /// Returns the Java int from "([BII)I" to the caller. The readFully overloads below return
    /// either nothing or a bool.
    /// </summary>
    [global::Android.Runtime.Register ("read", "([BII)I", "GetRead_arrayBIIHandler:Com.Google.Android.Exoplayer2.Extractor.IExtractorInputInvoker, SecurePlayerLib")]
    int Read (byte[] p0, int p1, int p2);

    [global::Android.Runtime.Register ("readFully", "([BII)V", "GetReadFully_arrayBIIHandler:Com.Google.Android.Exoplayer2.Extractor.IExtractorInputInvoker, SecurePlayerLib")]
    void ReadFully (byte[] p0, int p1, int p2);

    [global::Android.Runtime.Register ("readFully", "([BIIZ)Z", "GetReadFully_arrayBIIZHandler:Com.Google.Android.Exoplayer2.Extractor.IExtractorInputInvoker, SecurePlayerLib")]
    bool ReadFully (byte[] p0, int p1, int p2, bool p3);

    [global::Android.Runtime.Register ("resetPeekPosition", "()V", "GetResetPeekPositionHandler:Com.Google.Android.Exoplayer2.Extractor.IExtractorInputInvoker, SecurePlayerLib")]
    void ResetPeekPosition ();

    /// <summary>
    /// The Java method is generic in E, bounded by Throwable. Because the C# signature cannot
    /// express that bound, p1 is typed as Java.Lang.Object and the bound is recorded in
    /// JavaTypeParameters, while the JNI signature still names java/lang/Throwable.
    /// </summary>
    [global::Android.Runtime.Register ("setRetryPosition", "(JLjava/lang/Throwable;)V", "GetSetRetryPosition_JLjava_lang_Throwable_Handler:Com.Google.Android.Exoplayer2.Extractor.IExtractorInputInvoker, SecurePlayerLib")]
    [global::Java.Interop.JavaTypeParameters (new string [] {"E extends java.lang.Throwable"})]
    void SetRetryPosition (long p0, global::Java.Lang.Object p1);

    /// <summary>
    /// "(I)I" takes and returns an int. The skipFully overloads below instead return either void or
    /// a bool.
    /// </summary>
    [global::Android.Runtime.Register ("skip", "(I)I", "GetSkip_IHandler:Com.Google.Android.Exoplayer2.Extractor.IExtractorInputInvoker, SecurePlayerLib")]
    int Skip (int p0);

    [global::Android.Runtime.Register ("skipFully", "(I)V", "GetSkipFully_IHandler:Com.Google.Android.Exoplayer2.Extractor.IExtractorInputInvoker, SecurePlayerLib")]
    void SkipFully (int p0);

    [global::Android.Runtime.Register ("skipFully", "(IZ)Z", "GetSkipFully_IZHandler:Com.Google.Android.Exoplayer2.Extractor.IExtractorInputInvoker, SecurePlayerLib")]
    bool SkipFully (int p0, bool p1);

  }
}
