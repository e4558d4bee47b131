/*
 * Lets managed code create the Java ReportManager class and call its getResource(String, String)
 * method, which returns a Resource, over JNI. All members share the static _members table, which
 * resolves the Java class and its methods by JNI signature. Calls go both ways. GetResource turns
 * its strings into Java strings and invokes the Java method. The n_ callback lets Java calls reach
 * a managed override, through the handler named in the Register attribute.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IT.Velbenix.Secure_player_lib.Metrics_kit.Repo
{
    /// <summary>
    /// The corresponding Java class is it.velbenix.secure_player_lib.metrics_kit.repo.ReportManager
    /// </summary>
    [Android.Runtime.Register("it/velbenix/secure_player_lib/metrics_kit/repo/ReportManager", DoNotGenerateAcw=true)]
    public class ReportManager : global::Java.Lang.Object
    {
        /// <summary>
        /// Keyed by the Java class name; supplies the class handle, constructor lookup and
        /// instance-method invocation used throughout.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers ("it/velbenix/secure_player_lib/metrics_kit/repo/ReportManager", typeof (ReportManager));

        internal static IntPtr class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java object; transfer decides whether this wrapper takes ownership of
        /// javaReference.
        /// </summary>
        protected ReportManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        static Delegate cb_getResource_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Builds the native callback delegate on first use and caches it in the static field, so
        /// later lookups reuse the same delegate.
        /// </summary>
        static Delegate GetGetResource_Ljava_lang_String_Ljava_lang_String_Handler ()
        {
            if (cb_getResource_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_getResource_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetResource_Ljava_lang_String_Ljava_lang_String_);
            return cb_getResource_Ljava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// Entry point when Java calls getResource on an object with a managed peer. The native
        /// references are borrowed and not released here. It routes through the virtual
        /// GetResource, so a managed override runs, and returns the result as a new local JNI
        /// handle.
        /// </summary>
        static IntPtr n_GetResource_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_videoUrl, IntPtr native_videoID)
        {
            global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportManager __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string videoUrl = Android.Runtime.JNIEnv.GetString (native_videoUrl, JniHandleOwnership.DoNotTransfer);
            string videoID = Android.Runtime.JNIEnv.GetString (native_videoID, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetResource (videoUrl, videoID));
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath constructor reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='ReportManager']/constructor[@name='ReportManager' and count(parameter)=0]"
        [Register (".ctor", "()V", "")]
        public unsafe ReportManager () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle is already attached, so no second Java object is created.
            if (Handle != IntPtr.Zero)
                return;

            try {
                JniObjectReference o;
                // Creates the Java object for the runtime type of this, which may be a subclass.
                // SetHandle takes over the local reference before FinishCreateInstance runs the
                // "()V" constructor.
                o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
                SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='ReportManager']/method[@name='getResource' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
        [Register ("getResource", "(Ljava/lang/String;Ljava/lang/String;)Lit/velbenix/secure_player_lib/metrics_kit/repo/Resource;", "GetGetResource_Ljava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.Resource GetResource (string videoUrl, string videoID)
        {
            // These local references are deleted in the finally block, so they are released even
            // if the Java call throws.
            IntPtr native_videoUrl = JNIEnv.NewString (videoUrl);
            IntPtr native_videoID = JNIEnv.NewString (videoID);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_videoUrl);
                __args [1] = new JniArgumentValue (native_videoID);
                // The full name-plus-signature string selects the Java overload; virtual dispatch
                // honours Java-side overrides.
                JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod ("getResource.(Ljava/lang/String;Ljava/lang/String;)Lit/velbenix/secure_player_lib/metrics_kit/repo/Resource;", this, __args);
                // Takes ownership of the returned local reference while wrapping it as a managed
                // Resource.
                return global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.Resource> (__result.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (native_videoUrl);
                JNIEnv.DeleteLocalRef (native_videoID);
            }
        }
    }
}
