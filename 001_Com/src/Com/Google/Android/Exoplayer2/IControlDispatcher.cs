/*
 * Exposes the Java ControlDispatcher interface to C#, whose four methods each take a player plus
 * one setting and return a boolean, and supplies an invoker class that wraps an existing Java
 * instance. C# calls on a wrapped object look up and cache a JNI method ID against the object's
 * runtime class, pack the arguments into a stack buffer and call into Java. Calls arriving from
 * Java go the other way: a cached delegate per method resolves the managed objects behind the raw
 * handles and forwards to the C# implementation. The invoker holds one global reference to the
 * Java class, created in the constructor and released in Dispose.
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2
{
    /// <summary>
    /// Binds the interface to the Java type by its JNI name; the third argument names the invoker
    /// class, which the runtime uses when a Java object implementing this interface must be seen
    /// from C#.
    /// </summary>
    [global::Android.Runtime.Register ("com/google/android/exoplayer2/ControlDispatcher", "", "Com.Google.Android.Exoplayer2.IControlDispatcherInvoker")]
    public interface IControlDispatcher : IJavaObject
    {

        /// <summary>
        /// The JNI signature reads as Player, int and long in, boolean out; the handler string
        /// names the static getter on the invoker that supplies the delegate Java calls when the
        /// implementation lives in C#.
        /// </summary>
        [global::Android.Runtime.Register ("dispatchSeekTo", "(Lcom/google/android/exoplayer2/Player;IJ)Z", "GetDispatchSeekTo_Lcom_google_android_exoplayer2_Player_IJHandler:Com.Google.Android.Exoplayer2.IControlDispatcherInvoker, SecurePlayerLib")]
        bool DispatchSeekTo (global::Com.Google.Android.Exoplayer2.IPlayer p0, int p1, long p2);

        [global::Android.Runtime.Register ("dispatchSetPlayWhenReady", "(Lcom/google/android/exoplayer2/Player;Z)Z", "GetDispatchSetPlayWhenReady_Lcom_google_android_exoplayer2_Player_ZHandler:Com.Google.Android.Exoplayer2.IControlDispatcherInvoker, SecurePlayerLib")]
        bool DispatchSetPlayWhenReady (global::Com.Google.Android.Exoplayer2.IPlayer p0, bool p1);

        /// <summary>
        /// IntDef ties the int to the RepeatModeOff, RepeatModeOne and RepeatModeAll constants of
        /// IPlayer; the value travels to Java as a plain JNI int (I).
        /// </summary>
        [global::Android.Runtime.Register ("dispatchSetRepeatMode", "(Lcom/google/android/exoplayer2/Player;I)Z", "GetDispatchSetRepeatMode_Lcom_google_android_exoplayer2_Player_IHandler:Com.Google.Android.Exoplayer2.IControlDispatcherInvoker, SecurePlayerLib")]
        bool DispatchSetRepeatMode (global::Com.Google.Android.Exoplayer2.IPlayer p0, [global::Android.Runtime.IntDef (Type = "Com.Google.Android.Exoplayer2.IPlayer", Fields = new string[] { "RepeatModeOff", "RepeatModeOne", "RepeatModeAll" })] int p1);

        [global::Android.Runtime.Register ("dispatchSetShuffleModeEnabled", "(Lcom/google/android/exoplayer2/Player;Z)Z", "GetDispatchSetShuffleModeEnabled_Lcom_google_android_exoplayer2_Player_ZHandler:Com.Google.Android.Exoplayer2.IControlDispatcherInvoker, SecurePlayerLib")]
        bool DispatchSetShuffleModeEnabled (global::Com.Google.Android.Exoplayer2.IPlayer p0, bool p1);

    }

    [global::Android.Runtime.Register ("com/google/android/exoplayer2/ControlDispatcher", DoNotGenerateAcw=true)]
    internal class IControlDispatcherInvoker : global::Java.Lang.Object, Com.Google.Android.Exoplayer2.IControlDispatcher
    {
        /// <summary>
        /// Looked up once when the type is initialized and shared by all instances; only Validate
        /// uses it, to test that a handle implements the Java interface.
        /// </summary>
        static IntPtr java_class_ref = JNIEnv.FindClass ("com/google/android/exoplayer2/ControlDispatcher");

        /// <summary>
        /// Returns the per-instance class reference, so non-virtual calls resolve against the
        /// wrapped object's own runtime class.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (IControlDispatcherInvoker); }
        }

        /// <summary>
        /// Global reference to the runtime class of the wrapped Java object, set in the constructor
        /// and zeroed in Dispose; every cached method ID is looked up against it.
        /// </summary>
        IntPtr class_ref;

        /// <summary>
        /// Resolves a raw JNI handle to an IControlDispatcher; transfer decides whether the wrapper
        /// takes over the caller's reference.
        /// </summary>
        public static Com.Google.Android.Exoplayer2.IControlDispatcher GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<Com.Google.Android.Exoplayer2.IControlDispatcher> (handle, transfer);
        }

        /// <summary>
        /// Runs as the argument to the base constructor call, so a handle of the wrong Java type
        /// raises InvalidCastException, naming both classes, before the base constructor adopts it.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance (handle), "com.google.android.exoplayer2.ControlDispatcher"));
            return handle;
        }

        protected override void Dispose (bool disposing)
        {
            // The check and reset keep a repeated Dispose from deleting the same global reference
            // twice.
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public IControlDispatcherInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // GetObjectClass returns a local reference valid only for the current JNI frame; it is
            // promoted to a global reference so later calls can use it, and the local one is
            // dropped at once so it does not occupy a local reference slot.
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

        /// <summary>
        /// Delegate shared across all instances and handed to the runtime when Java calls
        /// dispatchSeekTo on an object implemented in C#; it is created on first request only.
        /// </summary>
        static Delegate cb_dispatchSeekTo_Lcom_google_android_exoplayer2_Player_IJ;
#pragma warning disable 0169
        /// <summary>
        /// Reached by name through the handler string on the interface rather than by a direct
        /// call; CreateDelegate wraps the static callback so managed exceptions are handled at the
        /// Java boundary.
        /// </summary>
        static Delegate GetDispatchSeekTo_Lcom_google_android_exoplayer2_Player_IJHandler ()
        {
            if (cb_dispatchSeekTo_Lcom_google_android_exoplayer2_Player_IJ == null)
                cb_dispatchSeekTo_Lcom_google_android_exoplayer2_Player_IJ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, long, bool>) n_DispatchSeekTo_Lcom_google_android_exoplayer2_Player_IJ);
            return cb_dispatchSeekTo_Lcom_google_android_exoplayer2_Player_IJ;
        }

        /// <summary>
        /// Entry point from Java: finds the C# objects behind the receiver and player handles
        /// without taking ownership of either reference (DoNotTransfer), then forwards p1 and p2
        /// unchanged and returns the result as the Java boolean.
        /// </summary>
        static bool n_DispatchSeekTo_Lcom_google_android_exoplayer2_Player_IJ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, long p2)
        {
            Com.Google.Android.Exoplayer2.IControlDispatcher __this = global::Java.Lang.Object.GetObject<Com.Google.Android.Exoplayer2.IControlDispatcher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Com.Google.Android.Exoplayer2.IPlayer p0 = global::Java.Lang.Object.GetObject<Com.Google.Android.Exoplayer2.IPlayer> (native_p0, JniHandleOwnership.DoNotTransfer);
            bool __ret = __this.DispatchSeekTo (p0, p1, p2);
            return __ret;
        }
#pragma warning restore 0169

		/// <summary>
		/// Method ID cached per instance, zero until the first call looks it up by name and
		/// signature on class_ref.
		/// </summary>
		IntPtr id_dispatchSeekTo_Lcom_google_android_exoplayer2_Player_IJ;
		public unsafe bool DispatchSeekTo (Com.Google.Android.Exoplayer2.IPlayer p0, int p1, long p2)
		{
			if (id_dispatchSeekTo_Lcom_google_android_exoplayer2_Player_IJ == IntPtr.Zero)
				id_dispatchSeekTo_Lcom_google_android_exoplayer2_Player_IJ = JNIEnv.GetMethodID (class_ref, "dispatchSeekTo", "(Lcom/google/android/exoplayer2/Player;IJ)Z");
			// When the object is exactly this invoker, a virtual call lets Java pick the
			// implementation; for a derived type the call is made non-virtually against
			// ThresholdClass, reaching that class's Java method instead of being dispatched back
			// into overriding code.
			if (GetType () == ThresholdType) {
				// Arguments fill the stack buffer in the order of the JNI signature (Player, int,
				// long); a different order or count would hand mismatched values to Java.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				bool __rm = JNIEnv.CallBooleanMethod  (Handle, id_dispatchSeekTo_Lcom_google_android_exoplayer2_Player_IJ, __args);
				return __rm;
			} else {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				bool __rm = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, id_dispatchSeekTo_Lcom_google_android_exoplayer2_Player_IJ, __args);
				return __rm;
			}
		}

        /// <summary>
        /// Same lazily cached callback scheme as for seeking, for dispatchSetPlayWhenReady with a
        /// Player and a boolean.
        /// </summary>
        static Delegate cb_dispatchSetPlayWhenReady_Lcom_google_android_exoplayer2_Player_Z;
#pragma warning disable 0169
        static Delegate GetDispatchSetPlayWhenReady_Lcom_google_android_exoplayer2_Player_ZHandler ()
        {
            if (cb_dispatchSetPlayWhenReady_Lcom_google_android_exoplayer2_Player_Z == null)
                cb_dispatchSetPlayWhenReady_Lcom_google_android_exoplayer2_Player_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, bool>) n_DispatchSetPlayWhenReady_Lcom_google_android_exoplayer2_Player_Z);
            return cb_dispatchSetPlayWhenReady_Lcom_google_android_exoplayer2_Player_Z;
        }

        /// <summary>
        /// Maps both handles to C# objects without owning them and forwards the boolean flag.
        /// </summary>
        static bool n_DispatchSetPlayWhenReady_Lcom_google_android_exoplayer2_Player_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
        {
            Com.Google.Android.Exoplayer2.IControlDispatcher __this = global::Java.Lang.Object.GetObject<Com.Google.Android.Exoplayer2.IControlDispatcher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Com.Google.Android.Exoplayer2.IPlayer p0 = global::Java.Lang.Object.GetObject<Com.Google.Android.Exoplayer2.IPlayer> (native_p0, JniHandleOwnership.DoNotTransfer);
            bool __ret = __this.DispatchSetPlayWhenReady (p0, p1);
            return __ret;
        }
#pragma warning restore 0169

		IntPtr id_dispatchSetPlayWhenReady_Lcom_google_android_exoplayer2_Player_Z;
		/// <summary>
		/// Same lookup-then-dispatch path as DispatchSeekTo, with a two-slot buffer for the player
		/// and the flag.
		/// </summary>
		public unsafe bool DispatchSetPlayWhenReady (Com.Google.Android.Exoplayer2.IPlayer p0, bool p1)
		{
			if (id_dispatchSetPlayWhenReady_Lcom_google_android_exoplayer2_Player_Z == IntPtr.Zero)
				id_dispatchSetPlayWhenReady_Lcom_google_android_exoplayer2_Player_Z = JNIEnv.GetMethodID (class_ref, "dispatchSetPlayWhenReady", "(Lcom/google/android/exoplayer2/Player;Z)Z");
			if (GetType () == ThresholdType) {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				bool __rm = JNIEnv.CallBooleanMethod  (Handle, id_dispatchSetPlayWhenReady_Lcom_google_android_exoplayer2_Player_Z, __args);
				return __rm;
			} else {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				bool __rm = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, id_dispatchSetPlayWhenReady_Lcom_google_android_exoplayer2_Player_Z, __args);
				return __rm;
			}
		}

        /// <summary>
        /// Callback cache for dispatchSetRepeatMode, whose JNI signature carries the repeat mode as
        /// a plain int.
        /// </summary>
        static Delegate cb_dispatchSetRepeatMode_Lcom_google_android_exoplayer2_Player_I;
#pragma warning disable 0169
        static Delegate GetDispatchSetRepeatMode_Lcom_google_android_exoplayer2_Player_IHandler ()
        {
            if (cb_dispatchSetRepeatMode_Lcom_google_android_exoplayer2_Player_I == null)
                cb_dispatchSetRepeatMode_Lcom_google_android_exoplayer2_Player_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, bool>) n_DispatchSetRepeatMode_Lcom_google_android_exoplayer2_Player_I);
            return cb_dispatchSetRepeatMode_Lcom_google_android_exoplayer2_Player_I;
        }

        /// <summary>
        /// p1 arrives from Java as an int and reaches the C# implementation without being compared
        /// to the repeat-mode constants.
        /// </summary>
        static bool n_DispatchSetRepeatMode_Lcom_google_android_exoplayer2_Player_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
        {
            Com.Google.Android.Exoplayer2.IControlDispatcher __this = global::Java.Lang.Object.GetObject<Com.Google.Android.Exoplayer2.IControlDispatcher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Com.Google.Android.Exoplayer2.IPlayer p0 = global::Java.Lang.Object.GetObject<Com.Google.Android.Exoplayer2.IPlayer> (native_p0, JniHandleOwnership.DoNotTransfer);
            bool __ret = __this.DispatchSetRepeatMode (p0, p1);
            return __ret;
        }
#pragma warning restore 0169

		IntPtr id_dispatchSetRepeatMode_Lcom_google_android_exoplayer2_Player_I;
		/// <summary>
		/// The repeat mode goes into slot 1 as a JValue int; the method ID is looked up on first
		/// use like the others.
		/// </summary>
		public unsafe bool DispatchSetRepeatMode (Com.Google.Android.Exoplayer2.IPlayer p0, int p1)
		{
			if (id_dispatchSetRepeatMode_Lcom_google_android_exoplayer2_Player_I == IntPtr.Zero)
				id_dispatchSetRepeatMode_Lcom_google_android_exoplayer2_Player_I = JNIEnv.GetMethodID (class_ref, "dispatchSetRepeatMode", "(Lcom/google/android/exoplayer2/Player;I)Z");
			if (GetType () == ThresholdType) {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				bool __rm = JNIEnv.CallBooleanMethod  (Handle, id_dispatchSetRepeatMode_Lcom_google_android_exoplayer2_Player_I, __args);
				return __rm;
			} else {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				bool __rm = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, id_dispatchSetRepeatMode_Lcom_google_android_exoplayer2_Player_I, __args);
				return __rm;
			}
		}

        /// <summary>
        /// Callback cache for dispatchSetShuffleModeEnabled, created on first request and shared by
        /// all instances.
        /// </summary>
        static Delegate cb_dispatchSetShuffleModeEnabled_Lcom_google_android_exoplayer2_Player_Z;
#pragma warning disable 0169
        static Delegate GetDispatchSetShuffleModeEnabled_Lcom_google_android_exoplayer2_Player_ZHandler ()
        {
            if (cb_dispatchSetShuffleModeEnabled_Lcom_google_android_exoplayer2_Player_Z == null)
                cb_dispatchSetShuffleModeEnabled_Lcom_google_android_exoplayer2_Player_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, bool>) n_DispatchSetShuffleModeEnabled_Lcom_google_android_exoplayer2_Player_Z);
            return cb_dispatchSetShuffleModeEnabled_Lcom_google_android_exoplayer2_Player_Z;
        }

        /// <summary>
        /// Resolves the receiver and player without owning their references and forwards the
        /// shuffle flag.
        /// </summary>
        static bool n_DispatchSetShuffleModeEnabled_Lcom_google_android_exoplayer2_Player_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
        {
            Com.Google.Android.Exoplayer2.IControlDispatcher __this = global::Java.Lang.Object.GetObject<Com.Google.Android.Exoplayer2.IControlDispatcher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Com.Google.Android.Exoplayer2.IPlayer p0 = global::Java.Lang.Object.GetObject<Com.Google.Android.Exoplayer2.IPlayer> (native_p0, JniHandleOwnership.DoNotTransfer);
            bool __ret = __this.DispatchSetShuffleModeEnabled (p0, p1);
            return __ret;
        }
#pragma warning restore 0169

		IntPtr id_dispatchSetShuffleModeEnabled_Lcom_google_android_exoplayer2_Player_Z;
		/// <summary>
		/// Last of the four call paths; it differs from DispatchSetPlayWhenReady only in the Java
		/// method name and signature string.
		/// </summary>
		public unsafe bool DispatchSetShuffleModeEnabled (Com.Google.Android.Exoplayer2.IPlayer p0, bool p1)
		{
			if (id_dispatchSetShuffleModeEnabled_Lcom_google_android_exoplayer2_Player_Z == IntPtr.Zero)
				id_dispatchSetShuffleModeEnabled_Lcom_google_android_exoplayer2_Player_Z = JNIEnv.GetMethodID (class_ref, "dispatchSetShuffleModeEnabled", "(Lcom/google/android/exoplayer2/Player;Z)Z");
			if (GetType () == ThresholdType) {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				bool __rm = JNIEnv.CallBooleanMethod  (Handle, id_dispatchSetShuffleModeEnabled_Lcom_google_android_exoplayer2_Player_Z, __args);
				return __rm;
			} else {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				bool __rm = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, id_dispatchSetShuffleModeEnabled_Lcom_google_android_exoplayer2_Player_Z, __args);
				return __rm;
			}
		}

	}
}
