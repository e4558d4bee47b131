/*
 * Wraps a Java value object holding four strings: Operator, Apn, Connectivity and Mnc. It can be
 * created from only connectivity and mnc, or from all four. The constructors convert each managed
 * string into a JNI local reference, pass them in the order of the Java constructor's signature,
 * and delete them in a finally block once the Java object exists. Each property getter calls its
 * Java getter and converts the returned string, releasing the reference. The cb_ delegates,
 * handler getters and n_ callbacks let Java reach managed overrides of those getters, returning
 * each value as a new local string.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Java.Util;

namespace IT.Velbenix.Metrics_library
{
    [Register("it/velbenix/metrics_library/NetworkInformation", DoNotGenerateAcw = true)]
    public unsafe class NetworkInformation: Java.Lang.Object
    {
        /// <summary>
        /// Caches the JNI class and the constructor and getter IDs, keyed by the "name.signature"
        /// strings used below.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers("it/velbenix/metrics_library/NetworkInformation", typeof(NetworkInformation));

        /// <summary>
        /// The four delegates are filled lazily, one per Java getter, each by its own handler
        /// getter.
        /// </summary>
        private static Delegate cb_getApn;
        private static Delegate cb_getConnectivity;
        private static Delegate cb_getMnc;
        private static Delegate cb_getOperator;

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

        protected NetworkInformation(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
        public unsafe NetworkInformation(string connectivity, string mnc): base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A set Handle means this peer is being attached to an existing Java object, so no new
            // one is created.
            if (Handle != IntPtr.Zero)
                return;
            // Both strings become local references before the try block. The finally block deletes
            // them after the constructor has run, whether or not it succeeded.
            IntPtr nativeConnectivity = JNIEnv.NewString(connectivity);
            IntPtr nativeMnc = JNIEnv.NewString(mnc);
            try
            {
                // Positions follow the two-string signature, with connectivity first and mnc
                // second. Swapping them would hand each value to the other Java parameter.
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(nativeConnectivity);
                args[1] = new JniArgumentValue(nativeMnc);
                // GetType() lets a managed subclass create its own Java class. The new local
                // reference is taken over by SetHandle before FinishCreateInstance runs the Java
                // constructor.
                JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("(Ljava/lang/String;Ljava/lang/String;)V", GetType(), args);
                SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Ljava/lang/String;Ljava/lang/String;)V", this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeConnectivity);
                JNIEnv.DeleteLocalRef(nativeMnc);
            }
        }

        /// <summary>
        /// The trailing underscore in operator_ is needed only because operator is a C# keyword.
        /// </summary>
        [Register(".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
        public unsafe NetworkInformation(string operator_, string apn, string connectivity, string mnc) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;
            IntPtr nativeOperator = JNIEnv.NewString(operator_);
            IntPtr nativeApn = JNIEnv.NewString(apn);
            IntPtr nativeConnectivity = JNIEnv.NewString(connectivity);
            IntPtr nativeMnc = JNIEnv.NewString(mnc);
            try
            {
                // In this signature connectivity and mnc are third and fourth, not first and
                // second as in the two-string constructor. Reordering these slots would send
                // values to the wrong Java parameters.
                JniArgumentValue* args = stackalloc JniArgumentValue[4];
                args[0] = new JniArgumentValue(nativeOperator);
                args[1] = new JniArgumentValue(nativeApn);
                args[2] = new JniArgumentValue(nativeConnectivity);
                args[3] = new JniArgumentValue(nativeMnc);
                JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", GetType(), args);
                SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", this, args);
            }
            finally
            {
                // All four local references are released here, because JNI does not free them
                // until the native frame returns.
                JNIEnv.DeleteLocalRef(nativeOperator);
                JNIEnv.DeleteLocalRef(nativeApn);
                JNIEnv.DeleteLocalRef(nativeConnectivity);
                JNIEnv.DeleteLocalRef(nativeMnc);
            }
        }

        /// <summary>
        /// The Register attribute on the getApn getter names this method, and the runtime uses it
        /// when a managed subclass overrides Apn.
        /// </summary>
        private static Delegate GetGetApnHandler()
        {
            if (cb_getApn == null)
                cb_getApn = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetApn));
            return cb_getApn;
        }

        private static IntPtr n_GetApn(IntPtr jnienv, IntPtr native__this)
        {
            NetworkInformation self = Java.Lang.Object.GetObject<NetworkInformation>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The peer is looked up without taking ownership of native__this. The virtual Apn
            // value is then returned to Java as a new local string.
            return JNIEnv.NewString(self.Apn);
        }

        public virtual string Apn
        {
            [Register("getApn", "()Ljava/lang/String;", "GetGetApnHandler")]
            get
            {
                JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("getApn.()Ljava/lang/String;", this, null);
                // TransferLocalRef makes GetString release the Java reference after converting it.
                return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        private static Delegate GetGetConnectivityHandler()
        {
            if (cb_getConnectivity == null)
                cb_getConnectivity = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetConnectivity));
            return cb_getConnectivity;
        }

        private static IntPtr n_GetConnectivity(IntPtr jnienv, IntPtr native__this)
        {
            NetworkInformation self = Java.Lang.Object.GetObject<NetworkInformation>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Reads through the virtual Connectivity property so that a managed override's value
            // is what Java receives.
            return JNIEnv.NewString(self.Connectivity);
        }

        public virtual string Connectivity
        {
            [Register("getConnectivity", "()Ljava/lang/String;", "GetGetConnectivityHandler")]
            get
            {
                JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("getConnectivity.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        private static Delegate GetGetMncHandler()
        {
            if (cb_getMnc == null)
                cb_getMnc = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetMnc));
            return cb_getMnc;
        }

        private static IntPtr n_GetMnc(IntPtr jnienv, IntPtr native__this)
        {
            NetworkInformation self = Java.Lang.Object.GetObject<NetworkInformation>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The same lookup and return path serves getMnc, reading the virtual Mnc property.
            return JNIEnv.NewString(self.Mnc);
        }

        public virtual string Mnc
        {
            [Register("getMnc", "()Ljava/lang/String;", "GetGetMncHandler")]
            get
            {
                JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("getMnc.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        private static Delegate GetGetOperatorHandler()
        {
            if (cb_getOperator == null)
                cb_getOperator = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetOperator));
            return cb_getOperator;
        }

        private static IntPtr n_GetOperator(IntPtr jnienv, IntPtr native__this)
        {
            NetworkInformation self = Java.Lang.Object.GetObject<NetworkInformation>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Java's getOperator is served from the managed Operator property, whose name has no
            // underscore, unlike the constructor parameter.
            return JNIEnv.NewString(self.Operator);
        }

        public virtual string Operator
        {
            [Register("getOperator", "()Ljava/lang/String;", "GetGetOperatorHandler")]
            get
            {
                JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("getOperator.()Ljava/lang/String;", this, null);
                // A null Java string comes back as null rather than throwing.
                return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
    }
}
