/*
 * Lets managed code call a Java object that implements TLLicenseCallback, and lets Java call
 * managed implementations of it. All three methods take no arguments and return nothing, so each
 * direction only passes the object handle. On the managed side, a method ID is looked up lazily
 * against the object's own class and then called. On the Java side, a cached delegate reaches an
 * n_ method, which resolves the managed peer and calls the interface method.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IT.Velbenix.Dash_downloader {
	// Metadata.xml XPath interface reference: path="/api/package[@name='it.velbenix.dash_downloader']/interface[@name='TLLicenseCallback']"
	[global::Android.Runtime.Register ("it/velbenix/dash_downloader/TLLicenseCallback", DoNotGenerateAcw=true)]
	internal class ITLLicenseCallbackInvoker : global::Java.Lang.Object, global::IT.Velbenix.Dash_downloader.ITLLicenseCallback {

		/// <summary>
		/// Global reference to the object's runtime class, created in the constructor and cleared
		/// in Dispose.
		/// </summary>
		IntPtr class_ref;
		static Delegate cb_onLicenseAcquired;
		/// <summary>
		/// Zero means the method ID has not yet been looked up for this instance.
		/// </summary>
		IntPtr id_onLicenseAcquired;
		static Delegate cb_onLicenseReleased;
		IntPtr id_onLicenseReleased;
		static Delegate cb_onLicenseRenewed;
		IntPtr id_onLicenseRenewed;

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static global::IT.Velbenix.Dash_downloader.ITLLicenseCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.ITLLicenseCallback> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Checked before the base constructor takes the handle, so a handle whose object does
			// not implement the interface throws and never becomes a peer.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "it.velbenix.dash_downloader.TLLicenseCallback"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing after the delete keeps a repeated Dispose from deleting the same global
			// reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ITLLicenseCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is promoted to a global one, because local references stop
			// being valid once the current native frame ends.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate GetOnLicenseAcquiredHandler ()
		{
			// Each delegate is built once and shared by all instances.
			if (cb_onLicenseAcquired == null)
				cb_onLicenseAcquired = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnLicenseAcquired);
			return cb_onLicenseAcquired;
		}

		static void n_OnLicenseAcquired (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the JNI caller still owns native__this.
			global::IT.Velbenix.Dash_downloader.ITLLicenseCallback __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.ITLLicenseCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnLicenseAcquired ();
		}

		public void OnLicenseAcquired ()
		{
			// The ID is resolved against the concrete class on the first call only.
			if (id_onLicenseAcquired == IntPtr.Zero)
				id_onLicenseAcquired = JNIEnv.GetMethodID (class_ref, "onLicenseAcquired", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_onLicenseAcquired);
		}

		static Delegate GetOnLicenseReleasedHandler ()
		{
			if (cb_onLicenseReleased == null)
				cb_onLicenseReleased = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnLicenseReleased);
			return cb_onLicenseReleased;
		}

		static void n_OnLicenseReleased (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Dash_downloader.ITLLicenseCallback __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.ITLLicenseCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnLicenseReleased ();
		}

		public void OnLicenseReleased ()
		{
			if (id_onLicenseReleased == IntPtr.Zero)
				id_onLicenseReleased = JNIEnv.GetMethodID (class_ref, "onLicenseReleased", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_onLicenseReleased);
		}

		static Delegate GetOnLicenseRenewedHandler ()
		{
			if (cb_onLicenseRenewed == null)
				cb_onLicenseRenewed = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnLicenseRenewed);
			return cb_onLicenseRenewed;
		}

		static void n_OnLicenseRenewed (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Dash_downloader.ITLLicenseCallback __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.ITLLicenseCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnLicenseRenewed ();
		}

		public void OnLicenseRenewed ()
		{
			if (id_onLicenseRenewed == IntPtr.Zero)
				id_onLicenseRenewed = JNIEnv.GetMethodID (class_ref, "onLicenseRenewed", "()V");
			// Calls the Java method on this object with no arguments.
			JNIEnv.CallVoidMethod  (Handle, id_onLicenseRenewed);
		}

		internal static readonly JniPeerMembers _members = new JniPeerMembers ("it/velbenix/dash_downloader/TLLicenseCallback", typeof (ITLLicenseCallbackInvoker));
	}
}
