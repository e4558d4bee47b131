/*
 * Exposes static helpers of a Java utility class that return strings about the library, the app
 * and the device, plus a string constant. Each helper passes a Context handle, or null, to a Java
 * static method. It then copies the returned Java string into a .NET string and frees the local
 * reference. None of these members is virtual or has a callback, since Java static methods cannot
 * be overridden from managed code. The public constructor makes a Java instance, but none of the
 * members shown uses instance state.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace IT.Velbenix.Secure_player_lib.Utils {
	// Metadata.xml XPath class reference: path="/api/package[@name='it.velbenix.secure_player_lib.utils']/class[@name='VersionAppUtils']"
	[global::Android.Runtime.Register ("it/velbenix/secure_player_lib/utils/VersionAppUtils", DoNotGenerateAcw=true)]
	public partial class VersionAppUtils : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.secure_player_lib.utils']/class[@name='VersionAppUtils']/field[@name='CUBOVISION_TAG']"
		[Register ("CUBOVISION_TAG")]
		public const string CubovisionTag = (string) "cubovision";

		/// <summary>
		/// Wraps a Java instance that already exists without creating a new one; transfer decides
		/// ownership of the reference.
		/// </summary>
		protected VersionAppUtils (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}


		// Metadata.xml XPath constructor reference: path="/api/package[@name='it.velbenix.secure_player_lib.utils']/class[@name='VersionAppUtils']/constructor[@name='VersionAppUtils' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe VersionAppUtils ()
			: base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when Java already made the object and the runtime is only activating
			// its managed peer.
			if (Handle != global::System.IntPtr.Zero)
				return;

			try {
				// The signature ()V picks the no-argument Java constructor, and null is passed for
				// the argument pointer.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				// The handle is set before the Java constructor runs, so the peer is registered
				// during construction.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Each read calls Java getLibraryVersion; no value is kept on the .NET side.
		/// </summary>
		public static unsafe string LibraryVersion {
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.utils']/class[@name='VersionAppUtils']/method[@name='getLibraryVersion' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getLibraryVersion", "()Ljava/lang/String;", "GetGetLibraryVersionHandler")]
			get {
				try {

					global::Java.Interop.JniObjectReference __r = _members.StaticMethods.InvokeObjectMethod ("getLibraryVersion.()Ljava/lang/String;", null);
					// GetString copies the Java string and, with TransferLocalRef, deletes the
					// local reference; a null Java result gives null.
					return JNIEnv.GetString (__r.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.utils']/class[@name='VersionAppUtils']/method[@name='getAppDeviceId' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("getAppDeviceId", "(Landroid/content/Context;)Ljava/lang/String;", "")]
		public static unsafe string GetAppDeviceId (global::Android.Content.Context context)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The Context's existing handle is passed rather than a new reference, so there is
				// nothing to delete after the call.
				__args [0] = new JniArgumentValue (((object) context) == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// A direct static call on the Java class, with no choice between virtual and
				// non-virtual dispatch.
				global::Java.Interop.JniObjectReference __r = _members.StaticMethods.InvokeObjectMethod ("getAppDeviceId.(Landroid/content/Context;)Ljava/lang/String;", __args);
				return JNIEnv.GetString (__r.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.utils']/class[@name='VersionAppUtils']/method[@name='getApplicationName' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("getApplicationName", "(Landroid/content/Context;)Ljava/lang/String;", "")]
		public static unsafe string GetApplicationName (global::Android.Content.Context ctx)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Same argument handling as GetAppDeviceId: a null ctx reaches Java as null.
				__args [0] = new JniArgumentValue (((object) ctx) == null ? IntPtr.Zero : ((global::Java.Lang.Object) ctx).Handle);
				global::Java.Interop.JniObjectReference __r = _members.StaticMethods.InvokeObjectMethod ("getApplicationName.(Landroid/content/Context;)Ljava/lang/String;", __args);
				// The returned string is copied and its local reference freed, so the caller gets
				// an ordinary .NET string or null.
				return JNIEnv.GetString (__r.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.utils']/class[@name='VersionAppUtils']/method[@name='getApplicationVersionAndName' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("getApplicationVersionAndName", "(Landroid/content/Context;)Ljava/lang/String;", "")]
		public static unsafe string GetApplicationVersionAndName (global::Android.Content.Context ctx)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((object) ctx) == null ? IntPtr.Zero : ((global::Java.Lang.Object) ctx).Handle);
				// The method name and signature in this key must match the Java method exactly, or
				// the lookup fails at call time.
				global::Java.Interop.JniObjectReference __r = _members.StaticMethods.InvokeObjectMethod ("getApplicationVersionAndName.(Landroid/content/Context;)Ljava/lang/String;", __args);
				return JNIEnv.GetString (__r.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.utils']/class[@name='VersionAppUtils']/method[@name='getLibAndPlayersVersion' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("getLibAndPlayersVersion", "(Landroid/content/Context;)Ljava/lang/String;", "")]
		public static unsafe string GetLibAndPlayersVersion (global::Android.Content.Context context)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((object) context) == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// Same one-Context, string-returning call shape as the other helpers, keyed by
				// getLibAndPlayersVersion.
				global::Java.Interop.JniObjectReference __r = _members.StaticMethods.InvokeObjectMethod ("getLibAndPlayersVersion.(Landroid/content/Context;)Ljava/lang/String;", __args);
				return JNIEnv.GetString (__r.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.utils']/class[@name='VersionAppUtils']/method[@name='getVersionName' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("getVersionName", "(Landroid/content/Context;)Ljava/lang/String;", "")]
		public static unsafe string GetVersionName (global::Android.Content.Context ctx)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((object) ctx) == null ? IntPtr.Zero : ((global::Java.Lang.Object) ctx).Handle);
				// Keyed by getVersionName with the same Context-to-String signature.
				global::Java.Interop.JniObjectReference __r = _members.StaticMethods.InvokeObjectMethod ("getVersionName.(Landroid/content/Context;)Ljava/lang/String;", __args);
				return JNIEnv.GetString (__r.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Lookup table for this class; method IDs are cached by the keys passed to StaticMethods.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("it/velbenix/secure_player_lib/utils/VersionAppUtils", typeof (VersionAppUtils));

		/// <summary>
		/// Java class handle held by _members.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Lets inherited code resolve members through this class's table.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Dispatch boundary used by instance calls; the members shown here are all static, so they
		/// do not rely on it.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Type paired with ThresholdClass for the same check.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

	}
}
