/*
 * Binds a Java factory whose one method returns a Java array of extractors, which C# sees as
 * IExtractor[] per the "()[L.../Extractor;" signature.
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Extractor {
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/extractor/ExtractorsFactory", "", "Com.Google.Android.Exoplayer2.Extractor.IExtractorsFactoryInvoker")]
	public interface IExtractorsFactory : IJavaObject, IDisposable {

		[global::Android.Runtime.Register ("createExtractors", "()[Lcom/google/android/exoplayer2/extractor/Extractor;", "GetCreateExtractorsHandler:Com.Google.Android.Exoplayer2.Extractor.IExtractorsFactoryInvoker, SecurePlayerLib")]
		IExtractor[] CreateExtractors ();

	}
}
