/*
 * Binds the Java SsParser class for managed code, in the same shape as the stream-based DASH
 * parser. The public constructor makes the Java object, and Parse hands a managed Stream and a
 * ContentProperties peer to Java's void parse through a temporary local reference. When Java calls
 * parse on an instance, n_Parse converts the handles back into managed objects and calls the
 * virtual Parse. All JNI work uses the shared static _members table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IT.Velbenix.Secure_player_lib.Player {
	
	/// <summary>
	/// <para>Parser for Ss Manifest.</para>
	/// </summary>
	/// <java-name>it/velbenix/secure_player_lib/player/SsParser</java-name>
	[global::Android.Runtime.Register ("it/velbenix/secure_player_lib/player/SsParser", DoNotGenerateAcw=true)]
	public class SsParser : global::Java.Lang.Object {
		/// <summary>
		/// This is the cached callback delegate, taking four pointers: the JNI environment, this,
		/// the stream and the properties.
		/// </summary>
		private static Delegate cb_parse_Ljava_io_InputStream_Lit_velbenix_secure_player_lib_player_ContentProperties_;

		/// <summary>
		/// Gives other binding code the JNI class handle for the Java SsParser.
		/// </summary>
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
		/// This constructor is used when an existing Java object needs a managed wrapper.
		/// </summary>
		protected SsParser (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		
		// Metadata.xml XPath constructor reference: path="/api/package[@name='it.velbenix.secure_player_lib.player']/class[@name='SsParser']/constructor[@name='SsParser' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public unsafe SsParser () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a handle is already set, so the wrapper is not created twice.
			if (Handle != global::System.IntPtr.Zero)
				return;

			try {
				// The runtime type is passed, so a managed subclass is created as its own Java
				// type.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		static Delegate GetParse_Ljava_io_InputStream_Lit_velbenix_secure_player_lib_player_ContentProperties_Handler ()
		{
			// Creates the delegate only on first use and then reuses it.
			if (cb_parse_Ljava_io_InputStream_Lit_velbenix_secure_player_lib_player_ContentProperties_ == null)
				cb_parse_Ljava_io_InputStream_Lit_velbenix_secure_player_lib_player_ContentProperties_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Parse_Ljava_io_InputStream_Lit_velbenix_secure_player_lib_player_ContentProperties_);
			return cb_parse_Ljava_io_InputStream_Lit_velbenix_secure_player_lib_player_ContentProperties_;
		}

		static void n_Parse_Ljava_io_InputStream_Lit_velbenix_secure_player_lib_player_ContentProperties_ (IntPtr jnienv, IntPtr native__this, IntPtr native__in, IntPtr native_properties)
		{
			// Looks up the managed wrapper for the Java object that received the call.
			global::IT.Velbenix.Secure_player_lib.Player.SsParser __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Player.SsParser> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.IO.Stream p0 = global::Android.Runtime.InputStreamInvoker.FromJniHandle (native__in, JniHandleOwnership.DoNotTransfer);
			global::IT.Velbenix.Secure_player_lib.Player.ContentProperties p1 = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Player.ContentProperties> (native_properties, JniHandleOwnership.DoNotTransfer);
			__this.Parse (p0, p1);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.player']/class[@name='SsParser']/method[@name='parse' and count(parameter)=2 and parameter[1][@type='java.io.InputStream'] and parameter[2][@type='it.velbenix.secure_player_lib.player.ContentProperties']]"
		[global::Android.Runtime.Register ("parse", "(Ljava/io/InputStream;Lit/velbenix/secure_player_lib/player/ContentProperties;)V", "GetParse_Ljava_io_InputStream_Lit_velbenix_secure_player_lib_player_ContentProperties_Handler")]
		public virtual unsafe void Parse (global::System.IO.Stream @in, global::IT.Velbenix.Secure_player_lib.Player.ContentProperties properties)
		{
			// Wraps the managed stream so that Java can read it as an InputStream; the resulting
			// local reference is deleted in finally.
			var native__in = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (@in);
			try {
				// The stack array holds the two JNI arguments for the duration of the call only.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native__in);
				__args [1] = new JniArgumentValue ((properties == null) ? IntPtr.Zero : ((global::Java.Lang.Object) properties).Handle);
				// The signature names InputStream and ContentProperties as the parameters and V as
				// a void return.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("parse.(Ljava/io/InputStream;Lit/velbenix/secure_player_lib/player/ContentProperties;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native__in);
			}
		}

		/// <summary>
		/// Binds the Java class name to SsParser; class_ref and the invocations depend on it.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("it/velbenix/secure_player_lib/player/SsParser", typeof (SsParser));
	}
}
