/*
 * Binds a Java per-track sink. One method takes a Format, two SampleData overloads take bytes from
 * either an IExtractorInput or a ParsableByteArray, and SampleMetadata takes a long, flags, two
 * ints and crypto data. The two SampleData overloads share a Java name and differ only in JNI
 * signature.
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Extractor {
  [global::Android.Runtime.Register ("com/google/android/exoplayer2/extractor/TrackOutput", "", "Com.Google.Android.Exoplayer2.Extractor.ITrackOutputInvoker")]
  public interface ITrackOutput : IJavaObject, IDisposable {

    [global::Android.Runtime.Register ("format", "(Lcom/google/android/exoplayer2/Format;)V", "GetFormat_Lcom_google_android_exoplayer2_Format_Handler:Com.Google.Android.Exoplayer2.Extractor.ITrackOutputInvoker, SecurePlayerLib")]
    void Format (Format p0);

    /// <summary>
    /// "(L.../ExtractorInput;IZ)I" takes the input, an int and a boolean and returns an int,
    /// whereas the ParsableByteArray overload below returns void.
    /// </summary>
    [global::Android.Runtime.Register ("sampleData", "(Lcom/google/android/exoplayer2/extractor/ExtractorInput;IZ)I", "GetSampleData_Lcom_google_android_exoplayer2_extractor_ExtractorInput_IZHandler:Com.Google.Android.Exoplayer2.Extractor.ITrackOutputInvoker, SecurePlayerLib")]
    int SampleData (IExtractorInput p0, int p1, bool p2);

    [global::Android.Runtime.Register ("sampleData", "(Lcom/google/android/exoplayer2/util/ParsableByteArray;I)V", "GetSampleData_Lcom_google_android_exoplayer2_util_ParsableByteArray_IHandler:Com.Google.Android.Exoplayer2.Extractor.ITrackOutputInvoker, SecurePlayerLib")]
    void SampleData (global::Com.Google.Android.Exoplayer2.Util.ParsableByteArray p0, int p1);

    /// <summary>
    /// IntDefAttribute with Flag=true marks p1 as a bit set built from the named constants of
    /// Com.Google.Android.Exoplayer2.C, so several of them can be combined with bitwise OR. The
    /// nested Java class TrackOutput$CryptoData appears in C# as TrackOutputCryptoData.
    /// </summary>
    [global::Android.Runtime.Register ("sampleMetadata", "(JIIILcom/google/android/exoplayer2/extractor/TrackOutput$CryptoData;)V", "GetSampleMetadata_JIIILcom_google_android_exoplayer2_extractor_TrackOutput_CryptoData_Handler:Com.Google.Android.Exoplayer2.Extractor.ITrackOutputInvoker, SecurePlayerLib")]
    void SampleMetadata (long p0, [global::Android.Runtime.IntDefAttribute (Flag=true, Type="Com.Google.Android.Exoplayer2.C", Fields=new string[]{"BufferFlagKeyFrame","BufferFlagEndOfStream","BufferFlagEncrypted","BufferFlagDecodeOnly"})] int p1, int p2, int p3, TrackOutputCryptoData p4);

  }
}
