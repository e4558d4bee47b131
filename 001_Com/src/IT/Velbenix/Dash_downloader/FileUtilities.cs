/*
 * Exposes the no-argument constructor and static Java file helpers to managed code. Every static
 * wrapper uses the same steps. Managed strings become new JNI local string references, the
 * arguments go into a stack-allocated array, and the static Java method is invoked by signature
 * through _members. The local references are deleted in a finally block, so they are released even
 * when the Java call throws. File and BufferedInputStream arguments are passed by their existing
 * handle and never deleted, because the caller still owns them. The int and bool results come
 * straight from Java, and no wrapper interprets them.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IT.Velbenix.Dash_downloader {
	// Metadata.xml XPath class reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='FileUtilities']"
	[global::Android.Runtime.Register ("it/velbenix/dash_downloader/FileUtilities", DoNotGenerateAcw=true)]
	public unsafe class FileUtilities : global::Java.Lang.Object {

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

		protected FileUtilities (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='FileUtilities']/constructor[@name='FileUtilities' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe FileUtilities () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle may already be bound during base construction; creating a second Java
			// object here would leave two Java objects for one peer.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniObjectReference o;
				// Passing the runtime type lets a managed subclass instantiate its own Java class.
				o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='FileUtilities']/method[@name='isExternalStorageWritable' and count(parameter)=0]"
		public static bool IsExternalStorageWritable {
			[Register ("isExternalStorageWritable", "()Z", "GetIsExternalStorageWritableHandler")]
			get {
				const string __id = "isExternalStorageWritable.()Z";
				try {
					// A static call with no arguments passes null instead of an argument array;
					// the Java boolean is returned unchanged.
					var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='FileUtilities']/method[@name='deleteIfExists' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("deleteIfExists", "(Ljava/lang/String;)V", "")]
		public static unsafe void DeleteIfExists (string path)
		{
			const string __id = "deleteIfExists.(Ljava/lang/String;)V";
			// NewString makes a local reference that is only needed for this call and is deleted
			// in the finally block.
			IntPtr native_path = JNIEnv.NewString (path);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_path);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_path);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='FileUtilities']/method[@name='deleteRecursive' and count(parameter)=1 and parameter[1][@type='java.io.File']]"
		[Register ("deleteRecursive", "(Ljava/io/File;)V", "")]
		public static unsafe void DeleteRecursive (global::Java.IO.File fileOrDirectory)
		{
			const string __id = "deleteRecursive.(Ljava/io/File;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null File is sent as a zero handle, which is Java null. The handle is
				// borrowed, so nothing is deleted afterwards, and the empty finally has no
				// cleanup.
				__args [0] = new JniArgumentValue (fileOrDirectory == null ? IntPtr.Zero : ((global::Java.Lang.Object) fileOrDirectory).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='FileUtilities']/method[@name='downloadFile' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("downloadFile", "(Ljava/lang/String;Ljava/lang/String;)I", "")]
		public static unsafe int DownloadFile (string urlString, string pathFile)
		{
			const string __id = "downloadFile.(Ljava/lang/String;Ljava/lang/String;)I";
			IntPtr native_urlString = JNIEnv.NewString (urlString);
			IntPtr native_pathFile = JNIEnv.NewString (pathFile);
			try {
				// Order must match the signature: urlString goes in slot 0 and pathFile in slot 1.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_urlString);
				__args [1] = new JniArgumentValue (native_pathFile);
				// The int is the Java method's return value as is; this wrapper gives it no
				// meaning.
				var __rm = _members.StaticMethods.InvokeInt32Method (__id, __args);
				return __rm;
			} finally {
				// Both local string references are freed whether the call succeeded or threw.
				JNIEnv.DeleteLocalRef (native_urlString);
				JNIEnv.DeleteLocalRef (native_pathFile);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='FileUtilities']/method[@name='isContentOnDisk' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("isContentOnDisk", "(Ljava/lang/String;)Z", "")]
		public static unsafe bool IsContentOnDisk (string path)
		{
			const string __id = "isContentOnDisk.(Ljava/lang/String;)Z";
			IntPtr native_path = JNIEnv.NewString (path);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_path);
				// The Java boolean is returned unchanged.
				var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_path);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='FileUtilities']/method[@name='readTextFile' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("readTextFile", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string ReadTextFile (string destFileName)
		{
			const string __id = "readTextFile.(Ljava/lang/String;)Ljava/lang/String;";
			IntPtr native_destFileName = JNIEnv.NewString (destFileName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_destFileName);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// TransferLocalRef lets GetString own and release the returned local reference
				// after reading it into a managed string.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_destFileName);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='FileUtilities']/method[@name='writeFile' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.io.BufferedInputStream']]"
		[Register ("writeFile", "(Ljava/lang/String;Ljava/io/BufferedInputStream;)Z", "")]
		public static unsafe bool WriteFile (string pathFile, global::Java.IO.BufferedInputStream inStream)
		{
			const string __id = "writeFile.(Ljava/lang/String;Ljava/io/BufferedInputStream;)Z";
			IntPtr native_pathFile = JNIEnv.NewString (pathFile);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_pathFile);
				// A null stream becomes a zero handle. The stream's handle is borrowed, so only
				// the path string is deleted below.
				__args [1] = new JniArgumentValue (inStream == null ? IntPtr.Zero : ((global::Java.Lang.Object) inStream).Handle);
				var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_pathFile);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='FileUtilities']/method[@name='writeTextFile' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("writeTextFile", "(Ljava/lang/String;Ljava/lang/String;)Z", "")]
		public static unsafe bool WriteTextFile (string pathFile, string text)
		{
			const string __id = "writeTextFile.(Ljava/lang/String;Ljava/lang/String;)Z";
			IntPtr native_pathFile = JNIEnv.NewString (pathFile);
			// Two local references are created here, and both are released in the finally block.
			IntPtr native_text = JNIEnv.NewString (text);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_pathFile);
				__args [1] = new JniArgumentValue (native_text);
				var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_pathFile);
				JNIEnv.DeleteLocalRef (native_text);
			}
		}

		/// <summary>
		/// _members holds the Java class name and the managed type; every static and instance call
		/// in this class resolves its method IDs through it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("it/velbenix/dash_downloader/FileUtilities", typeof (FileUtilities));
	}
}
