/*
 * Wraps a Java event object that is built from a NetworkInformation and exposes it again along
 * with a string Ts. Each property getter calls the Java getter through _members and turns the
 * returned local reference into a managed object or string, releasing that reference. The cb_
 * fields, the handler getters and the n_ callbacks form the reverse path. When Java calls a getter
 * on a managed subclass that overrides a property, the matching n_ method finds the managed peer
 * and returns the property value as a new local reference.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Java.Util;

namespace IT.Velbenix.Metrics_library
{
    [Register("it/velbenix/metrics_library/NetEvent", DoNotGenerateAcw = true)]
    public unsafe class NetEvent: Java.Lang.Object
    {
        internal static readonly JniPeerMembers _members = new XAPeerMembers("it/velbenix/metrics_library/NetEvent", typeof(NetEvent));

        /// <summary>
        /// Each callback delegate is created on the first request to its handler getter and reused
        /// after that.
        /// </summary>
        private static Delegate cb_getNetworksInformations;
        private static Delegate cb_getTs;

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

        protected NetEvent(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "(Lit/velbenix/metrics_library/NetworkInformation;)V", "")]
        public unsafe NetEvent(NetworkInformation informations): base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            // A null NetworkInformation is sent as a zero handle, which the Java constructor
            // receives as null. Otherwise the wrapper's own Java reference is passed.
            args[0] = new JniArgumentValue(informations == null ? IntPtr.Zero : informations.Handle);
            JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("(Lit/velbenix/metrics_library/NetworkInformation;)V", GetType(), args);
            SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("(Lit/velbenix/metrics_library/NetworkInformation;)V", this, args);
        }

        /// <summary>
        /// The Register attribute on the getNetworksInformations getter names this method. The
        /// runtime calls it to get the delegate that Java invokes for an overriding managed
        /// subclass.
        /// </summary>
        private static Delegate GetGetNetworksInformationsHandler()
        {
            if (cb_getNetworksInformations == null)
                cb_getNetworksInformations = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetNetworksInformations));
            return cb_getNetworksInformations;
        }

        private static IntPtr n_GetNetworksInformations(IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer is used because native__this belongs to the JNI caller. Reading the
            // virtual property runs any managed override, and ToLocalJniHandle gives Java a local
            // reference to the result.
            NetEvent self = Java.Lang.Object.GetObject<NetEvent>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(self.NetworksInformations);
        }

        public virtual NetworkInformation NetworksInformations
        {
            [Register("getNetworksInformations", "()Lit/velbenix/metrics_library/NetworkInformation;", "GetGetNetworksInformationsHandler")]
            get
            {
                JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("getNetworksInformations.()Lit/velbenix/metrics_library/NetworkInformation;", this, null);
                // TransferLocalRef hands the returned local reference to the wrapper, and a null
                // Java result becomes null.
                return Java.Lang.Object.GetObject<NetworkInformation>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        private static Delegate GetGetTsHandler()
        {
            if (cb_getTs == null)
                cb_getTs = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetTs));
            return cb_getTs;
        }

        private static IntPtr n_GetTs(IntPtr jnienv, IntPtr native__this)
        {
            NetEvent self = Java.Lang.Object.GetObject<NetEvent>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // NewString creates a fresh local string for Java to receive as the return value.
            return JNIEnv.NewString(self.Ts);
        }

        public virtual string Ts
        {
            [Register("getTs", "()Ljava/lang/String;", "GetGetTsHandler")]
            get
            {
                JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("getTs.()Ljava/lang/String;", this, null);
                // GetString converts the Java string into a .NET string and, because of
                // TransferLocalRef, also releases the local reference.
                return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
    }
}
