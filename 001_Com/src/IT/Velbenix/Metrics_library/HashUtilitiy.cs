/*
 * Passes strings to two static methods of a Java class through JNI and returns their string
 * results. Each call copies the managed arguments into Java string local references and packs them
 * into a stack-allocated argument array. It then invokes the method by name and JNI descriptor,
 * turns the returned Java string back into a managed one and releases the argument references in a
 * finally block. Both wrappers are static, so no instance is needed to call them.
 */
using System;
using Java.Interop;
using Android.Runtime;

namespace IT.Velbenix.Metrics_library {
	// Metadata.xml XPath class reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='HashUtilitiy']"
	[global::Android.Runtime.RegisterAttribute ("it/velbenix/metrics_library/HashUtilitiy", DoNotGenerateAcw=true)]
	public class HashUtilitiy : global::Java.Lang.Object {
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

		protected HashUtilitiy (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("it/velbenix/metrics_library/HashUtilitiy", typeof (HashUtilitiy));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='HashUtilitiy']/constructor[@name='HashUtilitiy' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe HashUtilitiy () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='HashUtilitiy']/method[@name='sha1' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("sha1", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string Sha1 (string text)
		{
			// native_text is created before the try, so the finally block releases a reference
			// that exists, even when the Java call throws.
			var native_text = JNIEnv.NewString (text);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_text);
				// The key is the Java method name and its JNI descriptor joined by a dot, and if
				// either stops matching the Java class the lookup fails at run time.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("sha1.(Ljava/lang/String;)Ljava/lang/String;", __args);
				// GetString copies the Java result into a managed string and takes over the
				// returned local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_text);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='HashUtilitiy']/method[@name='trySha1' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("trySha1", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string TrySha1 (string text, string defValue)
		{
			var native_text = JNIEnv.NewString (text);
			var native_defValue = JNIEnv.NewString (defValue);
			try {
				// The slot order must follow the descriptor, text first and defValue second, and
				// both references are released in the finally block below.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_text);
				__args [1] = new JniArgumentValue (native_defValue);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("trySha1.(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", __args);
				// The Java trySha1 method decides what it returns and when defValue is used, and
				// this wrapper only converts that result.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_text);
				JNIEnv.DeleteLocalRef (native_defValue);
			}
		}

	}
}
