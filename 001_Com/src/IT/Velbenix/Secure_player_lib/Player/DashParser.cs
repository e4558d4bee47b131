/*
 * Binds the Java DashParser class for managed code. The public constructor creates the Java
 * object, and Parse turns a managed Stream and a ContentProperties peer into JNI arguments and
 * calls Java's void parse method. Calls also run from Java into managed code: n_Parse wraps the
 * incoming JNI handles and calls the virtual Parse, so a managed subclass override receives them.
 * Every lookup goes through the shared static _members table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IT.Velbenix.Secure_player_lib.Player {
	
	/// <summary>
	/// <para>Parser for Dash Manifest.</para>
	/// </summary>
	/// <java-name>it/velbenix/secure_player_lib/player/DashParser</java-name>
	[global::Android.Runtime.Register ("it/velbenix/secure_player_lib/player/DashParser", DoNotGenerateAcw=true)]
	public class DashParser : global::Java.Lang.Object {
		/// <summary>
		/// Cached delegate for the Java-to-managed parse callback; it stays null until the handler
		/// getter first runs.
		/// </summary>
		private static Delegate cb_parse_Ljava_io_InputStream_Lit_velbenix_secure_player_lib_player_ContentProperties_;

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

		protected DashParser (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		
		// Metadata.xml XPath constructor reference: path="/api/package[@name='it.velbenix.secure_player_lib.player']/class[@name='DashParser']/constructor[@name='DashParser' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public unsafe DashParser () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means this object is already tied to a Java instance, so no second
			// Java object is created.
			if (Handle != global::System.IntPtr.Zero)
				return;

			try {
				// "()V" is the JNI signature for no parameters and a void return; passing
				// GetType() lets a managed subclass get its own Java type created.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// TransferLocalRef makes the wrapper own the new local reference.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		static Delegate GetParse_Ljava_io_InputStream_Lit_velbenix_secure_player_lib_player_ContentProperties_Handler ()
		{
			// The delegate is built once and then reused; the Register attribute on Parse names
			// this getter so that Java's callback can be linked to n_Parse.
			if (cb_parse_Ljava_io_InputStream_Lit_velbenix_secure_player_lib_player_ContentProperties_ == null)
				cb_parse_Ljava_io_InputStream_Lit_velbenix_secure_player_lib_player_ContentProperties_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Parse_Ljava_io_InputStream_Lit_velbenix_secure_player_lib_player_ContentProperties_);
			return cb_parse_Ljava_io_InputStream_Lit_velbenix_secure_player_lib_player_ContentProperties_;
		}

		static void n_Parse_Ljava_io_InputStream_Lit_velbenix_secure_player_lib_player_ContentProperties_ (IntPtr jnienv, IntPtr native__this, IntPtr native__in, IntPtr native_properties)
		{
			global::IT.Velbenix.Secure_player_lib.Player.DashParser __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Player.DashParser> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer leaves ownership of the incoming handles with the Java caller, so
			// these wrappers do not delete references they did not create.
			global::System.IO.Stream p0 = global::Android.Runtime.InputStreamInvoker.FromJniHandle (native__in, JniHandleOwnership.DoNotTransfer);
			global::IT.Velbenix.Secure_player_lib.Player.ContentProperties p1 = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Player.ContentProperties> (native_properties, JniHandleOwnership.DoNotTransfer);
			__this.Parse (p0, p1);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.player']/class[@name='DashParser']/method[@name='parse' and count(parameter)=2 and parameter[1][@type='java.io.InputStream'] and parameter[2][@type='it.velbenix.secure_player_lib.player.ContentProperties']]"
		[global::Android.Runtime.Register ("parse", "(Ljava/io/InputStream;Lit/velbenix/secure_player_lib/player/ContentProperties;)V", "GetParse_Ljava_io_InputStream_Lit_velbenix_secure_player_lib_player_ContentProperties_Handler")]
		public virtual unsafe void Parse (global::System.IO.Stream @in, global::IT.Velbenix.Secure_player_lib.Player.ContentProperties properties)
		{
			var native__in = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (@in);
			try {
				// There is one slot per Java parameter, in signature order: the stream first, then
				// the properties.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native__in);
				// A null properties reaches Java as a zero handle, which Java sees as null.
				__args [1] = new JniArgumentValue ((properties == null) ? IntPtr.Zero : ((global::Java.Lang.Object) properties).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("parse.(Ljava/io/InputStream;Lit/velbenix/secure_player_lib/player/ContentProperties;)V", this, __args);
			} finally {
				// This runs even if the Java call throws, so the local reference made for the
				// stream is always released.
				JNIEnv.DeleteLocalRef (native__in);
			}
		}

		internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("it/velbenix/secure_player_lib/player/DashParser", typeof (DashParser));
	}
}
