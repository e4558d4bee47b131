/*
 * Managed peer for the Java class it/velbenix/metrics_library/MetricsIntentService, with a static
 * Instance accessor and two overridable methods, Init and OnHandleIntent, forwarded over JNI. Each
 * overridable method has two paths. C# callers use the public virtual method, which turns its
 * arguments into JNI values and invokes the Java method virtually. Java callers reach managed code
 * through the static n_ callback, handed out as a cached delegate by the handler getter named in
 * the method's Register attribute. The callbacks rebuild managed objects from raw handles and then
 * call the virtual method, so a managed override receives calls that arrive from Java.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace IT.Velbenix.Metrics_library {

	// Metadata.xml XPath class reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='MetricsIntentService']"
	[global::Android.Runtime.Register ("it/velbenix/metrics_library/MetricsIntentService", DoNotGenerateAcw=true)]
	public class MetricsIntentService : global::Java.Lang.Object {

		/// <summary>
		/// JNI handle of the Java MetricsIntentService class, taken from _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// These three overrides send the base class's lookups to this type's member table, Java
		/// class and managed type.
		/// </summary>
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
		/// Only this wrapping constructor exists, so a managed instance comes from Instance or from
		/// a Java object handed over from Java.
		/// </summary>
		protected MetricsIntentService (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Shared static member table. Instance, Init, OnHandleIntent and class_ref all resolve
		/// their Java members through it.
		/// </summary>
		internal static readonly JniPeerMembers _members =  new XAPeerMembers ("it/velbenix/metrics_library/MetricsIntentService", typeof (MetricsIntentService));

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='MetricsIntentService']/method[@name='getInstance' and count(parameter)=0]"
		public static unsafe IT.Velbenix.Metrics_library.MetricsIntentService Instance {
			[global::Android.Runtime.Register ("getInstance", "()Lit/velbenix/metrics_library/MetricsIntentService;", "GetGetInstanceHandler")]
			get {
				try {
					// Calls the static Java getInstance. GetObject with TransferLocalRef reuses or
					// creates the managed wrapper for the returned object and takes over the local
					// reference. A null Java result gives null.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("getInstance.()Lit/velbenix/metrics_library/MetricsIntentService;", null);
					return global::Java.Lang.Object.GetObject<IT.Velbenix.Metrics_library.MetricsIntentService> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed Init callback. Keeping it in a static field
		/// keeps it reachable for as long as Java may call it.
		/// </summary>
		static Delegate cb_init_Landroid_content_Context_;
#pragma warning disable 0169
		/// <summary>
		/// The name of this getter appears in Init's Register attribute, which is how the runtime
		/// finds the callback to register.
		/// </summary>
		static Delegate GetInit_Landroid_content_Context_Handler ()
		{
			// The delegate is built once and reused. JNINativeWrapper.CreateDelegate wraps n_Init
			// so that exceptions raised in managed code are handled before control returns to
			// Java.
			if (cb_init_Landroid_content_Context_ == null)
				cb_init_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Init_Landroid_content_Context_);
			return cb_init_Landroid_content_Context_;
		}

		/// <summary>
		/// Both handles belong to the JNI call, so DoNotTransfer is used and the wrappers do not
		/// release them. Init then runs virtually, reaching any managed override.
		/// </summary>
		static void n_Init_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context)
		{
			IT.Velbenix.Metrics_library.MetricsIntentService __this = global::Java.Lang.Object.GetObject<IT.Velbenix.Metrics_library.MetricsIntentService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			__this.Init (context);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='MetricsIntentService']/method[@name='init' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("init", "(Landroid/content/Context;)V", "GetInit_Landroid_content_Context_Handler")]
		public virtual unsafe void Init (global::Android.Content.Context context)
		{
			// The id joins the Java name with its signature: one android.content.Context argument
			// and a void result.
			const string __id = "init.(Landroid/content/Context;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context is passed to Java as a null reference (IntPtr.Zero).
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Same caching scheme as the Init callback, here for onHandleIntent.
		/// </summary>
		static Delegate cb_onHandleIntent_ILjava_util_HashMap_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnHandleIntent_ILjava_util_HashMap_Ljava_lang_String_Handler ()
		{
			// The delegate type follows the callback's parameters: the JNI environment, this, the
			// int operation type, the map handle and the string handle.
			if (cb_onHandleIntent_ILjava_util_HashMap_Ljava_lang_String_ == null)
				cb_onHandleIntent_ILjava_util_HashMap_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr, IntPtr>) n_OnHandleIntent_ILjava_util_HashMap_Ljava_lang_String_);
			return cb_onHandleIntent_ILjava_util_HashMap_Ljava_lang_String_;
		}

		static void n_OnHandleIntent_ILjava_util_HashMap_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, int serviceOperationType, IntPtr native_configParams, IntPtr native_xmlSerialized)
		{
			IT.Velbenix.Metrics_library.MetricsIntentService __this = global::Java.Lang.Object.GetObject<IT.Velbenix.Metrics_library.MetricsIntentService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Turns the map and string handles into a managed IDictionary and string. A null
			// handle gives null.
			global::System.Collections.Generic.IDictionary<string, string> configParams = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_configParams, JniHandleOwnership.DoNotTransfer);
			string xmlSerialized = Android.Runtime.JNIEnv.GetString (native_xmlSerialized, JniHandleOwnership.DoNotTransfer);
			__this.OnHandleIntent (serviceOperationType, configParams, xmlSerialized);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='MetricsIntentService']/method[@name='onHandleIntent' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='java.util.HashMap<java.lang.String, java.lang.String>'] and parameter[3][@type='java.lang.String']]"
		[Register ("onHandleIntent", "(ILjava/util/HashMap;Ljava/lang/String;)V", "GetOnHandleIntent_ILjava_util_HashMap_Ljava_lang_String_Handler")]
		public virtual unsafe void OnHandleIntent (int serviceOperationType, global::System.Collections.Generic.IDictionary<string, string> configParams, string xmlSerialized)
		{
			// The signature takes an int, a java.util.HashMap and a String and returns void,
			// matching parameter[1] to parameter[3] in the metadata path.
			const string __id = "onHandleIntent.(ILjava/util/HashMap;Ljava/lang/String;)V";
			// Both arguments become JNI local references owned by this method, which is why the
			// finally block deletes them. A null dictionary or string is sent as IntPtr.Zero.
			IntPtr native_configParams = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (configParams);
			IntPtr native_xmlSerialized = JNIEnv.NewString (xmlSerialized);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// serviceOperationType is passed unchanged as a Java int. No range check happens
				// on this side.
				__args [0] = new JniArgumentValue (serviceOperationType);
				__args [1] = new JniArgumentValue (native_configParams);
				__args [2] = new JniArgumentValue (native_xmlSerialized);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// The local references are released even if the Java call throws, so repeated
				// calls do not pile up JNI local references.
				JNIEnv.DeleteLocalRef (native_configParams);
				JNIEnv.DeleteLocalRef (native_xmlSerialized);
			}
		}

	}
}
