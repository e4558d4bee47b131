/*
 * Binds a Java seek map with a long duration, a bool flag, and a lookup from a long to a
 * SeekMapSeekPoints value. Each getter is mapped by its Java name and JNI signature.
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Extractor {
  [global::Android.Runtime.Register ("com/google/android/exoplayer2/extractor/SeekMap", "", "Com.Google.Android.Exoplayer2.Extractor.ISeekMapInvoker")]
  public interface ISeekMap : IJavaObject, IDisposable {

    long DurationUs {
      [global::Android.Runtime.Register ("getDurationUs", "()J", "GetGetDurationUsHandler:Com.Google.Android.Exoplayer2.Extractor.ISeekMapInvoker, SecurePlayerLib")] get;
    }

    bool IsSeekable {
      [global::Android.Runtime.Register ("isSeekable", "()Z", "GetIsSeekableHandler:Com.Google.Android.Exoplayer2.Extractor.ISeekMapInvoker, SecurePlayerLib")] get;
    }

    /// <summary>
    /// SeekMapSeekPoints is the C# name for the nested Java class SeekMap$SeekPoints named in the
    /// signature, and "(J)" makes the argument a Java long.
    /// </summary>
    [global::Android.Runtime.Register ("getSeekPoints", "(J)Lcom/google/android/exoplayer2/extractor/SeekMap$SeekPoints;", "GetGetSeekPoints_JHandler:Com.Google.Android.Exoplayer2.Extractor.ISeekMapInvoker, SecurePlayerLib")]
    SeekMapSeekPoints GetSeekPoints (long p0);

  }
}
