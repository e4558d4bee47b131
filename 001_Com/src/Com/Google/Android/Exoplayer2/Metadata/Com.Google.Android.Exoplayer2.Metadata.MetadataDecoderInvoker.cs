/*
 * Binds a Java metadata decoder with one method, Decode, which takes a MetadataInputBuffer and
 * returns a Metadata object. Both are bound classes, per the "L...;" types in its JNI signature.
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Metadata {
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/metadata/MetadataDecoder", "", "Com.Google.Android.Exoplayer2.Metadata.IMetadataDecoderInvoker")]
	public interface IMetadataDecoder : IJavaObject, IDisposable {

		[global::Android.Runtime.Register ("decode", "(Lcom/google/android/exoplayer2/metadata/MetadataInputBuffer;)Lcom/google/android/exoplayer2/metadata/Metadata;", "GetDecode_Lcom_google_android_exoplayer2_metadata_MetadataInputBuffer_Handler:Com.Google.Android.Exoplayer2.Metadata.IMetadataDecoderInvoker, SecurePlayerLib")]
		Metadata Decode (MetadataInputBuffer p0);

	}
}
