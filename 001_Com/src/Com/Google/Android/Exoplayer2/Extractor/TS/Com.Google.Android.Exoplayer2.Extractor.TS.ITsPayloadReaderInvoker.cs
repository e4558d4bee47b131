/*
 * Binds a Java payload reader. Init takes a TimestampAdjuster, an IExtractorOutput and a track-id
 * generator, Consume takes a ParsableByteArray plus a bool, and Seek takes nothing. Its Init
 * signature matches ISectionPayloadReader's exactly, but Consume here carries the extra bool.
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Extractor.TS {
  [global::Android.Runtime.Register ("com/google/android/exoplayer2/extractor/ts/TsPayloadReader", "", "Com.Google.Android.Exoplayer2.Extractor.TS.ITsPayloadReaderInvoker")]
  public interface ITsPayloadReader : IJavaObject, IDisposable {

    /// <summary>
    /// In "(L.../ParsableByteArray;Z)V" the bool is a trailing Java boolean, which the section
    /// reader's Consume does not have.
    /// </summary>
    [global::Android.Runtime.Register ("consume", "(Lcom/google/android/exoplayer2/util/ParsableByteArray;Z)V", "GetConsume_Lcom_google_android_exoplayer2_util_ParsableByteArray_ZHandler:Com.Google.Android.Exoplayer2.Extractor.TS.ITsPayloadReaderInvoker, SecurePlayerLib")]
    void Consume (global::Com.Google.Android.Exoplayer2.Util.ParsableByteArray p0, bool p1);

    [global::Android.Runtime.Register ("init", "(Lcom/google/android/exoplayer2/util/TimestampAdjuster;Lcom/google/android/exoplayer2/extractor/ExtractorOutput;Lcom/google/android/exoplayer2/extractor/ts/TsPayloadReader$TrackIdGenerator;)V", "GetInit_Lcom_google_android_exoplayer2_util_TimestampAdjuster_Lcom_google_android_exoplayer2_extractor_ExtractorOutput_Lcom_google_android_exoplayer2_extractor_ts_TsPayloadReader_TrackIdGenerator_Handler:Com.Google.Android.Exoplayer2.Extractor.TS.ITsPayloadReaderInvoker, SecurePlayerLib")]
    void Init (global::Com.Google.Android.Exoplayer2.Util.TimestampAdjuster p0, IExtractorOutput p1, TsPayloadReaderTrackIdGenerator p2);

    [global::Android.Runtime.Register ("seek", "()V", "GetSeekHandler:Com.Google.Android.Exoplayer2.Extractor.TS.ITsPayloadReaderInvoker, SecurePlayerLib")]
    void Seek ();

  }
}
