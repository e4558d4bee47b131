/*
 * Exposes a Java logging class's static API to C#: six level constants, a static LoggingLevel
 * property, and static methods that forward a message (and for E and W optionally a Java
 * exception) to the Java static methods named in their Register attributes. Every call goes
 * through the cached lookups in _members, keyed by "name.signature" strings that must match the
 * JNI signatures. Each message method turns the managed string into a JNI local reference, packs
 * the arguments into a stack-allocated array in signature order, invokes the Java method, and
 * deletes the local reference in a finally block. The public constructor creates a new Java
 * instance, though every other member is static.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Java.Util;

namespace IT.Velbenix.Metrics_library
{
    /// <summary>
    /// Register binds this managed type to the Java class at that path, and DoNotGenerateAcw stops
    /// the build from generating a Java wrapper for it. The Java class must therefore already exist
    /// in the app.
    /// </summary>
    [Register("it/velbenix/metrics_library/MetricsLog", DoNotGenerateAcw = true)]
    public unsafe class MetricsLog : Java.Lang.Object
    {
        /// <summary>
        /// Caches the JNI class handle and the method IDs, looked up by the "name.signature" keys
        /// used below. Every member of this class goes through it, so a key that does not match a
        /// Java method fails only when that member is first called.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers("it/velbenix/metrics_library/MetricsLog", typeof(MetricsLog));

        /// <summary>
        /// The six level constants are the ints 0 to 5 and are compiled into callers as literals
        /// rather than read from Java at run time. They must stay equal to the Java fields named in
        /// the Register attributes.
        /// </summary>
        [Register("DEBUG")]
        public const int Debug = 4;

        [Register("ERRORS")]
        public const int Errors = 1;

        [Register("INFO")]
        public const int Info = 3;

        [Register("NONE")]
        public const int None = 0;

        [Register("VERBOSE")]
        public const int Verbose = 5;

        [Register("WARNINGS")]
        public const int Warnings = 2;

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// The runtime uses this constructor to wrap a Java object that already exists. transfer
        /// says whether the wrapper takes over the given reference or leaves it with the caller.
        /// </summary>
        protected MetricsLog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public MetricsLog() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Handle is already set when the Java object came first and this managed peer is being
            // attached to it. Creating a second Java instance here would leave the wrapper
            // pointing at the wrong object.
            if (Handle != IntPtr.Zero)
                return;
            // Passing GetType() lets a managed subclass create an instance of its own Java class
            // rather than this one. SetHandle with TransferLocalRef takes over the new local
            // reference. FinishCreateInstance then runs the Java no-argument constructor on that
            // object.
            JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        public static unsafe int LoggingLevel
        {
            [Register("getLoggingLevel", "()I", "GetGetLoggingLevelHandler")]
            get
            {
                // Reads the current level from Java on every access, so a level changed by Java
                // code is seen at once.
                return _members.StaticMethods.InvokeInt32Method("getLoggingLevel.()I", null);
            }
            [Register("setLoggingLevel", "(I)V", "GetSetLoggingLevel_IHandler")]
            set
            {
                // The value is passed through unchanged, with no range check on this side. For
                // example, setting 7 sends 7 to setLoggingLevel, even though the constants here
                // only go up to 5.
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(value);
                _members.StaticMethods.InvokeVoidMethod("setLoggingLevel.(I)V", args);
            }
        }

        [Register("d", "(Ljava/lang/String;)V", "")]
        public static unsafe void D(string msg)
        {
            // The Java string is a local reference that must be released. The finally block
            // deletes it even when the Java call throws, so repeated logging does not fill the JNI
            // local reference table.
            IntPtr nativeMsg = JNIEnv.NewString(msg);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeMsg);
                _members.StaticMethods.InvokeVoidMethod("d.(Ljava/lang/String;)V", args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeMsg);
            }
        }

        [Register("e", "(Ljava/lang/String;)V", "")]
        public static unsafe void E(string msg)
        {
            IntPtr nativeMsg = JNIEnv.NewString(msg);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeMsg);
                _members.StaticMethods.InvokeVoidMethod("e.(Ljava/lang/String;)V", args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeMsg);
            }
        }

        [Register("e", "(Ljava/lang/String;Ljava/lang/Exception;)V", "")]
        public static unsafe void E(string msg, Java.Lang.Exception e)
        {
            IntPtr nativeMsg = JNIEnv.NewString(msg);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(nativeMsg);
                // A null exception is passed as a zero handle, which Java receives as null. The
                // message stays first, as the signature requires.
                args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : e.Handle);
                _members.StaticMethods.InvokeVoidMethod("e.(Ljava/lang/String;Ljava/lang/Exception;)V", args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeMsg);
            }
        }

        [Register("i", "(Ljava/lang/String;)V", "")]
        public static unsafe void I(string msg)
        {
            IntPtr nativeMsg = JNIEnv.NewString(msg);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeMsg);
                _members.StaticMethods.InvokeVoidMethod("i.(Ljava/lang/String;)V", args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeMsg);
            }
        }

        [Register("v", "(Ljava/lang/String;)V", "")]
        public static unsafe void V(string msg)
        {
            IntPtr nativeMsg = JNIEnv.NewString(msg);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeMsg);
                _members.StaticMethods.InvokeVoidMethod("v.(Ljava/lang/String;)V", args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeMsg);
            }
        }

        [Register("w", "(Ljava/lang/String;)V", "")]
        public static unsafe void W(string msg)
        {
            IntPtr nativeMsg = JNIEnv.NewString(msg);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeMsg);
                _members.StaticMethods.InvokeVoidMethod("w.(Ljava/lang/String;)V", args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeMsg);
            }
        }

        [Register("w", "(Ljava/lang/String;Ljava/lang/Exception;)V", "")]
        public static unsafe void W(string msg, Java.Lang.Exception e)
        {
            IntPtr nativeMsg = JNIEnv.NewString(msg);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(nativeMsg);
                // Same null-to-zero rule as E: a null exception reaches Java's w as null.
                args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : e.Handle);
                _members.StaticMethods.InvokeVoidMethod("w.(Ljava/lang/String;Ljava/lang/Exception;)V", args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeMsg);
            }
        }
    }
}
