/*
 * Wraps a Java container of NetEvent objects that is created empty and offers two operations:
 * adding one event, and reading all events as a Java ArrayList. NetworkEvents wraps the returned
 * list as an IList<NetEvent>, and AddEvent passes an event's handle to Java's addEvent. As in the
 * other wrappers, the cb_ delegates and n_ callbacks let Java call managed overrides of these two
 * members. The n_ callbacks wrap the JNI arguments as managed peers and then run the virtual
 * member.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Java.Util;

namespace IT.Velbenix.Metrics_library
{
    [Register("it/velbenix/metrics_library/Networks", DoNotGenerateAcw = true)]
    public unsafe class Networks: Java.Lang.Object
    {
        /// <summary>
        /// Caches the JNI class and the IDs for the constructor, getNetworkEvents and addEvent.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers("it/velbenix/metrics_library/Networks", typeof(Networks));

        private static Delegate cb_getNetworkEvents;
        private static Delegate cb_addEvent;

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

        protected Networks(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public Networks() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;
            // GetType() lets a subclass create its own Java class, and the new reference is taken
            // over before the no-argument Java constructor runs.
            JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        private static Delegate GetGetNetworkEventsHandler()
        {
            if (cb_getNetworkEvents == null)
                cb_getNetworkEvents = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetNetworkEvents));
            return cb_getNetworkEvents;
        }

        private static IntPtr n_GetNetworkEvents(IntPtr jnienv, IntPtr native__this)
        {
            Networks self = Java.Lang.Object.GetObject<Networks>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The virtual property's IList, which may come from an override, is converted into a
            // Java list local reference for the caller.
            return JavaList<NetEvent>.ToLocalJniHandle(self.NetworkEvents);
        }

        public virtual IList<NetEvent> NetworkEvents
        {
            [Register("getNetworkEvents", "()Ljava/util/ArrayList;", "GetGetNetworkEventsHandler")]
            get
            {
                JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("getNetworkEvents.()Ljava/util/ArrayList;", this, null);
                // FromJniHandle wraps the returned ArrayList as an IList of NetEvent and takes
                // over the local reference.
                return JavaList<NetEvent>.FromJniHandle(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// The Register attribute on AddEvent names this getter, and it lazily creates the
        /// three-argument callback delegate.
        /// </summary>
        private static Delegate GetAddEvent_Lit_velbenix_metrics_library_NetEvent_Handler()
        {
            if (cb_addEvent == null)
                cb_addEvent = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_AddEvent));
            return cb_addEvent;
        }

        private static void n_AddEvent(IntPtr jnienv, IntPtr native__this, IntPtr native_e)
        {
            Networks self = Java.Lang.Object.GetObject<Networks>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // native_e is owned by the JNI caller, so it is wrapped without transfer. The virtual
            // AddEvent then runs, which lets a managed override handle the event.
            NetEvent netEvent = Java.Lang.Object.GetObject<NetEvent>(native_e, JniHandleOwnership.DoNotTransfer);
            self.AddEvent(netEvent);
        }

        [Register("addEvent", "(Lit/velbenix/metrics_library/NetEvent;)V", "GetAddEvent_Lit_velbenix_metrics_library_NetEvent_Handler")]
        public virtual unsafe void AddEvent(NetEvent e)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            // A null event is sent as a zero handle, which reaches Java's addEvent as null.
            args[0] = new JniArgumentValue(e == null ? IntPtr.Zero : e.Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod("addEvent.(Lit/velbenix/metrics_library/NetEvent;)V", this, args);
        }
    }
}
