using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Util {
	
	/// <java-name>
	/// com/google/android/exoplayer2/util/Clock
	/// </java-name>
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/util/Clock", "", "Com.Google.Android.Exoplayer2.Util.IClockInvoker")]
	public interface IClock : IJavaObject, IDisposable {
		
		/// <summary>
		/// <para>Returns a new handler wrapper for the given looper and callback.</para>
		/// </summary>
		/// <java-name>
		/// createHandler
		/// </java-name>
		[global::Android.Runtime.Register ("createHandler", "(Landroid/os/Looper;Landroid/os/Handler$Callback;)Lcom/google/android/exoplayer2/util/HandlerWrapper;", "GetCreateHandler_Landroid_os_Looper_Landroid_os_Handler_Callback_Handler:Com.Google.Android.Exoplayer2.Util.IClockInvoker, SecurePlayerLib")]
		IHandlerWrapper CreateHandler (global::Android.OS.Looper p0, global::Android.OS.Handler.ICallback p1);

		/// <summary>
		/// <para>Returns the current elapsed time in milliseconds.</para>
		/// </summary>
		/// <java-name>
		/// elapsedRealtime
		/// </java-name>
		[global::Android.Runtime.Register ("elapsedRealtime", "()J", "GetElapsedRealtimeHandler:Com.Google.Android.Exoplayer2.Util.IClockInvoker, SecurePlayerLib")]
		long ElapsedRealtime ();

		/// <java-name>
		/// sleep
		/// </java-name>
		[global::Android.Runtime.Register ("sleep", "(J)V", "GetSleep_JHandler:Com.Google.Android.Exoplayer2.Util.IClockInvoker, SecurePlayerLib")]
		void Sleep (long p0);

		/// <summary>
		/// <para>Returns the time of the system's uptime clock in milliseconds.</para>
		/// </summary>
		/// <java-name>
		/// uptimeMillis
		/// </java-name>
		[global::Android.Runtime.Register ("uptimeMillis", "()J", "GetUptimeMillisHandler:Com.Google.Android.Exoplayer2.Util.IClockInvoker, SecurePlayerLib")]
		long UptimeMillis ();

	}
	
	/// <java-name>
	/// com/google/android/exoplayer2/util/ErrorMessageProvider
	/// </java-name>
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/util/ErrorMessageProvider", "", "Com.Google.Android.Exoplayer2.Util.IErrorMessageProviderInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T extends java.lang.Throwable"})]
	public interface IErrorMessageProvider : IJavaObject, IDisposable {
		
		/// <summary>
		/// <para>Converts a <c>throwable</c>
		///  into an error code and a corresponding error message that can be shown to the user. If the throwable is not recognized the method returns a pair containing the generic error code and message.</para>
		/// </summary>
		/// <java-name>
		/// getErrorMessage
		/// </java-name>
		[global::Android.Runtime.Register ("getErrorMessage", "(Ljava/lang/Throwable;)Landroid/util/Pair;", "GetGetErrorMessage_Ljava_lang_Throwable_Handler:Com.Google.Android.Exoplayer2.Util.IErrorMessageProviderInvoker, SecurePlayerLib")]
		global::Android.Util.Pair GetErrorMessage (Java.Lang.Object p0);
	}
	
	/// <java-name>
	/// com/google/android/exoplayer2/util/HandlerWrapper
	/// </java-name>
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/util/HandlerWrapper", "", "Com.Google.Android.Exoplayer2.Util.IHandlerWrapperInvoker")]
	public interface IHandlerWrapper : IJavaObject, IDisposable {
		
		/// <summary>
		/// The Looper is exposed read-only, matching Java's getLooper with no setter. Messages
		/// obtained, posted or sent through this wrapper are handled on that looper. Code that must
		/// run on the same thread should compare against this value rather than keep its own copy.
		/// </summary>
		global::Android.OS.Looper Looper {
			// The getter is registered under the Java name getLooper with signature returning
			// android.os.Looper. The connector points at IHandlerWrapperInvoker in
			// SecurePlayerLib, so moving or renaming that invoker stops Java from reaching a
			// managed implementation.
			[global::Android.Runtime.Register ("getLooper", "()Landroid/os/Looper;", "GetGetLooperHandler:Com.Google.Android.Exoplayer2.Util.IHandlerWrapperInvoker, SecurePlayerLib")] get;
		}

		/// <java-name>
		/// obtainMessage
		/// </java-name>
		[global::Android.Runtime.Register ("obtainMessage", "(I)Landroid/os/Message;", "GetObtainMessage_IHandler:Com.Google.Android.Exoplayer2.Util.IHandlerWrapperInvoker, SecurePlayerLib")]
		global::Android.OS.Message ObtainMessage (int p0);

		/// <java-name>
		/// obtainMessage
		/// </java-name>
		[global::Android.Runtime.Register ("obtainMessage", "(III)Landroid/os/Message;", "GetObtainMessage_IIIHandler:Com.Google.Android.Exoplayer2.Util.IHandlerWrapperInvoker, SecurePlayerLib")]
		global::Android.OS.Message ObtainMessage (int p0, int p1, int p2);

		/// <java-name>
		/// obtainMessage
		/// </java-name>
		[global::Android.Runtime.Register ("obtainMessage", "(IIILjava/lang/Object;)Landroid/os/Message;", "GetObtainMessage_IIILjava_lang_Object_Handler:Com.Google.Android.Exoplayer2.Util.IHandlerWrapperInvoker, SecurePlayerLib")]
		global::Android.OS.Message ObtainMessage (int p0, int p1, int p2, Java.Lang.Object p3);

		/// <java-name>
		/// obtainMessage
		/// </java-name>
		[global::Android.Runtime.Register ("obtainMessage", "(ILjava/lang/Object;)Landroid/os/Message;", "GetObtainMessage_ILjava_lang_Object_Handler:Com.Google.Android.Exoplayer2.Util.IHandlerWrapperInvoker, SecurePlayerLib")]
		global::Android.OS.Message ObtainMessage (int p0, Java.Lang.Object p1);

		/// <java-name>
		/// post
		/// </java-name>
		[global::Android.Runtime.Register ("post", "(Ljava/lang/Runnable;)Z", "GetPost_Ljava_lang_Runnable_Handler:Com.Google.Android.Exoplayer2.Util.IHandlerWrapperInvoker, SecurePlayerLib")]
		bool Post (Java.Lang.IRunnable p0);

		/// <java-name>
		/// postDelayed
		/// </java-name>
		[global::Android.Runtime.Register ("postDelayed", "(Ljava/lang/Runnable;J)Z", "GetPostDelayed_Ljava_lang_Runnable_JHandler:Com.Google.Android.Exoplayer2.Util.IHandlerWrapperInvoker, SecurePlayerLib")]
		bool PostDelayed (Java.Lang.IRunnable p0, long p1);

		/// <java-name>
		/// removeCallbacksAndMessages
		/// </java-name>
		[global::Android.Runtime.Register ("removeCallbacksAndMessages", "(Ljava/lang/Object;)V", "GetRemoveCallbacksAndMessages_Ljava_lang_Object_Handler:Com.Google.Android.Exoplayer2.Util.IHandlerWrapperInvoker, SecurePlayerLib")]
		void RemoveCallbacksAndMessages (Java.Lang.Object p0);

		/// <java-name>
		/// removeMessages
		/// </java-name>
		[global::Android.Runtime.Register ("removeMessages", "(I)V", "GetRemoveMessages_IHandler:Com.Google.Android.Exoplayer2.Util.IHandlerWrapperInvoker, SecurePlayerLib")]
		void RemoveMessages (int p0);

		/// <java-name>
		/// sendEmptyMessage
		/// </java-name>
		[global::Android.Runtime.Register ("sendEmptyMessage", "(I)Z", "GetSendEmptyMessage_IHandler:Com.Google.Android.Exoplayer2.Util.IHandlerWrapperInvoker, SecurePlayerLib")]
		bool SendEmptyMessage (int p0);

		/// <java-name>
		/// sendEmptyMessageAtTime
		/// </java-name>
		[global::Android.Runtime.Register ("sendEmptyMessageAtTime", "(IJ)Z", "GetSendEmptyMessageAtTime_IJHandler:Com.Google.Android.Exoplayer2.Util.IHandlerWrapperInvoker, SecurePlayerLib")]
		bool SendEmptyMessageAtTime (int p0, long p1);
	}
	
	/// <summary>
	/// <para>Represents a clock which can provide an estimate of its current position.</para>
	/// </summary><java-name>
	/// com/google/android/exoplayer2/util/MediaClock
	/// </java-name>
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/util/MediaClock", "", "Com.Google.Android.Exoplayer2.Util.IMediaClockInvoker")]
	public interface IMediaClock : IJavaObject, IDisposable {
		
		/// <summary>
		/// This property is read-only, so the parameters only change through SetPlaybackParameters.
		/// That method returns the parameters actually in effect, and callers should read that
		/// return value or this property rather than assume their argument was applied unchanged.
		/// </summary>
		PlaybackParameters PlaybackParameters {
			// The getter binds to Java getPlaybackParameters with signature returning
			// com.google.android.exoplayer2.PlaybackParameters. The JNI signature must stay
			// identical to the Java method, or lookup fails at runtime when the clock is called.
			[global::Android.Runtime.Register ("getPlaybackParameters", "()Lcom/google/android/exoplayer2/PlaybackParameters;", "GetGetPlaybackParametersHandler:Com.Google.Android.Exoplayer2.Util.IMediaClockInvoker, SecurePlayerLib")] get;
		}

		/// <summary>
		/// The Java signature returns "J", a 64-bit long, so the value keeps its full range here.
		/// Storing it in an int would truncate large positions.
		/// </summary>
		long PositionUs {
			// The getter binds to Java getPositionUs through IMediaClockInvoker in
			// SecurePlayerLib. Keep the name, the "()J" signature and the connector in step with
			// each other.
			[global::Android.Runtime.Register ("getPositionUs", "()J", "GetGetPositionUsHandler:Com.Google.Android.Exoplayer2.Util.IMediaClockInvoker, SecurePlayerLib")] get;
		}

		/// <summary>
		/// <para>Sets the playback parameters, returning the active playback parameters.</para>
		/// </summary><java-name>
		/// setPlaybackParameters
		/// </java-name>
		[global::Android.Runtime.Register ("setPlaybackParameters", "(Lcom/google/android/exoplayer2/PlaybackParameters;)Lcom/google/android/exoplayer2/PlaybackParameters;", "GetSetPlaybackParameters_Lcom_google_android_exoplayer2_PlaybackParameters_Handler:Com.Google.Android.Exoplayer2.Util.IMediaClockInvoker, SecurePlayerLib")]
		PlaybackParameters SetPlaybackParameters (PlaybackParameters p0);
	}
	
	/// <summary>
	/// <para>Determines whether one or more objects meet some criteria.</para>
	/// </summary><java-name>
	/// com/google/android/exoplayer2/util/Predicate
	/// </java-name>
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/util/Predicate", "", "Com.Google.Android.Exoplayer2.Util.IPredicateInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public interface IPredicate : IJavaObject, IDisposable {
		
		/// <summary>
		/// <para>Evaluates the specified object.</para>
		/// </summary>
		/// <java-name>
		/// evaluate
		/// </java-name>
		[global::Android.Runtime.Register ("evaluate", "(Ljava/lang/Object;)Z", "GetEvaluate_Ljava_lang_Object_Handler:Com.Google.Android.Exoplayer2.Util.IPredicateInvoker, SecurePlayerLib")]
		bool Evaluate (Java.Lang.Object p0);
	}
	
}
