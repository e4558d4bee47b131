/*
 * Lets .NET code reach a Java content-manager object over JNI. Instance fetches an object through
 * the static getInstance method, and the instance members forward to its getContentProperties,
 * downloadManifest and parseLocalDash methods. Every call goes through the shared _members table,
 * which resolves the Java class and caches method IDs by the "name.signature" keys used here. Each
 * virtual member is paired with a static handler and an n_ callback, so when a managed subclass
 * overrides it, calls made from Java land in the override. String arguments become Java local
 * references that are deleted after the call. Returned objects are wrapped in managed peers that
 * take over their local references.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace IT.Velbenix.Secure_player_lib.Player {
	// Metadata.xml XPath class reference: path="/api/package[@name='it.velbenix.secure_player_lib.player']/class[@name='ContentManager']"
	[global::Android.Runtime.Register ("it/velbenix/secure_player_lib/player/ContentManager", DoNotGenerateAcw=true)]
	public partial class ContentManager : global::Java.Lang.Object {

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; transfer says whether
		/// this peer takes over the given reference.
		/// </summary>
		protected ContentManager (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Built at most once and then reused; it stays null until Java first binds a managed
		/// override of ContentProperties.
		/// </summary>
		static Delegate cb_getContentProperties;
#pragma warning disable 0169
		static Delegate GetGetContentPropertiesHandler ()
		{
			if (cb_getContentProperties == null)
				cb_getContentProperties = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetContentProperties);
			return cb_getContentProperties;
		}

		/// <summary>
		/// Runs when Java calls getContentProperties on an object whose managed type overrides it.
		/// It finds the managed peer for the Java this without taking ownership of the caller's
		/// reference, then reads the virtual property so the override runs. Java receives a new
		/// local reference to the result.
		/// </summary>
		static IntPtr n_GetContentProperties (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Secure_player_lib.Player.ContentManager __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Player.ContentManager> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ContentProperties);
		}
#pragma warning restore 0169

		/// <summary>
		/// When this is a managed subclass, the virtual invoke goes straight to this class's Java
		/// method rather than back through the override, so an override can call base without
		/// looping.
		/// </summary>
		public virtual unsafe global::IT.Velbenix.Secure_player_lib.Player.ContentProperties ContentProperties {
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.player']/class[@name='ContentManager']/method[@name='getContentProperties' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getContentProperties", "()Lit/velbenix/secure_player_lib/player/ContentProperties;", "GetGetContentPropertiesHandler")]
			get {
				try {

					// The key joins the Java method name and its JNI signature; _members resolves
					// and caches the method ID from it.
					global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.InvokeVirtualObjectMethod ("getContentProperties.()Lit/velbenix/secure_player_lib/player/ContentProperties;", this, null);
					// With TransferLocalRef the wrapper owns the returned local reference; a null
					// Java result gives null.
					return global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Player.ContentProperties> (__r.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Static, so it has no override path; each read calls Java getInstance afresh, and nothing
		/// is cached on the .NET side.
		/// </summary>
		public static unsafe global::IT.Velbenix.Secure_player_lib.Player.ContentManager Instance {
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.player']/class[@name='ContentManager']/method[@name='getInstance' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getInstance", "()Lit/velbenix/secure_player_lib/player/ContentManager;", "GetGetInstanceHandler")]
			get {
				try {

					global::Java.Interop.JniObjectReference __r = _members.StaticMethods.InvokeObjectMethod ("getInstance.()Lit/velbenix/secure_player_lib/player/ContentManager;", null);
					return global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Player.ContentManager> (__r.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_downloadManifest_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy, name-bound pattern as the ContentProperties handler, but the delegate type
		/// also carries the Java string argument and an int result.
		/// </summary>
		static Delegate GetDownloadManifest_Ljava_lang_String_Handler ()
		{
			if (cb_downloadManifest_Ljava_lang_String_ == null)
				cb_downloadManifest_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_DownloadManifest_Ljava_lang_String_);
			return cb_downloadManifest_Ljava_lang_String_;
		}

		/// <summary>
		/// The Java string argument stays owned by the Java caller, so it is only read here and not
		/// freed; the int from the override goes back to Java unchanged.
		/// </summary>
		static int n_DownloadManifest_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_videoUrl)
		{
			global::IT.Velbenix.Secure_player_lib.Player.ContentManager __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Player.ContentManager> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string videoUrl = JNIEnv.GetString (native_videoUrl, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.DownloadManifest (videoUrl);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.player']/class[@name='ContentManager']/method[@name='downloadManifest' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("downloadManifest", "(Ljava/lang/String;)I", "GetDownloadManifest_Ljava_lang_String_Handler")]
		public virtual unsafe int DownloadManifest (string videoUrl)
		{
			// Creates a Java string local reference that must be released; the finally block
			// deletes it even when the Java method throws.
			IntPtr native_videoUrl = JNIEnv.NewString (videoUrl);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_videoUrl);
				int __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("downloadManifest.(Ljava/lang/String;)I", this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_videoUrl);
			}
		}

		static Delegate cb_parseLocalDash_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetParseLocalDash_Ljava_lang_String_Handler ()
		{
			if (cb_parseLocalDash_Ljava_lang_String_ == null)
				cb_parseLocalDash_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_ParseLocalDash_Ljava_lang_String_);
			return cb_parseLocalDash_Ljava_lang_String_;
		}

		/// <summary>
		/// Same route as the manifest callback: it reads contentPath from a Java string the caller
		/// still owns and returns the override's int.
		/// </summary>
		static int n_ParseLocalDash_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_contentPath)
		{
			global::IT.Velbenix.Secure_player_lib.Player.ContentManager __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Player.ContentManager> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string contentPath = JNIEnv.GetString (native_contentPath, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.ParseLocalDash (contentPath);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.player']/class[@name='ContentManager']/method[@name='parseLocalDash' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("parseLocalDash", "(Ljava/lang/String;)I", "GetParseLocalDash_Ljava_lang_String_Handler")]
		public virtual unsafe int ParseLocalDash (string contentPath)
		{
			// As in DownloadManifest, this local reference lives only for the call and is freed in
			// the finally block.
			IntPtr native_contentPath = JNIEnv.NewString (contentPath);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_contentPath);
				int __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("parseLocalDash.(Ljava/lang/String;)I", this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_contentPath);
			}
		}

		/// <summary>
		/// One table per class, created when the type is first used; it holds the JNI class name,
		/// looks up the Java class lazily and caches method IDs.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("it/velbenix/secure_player_lib/player/ContentManager", typeof (ContentManager));

		/// <summary>
		/// Handle of the Java class reference held by _members, for code that needs the class
		/// directly.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this class's table lets inherited code resolve methods against the right Java
		/// class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Marks this Java class as the boundary used to choose between virtual and non-virtual
		/// dispatch in the invokes above.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass: an object whose runtime type differs from this
		/// one is treated as a subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

	}
}
