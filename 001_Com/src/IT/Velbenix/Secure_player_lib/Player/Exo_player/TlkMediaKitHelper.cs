/*
 * Exposes a Java helper class to C# so managed code can call its askLicense and initMediaKit
 * methods, and so Java can call back into managed subclasses that override them. Each outgoing
 * call turns its C# strings into JNI local references and packs them with object handles into a
 * stack argument array. It then invokes the Java method through the shared _members table and
 * frees the strings afterward. For incoming calls, a lazily cached delegate per method turns the
 * raw JNI handles back into managed objects and forwards them to the virtual C# method.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace IT.Velbenix.Secure_player_lib.Player.Exo_player {
	/// <summary>
	/// DoNotGenerateAcw=true means no Android callable wrapper is produced for this type, because
	/// the Java class named here already exists.
	/// </summary>
	[global::Android.Runtime.Register ("it/velbenix/secure_player_lib/player/exo_player/TlkMediaKitHelper", DoNotGenerateAcw=true)]
	public class TlkMediaKitHelper : global::Java.Lang.Object {
		/// <summary>
		/// One table per type caches the Java class and the method IDs looked up by signature
		/// string; every property and call below goes through it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("it/velbenix/secure_player_lib/player/exo_player/TlkMediaKitHelper", typeof (TlkMediaKitHelper));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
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
		/// Used by the runtime to wrap a Java instance that already exists, for example when
		/// GetObject in the n_ methods meets an unseen handle.
		/// </summary>
		protected TlkMediaKitHelper (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='it.velbenix.secure_player_lib.player.exo_player']/class[@name='TlkMediaKitHelper']/constructor[@name='TlkMediaKitHelper' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe TlkMediaKitHelper ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A subclass's Java peer may already have bound a handle before this body runs;
			// returning here avoids creating a second Java object.
			if (Handle != IntPtr.Zero)
				return;
			try {
				// Passing the runtime type means a managed subclass gets its own Java peer class
				// constructed instead of the base class.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object)this).GetType (), null);
				// TransferLocalRef hands the new local reference to this wrapper, which takes
				// ownership of it; FinishCreateInstance then runs the Java no-argument
				// constructor.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.player.exo_player']/class[@name='TlkMediaKitHelper']/method[@name='askLicense' and count(parameter)=5 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='it.velbenix.secure_player_lib.player.exo_player.IOnTlkLicense']]"
		[Register ("askLicense", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lit/velbenix/secure_player_lib/player/exo_player/IOnTlkLicense;)V", "GetAskLicense_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lit_velbenix_secure_player_lib_player_exo_player_IOnTlkLicense_Handler")]
		public unsafe virtual void AskLicense (global::Android.Content.Context context, string contentId, string token, string targetUrl, global::IT.Velbenix.Secure_player_lib.Player.Exo_player.IOnTlkLicense callback)
		{
			// Each string becomes a JNI local reference that this method owns until the finally
			// block.
			IntPtr native_contentId = JNIEnv.NewString (contentId);
			IntPtr native_token = JNIEnv.NewString (token);
			IntPtr native_targetUrl = JNIEnv.NewString (targetUrl);
			try {
				// The slot order must match the five parameters in the JNI signature, or Java
				// receives arguments in the wrong positions.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [5];
				// A null context or callback is sent to Java as a null reference rather than
				// throwing here.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_contentId);
				__args [2] = new JniArgumentValue (native_token);
				__args [3] = new JniArgumentValue (native_targetUrl);
				__args [4] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				const string __id = "askLicense.(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lit/velbenix/secure_player_lib/player/exo_player/IOnTlkLicense;)V";
				// When this is a managed subclass, the call is made non-virtually, so an override
				// that calls base does not loop back into itself through Java.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Only the string references created above are deleted; the context and callback
				// handles belong to their own wrappers. Skipping this would fill the local
				// reference table on repeated calls.
				JNIEnv.DeleteLocalRef (native_contentId);
				JNIEnv.DeleteLocalRef (native_token);
				JNIEnv.DeleteLocalRef (native_targetUrl);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Created on first request and reused afterwards.
		/// </summary>
		static Delegate cb_askLicense_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lit_velbenix_secure_player_lib_player_exo_player_IOnTlkLicense_;
#pragma warning restore 0169

		/// <summary>
		/// Named in the Register attribute on AskLicense, so the runtime calls it when binding a
		/// managed override to the Java method.
		/// </summary>
		static Delegate GetAskLicense_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lit_velbenix_secure_player_lib_player_exo_player_IOnTlkLicense_Handler ()
		{
			if (cb_askLicense_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lit_velbenix_secure_player_lib_player_exo_player_IOnTlkLicense_ == null)
				cb_askLicense_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lit_velbenix_secure_player_lib_player_exo_player_IOnTlkLicense_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_AskLicense_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lit_velbenix_secure_player_lib_player_exo_player_IOnTlkLicense_);
			return cb_askLicense_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lit_velbenix_secure_player_lib_player_exo_player_IOnTlkLicense_;
		}

		/// <summary>
		/// Runs when Java calls askLicense on an object whose managed type overrides it.
		/// DoNotTransfer is used throughout because Java still owns these argument references.
		/// </summary>
		static void n_AskLicense_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lit_velbenix_secure_player_lib_player_exo_player_IOnTlkLicense_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_contentId, IntPtr native_token, IntPtr native_targetUrl, IntPtr native__callback)
		{
			global::IT.Velbenix.Secure_player_lib.Player.Exo_player.TlkMediaKitHelper __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Player.Exo_player.TlkMediaKitHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			string contentId = JNIEnv.GetString (native_contentId, JniHandleOwnership.DoNotTransfer);
			string token = JNIEnv.GetString (native_token, JniHandleOwnership.DoNotTransfer);
			string targetUrl = JNIEnv.GetString (native_targetUrl, JniHandleOwnership.DoNotTransfer);
			global::IT.Velbenix.Secure_player_lib.Player.Exo_player.IOnTlkLicense callback = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Player.Exo_player.IOnTlkLicense> (native__callback, JniHandleOwnership.DoNotTransfer);
			// Dispatches virtually, so the subclass override receives the call.
			__this.AskLicense (context, contentId, token, targetUrl, callback);
		}

#pragma warning disable 0169
		static Delegate cb_initMediaKit_Ljava_lang_String_Ljava_lang_String_;
#pragma warning restore 0169

		/// <summary>
		/// Same lazy caching as the askLicense handler; the four handles are the environment, this,
		/// platform and licServer.
		/// </summary>
		static Delegate GetInitMediaKit_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_initMediaKit_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_initMediaKit_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_InitMediaKit_Ljava_lang_String_Ljava_lang_String_);
			return cb_initMediaKit_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Mirrors the askLicense entry point: it unwraps this and both strings without taking
		/// ownership, then calls the virtual InitMediaKit.
		/// </summary>
		static void n_InitMediaKit_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_platform, IntPtr native_licServer)
		{
			global::IT.Velbenix.Secure_player_lib.Player.Exo_player.TlkMediaKitHelper __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Player.Exo_player.TlkMediaKitHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string platform = JNIEnv.GetString (native_platform, JniHandleOwnership.DoNotTransfer);
			string licServer = JNIEnv.GetString (native_licServer, JniHandleOwnership.DoNotTransfer);
			__this.InitMediaKit (platform, licServer);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.player.exo_player']/class[@name='TlkMediaKitHelper']/method[@name='initMediaKit' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("initMediaKit", "(Ljava/lang/String;Ljava/lang/String;)V", "GetInitMediaKit_Ljava_lang_String_Ljava_lang_String_Handler")]
		public unsafe virtual void InitMediaKit (string platform, string licServer)
		{
			// Same ownership rule as in AskLicense: these local references are freed in the
			// finally block even if the Java call throws.
			IntPtr native_platform = JNIEnv.NewString (platform);
			IntPtr native_licServer = JNIEnv.NewString (licServer);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_platform);
				__args [1] = new JniArgumentValue (native_licServer);
				const string __id = "initMediaKit.(Ljava/lang/String;Ljava/lang/String;)V";
				// Arguments are passed in the order platform, then licServer, matching the
				// signature.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_platform);
				JNIEnv.DeleteLocalRef (native_licServer);
			}
		}
	}
}
