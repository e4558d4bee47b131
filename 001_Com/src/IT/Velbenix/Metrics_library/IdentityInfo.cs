/*
 * Wraps a Java class that takes two strings in its constructor and returns them through two
 * getters. The constructor copies both arguments into Java strings, creates the Java object in two
 * steps and then releases the argument references. Each getter property calls its Java method
 * virtually, so an override in a Java subclass supplies the value. The n_ callbacks let Java call
 * Cli or IntId on a managed object and return the value as a new Java string.
 */
using System;
using Java.Interop;
using Android.Runtime;

namespace IT.Velbenix.Metrics_library {
	// Metadata.xml XPath class reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='IdentityInfo']"
	[global::Android.Runtime.RegisterAttribute ("it/velbenix/metrics_library/IdentityInfo", DoNotGenerateAcw=true)]
	public class IdentityInfo : global::Java.Lang.Object {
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

		protected IdentityInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("it/velbenix/metrics_library/IdentityInfo", typeof (IdentityInfo));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='IdentityInfo']/constructor[@name='IdentityInfo' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe IdentityInfo (string cli, string intId) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Both strings are created before the try, so the finally block releases exactly these
			// two references once construction ends or throws.
			var native_cli = JNIEnv.NewString (cli);
			var native_intId = JNIEnv.NewString (intId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_cli);
				__args [1] = new JniArgumentValue (native_intId);
				// The same __args go to both StartCreateInstance and FinishCreateInstance, so both
				// steps see cli first and intId second, as the descriptor requires.
				var __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;)V", this.GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_cli);
				JNIEnv.DeleteLocalRef (native_intId);
			}
		}

		static Delegate cb_getCli;
#pragma warning disable 0169
		/// <summary>
		/// The delegate is created on first use and reused after that, and the Register attribute
		/// on Cli names this handler.
		/// </summary>
		static Delegate GetGetCliHandler ()
		{
			if (cb_getCli == null)
				cb_getCli = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCli);
			return cb_getCli;
		}

		static IntPtr n_GetCli (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the handle belongs to the Java caller, and the wrapper
			// must not release it.
			global::IT.Velbenix.Metrics_library.IdentityInfo __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.IdentityInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed value is copied into a new Java string that goes back to the Java caller
			// as a local reference.
			return JNIEnv.NewString (__this.Cli);
		}
#pragma warning restore 0169

		public virtual unsafe string Cli {
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='IdentityInfo']/method[@name='getCli' and count(parameter)=0]"
			[Register ("getCli", "()Ljava/lang/String;", "GetGetCliHandler")]
			get {
				try {
					// InvokeVirtualObjectMethod dispatches on this object's Java class, so a Java
					// subclass that overrides getCli supplies the value.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getCli.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getIntId;
#pragma warning disable 0169
		static Delegate GetGetIntIdHandler ()
		{
			if (cb_getIntId == null)
				cb_getIntId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetIntId);
			return cb_getIntId;
		}

		static IntPtr n_GetIntId (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Metrics_library.IdentityInfo __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.IdentityInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.IntId);
		}
#pragma warning restore 0169

		public virtual unsafe string IntId {
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='IdentityInfo']/method[@name='getIntId' and count(parameter)=0]"
			[Register ("getIntId", "()Ljava/lang/String;", "GetGetIntIdHandler")]
			get {
				try {
					// This uses the same virtual dispatch as Cli, for getIntId, and GetString
					// takes over the returned local reference.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getIntId.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

	}
}
