/*
 * Binds a Java metadata callback with one void method that takes a Metadata object. The connector
 * names IMetadataOutputInvoker as the type that carries calls across to Java implementations.
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Metadata {
  [global::Android.Runtime.Register ("com/google/android/exoplayer2/metadata/MetadataOutput", "", "Com.Google.Android.Exoplayer2.Metadata.IMetadataOutputInvoker")]
  public interface IMetadataOutput : IJavaObject, IDisposable {

    [global::Android.Runtime.Register ("onMetadata", "(Lcom/google/android/exoplayer2/metadata/Metadata;)V", "GetOnMetadata_Lcom_google_android_exoplayer2_metadata_Metadata_Handler:Com.Google.Android.Exoplayer2.Metadata.IMetadataOutputInvoker, SecurePlayerLib")]
    void OnMetadata (Metadata p0);

  }
}
