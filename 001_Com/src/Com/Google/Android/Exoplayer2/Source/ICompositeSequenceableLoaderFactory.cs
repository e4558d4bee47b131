/*
 * Binds a Java factory interface whose single method combines several ISequenceableLoader objects
 * into one ISequenceableLoader.
 */
using System;

using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Source {
	[global::Android.Runtime.RegisterAttribute ("com/google/android/exoplayer2/source/CompositeSequenceableLoaderFactory", "", "Com.Google.Android.Exoplayer2.Source.ICompositeSequenceableLoaderFactoryInvoker")]
	public interface ICompositeSequenceableLoaderFactory : global::Android.Runtime.IJavaObject, IDisposable {
		/// <summary>
		/// The params array maps to the Java array parameter
		/// "[Lcom/google/android/exoplayer2/source/SequenceableLoader;", so callers may pass
		/// loaders one by one or as an array.
		/// </summary>
		[global::Android.Runtime.Register ("createCompositeSequenceableLoader", "([Lcom/google/android/exoplayer2/source/SequenceableLoader;)Lcom/google/android/exoplayer2/source/SequenceableLoader;", "GetCreateCompositeSequenceableLoader_arrayLcom_google_android_exoplayer2_source_SequenceableLoader_Handler:Com.Google.Android.Exoplayer2.Source.ICompositeSequenceableLoaderFactoryInvoker, SecurePlayerLib")]
		ISequenceableLoader CreateCompositeSequenceableLoader (params ISequenceableLoader [] p0);

	}
}
