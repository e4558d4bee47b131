/*
 * Wraps a Java ExitCode object so C# can create one, pass it an exit code string and read back its
 * XML text; each call marshals arguments to JNI values and invokes the Java method through the
 * shared _members table. Java can also call into managed overrides: the runtime asks for a handler
 * by the name in each Register attribute, gets a cached delegate, and that delegate's n_ method
 * finds the managed peer and calls the virtual C# member.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace IT.Velbenix.Secure_player_lib.Metrics_kit.Repo
{
	// Metadata.xml XPath class reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='ExitCode']"
	[global::Android.Runtime.RegisterAttribute ("it/velbenix/secure_player_lib/metrics_kit/repo/ExitCode", DoNotGenerateAcw=true)]
	public class ExitCode : global::Java.Lang.Object {
		// Metadata.xml XPath constructor reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='ExitCode']/constructor[@name='ExitCode' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ExitCode ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java peer is already attached, for example when Java
			// created the object and the runtime is activating its managed side, so no second Java
			// instance is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Creation has three steps. StartCreateInstance gets a Java object for the runtime
				// type, so a managed subclass gets its own Java class. SetHandle binds that object
				// to this wrapper and takes over the local reference. FinishCreateInstance then
				// completes construction with the same "()V" signature.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		static Delegate cb_setExitCode_Ljava_lang_String_;
		#pragma warning disable 0169
		/// <summary>
		/// The runtime calls this by the name given in SetExitCode's Register attribute to get the
		/// native entry point for Java-side calls; the delegate is built on the first request and
		/// reused after that.
		/// </summary>
		static Delegate GetSetExitCode_Ljava_lang_String_Handler ()
		{
			if (cb_setExitCode_Ljava_lang_String_ == null)
				cb_setExitCode_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetExitCode_Ljava_lang_String_);
			return cb_setExitCode_Ljava_lang_String_;
		}

		/// <summary>
		/// Java enters here: native__this is resolved to its managed peer and the jstring is copied
		/// into a C# string with DoNotTransfer, because the Java caller still owns both references.
		/// </summary>
		static void n_SetExitCode_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_exitCode)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ExitCode __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ExitCode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_exitCode, JniHandleOwnership.DoNotTransfer);
			__this.SetExitCode (p0);
		}
		#pragma warning restore 0169

		[Register ("setExitCode", "(Ljava/lang/String;)V", "GetSetExitCode_Ljava_lang_String_Handler")]
		public virtual unsafe void SetExitCode (string exitCode)
		{
			// The string becomes a JNI local reference that has to be released; the finally block
			// does that even if the Java method throws.
			IntPtr native_exitCode = JNIEnv.NewString (exitCode);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_exitCode);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setExitCode.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_exitCode);
			}
		}

		static Delegate cb_toXml;
		#pragma warning disable 0169
		static Delegate GetToXmlHandler ()
		{
			if (cb_toXml == null)
				cb_toXml = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToXml);
			return cb_toXml;
		}

		static IntPtr n_ToXml (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ExitCode __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ExitCode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ToXml ());
		}
		#pragma warning restore 0169

		[Register ("toXml", "()Ljava/lang/String;", "GetToXmlHandler")]
		public virtual unsafe string ToXml ()
		{
			try {
				// The result comes back as a jstring local reference; GetString with
				// TransferLocalRef copies it into a C# string and releases that reference.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("toXml.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the invoke helpers which class this wrapper binds,
		/// so a managed subclass calling these base members reaches the Java implementation instead
		/// of looping back into its own override.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal static readonly JniPeerMembers _members = new XAPeerMembers ("it/velbenix/secure_player_lib/metrics_kit/repo/ExitCode", typeof (ExitCode));

		/// <summary>
		/// The runtime uses this to wrap an existing Java reference; transfer says whether the
		/// wrapper takes ownership of it.
		/// </summary>
		protected ExitCode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
