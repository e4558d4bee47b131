/*
 * Exposes a Java class to .NET so managed code can create it, read a 64-bit bitrate limit, set six
 * string values and get an XML string, with every call passed through JNI. The static peer members
 * hold the Java class and method lookups that all instances share. Each Java method has a public
 * virtual wrapper, which turns arguments into JNI references and calls the Java method virtually.
 * Each also has a static n_ callback with a lazily cached delegate getter, which the runtime uses
 * when Java calls back into a managed override. The Register attributes link each member to its
 * Java name, JNI signature and handler getter.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IT.Velbenix.Secure_player_lib.Metrics_kit.Repo {
	// Metadata.xml XPath class reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='Resource']"
	[global::Android.Runtime.Register ("it/velbenix/secure_player_lib/metrics_kit/repo/Resource", DoNotGenerateAcw=true)]
	public class Resource : global::Java.Lang.Object {

		/// <summary>
		/// Shared by every instance and by the static callbacks; it ties the Java class name to
		/// this managed type, and all constructor and method lookups go through it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("it/velbenix/secure_player_lib/metrics_kit/repo/Resource", typeof (Resource));

		/// <summary>
		/// Returns the JNI handle of the Java class itself, not of any instance.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Points the base Java.Lang.Object at this class's peer members, so lookups resolve
		/// against the Java class of this binding.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// This handle and ThresholdType below report this binding's Java class and managed type,
		/// which the base object uses as the boundary when it decides how to dispatch calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; transfer says whether the
		/// wrapper takes ownership of the given reference.
		/// </summary>
		protected Resource (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='Resource']/constructor[@name='Resource' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe Resource () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The JNI signature of the no-argument Java constructor.
			const string __id = "()V";

			// The base call passes IntPtr.Zero, so a non-zero Handle here means a peer was already
			// attached (for example, when the Java side built the object first), and creating a
			// second Java object must be skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Passing GetType() lets a managed subclass get its own Java type instantiated
				// rather than this base class; the handle must be set before FinishCreateInstance
				// runs the Java constructor on it.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Created on first request and reused afterwards, so the callback delegate is not rebuilt
		/// for each registration lookup.
		/// </summary>
		static Delegate cb_getLimitBitrate;
		static Delegate GetGetLimitBitrateHandler ()
		{
			if (cb_getLimitBitrate == null)
				cb_getLimitBitrate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetLimitBitrate);
			return cb_getLimitBitrate;
		}

		/// <summary>
		/// Called from Java: finds the managed peer for the Java object without taking ownership of
		/// the passed reference, then reads the virtual property so any managed override answers.
		/// </summary>
		static long n_GetLimitBitrate (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Resource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.LimitBitrate;
		}

		/// <summary>
		/// Reads the value through Java's getLimitBitrate as a long, while SetLimitBitrate further
		/// down accepts a string; the two travel through separate Java methods.
		/// </summary>
		public virtual unsafe long LimitBitrate {
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='Resource']/method[@name='getLimitBitrate' and count(parameter)=0]"
			[Register ("getLimitBitrate", "()J", "GetGetLimitBitrateHandler")]
			get {
				const string __id = "getLimitBitrate.()J";
				try {
					// A virtual invocation, so an override in the Java class of the object is
					// honoured.
					var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate cb_setAssetId_Ljava_lang_String_;
		static Delegate GetSetAssetId_Ljava_lang_String_Handler ()
		{
			if (cb_setAssetId_Ljava_lang_String_ == null)
				cb_setAssetId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetAssetId_Ljava_lang_String_);
			return cb_setAssetId_Ljava_lang_String_;
		}

		static void n_SetAssetId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_assetId)
		{
			var __this = global::Java.Lang.Object.GetObject<Resource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer, because the string reference belongs to the Java caller and must not
			// be freed here; the text is copied into a managed string.
			var assetId = JNIEnv.GetString (native_assetId, JniHandleOwnership.DoNotTransfer);
			__this.SetAssetId (assetId);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='Resource']/method[@name='setAssetId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setAssetId", "(Ljava/lang/String;)V", "GetSetAssetId_Ljava_lang_String_Handler")]
		public virtual unsafe void SetAssetId (string assetId)
		{
			const string __id = "setAssetId.(Ljava/lang/String;)V";
			// NewString makes a JNI local reference that this method owns; the finally block
			// releases it even when the Java call throws, so repeated calls do not pile up local
			// references.
			IntPtr native_assetId = JNIEnv.NewString (assetId);
			try {
				// Space for the single argument lives on the stack only for the length of this
				// call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_assetId);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_assetId);
			}
		}

		static Delegate cb_setDuration_Ljava_lang_String_;
		static Delegate GetSetDuration_Ljava_lang_String_Handler ()
		{
			if (cb_setDuration_Ljava_lang_String_ == null)
				cb_setDuration_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDuration_Ljava_lang_String_);
			return cb_setDuration_Ljava_lang_String_;
		}

		static void n_SetDuration_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_duration)
		{
			var __this = global::Java.Lang.Object.GetObject<Resource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string is copied without taking ownership, then passed to the virtual
			// managed method so a subclass override receives it.
			var duration = JNIEnv.GetString (native_duration, JniHandleOwnership.DoNotTransfer);
			__this.SetDuration (duration);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='Resource']/method[@name='setDuration' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setDuration", "(Ljava/lang/String;)V", "GetSetDuration_Ljava_lang_String_Handler")]
		public virtual unsafe void SetDuration (string duration)
		{
			const string __id = "setDuration.(Ljava/lang/String;)V";
			// Same pattern as SetAssetId: make a local reference, call the Java method, release
			// the reference in finally.
			IntPtr native_duration = JNIEnv.NewString (duration);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_duration);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_duration);
			}
		}

		static Delegate cb_setLimitBitrate_Ljava_lang_String_;
		static Delegate GetSetLimitBitrate_Ljava_lang_String_Handler ()
		{
			if (cb_setLimitBitrate_Ljava_lang_String_ == null)
				cb_setLimitBitrate_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetLimitBitrate_Ljava_lang_String_);
			return cb_setLimitBitrate_Ljava_lang_String_;
		}

		static void n_SetLimitBitrate_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_limitBitrate)
		{
			var __this = global::Java.Lang.Object.GetObject<Resource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java's string argument becomes a managed string before the override is called, even
			// though the value is named like a bitrate.
			var limitBitrate = JNIEnv.GetString (native_limitBitrate, JniHandleOwnership.DoNotTransfer);
			__this.SetLimitBitrate (limitBitrate);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='Resource']/method[@name='setLimitBitrate' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setLimitBitrate", "(Ljava/lang/String;)V", "GetSetLimitBitrate_Ljava_lang_String_Handler")]
		public virtual unsafe void SetLimitBitrate (string limitBitrate)
		{
			const string __id = "setLimitBitrate.(Ljava/lang/String;)V";
			// Sends the bitrate as text; no numeric parsing happens on the managed side before the
			// Java call.
			IntPtr native_limitBitrate = JNIEnv.NewString (limitBitrate);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_limitBitrate);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_limitBitrate);
			}
		}

		static Delegate cb_setMaxBitrate_Ljava_lang_String_;
		static Delegate GetSetMaxBitrate_Ljava_lang_String_Handler ()
		{
			if (cb_setMaxBitrate_Ljava_lang_String_ == null)
				cb_setMaxBitrate_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMaxBitrate_Ljava_lang_String_);
			return cb_setMaxBitrate_Ljava_lang_String_;
		}

		static void n_SetMaxBitrate_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_maxBitrate)
		{
			var __this = global::Java.Lang.Object.GetObject<Resource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string and forwards it to SetMaxBitrate, so managed overrides see
			// the value.
			var maxBitrate = JNIEnv.GetString (native_maxBitrate, JniHandleOwnership.DoNotTransfer);
			__this.SetMaxBitrate (maxBitrate);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='Resource']/method[@name='setMaxBitrate' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setMaxBitrate", "(Ljava/lang/String;)V", "GetSetMaxBitrate_Ljava_lang_String_Handler")]
		public virtual unsafe void SetMaxBitrate (string maxBitrate)
		{
			const string __id = "setMaxBitrate.(Ljava/lang/String;)V";
			// The local reference must be deleted after InvokeVirtualVoidMethod returns, not
			// before, because Java reads the argument during the call.
			IntPtr native_maxBitrate = JNIEnv.NewString (maxBitrate);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_maxBitrate);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_maxBitrate);
			}
		}

		static Delegate cb_setMediaUrl_Ljava_lang_String_;
		static Delegate GetSetMediaUrl_Ljava_lang_String_Handler ()
		{
			if (cb_setMediaUrl_Ljava_lang_String_ == null)
				cb_setMediaUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMediaUrl_Ljava_lang_String_);
			return cb_setMediaUrl_Ljava_lang_String_;
		}

		static void n_SetMediaUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_mediaUrl)
		{
			var __this = global::Java.Lang.Object.GetObject<Resource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java caller keeps ownership of native_mediaUrl; only a managed copy is passed
			// on.
			var mediaUrl = JNIEnv.GetString (native_mediaUrl, JniHandleOwnership.DoNotTransfer);
			__this.SetMediaUrl (mediaUrl);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='Resource']/method[@name='setMediaUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setMediaUrl", "(Ljava/lang/String;)V", "GetSetMediaUrl_Ljava_lang_String_Handler")]
		public virtual unsafe void SetMediaUrl (string mediaUrl)
		{
			const string __id = "setMediaUrl.(Ljava/lang/String;)V";
			// The string goes to Java's setMediaUrl unchanged; no checking of its format happens
			// here.
			IntPtr native_mediaUrl = JNIEnv.NewString (mediaUrl);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_mediaUrl);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_mediaUrl);
			}
		}

		static Delegate cb_setMinBitrate_Ljava_lang_String_;
		static Delegate GetSetMinBitrate_Ljava_lang_String_Handler ()
		{
			if (cb_setMinBitrate_Ljava_lang_String_ == null)
				cb_setMinBitrate_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMinBitrate_Ljava_lang_String_);
			return cb_setMinBitrate_Ljava_lang_String_;
		}

		static void n_SetMinBitrate_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_minBitrate)
		{
			var __this = global::Java.Lang.Object.GetObject<Resource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java argument and routes it to the virtual SetMinBitrate.
			var minBitrate = JNIEnv.GetString (native_minBitrate, JniHandleOwnership.DoNotTransfer);
			__this.SetMinBitrate (minBitrate);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='Resource']/method[@name='setMinBitrate' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setMinBitrate", "(Ljava/lang/String;)V", "GetSetMinBitrate_Ljava_lang_String_Handler")]
		public virtual unsafe void SetMinBitrate (string minBitrate)
		{
			const string __id = "setMinBitrate.(Ljava/lang/String;)V";
			// As with the other setters, the finally block is what frees the JNI local reference
			// on both the normal and the exception path.
			IntPtr native_minBitrate = JNIEnv.NewString (minBitrate);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_minBitrate);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_minBitrate);
			}
		}

		static Delegate cb_toXml;
		static Delegate GetToXmlHandler ()
		{
			if (cb_toXml == null)
				cb_toXml = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToXml);
			return cb_toXml;
		}

		static IntPtr n_ToXml (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Resource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed result is returned to Java as a new local reference, which the Java
			// caller then owns.
			return JNIEnv.NewString (__this.ToXml ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='Resource']/method[@name='toXml' and count(parameter)=0]"
		[Register ("toXml", "()Ljava/lang/String;", "GetToXmlHandler")]
		public virtual unsafe string ToXml ()
		{
			const string __id = "toXml.()Ljava/lang/String;";
			try {
				// The returned Java string arrives as a local reference held in __rm.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef lets GetString free that local reference once the text has been
				// copied into a managed string.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
