/*
 * Binds the Java sample stream interface: a readiness check, error surfacing, reading data into a
 * FormatHolder and DecoderInputBuffer, and skipping. The Java getter isReady becomes the read-only
 * C# property IsReady, and its Register attribute sits on the get accessor.
 */
using System;
using System.Text;

using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Source {
	[global::Android.Runtime.RegisterAttribute ("com/google/android/exoplayer2/source/SampleStream", "", "Com.Google.Android.Exoplayer2.Source.ISampleStreamInvoker")]
	public interface ISampleStream : global::Android.Runtime.IJavaObject, IDisposable {

		bool IsReady {
			[global::Android.Runtime.Register ("isReady", "()Z", "GetIsReadyHandler:Com.Google.Android.Exoplayer2.Source.ISampleStreamInvoker, SecurePlayerLib")]
			get;
		}

		[global::Android.Runtime.Register ("maybeThrowError", "()V", "GetMaybeThrowErrorHandler:Com.Google.Android.Exoplayer2.Source.ISampleStreamInvoker, SecurePlayerLib")]
		void MaybeThrowError ();

		/// <summary>
		/// Returns an int from Java; p2 is the boolean that the "Z" in the signature adds after the
		/// two holders.
		/// </summary>
		[global::Android.Runtime.Register ("readData", "(Lcom/google/android/exoplayer2/FormatHolder;Lcom/google/android/exoplayer2/decoder/DecoderInputBuffer;Z)I", "GetReadData_Lcom_google_android_exoplayer2_FormatHolder_Lcom_google_android_exoplayer2_decoder_DecoderInputBuffer_ZHandler:Com.Google.Android.Exoplayer2.Source.ISampleStreamInvoker, SecurePlayerLib")]
		int ReadData (FormatHolder p0, Com.Google.Android.Exoplayer2.Decoder.DecoderInputBuffer p1, bool p2);

		/// <summary>
		/// Takes a long, p0, and returns an int, per "(J)I".
		/// </summary>
		[global::Android.Runtime.Register ("skipData", "(J)I", "GetSkipData_JHandler:Com.Google.Android.Exoplayer2.Source.ISampleStreamInvoker, SecurePlayerLib")]
		int SkipData (long p0);

	}
}
