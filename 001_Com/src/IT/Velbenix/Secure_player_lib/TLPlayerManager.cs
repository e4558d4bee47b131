using System;
using Android.Runtime;
using Java.Interop;

namespace IT.Velbenix.Secure_player_lib {
	/// <summary>
	/// The video player facade the Android head drives: it is given a container view and a listener,
	/// prepared with a URL, and then played, paused, resumed, stopped and closed. The methods are bound
	/// without override connectors, so a managed subclass cannot override them from Java.
	/// </summary>
	[global::Android.Runtime.Register ("it/velbenix/secure_player_lib/TLPlayerManager", DoNotGenerateAcw=true)]
	public class TLPlayerManager : global::Java.Lang.Object {

		/// <summary>
		/// The state passed to ITLPlayerEvents.OnStatusChanged. Callers tell the states apart by
		/// Name(), the Java constant name (STATE_BUFFERING, STATE_READY, ...).
		/// </summary>
		[global::Android.Runtime.Register ("it/velbenix/secure_player_lib/TLPlayerManager$TLPlayerStatus", DoNotGenerateAcw=true)]
		public sealed class TLPlayerStatus : global::Java.Lang.Enum {

			internal TLPlayerStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		internal static readonly JniPeerMembers _members = new XAPeerMembers ("it/velbenix/secure_player_lib/TLPlayerManager", typeof (TLPlayerManager));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected TLPlayerManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		public unsafe TLPlayerManager () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Position of the playback in milliseconds; setting it seeks.
		/// </summary>
		public unsafe int CurrentTimeOffset {
			[Register ("getCurrentTimeOffset", "()I", "")]
			get {
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getCurrentTimeOffset.()I", this, null);
			}
			[Register ("setCurrentTimeOffset", "(I)V", "")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setCurrentTimeOffset.(I)V", this, __args);
			}
		}

		/// <summary>
		/// Length of the prepared stream in milliseconds.
		/// </summary>
		public unsafe long Duration {
			[Register ("getDuration", "()J", "")]
			get {
				return _members.InstanceMethods.InvokeVirtualInt64Method ("getDuration.()J", this, null);
			}
		}

		[Register ("setView", "(Landroid/widget/RelativeLayout;)V", "")]
		public unsafe void SetView (global::Android.Widget.RelativeLayout view)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((view == null) ? IntPtr.Zero : view.Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setView.(Landroid/widget/RelativeLayout;)V", this, __args);
		}

		[Register ("setTLPlayerEvents", "(Lit/velbenix/secure_player_lib/TLPlayerEvents;)V", "")]
		public unsafe void SetTLPlayerEvents (global::IT.Velbenix.Secure_player_lib.ITLPlayerEvents events)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((events == null) ? IntPtr.Zero : ((global::Java.Lang.Object) events).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setTLPlayerEvents.(Lit/velbenix/secure_player_lib/TLPlayerEvents;)V", this, __args);
		}

		/// <summary>
		/// Loads the stream at url and starts from startPosition (milliseconds); parameters carries
		/// the DRM licence settings and may be null for clear content.
		/// </summary>
		[Register ("prepare", "(Ljava/lang/String;Lit/velbenix/secure_player_lib/TLPlayerParams;I)V", "")]
		public unsafe void Prepare (string url, global::IT.Velbenix.Secure_player_lib.TLPlayerParams parameters, int startPosition)
		{
			IntPtr native_url = JNIEnv.NewString (url);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_url);
				__args [1] = new JniArgumentValue ((parameters == null) ? IntPtr.Zero : parameters.Handle);
				__args [2] = new JniArgumentValue (startPosition);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("prepare.(Ljava/lang/String;Lit/velbenix/secure_player_lib/TLPlayerParams;I)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_url);
			}
		}

		[Register ("setUpdateInterval", "(I)V", "")]
		public unsafe void SetUpdateInterval (int interval)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (interval);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setUpdateInterval.(I)V", this, __args);
		}

		[Register ("play", "()V", "")]
		public unsafe void Play ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("play.()V", this, null);
		}

		[Register ("onPause", "()V", "")]
		public unsafe void OnPause ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onPause.()V", this, null);
		}

		[Register ("onResume", "()V", "")]
		public unsafe void OnResume ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onResume.()V", this, null);
		}

		[Register ("stop", "()V", "")]
		public unsafe void Stop ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("stop.()V", this, null);
		}

		[Register ("close", "()V", "")]
		public unsafe void Close ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("close.()V", this, null);
		}
	}
}
