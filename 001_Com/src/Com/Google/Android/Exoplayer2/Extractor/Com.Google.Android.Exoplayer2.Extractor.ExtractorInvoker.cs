/*
 * Binds a Java extractor to C#. It receives an IExtractorOutput through Init and reads from
 * IExtractorInput objects through Sniff and Read, so the input and output interfaces in this
 * namespace meet here. Each method is tied to its Java counterpart by name and JNI signature, and
 * Release and Seek take no wrapper objects.
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Extractor {
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/extractor/Extractor", "", "Com.Google.Android.Exoplayer2.Extractor.IExtractorInvoker")]
	public interface IExtractor : IJavaObject, IDisposable {

		[global::Android.Runtime.Register ("init", "(Lcom/google/android/exoplayer2/extractor/ExtractorOutput;)V", "GetInit_Lcom_google_android_exoplayer2_extractor_ExtractorOutput_Handler:Com.Google.Android.Exoplayer2.Extractor.IExtractorInvoker, SecurePlayerLib")]
		void Init (IExtractorOutput p0);

		/// <summary>
		/// PositionHolder is a bound class rather than an interface, as its plain type name in the
		/// JNI signature shows; the int result comes back from Java unchanged.
		/// </summary>
		[global::Android.Runtime.Register ("read", "(Lcom/google/android/exoplayer2/extractor/ExtractorInput;Lcom/google/android/exoplayer2/extractor/PositionHolder;)I", "GetRead_Lcom_google_android_exoplayer2_extractor_ExtractorInput_Lcom_google_android_exoplayer2_extractor_PositionHolder_Handler:Com.Google.Android.Exoplayer2.Extractor.IExtractorInvoker, SecurePlayerLib")]
		int Read (IExtractorInput p0, PositionHolder p1);

		[global::Android.Runtime.Register ("release", "()V", "GetReleaseHandler:Com.Google.Android.Exoplayer2.Extractor.IExtractorInvoker, SecurePlayerLib")]
		void Release ();

		/// <summary>
		/// "(JJ)V" takes two Java longs, in the order p0 then p1, and returns nothing.
		/// </summary>
		[global::Android.Runtime.Register ("seek", "(JJ)V", "GetSeek_JJHandler:Com.Google.Android.Exoplayer2.Extractor.IExtractorInvoker, SecurePlayerLib")]
		void Seek (long p0, long p1);

		[global::Android.Runtime.Register ("sniff", "(Lcom/google/android/exoplayer2/extractor/ExtractorInput;)Z", "GetSniff_Lcom_google_android_exoplayer2_extractor_ExtractorInput_Handler:Com.Google.Android.Exoplayer2.Extractor.IExtractorInvoker, SecurePlayerLib")]
		bool Sniff (IExtractorInput p0);

	}
}
