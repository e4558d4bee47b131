/*
 * Lets managed code call a Java object that implements IMetricsKit, and lets Java call a managed
 * implementation. The constructor checks the handle against the interface class, then keeps a
 * global reference to the object's concrete class. MetricsKit looks up its method ID on that class
 * once and caches it. n_MetricsKit goes the other way, finding the managed object for a Java
 * handle and returning the result as a new local reference, and Dispose frees the class reference.
 */
using System;
using Java.Interop;
using Android.Runtime;

namespace IT.Velbenix.Metrics_library {
	// Metadata.xml XPath interface reference: path="/api/package[@name='it.velbenix.metrics_library']/interface[@name='IMetricsKit']"
	[global::Android.Runtime.Register ("it/velbenix/metrics_library/IMetricsKit", DoNotGenerateAcw=true)]
	internal class IMetricsKitInvoker : global::Java.Lang.Object, IMetricsKit {
		IntPtr class_ref;

		public static IMetricsKit GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IMetricsKit> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Validate runs before the base constructor stores the handle, so an object that does
			// not implement the interface throws InvalidCastException and no wrapper is built.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "it.velbenix.metrics_library.IMetricsKit"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IMetricsKitInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is turned into a global one, which stays valid past the
			// current JNI call, and the local one is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_metricsKit;
#pragma warning disable 0169
		static Delegate GetMetricsKitHandler ()
		{
			if (cb_metricsKit == null)
				cb_metricsKit = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_MetricsKit);
			return cb_metricsKit;
		}

		static IntPtr n_MetricsKit (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Metrics_library.IMetricsKit __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.IMetricsKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.MetricsKit ());
		}
#pragma warning restore 0169

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		static readonly JniPeerMembers _members = new JniPeerMembers ("it/velbenix/metrics_library/IMetricsKit", typeof (IMetricsKitInvoker));

		IntPtr id_metricsKit;

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/interface[@name='IMetricsKit']/method[@name='metricsKit' and count(parameter)=0]"
		public unsafe global::IT.Velbenix.Metrics_library.MetricsKit MetricsKit ()
		{
			// The method ID is looked up on the object's own class and cached for this instance,
			// and zero means no lookup has happened yet.
			if (id_metricsKit == IntPtr.Zero)
				id_metricsKit = JNIEnv.GetMethodID (class_ref, "metricsKit", "()Lit/velbenix/metrics_library/MetricsKit;");
			return global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.MetricsKit> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_metricsKit), JniHandleOwnership.TransferLocalRef);
		}

	}
}
