/*
 * Binds a Java factory that, given a Format, answers with a bool through SupportsFormat and with
 * an IMetadataDecoder through CreateDecoder. This links it to the decoder interface in this
 * namespace.
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Metadata {
  [global::Android.Runtime.Register ("com/google/android/exoplayer2/metadata/MetadataDecoderFactory", "", "Com.Google.Android.Exoplayer2.Metadata.IMetadataDecoderFactoryInvoker")]
  public interface IMetadataDecoderFactory : IJavaObject, IDisposable {

    /// <summary>
    /// Both methods take the same Format type, named com/google/android/exoplayer2/Format in their
    /// signatures.
    /// </summary>
    [global::Android.Runtime.Register ("createDecoder", "(Lcom/google/android/exoplayer2/Format;)Lcom/google/android/exoplayer2/metadata/MetadataDecoder;", "GetCreateDecoder_Lcom_google_android_exoplayer2_Format_Handler:Com.Google.Android.Exoplayer2.Metadata.IMetadataDecoderFactoryInvoker, SecurePlayerLib")]
    IMetadataDecoder CreateDecoder (Format p0);

    [global::Android.Runtime.Register ("supportsFormat", "(Lcom/google/android/exoplayer2/Format;)Z", "GetSupportsFormat_Lcom_google_android_exoplayer2_Format_Handler:Com.Google.Android.Exoplayer2.Metadata.IMetadataDecoderFactoryInvoker, SecurePlayerLib")]
    bool SupportsFormat (Format p0);

  }
}
