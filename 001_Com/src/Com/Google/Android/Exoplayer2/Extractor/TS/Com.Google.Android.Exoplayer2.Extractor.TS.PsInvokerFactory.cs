/*
 * Binds the nested Java factory TsPayloadReader$Factory, whose two methods produce payload
 * readers. One returns an Android SparseArray, and the other returns a single ITsPayloadReader
 * chosen from an int and a TsPayloadReaderEsInfo.
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Extractor.TS {
  [global::Android.Runtime.Register ("com/google/android/exoplayer2/extractor/ts/TsPayloadReader$Factory", "", "Com.Google.Android.Exoplayer2.Extractor.TS.ITsPayloadReaderFactoryInvoker")]
  public interface ITsPayloadReaderFactory : IJavaObject, IDisposable {

    /// <summary>
    /// The return type carries no element type, because the JNI signature
    /// "()Landroid/util/SparseArray;" names only the raw class.
    /// </summary>
    [global::Android.Runtime.Register ("createInitialPayloadReaders", "()Landroid/util/SparseArray;", "GetCreateInitialPayloadReadersHandler:Com.Google.Android.Exoplayer2.Extractor.TS.ITsPayloadReaderFactoryInvoker, SecurePlayerLib")]
    global::Android.Util.SparseArray CreateInitialPayloadReaders ();

    [global::Android.Runtime.Register ("createPayloadReader", "(ILcom/google/android/exoplayer2/extractor/ts/TsPayloadReader$EsInfo;)Lcom/google/android/exoplayer2/extractor/ts/TsPayloadReader;", "GetCreatePayloadReader_ILcom_google_android_exoplayer2_extractor_ts_TsPayloadReader_EsInfo_Handler:Com.Google.Android.Exoplayer2.Extractor.TS.ITsPayloadReaderFactoryInvoker, SecurePlayerLib")]
    ITsPayloadReader CreatePayloadReader (int p0, TsPayloadReaderEsInfo p1);

  }
}
