/*
 * Lets managed code hold and call a Java object that implements TLDownloaderCallbacks, and lets
 * Java call managed implementations of that interface. Managed-to-Java calls go through OnError,
 * OnInfoComplete and OnReadyForNextDownload. Each looks up its JNI method ID on first use against
 * the object's own class, then calls it on Handle. For Java-to-managed calls, each Get...Handler
 * builds and caches a delegate, and the matching n_ method turns the raw handles into managed
 * objects before calling the interface method. The constructor creates a global class reference,
 * which Dispose releases.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IT.Velbenix.Dash_downloader {
	// Metadata.xml XPath interface reference: path="/api/package[@name='it.velbenix.dash_downloader']/interface[@name='TLDownloaderCallbacks']"
	[global::Android.Runtime.Register ("it/velbenix/dash_downloader/TLDownloaderCallbacks", DoNotGenerateAcw=true)]
	internal class ITLDownloaderCallbacksInvoker : global::Java.Lang.Object, global::IT.Velbenix.Dash_downloader.ITLDownloaderCallbacks {

		/// <summary>
		/// Global reference to the runtime class of this Java object, not the interface class;
		/// method IDs are looked up against it. It is zero after Dispose.
		/// </summary>
		IntPtr class_ref;
		/// <summary>
		/// Delegates are static, so they are shared by all instances. Method IDs are per instance
		/// and stay zero until first used.
		/// </summary>
		static Delegate cb_onError_Lit_velbenix_secure_player_lib_TLErrorsLib_;
		IntPtr id_onError_Lit_velbenix_secure_player_lib_TLErrorsLib_;
		static Delegate cb_onInfoComplete_Ljava_util_ArrayList_;
		IntPtr id_onInfoComplete_Ljava_util_ArrayList_;
		static Delegate cb_onReadyForNextDownload;
		IntPtr id_onReadyForNextDownload;

		/// <summary>
		/// The interface class from _members, used only by Validate to check incoming handles.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			// Reports the object's concrete class rather than the interface class.
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static global::IT.Velbenix.Dash_downloader.ITLDownloaderCallbacks GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.ITLDownloaderCallbacks> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs before the base constructor stores the handle. An object that does not
			// implement the interface is rejected with InvalidCastException, and no peer is made.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "it.velbenix.dash_downloader.TLDownloaderCallbacks"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deleting and then zeroing makes a second Dispose skip this reference.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ITLDownloaderCallbacksInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass gives a local reference; it is promoted to a global one so it stays
			// valid for later calls, then the local one is freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate GetOnError_Lit_velbenix_secure_player_lib_TLErrorsLib_Handler ()
		{
			if (cb_onError_Lit_velbenix_secure_player_lib_TLErrorsLib_ == null)
				cb_onError_Lit_velbenix_secure_player_lib_TLErrorsLib_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnError_Lit_velbenix_secure_player_lib_TLErrorsLib_);
			return cb_onError_Lit_velbenix_secure_player_lib_TLErrorsLib_;
		}

		static void n_OnError_Lit_velbenix_secure_player_lib_TLErrorsLib_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer is used because the handles belong to the JNI caller, so the wrappers
			// must not delete them.
			global::IT.Velbenix.Dash_downloader.ITLDownloaderCallbacks __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.ITLDownloaderCallbacks> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::IT.Velbenix.Secure_player_lib.TLErrorsLib p0 = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.TLErrorsLib> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnError (p0);
		}

		public unsafe void OnError (global::IT.Velbenix.Secure_player_lib.TLErrorsLib p0)
		{
			// The ID is looked up on the first call and reused afterwards.
			if (id_onError_Lit_velbenix_secure_player_lib_TLErrorsLib_ == IntPtr.Zero)
				id_onError_Lit_velbenix_secure_player_lib_TLErrorsLib_ = JNIEnv.GetMethodID (class_ref, "onError", "(Lit/velbenix/secure_player_lib/TLErrorsLib;)V");
			JValue* __args = stackalloc JValue [1];
			// A null p0 is passed as a zero handle, which is Java null.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : p0.Handle);
			JNIEnv.CallVoidMethod  (Handle, id_onError_Lit_velbenix_secure_player_lib_TLErrorsLib_, __args);
		}

		static Delegate GetOnInfoComplete_Ljava_util_ArrayList_Handler ()
		{
			if (cb_onInfoComplete_Ljava_util_ArrayList_ == null)
				cb_onInfoComplete_Ljava_util_ArrayList_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnInfoComplete_Ljava_util_ArrayList_);
			return cb_onInfoComplete_Ljava_util_ArrayList_;
		}

		static void n_OnInfoComplete_Ljava_util_ArrayList_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::IT.Velbenix.Dash_downloader.ITLDownloaderCallbacks __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.ITLDownloaderCallbacks> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java ArrayList handle is wrapped as a JavaList of Pair for the managed call.
			global::System.Collections.Generic.IList<global::Android.Util.Pair> p0 = global::Android.Runtime.JavaList<global::Android.Util.Pair>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnInfoComplete (p0);
		}

		public unsafe void OnInfoComplete (global::System.Collections.Generic.IList<global::Android.Util.Pair> p0)
		{
			if (id_onInfoComplete_Ljava_util_ArrayList_ == IntPtr.Zero)
				id_onInfoComplete_Ljava_util_ArrayList_ = JNIEnv.GetMethodID (class_ref, "onInfoComplete", "(Ljava/util/ArrayList;)V");
			// ToLocalJniHandle gives a local reference for the list, which is deleted once the
			// Java call returns.
			IntPtr native_p0 = global::Android.Runtime.JavaList<global::Android.Util.Pair>.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod  (Handle, id_onInfoComplete_Ljava_util_ArrayList_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate GetOnReadyForNextDownloadHandler ()
		{
			if (cb_onReadyForNextDownload == null)
				cb_onReadyForNextDownload = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnReadyForNextDownload);
			return cb_onReadyForNextDownload;
		}

		static void n_OnReadyForNextDownload (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Dash_downloader.ITLDownloaderCallbacks __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.ITLDownloaderCallbacks> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnReadyForNextDownload ();
		}

		public void OnReadyForNextDownload ()
		{
			if (id_onReadyForNextDownload == IntPtr.Zero)
				id_onReadyForNextDownload = JNIEnv.GetMethodID (class_ref, "onReadyForNextDownload", "()V");
			// No arguments, so only the object handle and the cached method ID are passed.
			JNIEnv.CallVoidMethod  (Handle, id_onReadyForNextDownload);
		}

		/// <summary>
		/// Names the Java interface; Validate uses it through java_class_ref to check handles.
		/// </summary>
		internal static readonly JniPeerMembers _members = new JniPeerMembers ("it/velbenix/dash_downloader/TLDownloaderCallbacks", typeof (ITLDownloaderCallbacksInvoker));
	}
}
