using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Upstream {
	
	/// <summary>
	/// Both overloads bind to Java's maybeThrowError and differ only by JNI signature "()V" versus
	/// "(I)V". The int overload also requires a minimum number of load attempts before it throws.
	/// </summary>
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/upstream/LoaderErrorThrower", "", "Com.Google.Android.Exoplayer2.Upstream.ILoaderErrorThrowerInvoker")]
	public interface ILoaderErrorThrower : IJavaObject, IDisposable {
		
		
		/// <summary>
		/// <para>Throws the error that the loader is currently encountering, if there is one.</para>
		/// </summary>
		/// <java-name>
		/// maybeThrowError
		/// </java-name>
		[global::Android.Runtime.Register ("maybeThrowError", "()V", "GetMaybeThrowErrorHandler:Com.Google.Android.Exoplayer2.Upstream.ILoaderErrorThrowerInvoker, SecurePlayerLib")]
		void MaybeThrowError ();

		/// <summary>
		/// <para>Throws an error that the loader is currently encountering, if there is one and if it's associated with a minimum number of load attempts.</para>
		/// </summary>
		/// <java-name>
		/// maybeThrowError
		/// </java-name>
		[global::Android.Runtime.Register ("maybeThrowError", "(I)V", "GetMaybeThrowError_IHandler:Com.Google.Android.Exoplayer2.Upstream.ILoaderErrorThrowerInvoker, SecurePlayerLib")]
		void MaybeThrowError (int p0);
	}
	
}
