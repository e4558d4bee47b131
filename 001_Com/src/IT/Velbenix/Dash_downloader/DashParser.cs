/*
 * Lets managed code create a Java peer and call its parse method with a .NET Stream, getting a
 * DashObj peer back. Managed callers go through Parse. Parse turns the stream into a Java
 * InputStream handle and calls the Java method virtually through the shared _members table. The
 * reverse path is used when Java calls parse on an object whose override is in managed code. The
 * runtime then asks GetParse_Ljava_io_InputStream_Handler for a marshaling delegate, and
 * n_Parse_Ljava_io_InputStream_ turns the raw handles into managed objects before calling the
 * virtual Parse.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IT.Velbenix.Dash_downloader {
	// Metadata.xml XPath class reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='DashParser']"
	[global::Android.Runtime.Register ("it/velbenix/dash_downloader/DashParser", DoNotGenerateAcw=true)]
	public class DashParser : global::Java.Lang.Object {
		/// <summary>
		/// Marshaling delegate for the Java-to-managed parse path, built on the first request and
		/// reused after that.
		/// </summary>
		static   Delegate cb_parse_Ljava_io_InputStream_;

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
		/// Used by the runtime to wrap an existing Java object handle; transfer says whether this
		/// peer takes over that reference.
		/// </summary>
		protected DashParser (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='DashParser']/constructor[@name='DashParser' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe DashParser () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle may already be bound during base construction; creating a second Java
			// object here would leave two Java objects for one peer.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniObjectReference o;
				// StartCreateInstance is given the runtime type, so a managed subclass gets its
				// own Java class instantiated.
				o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		static Delegate GetParse_Ljava_io_InputStream_Handler ()
		{
			if (cb_parse_Ljava_io_InputStream_ == null)
				cb_parse_Ljava_io_InputStream_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Parse_Ljava_io_InputStream_);
			return cb_parse_Ljava_io_InputStream_;
		}

		static IntPtr n_Parse_Ljava_io_InputStream_ (IntPtr jnienv, IntPtr native__this, IntPtr native__in)
		{
			global::IT.Velbenix.Dash_downloader.DashParser __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.DashParser> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.IO.Stream p0 = global::Android.Runtime.InputStreamInvoker.FromJniHandle (native__in, JniHandleOwnership.DoNotTransfer);
			// The result goes back as a new local reference, which the JNI caller then owns.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Parse (p0));
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='DashParser']/method[@name='parse' and count(parameter)=1 and parameter[1][@type='java.io.InputStream']]"
		[Register ("parse", "(Ljava/io/InputStream;)Lit/velbenix/dash_downloader/DashObj;", "GetParse_Ljava_io_InputStream_Handler")]
		public virtual unsafe global::IT.Velbenix.Dash_downloader.DashObj Parse (global::System.IO.Stream @in)
		{
			const string __id = "parse.(Ljava/io/InputStream;)Lit/velbenix/dash_downloader/DashObj;";
			// The adapter returns a local reference, so the finally block deletes it even when the
			// Java call throws.
			IntPtr native_p0 = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (@in);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef hands the returned local reference to the wrapper, so no
				// separate delete is needed.
				return global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.DashObj> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		internal static readonly JniPeerMembers _members = new XAPeerMembers ("it/velbenix/dash_downloader/DashParser", typeof (DashParser));
	}
}
