/*
 * Binds two Java interfaces: the sequenceable loader and its nested Callback. The loader gives its
 * buffered and next-load positions as properties and has methods to continue loading and to
 * reevaluate the buffer. The Java getters getBufferedPositionUs and getNextLoadPositionUs become
 * get-only long properties, with the Register attribute on each accessor.
 */
using System;

using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Source {
	[global::Android.Runtime.RegisterAttribute ("com/google/android/exoplayer2/source/SequenceableLoader", "", "Com.Google.Android.Exoplayer2.Source.ISequenceableLoaderInvoker")]
	public interface ISequenceableLoader : global::Android.Runtime.IJavaObject, IDisposable {

		long BufferedPositionUs {
			[global::Android.Runtime.Register ("getBufferedPositionUs", "()J", "GetGetBufferedPositionUsHandler:Com.Google.Android.Exoplayer2.Source.ISequenceableLoaderInvoker, SecurePlayerLib")]
			get;
		}

		long NextLoadPositionUs {
			[global::Android.Runtime.Register ("getNextLoadPositionUs", "()J", "GetGetNextLoadPositionUsHandler:Com.Google.Android.Exoplayer2.Source.ISequenceableLoaderInvoker, SecurePlayerLib")]
			get;
		}

		/// <summary>
		/// Takes a long and returns a bool, per "(J)Z".
		/// </summary>
		[global::Android.Runtime.Register ("continueLoading", "(J)Z", "GetContinueLoading_JHandler:Com.Google.Android.Exoplayer2.Source.ISequenceableLoaderInvoker, SecurePlayerLib")]
		bool ContinueLoading (long p0);

		[global::Android.Runtime.Register ("reevaluateBuffer", "(J)V", "GetReevaluateBuffer_JHandler:Com.Google.Android.Exoplayer2.Source.ISequenceableLoaderInvoker, SecurePlayerLib")]
		void ReevaluateBuffer (long p0);

	}

	/// <summary>
	/// The Java callback is generic with the bound "T extends SequenceableLoader"; the binding
	/// records that bound in JavaTypeParameters but does not carry the type parameter into C#.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/google/android/exoplayer2/source/SequenceableLoader$Callback", "", "Com.Google.Android.Exoplayer2.Source.ISequenceableLoaderCallbackInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.google.android.exoplayer2.source.SequenceableLoader"})]
	public interface ISequenceableLoaderCallback : global::Android.Runtime.IJavaObject, IDisposable {
		// Because the generic parameter is erased, the loader arrives typed as Java.Lang.Object
		// even though the JNI signature names SequenceableLoader; a handler that needs its loader
		// members must convert it to ISequenceableLoader.
		[global::Android.Runtime.Register ("onContinueLoadingRequested", "(Lcom/google/android/exoplayer2/source/SequenceableLoader;)V", "GetOnContinueLoadingRequested_Lcom_google_android_exoplayer2_source_SequenceableLoader_Handler:Com.Google.Android.Exoplayer2.Source.ISequenceableLoaderCallbackInvoker, SecurePlayerLib")]
		void OnContinueLoadingRequested (Java.Lang.Object p0);

	}
}
