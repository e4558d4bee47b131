/*
 * Binds a Java view class, derived from RelativeLayout, so .NET code can create and drive it.
 * Three constructors mirror the Java ones: one takes a Context, one adds an attribute set, and one
 * adds a default style attribute. The other members forward attachToPlayer, close, setPauseState,
 * setPlayState and setStartedState. Each forwarded member is virtual and paired with a lazily
 * cached delegate and an n_ callback, so a managed subclass that overrides one receives the call
 * when Java makes it. All calls share the _members lookup table. Nothing here checks call order or
 * state; each call goes straight to Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IT.Velbenix.Secure_player_lib.Utils {
	// Metadata.xml XPath class reference: path="/api/package[@name='it.velbenix.secure_player_lib.utils']/class[@name='MyMediacontroller']"
	[global::Android.Runtime.Register ("it/velbenix/secure_player_lib/utils/MyMediacontroller", DoNotGenerateAcw=true)]
	public partial class MyMediacontroller : global::Android.Widget.RelativeLayout {

		/// <summary>
		/// Used by the runtime when a Java instance of this view already exists and only needs a
		/// managed wrapper; it creates no Java object.
		/// </summary>
		protected MyMediacontroller (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}


		// Metadata.xml XPath constructor reference: path="/api/package[@name='it.velbenix.secure_player_lib.utils']/class[@name='MyMediacontroller']/constructor[@name='MyMediacontroller' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe MyMediacontroller (global::Android.Content.Context context)
			: base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when Java created this object itself and the runtime is
			// activating its managed peer. Returning here avoids building a second Java object.
			if (Handle != global::System.IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context reaches Java as a null reference, and the Context's own handle is
				// passed without creating a new reference.
				__args [0] = new JniArgumentValue (((object) context) == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// Passing GetType lets this create the Java class of a managed subclass rather
				// than this base class, so the subclass's overrides are reachable from Java.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", this.GetType (), __args);
				// The handle is set before FinishCreateInstance runs the Java constructor, so any
				// callback that happens during construction can already find this peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='it.velbenix.secure_player_lib.utils']/class[@name='MyMediacontroller']/constructor[@name='MyMediacontroller' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe MyMediacontroller (global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs)
			: base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// The same guard against double creation as in the Context-only constructor.
			if (Handle != global::System.IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (((object) context) == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// A missing attribute set goes to Java as null, just like a missing context.
				__args [1] = new JniArgumentValue (((object) attrs) == null ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
				// The signature string picks the two-argument Java constructor; it must match the
				// one used in FinishCreateInstance.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='it.velbenix.secure_player_lib.utils']/class[@name='MyMediacontroller']/constructor[@name='MyMediacontroller' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet'] and parameter[3][@type='int']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", "")]
		public unsafe MyMediacontroller (global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs, int defStyleAttr)
			: base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// The same activation guard again; each overload checks it separately because each one
			// starts from a zero handle in the base call.
			if (Handle != global::System.IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (((object) context) == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (((object) attrs) == null ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
				// defStyleAttr is passed to Java as a plain int.
				__args [2] = new JniArgumentValue (defStyleAttr);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;I)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the three-argument Java constructor on the object that StartCreateInstance
				// allocated.
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;I)V", this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Stays null until Java first binds a managed override of AttachToPlayer, then holds the
		/// delegate for reuse.
		/// </summary>
		static Delegate cb_attachToPlayer_Lit_velbenix_secure_player_lib_player_TLPlayer_;
#pragma warning disable 0169
		/// <summary>
		/// Looked up by name from the Register attribute's connector string, so its name must stay
		/// in step with that string.
		/// </summary>
		static Delegate GetAttachToPlayer_Lit_velbenix_secure_player_lib_player_TLPlayer_Handler ()
		{
			if (cb_attachToPlayer_Lit_velbenix_secure_player_lib_player_TLPlayer_ == null)
				cb_attachToPlayer_Lit_velbenix_secure_player_lib_player_TLPlayer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AttachToPlayer_Lit_velbenix_secure_player_lib_player_TLPlayer_);
			return cb_attachToPlayer_Lit_velbenix_secure_player_lib_player_TLPlayer_;
		}

		/// <summary>
		/// Both the view and the player are looked up as managed peers without taking over the
		/// caller's references. The player is null when Java passed null.
		/// </summary>
		static void n_AttachToPlayer_Lit_velbenix_secure_player_lib_player_TLPlayer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_player)
		{
			global::IT.Velbenix.Secure_player_lib.Utils.MyMediacontroller __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Utils.MyMediacontroller> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::IT.Velbenix.Secure_player_lib.Player.TLPlayer player = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Player.TLPlayer> (native_player, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.AttachToPlayer (player);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.utils']/class[@name='MyMediacontroller']/method[@name='attachToPlayer' and count(parameter)=1 and parameter[1][@type='it.velbenix.secure_player_lib.player.TLPlayer']]"
		[global::Android.Runtime.Register ("attachToPlayer", "(Lit/velbenix/secure_player_lib/player/TLPlayer;)V", "GetAttachToPlayer_Lit_velbenix_secure_player_lib_player_TLPlayer_Handler")]
		public unsafe virtual void AttachToPlayer (global::IT.Velbenix.Secure_player_lib.Player.TLPlayer player)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null player reaches Java as null; the Java method decides what that means.
				__args [0] = new JniArgumentValue (((object) player) == null ? IntPtr.Zero : ((global::Java.Lang.Object) player).Handle);
				// For a managed subclass this dispatches to this class's Java method, not back
				// into the override, so base calls from an override do not loop.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("attachToPlayer.(Lit/velbenix/secure_player_lib/player/TLPlayer;)V", this, __args);
			} finally {
			}
		}

		static Delegate cb_close;
#pragma warning disable 0169
		/// <summary>
		/// The delegate takes no extra arguments because close has none; it is created once and
		/// reused.
		/// </summary>
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		/// <summary>
		/// Called from Java when close is overridden in managed code, so the override runs instead
		/// of the Java body.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Secure_player_lib.Utils.MyMediacontroller __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Utils.MyMediacontroller> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.Close ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.utils']/class[@name='MyMediacontroller']/method[@name='close' and count(parameter)=0]"
		[global::Android.Runtime.Register ("close", "()V", "GetCloseHandler")]
		public unsafe virtual void Close ()
		{
			try {
				// No arguments, so null stands in for the argument pointer.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("close.()V", this, null);
			} finally {
			}
		}

		static Delegate cb_setPauseState;
#pragma warning disable 0169
		/// <summary>
		/// One of three matching state handlers; each must be named exactly as in its member's
		/// Register attribute.
		/// </summary>
		static Delegate GetSetPauseStateHandler ()
		{
			if (cb_setPauseState == null)
				cb_setPauseState = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SetPauseState);
			return cb_setPauseState;
		}

		/// <summary>
		/// Like the other state callbacks, it resolves the peer from the Java this and calls the
		/// virtual member so that a subclass override runs.
		/// </summary>
		static void n_SetPauseState (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Secure_player_lib.Utils.MyMediacontroller __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Utils.MyMediacontroller> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.SetPauseState ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.utils']/class[@name='MyMediacontroller']/method[@name='setPauseState' and count(parameter)=0]"
		[global::Android.Runtime.Register ("setPauseState", "()V", "GetSetPauseStateHandler")]
		public unsafe virtual void SetPauseState ()
		{
			try {
				// Forwards to Java with no arguments and no result; any state change happens on
				// the Java side.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setPauseState.()V", this, null);
			} finally {
			}
		}

		static Delegate cb_setPlayState;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy creation as the pause handler, bound to n_SetPlayState.
		/// </summary>
		static Delegate GetSetPlayStateHandler ()
		{
			if (cb_setPlayState == null)
				cb_setPlayState = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SetPlayState);
			return cb_setPlayState;
		}

		/// <summary>
		/// Routes Java's setPlayState to the managed virtual method.
		/// </summary>
		static void n_SetPlayState (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Secure_player_lib.Utils.MyMediacontroller __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Utils.MyMediacontroller> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.SetPlayState ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.utils']/class[@name='MyMediacontroller']/method[@name='setPlayState' and count(parameter)=0]"
		[global::Android.Runtime.Register ("setPlayState", "()V", "GetSetPlayStateHandler")]
		public unsafe virtual void SetPlayState ()
		{
			try {
				// Passes no arguments; for a subclass it goes non-virtually to this class's Java
				// method.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setPlayState.()V", this, null);
			} finally {
			}
		}

		static Delegate cb_setStartedState;
#pragma warning disable 0169
		/// <summary>
		/// Bound only if a managed subclass overrides SetStartedState.
		/// </summary>
		static Delegate GetSetStartedStateHandler ()
		{
			if (cb_setStartedState == null)
				cb_setStartedState = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SetStartedState);
			return cb_setStartedState;
		}

		/// <summary>
		/// Routes Java's setStartedState to the managed virtual method.
		/// </summary>
		static void n_SetStartedState (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Secure_player_lib.Utils.MyMediacontroller __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Utils.MyMediacontroller> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.SetStartedState ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.utils']/class[@name='MyMediacontroller']/method[@name='setStartedState' and count(parameter)=0]"
		[global::Android.Runtime.Register ("setStartedState", "()V", "GetSetStartedStateHandler")]
		public unsafe virtual void SetStartedState ()
		{
			try {
				// Last of the three state calls; like the others it returns nothing and passes
				// nothing.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setStartedState.()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Shared lookup table for every constructor and method in this class; the JNI class name
		/// must match the Java class exactly.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("it/velbenix/secure_player_lib/utils/MyMediacontroller", typeof (MyMediacontroller));

		/// <summary>
		/// Java class handle taken from _members.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Lets code inherited from RelativeLayout resolve members through this class's table.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Dispatch boundary for this class: a subclass instance gets non-virtual calls to these
		/// Java methods.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Type compared against an instance's runtime type to decide whether it is a subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

	}
}
