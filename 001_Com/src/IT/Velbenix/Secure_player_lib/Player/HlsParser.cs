/*
 * Binds the Java HlsParser class for managed code. It works like the other parsers, except that
 * parse takes two strings, a video URL and the manifest text, plus a ContentProperties peer. Parse
 * copies both managed strings into new Java strings, passes them with the properties handle to
 * Java's void parse, and frees them afterwards. In the other direction, n_Parse copies the Java
 * strings back into managed strings and calls the virtual Parse, so an override in a managed
 * subclass runs. JNI lookups go through the static _members table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IT.Velbenix.Secure_player_lib.Player {
	
	/// <summary>
	/// <para>Parser for Hls Manifest.</para>
	/// </summary>
	/// <java-name>it/velbenix/secure_player_lib/player/HlsParser</java-name>
	[global::Android.Runtime.Register ("it/velbenix/secure_player_lib/player/HlsParser", DoNotGenerateAcw=true)]
	public class HlsParser : global::Java.Lang.Object {
		/// <summary>
		/// This field holds the callback delegate, cached after the first request, which takes five
		/// pointers: the JNI environment, this, both strings and the properties.
		/// </summary>
		private static Delegate cb_parse_Ljava_lang_String_Ljava_lang_String_Lit_velbenix_secure_player_lib_player_ContentProperties_;

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The class handle is taken from _members, which lets the base type compare it with the
		/// Java class of the instance.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// This wraps a Java object that already exists; transfer decides whether the wrapper takes
		/// over the reference it is given.
		/// </summary>
		protected HlsParser (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		
		// Metadata.xml XPath constructor reference: path="/api/package[@name='it.velbenix.secure_player_lib.player']/class[@name='HlsParser']/constructor[@name='HlsParser' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public unsafe HlsParser () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != global::System.IntPtr.Zero)
				return;

			try {
				// StartCreateInstance selects the no-argument Java constructor for the runtime
				// type.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// The handle is set first and the constructor is finished afterwards, so the peer
				// is linked before the Java constructor runs.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		static Delegate GetParse_Ljava_lang_String_Ljava_lang_String_Lit_velbenix_secure_player_lib_player_ContentProperties_Handler ()
		{
			// Lazily creates the delegate; without it the runtime could not route Java's parse
			// call to n_Parse.
			if (cb_parse_Ljava_lang_String_Ljava_lang_String_Lit_velbenix_secure_player_lib_player_ContentProperties_ == null)
				cb_parse_Ljava_lang_String_Ljava_lang_String_Lit_velbenix_secure_player_lib_player_ContentProperties_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Parse_Ljava_lang_String_Ljava_lang_String_Lit_velbenix_secure_player_lib_player_ContentProperties_);
			return cb_parse_Ljava_lang_String_Ljava_lang_String_Lit_velbenix_secure_player_lib_player_ContentProperties_;
		}

		static void n_Parse_Ljava_lang_String_Ljava_lang_String_Lit_velbenix_secure_player_lib_player_ContentProperties_ (IntPtr jnienv, IntPtr native__this, IntPtr native_videoUrl, IntPtr native_inputString, IntPtr native_properties)
		{
			global::IT.Velbenix.Secure_player_lib.Player.HlsParser __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Player.HlsParser> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies a Java string into a managed string; the Java reference stays with the
			// caller.
			string p0 = JNIEnv.GetString (native_videoUrl, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_inputString, JniHandleOwnership.DoNotTransfer);
			global::IT.Velbenix.Secure_player_lib.Player.ContentProperties p2 = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Player.ContentProperties> (native_properties, JniHandleOwnership.DoNotTransfer);
			// Dispatches virtually so that a managed override of Parse receives the call.
			__this.Parse (p0, p1, p2);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.player']/class[@name='HlsParser']/method[@name='parse' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='it.velbenix.secure_player_lib.player.ContentProperties']]"
		[global::Android.Runtime.Register ("parse", "(Ljava/lang/String;Ljava/lang/String;Lit/velbenix/secure_player_lib/player/ContentProperties;)V", "GetParse_Ljava_lang_String_Ljava_lang_String_Lit_velbenix_secure_player_lib_player_ContentProperties_Handler")]
		public virtual unsafe void Parse (string videoUrl, string inputString, global::IT.Velbenix.Secure_player_lib.Player.ContentProperties properties)
		{
			// Each string becomes a new local Java reference, which this method owns.
			IntPtr native_videoUrl = JNIEnv.NewString (videoUrl);
			IntPtr native_inputString = JNIEnv.NewString (inputString);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_videoUrl);
				__args [1] = new JniArgumentValue (native_inputString);
				// Passes Java null when properties is null.
				__args [2] = new JniArgumentValue ((properties == null) ? IntPtr.Zero : ((global::Java.Lang.Object) properties).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("parse.(Ljava/lang/String;Ljava/lang/String;Lit/velbenix/secure_player_lib/player/ContentProperties;)V", this, __args);
			} finally {
				// Both local references are released in the finally block, so they are freed
				// whether or not parse succeeds.
				JNIEnv.DeleteLocalRef (native_videoUrl);
				JNIEnv.DeleteLocalRef (native_inputString);
			}
		}

		/// <summary>
		/// Maps the Java class name to this managed type for every constructor and method lookup.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("it/velbenix/secure_player_lib/player/HlsParser", typeof (HlsParser));
	}
}
