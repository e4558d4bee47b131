/*
 * Binds a Java reader of elementary-stream data. CreateTracks takes an IExtractorOutput and a
 * TsPayloadReaderTrackIdGenerator, and Consume takes ParsableByteArray data. PacketStarted takes a
 * long and a bool, while PacketFinished and Seek take nothing. Each method reaches Java through
 * the invoker named in its connector string.
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Extractor.TS {
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/extractor/ts/ElementaryStreamReader", "", "Com.Google.Android.Exoplayer2.Extractor.TS.IElementaryStreamReaderInvoker")]
	public interface IElementaryStreamReader : IJavaObject, IDisposable {

		[global::Android.Runtime.Register ("consume", "(Lcom/google/android/exoplayer2/util/ParsableByteArray;)V", "GetConsume_Lcom_google_android_exoplayer2_util_ParsableByteArray_Handler:Com.Google.Android.Exoplayer2.Extractor.TS.IElementaryStreamReaderInvoker, SecurePlayerLib")]
		void Consume (global::Com.Google.Android.Exoplayer2.Util.ParsableByteArray p0);

		/// <summary>
		/// TsPayloadReaderTrackIdGenerator is the C# name for the nested Java class
		/// TsPayloadReader$TrackIdGenerator in the signature. ITsPayloadReader.Init and
		/// ISectionPayloadReader.Init take the same type.
		/// </summary>
		[global::Android.Runtime.Register ("createTracks", "(Lcom/google/android/exoplayer2/extractor/ExtractorOutput;Lcom/google/android/exoplayer2/extractor/ts/TsPayloadReader$TrackIdGenerator;)V", "GetCreateTracks_Lcom_google_android_exoplayer2_extractor_ExtractorOutput_Lcom_google_android_exoplayer2_extractor_ts_TsPayloadReader_TrackIdGenerator_Handler:Com.Google.Android.Exoplayer2.Extractor.TS.IElementaryStreamReaderInvoker, SecurePlayerLib")]
		void CreateTracks (IExtractorOutput p0, TsPayloadReaderTrackIdGenerator p1);

		[global::Android.Runtime.Register ("packetFinished", "()V", "GetPacketFinishedHandler:Com.Google.Android.Exoplayer2.Extractor.TS.IElementaryStreamReaderInvoker, SecurePlayerLib")]
		void PacketFinished ();

		/// <summary>
		/// "(JZ)V" takes a Java long followed by a boolean, mapped to p0 and p1.
		/// </summary>
		[global::Android.Runtime.Register ("packetStarted", "(JZ)V", "GetPacketStarted_JZHandler:Com.Google.Android.Exoplayer2.Extractor.TS.IElementaryStreamReaderInvoker, SecurePlayerLib")]
		void PacketStarted (long p0, bool p1);

		[global::Android.Runtime.Register ("seek", "()V", "GetSeekHandler:Com.Google.Android.Exoplayer2.Extractor.TS.IElementaryStreamReaderInvoker, SecurePlayerLib")]
		void Seek ();

	}
}
