/*
 * Binds a Java section payload reader. Its Init has the same three parameters as
 * ITsPayloadReader.Init, but its Consume, unlike ITsPayloadReader.Consume, takes only a
 * ParsableByteArray. Here neither interface derives from the other; both extend only IJavaObject
 * and IDisposable.
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Extractor.TS {
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/extractor/ts/SectionPayloadReader", "", "Com.Google.Android.Exoplayer2.Extractor.TS.ISectionPayloadReaderInvoker")]
	public interface ISectionPayloadReader : IJavaObject, IDisposable {

		[global::Android.Runtime.Register ("consume", "(Lcom/google/android/exoplayer2/util/ParsableByteArray;)V", "GetConsume_Lcom_google_android_exoplayer2_util_ParsableByteArray_Handler:Com.Google.Android.Exoplayer2.Extractor.TS.ISectionPayloadReaderInvoker, SecurePlayerLib")]
		void Consume (global::Com.Google.Android.Exoplayer2.Util.ParsableByteArray p0);

		/// <summary>
		/// The parameter order follows the JNI signature: TimestampAdjuster, ExtractorOutput, then
		/// TrackIdGenerator.
		/// </summary>
		[global::Android.Runtime.Register ("init", "(Lcom/google/android/exoplayer2/util/TimestampAdjuster;Lcom/google/android/exoplayer2/extractor/ExtractorOutput;Lcom/google/android/exoplayer2/extractor/ts/TsPayloadReader$TrackIdGenerator;)V", "GetInit_Lcom_google_android_exoplayer2_util_TimestampAdjuster_Lcom_google_android_exoplayer2_extractor_ExtractorOutput_Lcom_google_android_exoplayer2_extractor_ts_TsPayloadReader_TrackIdGenerator_Handler:Com.Google.Android.Exoplayer2.Extractor.TS.ISectionPayloadReaderInvoker, SecurePlayerLib")]
		void Init (global::Com.Google.Android.Exoplayer2.Util.TimestampAdjuster p0, IExtractorOutput p1, TsPayloadReaderTrackIdGenerator p2);

	}
}
