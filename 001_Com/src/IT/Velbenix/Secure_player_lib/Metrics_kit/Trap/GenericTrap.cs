/*
 * Exposes a Java GenericTrap, a subclass of IT.Velbenix.Metrics_library.Trap, to C#. It is
 * constructed from a name and forwards error codes (with or without a message), string key/value
 * parameters with a useCData flag, and a closeTrap boolean to the Java object. Each string
 * argument becomes a JNI local reference that is released in a finally block once the call
 * returns. Every Java method also has a cached delegate and an n_ entry point, so Java calls reach
 * managed overrides of these virtual members.
 */
using System;
using System.Text;

using Android.Runtime;
using Java.Interop;

namespace IT.Velbenix.Secure_player_lib.Metrics_kit.Trap
{
	// Metadata.xml XPath class reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.trap']/class[@name='GenericTrap']"
	[global::Android.Runtime.RegisterAttribute ("it/velbenix/secure_player_lib/metrics_kit/trap/GenericTrap", DoNotGenerateAcw=true)]
	public class GenericTrap : global::IT.Velbenix.Metrics_library.Trap {
		// Metadata.xml XPath constructor reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.trap']/class[@name='GenericTrap']/constructor[@name='GenericTrap' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe GenericTrap (string name)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// The name is converted before the try block so that the finally block can always
			// release it, whether construction succeeds or throws.
			IntPtr native_name = JNIEnv.NewString (name);

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				// The runtime type is passed so that a managed subclass of GenericTrap gets its
				// matching Java class instead of GenericTrap itself.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				// The Java constructor has already received the string by the time this runs, so
				// only this method's local reference is deleted here.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		/// <summary>
		/// Each AddErrorCode overload keeps its own cache field, named after its JNI signature,
		/// because Java registers the two as separate methods.
		/// </summary>
		static Delegate cb_addErrorCode_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.trap']/class[@name='GenericTrap']/method[@name='addErrorCode' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("addErrorCode", "(I)V", "GetAddErrorCode_IHandler")]
		public virtual unsafe void AddErrorCode (int errorCode)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// An int argument is passed by value, so nothing needs to be released afterwards
				// and the finally block stays empty.
				__args [0] = new JniArgumentValue (errorCode);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("addErrorCode.(I)V", this, __args);
			} finally {
			}
		}
		#pragma warning disable 0169
		/// <summary>
		/// The delegate type Action&lt;IntPtr, IntPtr, int&gt; matches the native entry's
		/// parameters: the JNI environment, the Java object and the error code.
		/// </summary>
		static Delegate GetAddErrorCode_IHandler ()
		{
			if (cb_addErrorCode_I == null)
				cb_addErrorCode_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_AddErrorCode_I);
			return cb_addErrorCode_I;
		}

		static void n_AddErrorCode_I (IntPtr jnienv, IntPtr native__this, int errorCode)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Trap.GenericTrap __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Trap.GenericTrap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.AddErrorCode (errorCode);
		}
		#pragma warning restore 0169

		static Delegate cb_addErrorCode_ILjava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.trap']/class[@name='GenericTrap']/method[@name='addErrorCode' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("addErrorCode", "(ILjava/lang/String;)V", "GetAddErrorCode_ILjava_lang_String_Handler")]
		public virtual unsafe void AddErrorCode (int errorCode, string errorMsg)
		{
			// A null errorMsg is still marshalled by NewString, and the n_ counterpart turns the
			// incoming jstring back into a C# string the same way.
			IntPtr native_errorMsg = JNIEnv.NewString (errorMsg);
			try {
				// The two slots follow the signature order "(ILjava/lang/String;)V": slot 0 holds
				// the int code and slot 1 holds the message reference.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (errorCode);
				__args [1] = new JniArgumentValue (native_errorMsg);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("addErrorCode.(ILjava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_errorMsg);
			}
		}
		#pragma warning disable 0169
		static Delegate GetAddErrorCode_ILjava_lang_String_Handler ()
		{
			if (cb_addErrorCode_ILjava_lang_String_ == null)
				cb_addErrorCode_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_AddErrorCode_ILjava_lang_String_);
			return cb_addErrorCode_ILjava_lang_String_;
		}

		/// <summary>
		/// The errorMsg reference belongs to the Java caller, so it is copied with DoNotTransfer
		/// and not deleted here.
		/// </summary>
		static void n_AddErrorCode_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int errorCode, IntPtr native_errorMsg)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Trap.GenericTrap __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Trap.GenericTrap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_errorMsg, JniHandleOwnership.DoNotTransfer);
			__this.AddErrorCode (errorCode, p1);
		}
		#pragma warning restore 0169

		static Delegate cb_addParameter_Ljava_lang_String_Ljava_lang_String_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.trap']/class[@name='GenericTrap']/method[@name='addParameter' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean']]"
		[Register ("addParameter", "(Ljava/lang/String;Ljava/lang/String;Z)V", "GetAddParameter_Ljava_lang_String_Ljava_lang_String_ZHandler")]
		public virtual unsafe void AddParameter (string key, string value, bool useCData)
		{
			// Both strings are converted before the try block, so if the call throws, the finally
			// block still releases both local references.
			IntPtr native_key = JNIEnv.NewString (key);
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				// Three slots match "(Ljava/lang/String;Ljava/lang/String;Z)V": slot 0 holds key,
				// slot 1 holds value, and slot 2 holds useCData as a JNI boolean.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_key);
				__args [1] = new JniArgumentValue (native_value);
				__args [2] = new JniArgumentValue (useCData);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("addParameter.(Ljava/lang/String;Ljava/lang/String;Z)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_key);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
		#pragma warning disable 0169
		static Delegate GetAddParameter_Ljava_lang_String_Ljava_lang_String_ZHandler ()
		{
			if (cb_addParameter_Ljava_lang_String_Ljava_lang_String_Z == null)
				cb_addParameter_Ljava_lang_String_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_AddParameter_Ljava_lang_String_Ljava_lang_String_Z);
			return cb_addParameter_Ljava_lang_String_Ljava_lang_String_Z;
		}

		/// <summary>
		/// Both string references are copied without taking ownership, and useCData arrives already
		/// as a bool, so it is passed straight to the managed AddParameter.
		/// </summary>
		static void n_AddParameter_Ljava_lang_String_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_value, bool useCData)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Trap.GenericTrap __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Trap.GenericTrap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer);
			__this.AddParameter (p0, p1, useCData);
		}
		#pragma warning restore 0169

		static Delegate cb_closeTrap_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.trap']/class[@name='GenericTrap']/method[@name='closeTrap' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("closeTrap", "(Z)V", "GetCloseTrap_ZHandler")]
		public virtual unsafe void CloseTrap (bool result)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The boolean result is the single JNI argument, matching the "(Z)V" signature.
				__args [0] = new JniArgumentValue (result);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("closeTrap.(Z)V", this, __args);
			} finally {
			}
		}
		#pragma warning disable 0169
		static Delegate GetCloseTrap_ZHandler ()
		{
			if (cb_closeTrap_Z == null)
				cb_closeTrap_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_CloseTrap_Z);
			return cb_closeTrap_Z;
		}

		/// <summary>
		/// Java calls to closeTrap arrive here and are routed to CloseTrap, so a managed override
		/// receives the result flag.
		/// </summary>
		static void n_CloseTrap_Z (IntPtr jnienv, IntPtr native__this, bool result)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Trap.GenericTrap __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Trap.GenericTrap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CloseTrap (result);
		}
		#pragma warning restore 0169

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// These overrides bind this wrapper to the GenericTrap class itself instead of the base
		/// Trap class, so invocations from managed subclasses resolve against GenericTrap's Java
		/// methods.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// This GenericTrap class table is separate from the base Trap's, so the method keys used
		/// here are looked up on GenericTrap.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("it/velbenix/secure_player_lib/metrics_kit/trap/GenericTrap", typeof (GenericTrap));

		/// <summary>
		/// The runtime uses this to wrap a Java GenericTrap that already exists, without running
		/// the Java constructor again.
		/// </summary>
		protected GenericTrap (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
