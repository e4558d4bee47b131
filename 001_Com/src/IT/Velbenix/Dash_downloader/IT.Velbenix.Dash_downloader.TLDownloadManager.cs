/*
 * Lets C# code create and drive a Java download-manager object, and its inner OldDownloaderManager
 * and VideoInfo classes, through JNI. Each managed method turns its arguments into JNI values,
 * calls the Java method of the same name through the class's shared JniPeerMembers table, converts
 * the result back, and deletes any local references it made. Strings and maps become local
 * references that only live for the call, while booleans and ints travel by value. The static n_
 * methods carry calls the other way: a Java call that reaches a managed subclass is unpacked into
 * managed values and passed to the overriding C# member. The wrapper classes hold no instance
 * fields of their own, so all download and license state lives in the Java objects they wrap.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace IT.Velbenix.Dash_downloader {

	// Metadata.xml XPath class reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='TLDownloadManager']"
	[global::Android.Runtime.Register ("it/velbenix/dash_downloader/TLDownloadManager", DoNotGenerateAcw=true)]
	public unsafe class TLDownloadManager : global::Java.Lang.Object {

		/// <summary>
		/// Member table shared by every instance of this class. It resolves the Java class from the
		/// JNI name given here and caches method and field IDs under keys such as
		/// "getInfo.(Ljava/lang/String;)…", so each key is looked up once per process. The name
		/// must match the Register attribute on the class, or every call below resolves against the
		/// wrong class or fails.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("it/velbenix/dash_downloader/TLDownloadManager", typeof (TLDownloadManager));
		/// <summary>
		/// Raw handle of the Java class, read from the member table so it is the same class
		/// reference that the method calls below use.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the base Java.Lang.Object this type's member table. Every Invoke call in this
		/// class goes through it rather than through a table of its own.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, this tells the runtime which Java class and managed type
		/// this wrapper stands for. When an instance's runtime type is a managed subclass, calls
		/// can then be routed to this Java class's own method rather than back into the subclass
		/// override, which would otherwise loop.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed type paired with ThresholdClass; for a subclass instance it is still
		/// TLDownloadManager, not the subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when a Java object already exists and needs a managed wrapper, for example for
		/// objects returned from GetObject calls. The transfer value says whether the wrapper takes
		/// over javaReference or only borrows it.
		/// </summary>
		protected TLDownloadManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Each read calls the Java getter again and wraps whatever map it returns, so two reads
		/// can give two wrapper objects over the same Java map.
		/// </summary>
		public virtual global::Java.Util.Concurrent.ConcurrentHashMap InfoContents {
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='TLDownloadManager']/method[@name='getInfoContents' and count(parameter)=0]"
			[Register ("getInfoContents", "()Ljava/util/concurrent/ConcurrentHashMap;", "GetGetInfoContentsHandler")]
			get {
				const string __id = "getInfoContents.()Ljava/util/concurrent/ConcurrentHashMap;";
				try {
					// No arguments, so null is passed in place of an argument array and there are
					// no local references to free.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef hands the returned local reference to the wrapper, which
					// takes it over, so nothing is left in the JNI local table after the getter
					// returns.
					return global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.ConcurrentHashMap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='TLDownloadManager']/constructor[@name='TLDownloadManager' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe TLDownloadManager (global::Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Constructors are looked up by signature alone, here one Context argument returning
			// void, because every Java constructor shares the same internal name.
			const string __id = "(Landroid/content/Context;)V";

			// The base constructor was given IntPtr.Zero, so a non-zero handle here means a peer
			// was already attached to this wrapper. Returning early keeps a second Java object
			// from ever being created for it.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// One argument slot on the stack, valid until this constructor returns, which
				// covers both creation calls below. A null context is sent as a Java null, and the
				// Java constructor decides what that means.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : context.Handle);
				// Creates the Java object for GetType(), which may be a managed subclass rather
				// than TLDownloadManager, and returns a local reference to it.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				// Binds this wrapper to the new object and lets it take over the local reference.
				// This must run before FinishCreateInstance, which needs this to already carry a
				// handle.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction with the same argument array. Start and Finish must
				// receive identical arguments so that the Java constructor sees the same Context
				// either way.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='TLDownloadManager']/field[@name='PLAYLIST_FILENAME']"
		[Register ("PLAYLIST_FILENAME")]
		public const string PlaylistFilename = (string) "playlist.mpd";

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='TLDownloadManager']/method[@name='acquireLicense' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.util.HashMap']]"
		[Register ("acquireLicense", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/HashMap;)V", "GetAcquireLicense_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_Handler")]
		public virtual unsafe void AcquireLicense (string videoUrl, string videoId, string wvLicenseUrl, global::System.Collections.Generic.IDictionary<string, string> optionalKeyRequestParameters)
		{
			// Key is the Java method name plus its signature: three Strings and a HashMap,
			// returning void. This string, the Register attribute and the argument array must
			// change together. Note that the Java order is videoUrl and then videoId, while
			// ReleaseLicense and RenewLicense take videoId first.
			const string __id = "acquireLicense.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/HashMap;)V";
			// Each string gets its own JNI local reference. The finally block deletes all four, so
			// repeated calls, for example in a loop over many videos, do not fill the JNI local
			// reference table.
			IntPtr native_videoUrl = JNIEnv.NewString (videoUrl);
			IntPtr native_videoId = JNIEnv.NewString (videoId);
			IntPtr native_wvLicenseUrl = JNIEnv.NewString (wvLicenseUrl);
			// Turns the managed dictionary into a Java map local reference for this call. It is
			// freed in finally like the strings.
			IntPtr native_optionalKeyRequestParameters = JavaDictionary<string, string>.ToLocalJniHandle (optionalKeyRequestParameters);
			try {
				// Slots are filled in Java parameter order. Swapping two string slots would still
				// compile and run but would deliver values to the wrong Java parameters, with no
				// error raised here.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_videoUrl);
				__args [1] = new JniArgumentValue (native_videoId);
				__args [2] = new JniArgumentValue (native_wvLicenseUrl);
				__args [3] = new JniArgumentValue (native_optionalKeyRequestParameters);
				// If the Java method throws, the exception surfaces in C# as a managed exception,
				// and the finally block still frees all four references before it propagates.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_videoUrl);
				JNIEnv.DeleteLocalRef (native_videoId);
				JNIEnv.DeleteLocalRef (native_wvLicenseUrl);
				JNIEnv.DeleteLocalRef (native_optionalKeyRequestParameters);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='TLDownloadManager']/method[@name='cancelDownload' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("cancelDownload", "(Ljava/lang/String;Ljava/lang/String;)I", "GetCancelDownload_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe int CancelDownload (string videoId, string folderPath)
		{
			// Signature (String, String)I. The Java int result is handed back to the caller
			// unchanged; no value is checked or mapped here.
			const string __id = "cancelDownload.(Ljava/lang/String;Ljava/lang/String;)I";
			IntPtr native_videoId = JNIEnv.NewString (videoId);
			IntPtr native_folderPath = JNIEnv.NewString (folderPath);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_videoId);
				__args [1] = new JniArgumentValue (native_folderPath);
				// The result is taken while both string references are still alive. Only after the
				// Java call has returned does finally delete them.
				int __ret = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_videoId);
				JNIEnv.DeleteLocalRef (native_folderPath);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='TLDownloadManager']/method[@name='continueDownloadOnMobileNet' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("continueDownloadOnMobileNet", "(Z)V", "GetContinueDownloadOnMobileNet_ZHandler")]
		public virtual unsafe void ContinueDownloadOnMobileNet (bool continueDownload)
		{
			// The bool travels by value as a JNI boolean, so nothing needs freeing and the finally
			// block has no work.
			const string __id = "continueDownloadOnMobileNet.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (continueDownload);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='TLDownloadManager']/method[@name='deleteSettingsFiles' and count(parameter)=0]"
		[Register ("deleteSettingsFiles", "()V", "GetDeleteSettingsFilesHandler")]
		public virtual unsafe void DeleteSettingsFiles ()
		{
			// Takes no arguments, so null stands in for the argument array and there is nothing to
			// clean up.
			const string __id = "deleteSettingsFiles.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='TLDownloadManager']/method[@name='getInfo' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getInfo", "(Ljava/lang/String;)Lit/velbenix/dash_downloader/TLDownloadInfo;", "GetGetInfo_Ljava_lang_String_Handler")]
		public virtual unsafe global::IT.Velbenix.Dash_downloader.TLDownloadInfo GetInfo (string videoId)
		{
			// Signature takes one String and returns a TLDownloadInfo object. The same
			// wrap-and-free pattern as the other object getters applies.
			const string __id = "getInfo.(Ljava/lang/String;)Lit/velbenix/dash_downloader/TLDownloadInfo;";
			IntPtr native_videoId = JNIEnv.NewString (videoId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_videoId);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned Java object as TLDownloadInfo and takes over its local
				// reference. GetObject may return an existing managed wrapper for the same Java
				// object instead of a new one.
				return global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.TLDownloadInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs after the return value has been built, so videoId stays valid for the whole
				// Java call.
				JNIEnv.DeleteLocalRef (native_videoId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='TLDownloadManager']/method[@name='getLicenseDurationRemainingSec' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getLicenseDurationRemainingSec", "(Ljava/lang/String;)Landroid/util/Pair;", "GetGetLicenseDurationRemainingSec_Ljava_lang_String_Handler")]
		public virtual unsafe global::Android.Util.Pair GetLicenseDurationRemainingSec (string videoId)
		{
			// Returns an Android.Util.Pair built on the Java side. The wrapper does not unpack or
			// convert its two members, so callers read and cast them themselves.
			const string __id = "getLicenseDurationRemainingSec.(Ljava/lang/String;)Landroid/util/Pair;";
			IntPtr native_videoId = JNIEnv.NewString (videoId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_videoId);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Takes over the local reference of the returned pair, like the other
				// object-returning calls.
				return global::Java.Lang.Object.GetObject<global::Android.Util.Pair> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_videoId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='TLDownloadManager']/method[@name='getOldDownloaderManager' and count(parameter)=0]"
		[Register ("getOldDownloaderManager", "()Lit/velbenix/dash_downloader/TLDownloadManager$OldDownloaderManager;", "GetGetOldDownloaderManagerHandler")]
		public virtual unsafe global::IT.Velbenix.Dash_downloader.TLDownloadManager.OldDownloaderManager GetOldDownloaderManager ()
		{
			// Returns the Java inner-class instance wrapped as OldDownloaderManager. When no
			// wrapper exists yet for that object, its protected handle constructor is used rather
			// than the public one, so no new Java object is made.
			const string __id = "getOldDownloaderManager.()Lit/velbenix/dash_downloader/TLDownloadManager$OldDownloaderManager;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.TLDownloadManager.OldDownloaderManager> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='TLDownloadManager']/method[@name='notifyOnPause' and count(parameter)=0]"
		[Register ("notifyOnPause", "()V", "GetNotifyOnPauseHandler")]
		public virtual unsafe void NotifyOnPause ()
		{
			// No arguments and no result. Because the call is virtual, a Java override of
			// notifyOnPause is the code that runs.
			const string __id = "notifyOnPause.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='TLDownloadManager']/method[@name='notifyOnResume' and count(parameter)=0]"
		[Register ("notifyOnResume", "()V", "GetNotifyOnResumeHandler")]
		public virtual unsafe void NotifyOnResume ()
		{
			// Same shape as NotifyOnPause: no arguments and no result, only the Java method named
			// in the key differs.
			const string __id = "notifyOnResume.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='TLDownloadManager']/method[@name='prepare' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[Register ("prepare", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetPrepare_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void Prepare (string id, string videoUrl, string path)
		{
			// Smallest of four Prepare overloads, each bound to its own Java prepare signature. C#
			// picks the overload by argument count, so Prepare(id, url, path) uses this key and
			// can only reach a Java prepare with exactly three String parameters.
			const string __id = "prepare.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V";
			// Three local references are made, one per string, and all three are deleted in
			// finally whether the call returns or throws.
			IntPtr native_id = JNIEnv.NewString (id);
			IntPtr native_videoUrl = JNIEnv.NewString (videoUrl);
			IntPtr native_path = JNIEnv.NewString (path);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_id);
				__args [1] = new JniArgumentValue (native_videoUrl);
				__args [2] = new JniArgumentValue (native_path);
				// Void call. Any result of preparing is reported by the Java side through other
				// means, not returned here.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_id);
				JNIEnv.DeleteLocalRef (native_videoUrl);
				JNIEnv.DeleteLocalRef (native_path);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='TLDownloadManager']/method[@name='prepare' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
		[Register ("prepare", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetPrepare_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void Prepare (string id, string videoUrl, string path, string infoDownloaderPath)
		{
			// Same as the three-argument overload plus infoDownloaderPath as a fourth String after
			// path. Its key ends in four String entries and V.
			const string __id = "prepare.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V";
			IntPtr native_id = JNIEnv.NewString (id);
			IntPtr native_videoUrl = JNIEnv.NewString (videoUrl);
			IntPtr native_path = JNIEnv.NewString (path);
			// The fourth local reference. Like the others, it is released in the finally block
			// after the Java call.
			IntPtr native_infoDownloaderPath = JNIEnv.NewString (infoDownloaderPath);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_id);
				__args [1] = new JniArgumentValue (native_videoUrl);
				__args [2] = new JniArgumentValue (native_path);
				__args [3] = new JniArgumentValue (native_infoDownloaderPath);
				// Dispatches to the Java prepare with four String parameters. The three-argument
				// overload is a different Java method, not a default-filled version of this one.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_id);
				JNIEnv.DeleteLocalRef (native_videoUrl);
				JNIEnv.DeleteLocalRef (native_path);
				JNIEnv.DeleteLocalRef (native_infoDownloaderPath);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='TLDownloadManager']/method[@name='prepare' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.util.HashMap'] and parameter[5][@type='java.lang.String']]"
		[Register ("prepare", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/HashMap;Ljava/lang/String;)V", "GetPrepare_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_Ljava_lang_String_Handler")]
		public virtual unsafe void Prepare (string id, string videoUrl, string wvLicenseUrl, global::System.Collections.Generic.IDictionary<string, string> optionalKeyRequestParameters, string path)
		{
			// In this overload and the six-argument one, the license URL and key-request map sit
			// between videoUrl and path. So path is the fifth argument here, not the third as in
			// the shorter overloads.
			const string __id = "prepare.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/HashMap;Ljava/lang/String;)V";
			IntPtr native_id = JNIEnv.NewString (id);
			IntPtr native_videoUrl = JNIEnv.NewString (videoUrl);
			IntPtr native_wvLicenseUrl = JNIEnv.NewString (wvLicenseUrl);
			// The map is converted in the middle of the string conversions so that all five
			// references exist before the call. The finally block deletes them in the same order.
			IntPtr native_optionalKeyRequestParameters = JavaDictionary<string, string>.ToLocalJniHandle (optionalKeyRequestParameters);
			IntPtr native_path = JNIEnv.NewString (path);
			try {
				// Five slots for five parameters. The map goes in slot 3 as an object reference,
				// just like the strings around it.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_id);
				__args [1] = new JniArgumentValue (native_videoUrl);
				__args [2] = new JniArgumentValue (native_wvLicenseUrl);
				__args [3] = new JniArgumentValue (native_optionalKeyRequestParameters);
				__args [4] = new JniArgumentValue (native_path);
				// Arguments reach the Java method as id, videoUrl, wvLicenseUrl, map and path,
				// matching the signature in the key.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_id);
				JNIEnv.DeleteLocalRef (native_videoUrl);
				JNIEnv.DeleteLocalRef (native_wvLicenseUrl);
				JNIEnv.DeleteLocalRef (native_optionalKeyRequestParameters);
				JNIEnv.DeleteLocalRef (native_path);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='TLDownloadManager']/method[@name='prepare' and count(parameter)=6 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.util.HashMap'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='java.lang.String']]"
		[Register ("prepare", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/HashMap;Ljava/lang/String;Ljava/lang/String;)V", "GetPrepare_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void Prepare (string id, string videoUrl, string wvLicenseUrl, global::System.Collections.Generic.IDictionary<string, string> optionalKeyRequestParameters, string path, string infoDownloaderPath)
		{
			// Longest Prepare overload: the five-argument list with infoDownloaderPath appended as
			// the sixth String. Six local references are made, all deleted in finally.
			const string __id = "prepare.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/HashMap;Ljava/lang/String;Ljava/lang/String;)V";
			IntPtr native_id = JNIEnv.NewString (id);
			IntPtr native_videoUrl = JNIEnv.NewString (videoUrl);
			IntPtr native_wvLicenseUrl = JNIEnv.NewString (wvLicenseUrl);
			IntPtr native_optionalKeyRequestParameters = JavaDictionary<string, string>.ToLocalJniHandle (optionalKeyRequestParameters);
			IntPtr native_path = JNIEnv.NewString (path);
			IntPtr native_infoDownloaderPath = JNIEnv.NewString (infoDownloaderPath);
			try {
				// Six slots, ordered as in the Java signature. Slot 3 is the map and slots 4 and 5
				// are the two paths.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue (native_id);
				__args [1] = new JniArgumentValue (native_videoUrl);
				__args [2] = new JniArgumentValue (native_wvLicenseUrl);
				__args [3] = new JniArgumentValue (native_optionalKeyRequestParameters);
				__args [4] = new JniArgumentValue (native_path);
				__args [5] = new JniArgumentValue (native_infoDownloaderPath);
				// Same void dispatch as the other overloads, aimed at the six-parameter Java
				// method.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_id);
				JNIEnv.DeleteLocalRef (native_videoUrl);
				JNIEnv.DeleteLocalRef (native_wvLicenseUrl);
				JNIEnv.DeleteLocalRef (native_optionalKeyRequestParameters);
				JNIEnv.DeleteLocalRef (native_path);
				JNIEnv.DeleteLocalRef (native_infoDownloaderPath);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='TLDownloadManager']/method[@name='registerCallbacks' and count(parameter)=1 and parameter[1][@type='it.velbenix.dash_downloader.TLDownloaderCallbacks']]"
		[Register ("registerCallbacks", "(Lit/velbenix/dash_downloader/TLDownloaderCallbacks;)V", "GetRegisterCallbacks_Lit_velbenix_dash_downloader_TLDownloaderCallbacks_Handler")]
		public virtual unsafe void RegisterCallbacks (global::IT.Velbenix.Dash_downloader.ITLDownloaderCallbacks callbacks)
		{
			// Passes no local reference, only the callbacks object's own handle, so there is
			// nothing to free afterwards.
			const string __id = "registerCallbacks.(Lit/velbenix/dash_downloader/TLDownloaderCallbacks;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The interface is cast to Java.Lang.Object to reach its handle. An implementation
				// that does not also derive from Java.Lang.Object makes this cast throw
				// InvalidCastException before Java is called. A null callbacks is sent as Java
				// null.
				__args [0] = new JniArgumentValue ((callbacks == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callbacks).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='TLDownloadManager']/method[@name='releaseLicense' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.HashMap']]"
		[Register ("releaseLicense", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/HashMap;)V", "GetReleaseLicense_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_Handler")]
		public virtual unsafe void ReleaseLicense (string videoId, string wvLicenseUrl, global::System.Collections.Generic.IDictionary<string, string> optionalKeyRequestParameters)
		{
			// Signature: String, String, HashMap, returning void. Here videoId comes first, unlike
			// AcquireLicense, where videoUrl leads.
			const string __id = "releaseLicense.(Ljava/lang/String;Ljava/lang/String;Ljava/util/HashMap;)V";
			IntPtr native_videoId = JNIEnv.NewString (videoId);
			IntPtr native_wvLicenseUrl = JNIEnv.NewString (wvLicenseUrl);
			// Map local reference for the key-request parameters, freed in finally together with
			// the two strings.
			IntPtr native_optionalKeyRequestParameters = JavaDictionary<string, string>.ToLocalJniHandle (optionalKeyRequestParameters);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_videoId);
				__args [1] = new JniArgumentValue (native_wvLicenseUrl);
				__args [2] = new JniArgumentValue (native_optionalKeyRequestParameters);
				// Void call. Success or failure is not returned here, but a Java exception would
				// still propagate as a managed one.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_videoId);
				JNIEnv.DeleteLocalRef (native_wvLicenseUrl);
				JNIEnv.DeleteLocalRef (native_optionalKeyRequestParameters);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='TLDownloadManager']/method[@name='renewLicense' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.HashMap']]"
		[Register ("renewLicense", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/HashMap;)V", "GetRenewLicense_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_Handler")]
		public virtual unsafe void RenewLicense (string videoId, string wvLicenseUrl, global::System.Collections.Generic.IDictionary<string, string> optionalKeyRequestParameters)
		{
			// Same argument layout as ReleaseLicense. Only the Java method named in the key
			// differs, so the two can be confused without any compile error.
			const string __id = "renewLicense.(Ljava/lang/String;Ljava/lang/String;Ljava/util/HashMap;)V";
			IntPtr native_videoId = JNIEnv.NewString (videoId);
			IntPtr native_wvLicenseUrl = JNIEnv.NewString (wvLicenseUrl);
			// Converted and freed exactly as in ReleaseLicense.
			IntPtr native_optionalKeyRequestParameters = JavaDictionary<string, string>.ToLocalJniHandle (optionalKeyRequestParameters);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_videoId);
				__args [1] = new JniArgumentValue (native_wvLicenseUrl);
				__args [2] = new JniArgumentValue (native_optionalKeyRequestParameters);
				// Void call against the Java renewLicense with the three arguments in signature
				// order.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_videoId);
				JNIEnv.DeleteLocalRef (native_wvLicenseUrl);
				JNIEnv.DeleteLocalRef (native_optionalKeyRequestParameters);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='TLDownloadManager']/method[@name='saveBytesDownloadedContent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register ("saveBytesDownloadedContent", "(Ljava/lang/String;I)V", "GetSaveBytesDownloadedContent_Ljava_lang_String_IHandler")]
		public virtual unsafe void SaveBytesDownloadedContent (string videoId, int bytesContent)
		{
			// Signature (String, int)V. The byte count is a 32-bit int, so only values from
			// -2,147,483,648 to 2,147,483,647 can be passed. A larger count must be reduced before
			// calling.
			const string __id = "saveBytesDownloadedContent.(Ljava/lang/String;I)V";
			IntPtr native_videoId = JNIEnv.NewString (videoId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_videoId);
				// The int is passed by value. Only videoId needs a local reference and cleanup.
				__args [1] = new JniArgumentValue (bytesContent);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_videoId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='TLDownloadManager']/method[@name='setTLLicenseCallback' and count(parameter)=1 and parameter[1][@type='it.velbenix.dash_downloader.TLLicenseCallback']]"
		[Register ("setTLLicenseCallback", "(Lit/velbenix/dash_downloader/TLLicenseCallback;)V", "GetSetTLLicenseCallback_Lit_velbenix_dash_downloader_TLLicenseCallback_Handler")]
		public virtual unsafe void SetTLLicenseCallback (global::IT.Velbenix.Dash_downloader.ITLLicenseCallback licenseCallback)
		{
			// Works like RegisterCallbacks. The license callback must also derive from
			// Java.Lang.Object, or the cast below throws.
			const string __id = "setTLLicenseCallback.(Lit/velbenix/dash_downloader/TLLicenseCallback;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null callback is sent as a Java null, and the Java side decides what that
				// means.
				__args [0] = new JniArgumentValue ((licenseCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) licenseCallback).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='TLDownloadManager']/method[@name='startDownload' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("startDownload", "(Ljava/lang/String;)V", "GetStartDownload_Ljava_lang_String_Handler")]
		public virtual unsafe void StartDownload (string representationIdSelected)
		{
			// Takes the representation id the caller selected and sends it as the single String
			// argument.
			const string __id = "startDownload.(Ljava/lang/String;)V";
			IntPtr native_representationIdSelected = JNIEnv.NewString (representationIdSelected);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_representationIdSelected);
				// Void call. Download progress is not returned here, and only the one string
				// reference needs freeing.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_representationIdSelected);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='TLDownloadManager.OldDownloaderManager']"
		[global::Android.Runtime.Register ("it/velbenix/dash_downloader/TLDownloadManager$OldDownloaderManager", DoNotGenerateAcw=true)]
		public class OldDownloaderManager : global::Java.Lang.Object {

			/// <summary>
			/// Member table for the Java inner class, named with $ as JNI names nested classes. It
			/// is separate from the outer table, so its keys resolve against the inner class only.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("it/velbenix/dash_downloader/TLDownloadManager$OldDownloaderManager", typeof (TLDownloadManager.OldDownloaderManager));
			internal static IntPtr class_ref {
				get {
					// Handle of the inner Java class, distinct from the outer class_ref.
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Routes this inner class's Invoke calls through its own table.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Inner-class counterpart of the outer ThresholdClass. It is used in the same way for
			/// subclass instances.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used when the runtime wraps an existing Java OldDownloaderManager, for example the
			/// result of GetOldDownloaderManager.
			/// </summary>
			protected OldDownloaderManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='TLDownloadManager.OldDownloaderManager']/constructor[@name='TLDownloadManager.OldDownloaderManager' and count(parameter)=1 and parameter[1][@type='it.velbenix.dash_downloader.TLDownloadManager']]"
			[Register (".ctor", "(Lit/velbenix/dash_downloader/TLDownloadManager;)V", "")]
			public unsafe OldDownloaderManager (global::IT.Velbenix.Dash_downloader.TLDownloadManager __self) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The signature is built at run time from the declaring type's JNI name, the
				// string in the outer class's Register attribute, giving "(L" + that name + ";)V".
				// The extra outer-class parameter is how Java passes the enclosing instance to a
				// non-static inner class constructor.
				string __id = "(L" + global::Android.Runtime.JNIEnv.GetJniName (GetType ().DeclaringType) + ";)V";

				// Returns early if a peer is already attached, as in the outer constructor, so no
				// second Java object is made.
				if (Handle != IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// __self becomes the enclosing TLDownloadManager instance on the Java side. A
					// null __self is sent as Java null.
					__args [0] = new JniArgumentValue ((__self == null) ? IntPtr.Zero : __self.Handle);
					var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
					// Binding must happen before FinishCreateInstance, the same ordering rule as
					// in the outer constructor.
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='TLDownloadManager.OldDownloaderManager']/method[@name='deletOldContent' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("deletOldContent", "(Ljava/lang/String;)V", "GetDeletOldContent_Ljava_lang_String_Handler")]
			public virtual unsafe void DeletOldContent (string folderPath)
			{
				// Signature: one String, returning void. Only the folder path is sent, with no
				// video id.
				const string __id = "deletOldContent.(Ljava/lang/String;)V";
				IntPtr native_folderPath = JNIEnv.NewString (folderPath);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_folderPath);
					// The folder path's local reference stays valid until the Java call returns.
					// Then finally deletes it.
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_folderPath);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='TLDownloadManager.OldDownloaderManager']/method[@name='getPathFromVideoUrl' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
			[Register ("getPathFromVideoUrl", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "GetGetPathFromVideoUrl_Ljava_lang_String_Ljava_lang_String_Handler")]
			public virtual unsafe string GetPathFromVideoUrl (string basePath, string videoUrl)
			{
				// Two Strings in and a String out. The base path comes first and the video URL
				// second.
				const string __id = "getPathFromVideoUrl.(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;";
				IntPtr native_basePath = JNIEnv.NewString (basePath);
				IntPtr native_videoUrl = JNIEnv.NewString (videoUrl);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_basePath);
					__args [1] = new JniArgumentValue (native_videoUrl);
					// Returns a Java String reference, not an IntPtr the caller keeps.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// Converts the Java string to a managed string and, via TransferLocalRef,
					// frees the returned local reference afterwards.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_basePath);
					JNIEnv.DeleteLocalRef (native_videoUrl);
				}
			}

			/// <summary>
			/// Caches the delegate through which Java calls to deletOldContent reach managed code.
			/// It is built on first request and then reused.
			/// </summary>
			static Delegate cb_deletOldContent_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Handler named as the third Register argument on DeletOldContent. The runtime looks
			/// it up by that name when a managed subclass overriding the method is registered with
			/// Java, so C# code does not call it directly.
			/// </summary>
			static Delegate GetDeletOldContent_Ljava_lang_String_Handler ()
			{
				// Builds the delegate only once. JNINativeWrapper.CreateDelegate wraps the static
				// method so a managed exception is passed back to Java instead of crossing JNI
				// unhandled.
				if (cb_deletOldContent_Ljava_lang_String_ == null)
					cb_deletOldContent_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DeletOldContent_Ljava_lang_String_);
				return cb_deletOldContent_Ljava_lang_String_;
			}

			/// <summary>
			/// Entry point from Java. The two IntPtrs after jnienv are the Java this and
			/// folderPath, both borrowed, so DoNotTransfer keeps the Java caller as their owner.
			/// </summary>
			static void n_DeletOldContent_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_folderPath)
			{
				global::IT.Velbenix.Dash_downloader.TLDownloadManager.OldDownloaderManager __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.TLDownloadManager.OldDownloaderManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string folderPath = JNIEnv.GetString (native_folderPath, JniHandleOwnership.DoNotTransfer);
				// Calls the virtual method, so a managed override runs.
				__this.DeletOldContent (folderPath);
			}
#pragma warning restore 0169

			/// <summary>
			/// Delegate cache for getPathFromVideoUrl calls coming from Java.
			/// </summary>
			static Delegate cb_getPathFromVideoUrl_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Lazily creates the delegate. Func with five IntPtrs covers env, this, two strings
			/// and the returned string handle.
			/// </summary>
			static Delegate GetGetPathFromVideoUrl_Ljava_lang_String_Ljava_lang_String_Handler ()
			{
				if (cb_getPathFromVideoUrl_Ljava_lang_String_Ljava_lang_String_ == null)
					cb_getPathFromVideoUrl_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetPathFromVideoUrl_Ljava_lang_String_Ljava_lang_String_);
				return cb_getPathFromVideoUrl_Ljava_lang_String_Ljava_lang_String_;
			}

			/// <summary>
			/// Unpacks the borrowed handles, runs the possibly overridden managed method, and
			/// returns its string to Java.
			/// </summary>
			static IntPtr n_GetPathFromVideoUrl_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_basePath, IntPtr native_videoUrl)
			{
				global::IT.Velbenix.Dash_downloader.TLDownloadManager.OldDownloaderManager __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.TLDownloadManager.OldDownloaderManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string basePath = JNIEnv.GetString (native_basePath, JniHandleOwnership.DoNotTransfer);
				string videoUrl = JNIEnv.GetString (native_videoUrl, JniHandleOwnership.DoNotTransfer);
				// NewString creates a fresh local reference, which JNI hands to the Java caller as
				// the return value. It is therefore not deleted here.
				IntPtr __ret = JNIEnv.NewString (__this.GetPathFromVideoUrl (basePath, videoUrl));
				return __ret;
			}
#pragma warning restore 0169

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='TLDownloadManager.VideoInfo']"
		[global::Android.Runtime.Register ("it/velbenix/dash_downloader/TLDownloadManager$VideoInfo", DoNotGenerateAcw=true)]
		public class VideoInfo : global::Java.Lang.Object {

			/// <summary>
			/// Member table for inner class VideoInfo. Apart from its constructor, this class only
			/// exposes Java fields, read and written directly through InstanceFields rather than
			/// through Java methods.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("it/velbenix/dash_downloader/TLDownloadManager$VideoInfo", typeof (TLDownloadManager.VideoInfo));
			internal static IntPtr class_ref {
				get {
					// Handle of the VideoInfo Java class.
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Routes VideoInfo field access through its own table.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Threshold pair for VideoInfo, used like the outer class's.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java VideoInfo without creating one.
			/// </summary>
			protected VideoInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='TLDownloadManager.VideoInfo']/constructor[@name='TLDownloadManager.VideoInfo' and count(parameter)=1 and parameter[1][@type='it.velbenix.dash_downloader.TLDownloadManager']]"
			[Register (".ctor", "(Lit/velbenix/dash_downloader/TLDownloadManager;)V", "")]
			public unsafe VideoInfo (global::IT.Velbenix.Dash_downloader.TLDownloadManager __self) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Built like the OldDownloaderManager constructor signature: the enclosing
				// TLDownloadManager is the only Java parameter.
				string __id = "(L" + global::Android.Runtime.JNIEnv.GetJniName (GetType ().DeclaringType) + ";)V";

				// Skips creation when a peer is already attached.
				if (Handle != IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The enclosing manager instance, or Java null if __self is null.
					__args [0] = new JniArgumentValue ((__self == null) ? IntPtr.Zero : __self.Handle);
					var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
					// Binds before Finish, following the same rule as the other constructors.
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='TLDownloadManager.VideoInfo']/field[@name='bytesContent']"
			[Register ("bytesContent")]
			public int BytesContent {
				get {
					const string __id = "bytesContent.I";

					// Read by value, so there is no reference to free.
					int __ret = _members.InstanceFields.GetInt32Value (__id, this);
					return __ret;
				}
				// Writes the int straight into the Java field, so other Java code sees the new
				// value at once.
				set {
					const string __id = "bytesContent.I";

					try {
						_members.InstanceFields.SetValue (__id, this, value);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='TLDownloadManager.VideoInfo']/field[@name='downloadsReferences']"
			[Register ("downloadsReferences")]
			public global::System.Collections.Generic.IList<long> DownloadsReferences {
				// Key type [J means a Java long array.
				get {
					const string __id = "downloadsReferences.[J";

					// Gets a local reference to whatever array the field holds at the moment of
					// reading.
					var __v = _members.InstanceFields.GetObjectValue (__id, this);
					// Wraps the array as IList<long> and takes over the local reference, so
					// nothing leaks per read.
					return global::Android.Runtime.JavaArray<long>.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					const string __id = "downloadsReferences.[J";

					// Turns the list into a new Java long array local reference. The Java field
					// then refers to the array itself, so deleting the local reference in finally
					// leaves the field intact.
					IntPtr native_value = global::Android.Runtime.JavaArray<long>.ToLocalJniHandle (value);
					try {
						_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='TLDownloadManager.VideoInfo']/field[@name='offlineLicenseKeySetId']"
			[Register ("offlineLicenseKeySetId")]
			public string OfflineLicenseKeySetId {
				// String-valued field, addressed by name plus the java.lang.String type in its
				// key.
				get {
					const string __id = "offlineLicenseKeySetId.Ljava/lang/String;";

					var __v = _members.InstanceFields.GetObjectValue (__id, this);
					// Converts the Java string to a managed one and frees the local reference
					// returned by the field read.
					return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					const string __id = "offlineLicenseKeySetId.Ljava/lang/String;";

					// A new Java string is made for the value. Once stored in the field, it stays
					// reachable after the local reference is deleted below.
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.dash_downloader']/class[@name='TLDownloadManager.VideoInfo']/field[@name='videoUrl']"
			[Register ("videoUrl")]
			public string VideoUrl {
				// Same access pattern as OfflineLicenseKeySetId, for the field holding the video
				// URL.
				get {
					const string __id = "videoUrl.Ljava/lang/String;";

					var __v = _members.InstanceFields.GetObjectValue (__id, this);
					// Converts the field's string and releases its local reference.
					return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					const string __id = "videoUrl.Ljava/lang/String;";

					// Makes a Java string for the new URL. The field keeps it alive after finally
					// deletes the local reference.
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

		}

		/// <summary>
		/// Delegate cache for Java calls to getInfoContents that reach a managed subclass.
		/// </summary>
		static Delegate cb_getInfoContents;
#pragma warning disable 0169
		/// <summary>
		/// Handler named in the Register attribute of InfoContents' getter. The runtime finds it by
		/// that name.
		/// </summary>
		static Delegate GetGetInfoContentsHandler ()
		{
			// Created once on first request, then returned from the cache.
			if (cb_getInfoContents == null)
				cb_getInfoContents = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetInfoContents);
			return cb_getInfoContents;
		}

		/// <summary>
		/// Wraps the borrowed Java this, reads the possibly overridden InfoContents, and returns it
		/// to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetInfoContents (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Dash_downloader.TLDownloadManager __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.TLDownloadManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.InfoContents);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for acquireLicense calls from Java.
		/// </summary>
		static Delegate cb_acquireLicense_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_;
#pragma warning disable 0169
		static Delegate GetAcquireLicense_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_Handler ()
		{
			// The Action has six IntPtrs: env, this, three strings and the map.
			if (cb_acquireLicense_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_ == null)
				cb_acquireLicense_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_AcquireLicense_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_);
			return cb_acquireLicense_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_;
		}

		/// <summary>
		/// Each incoming handle is borrowed from the Java caller, so every conversion below uses
		/// DoNotTransfer.
		/// </summary>
		static void n_AcquireLicense_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_videoUrl, IntPtr native_videoId, IntPtr native_wvLicenseUrl, IntPtr native_optionalKeyRequestParameters)
		{
			global::IT.Velbenix.Dash_downloader.TLDownloadManager __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.TLDownloadManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string videoUrl = JNIEnv.GetString (native_videoUrl, JniHandleOwnership.DoNotTransfer);
			string videoId = JNIEnv.GetString (native_videoId, JniHandleOwnership.DoNotTransfer);
			string wvLicenseUrl = JNIEnv.GetString (native_wvLicenseUrl, JniHandleOwnership.DoNotTransfer);
			// Turns the Java map into a managed IDictionary for the override.
			global::System.Collections.Generic.IDictionary<string, string> optionalKeyRequestParameters = JavaDictionary<string, string>.FromJniHandle (native_optionalKeyRequestParameters, JniHandleOwnership.DoNotTransfer);
			// Passes values in Java order, with videoUrl before videoId.
			__this.AcquireLicense (videoUrl, videoId, wvLicenseUrl, optionalKeyRequestParameters);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for cancelDownload calls from Java.
		/// </summary>
		static Delegate cb_cancelDownload_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetCancelDownload_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// Func ends in int because the Java method returns an int by value.
			if (cb_cancelDownload_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_cancelDownload_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_CancelDownload_Ljava_lang_String_Ljava_lang_String_);
			return cb_cancelDownload_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Unpacks two borrowed strings, calls the virtual CancelDownload, and returns its int to
		/// Java unchanged.
		/// </summary>
		static int n_CancelDownload_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_videoId, IntPtr native_folderPath)
		{
			global::IT.Velbenix.Dash_downloader.TLDownloadManager __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.TLDownloadManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string videoId = JNIEnv.GetString (native_videoId, JniHandleOwnership.DoNotTransfer);
			string folderPath = JNIEnv.GetString (native_folderPath, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.CancelDownload (videoId, folderPath);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for continueDownloadOnMobileNet.
		/// </summary>
		static Delegate cb_continueDownloadOnMobileNet_Z;
#pragma warning disable 0169
		static Delegate GetContinueDownloadOnMobileNet_ZHandler ()
		{
			// The last Action type is bool, matching the Z in the signature.
			if (cb_continueDownloadOnMobileNet_Z == null)
				cb_continueDownloadOnMobileNet_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_ContinueDownloadOnMobileNet_Z);
			return cb_continueDownloadOnMobileNet_Z;
		}

		/// <summary>
		/// The JNI boolean arrives already as a bool, so only this needs wrapping.
		/// </summary>
		static void n_ContinueDownloadOnMobileNet_Z (IntPtr jnienv, IntPtr native__this, bool continueDownload)
		{
			global::IT.Velbenix.Dash_downloader.TLDownloadManager __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.TLDownloadManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ContinueDownloadOnMobileNet (continueDownload);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for deleteSettingsFiles.
		/// </summary>
		static Delegate cb_deleteSettingsFiles;
#pragma warning disable 0169
		static Delegate GetDeleteSettingsFilesHandler ()
		{
			// Action with just env and this, since the Java method takes no arguments.
			if (cb_deleteSettingsFiles == null)
				cb_deleteSettingsFiles = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_DeleteSettingsFiles);
			return cb_deleteSettingsFiles;
		}

		/// <summary>
		/// Wraps the Java this and calls the virtual method.
		/// </summary>
		static void n_DeleteSettingsFiles (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Dash_downloader.TLDownloadManager __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.TLDownloadManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DeleteSettingsFiles ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for getInfo.
		/// </summary>
		static Delegate cb_getInfo_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetInfo_Ljava_lang_String_Handler ()
		{
			// Func takes env, this and videoId and returns the result handle.
			if (cb_getInfo_Ljava_lang_String_ == null)
				cb_getInfo_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetInfo_Ljava_lang_String_);
			return cb_getInfo_Ljava_lang_String_;
		}

		/// <summary>
		/// Returns the managed override's TLDownloadInfo to Java as a fresh local reference.
		/// </summary>
		static IntPtr n_GetInfo_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_videoId)
		{
			global::IT.Velbenix.Dash_downloader.TLDownloadManager __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.TLDownloadManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string videoId = JNIEnv.GetString (native_videoId, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetInfo (videoId));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for getLicenseDurationRemainingSec.
		/// </summary>
		static Delegate cb_getLicenseDurationRemainingSec_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetLicenseDurationRemainingSec_Ljava_lang_String_Handler ()
		{
			// Same shape as the getInfo handler: one string in, one object out.
			if (cb_getLicenseDurationRemainingSec_Ljava_lang_String_ == null)
				cb_getLicenseDurationRemainingSec_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetLicenseDurationRemainingSec_Ljava_lang_String_);
			return cb_getLicenseDurationRemainingSec_Ljava_lang_String_;
		}

		/// <summary>
		/// Hands the override's Pair back to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetLicenseDurationRemainingSec_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_videoId)
		{
			global::IT.Velbenix.Dash_downloader.TLDownloadManager __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.TLDownloadManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string videoId = JNIEnv.GetString (native_videoId, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetLicenseDurationRemainingSec (videoId));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for getOldDownloaderManager.
		/// </summary>
		static Delegate cb_getOldDownloaderManager;
#pragma warning disable 0169
		static Delegate GetGetOldDownloaderManagerHandler ()
		{
			// Func with env and this, returning the inner-class object handle.
			if (cb_getOldDownloaderManager == null)
				cb_getOldDownloaderManager = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetOldDownloaderManager);
			return cb_getOldDownloaderManager;
		}

		/// <summary>
		/// Returns the override's OldDownloaderManager to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetOldDownloaderManager (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Dash_downloader.TLDownloadManager __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.TLDownloadManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetOldDownloaderManager ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for notifyOnPause.
		/// </summary>
		static Delegate cb_notifyOnPause;
#pragma warning disable 0169
		static Delegate GetNotifyOnPauseHandler ()
		{
			// Action with env and this only.
			if (cb_notifyOnPause == null)
				cb_notifyOnPause = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_NotifyOnPause);
			return cb_notifyOnPause;
		}

		/// <summary>
		/// Wraps this and calls the virtual NotifyOnPause.
		/// </summary>
		static void n_NotifyOnPause (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Dash_downloader.TLDownloadManager __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.TLDownloadManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.NotifyOnPause ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for notifyOnResume.
		/// </summary>
		static Delegate cb_notifyOnResume;
#pragma warning disable 0169
		static Delegate GetNotifyOnResumeHandler ()
		{
			// Action with env and this only, as for notifyOnPause.
			if (cb_notifyOnResume == null)
				cb_notifyOnResume = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_NotifyOnResume);
			return cb_notifyOnResume;
		}

		/// <summary>
		/// Wraps this and calls the virtual NotifyOnResume.
		/// </summary>
		static void n_NotifyOnResume (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Dash_downloader.TLDownloadManager __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.TLDownloadManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.NotifyOnResume ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the three-String prepare. Each Prepare overload has its own cache and
		/// handler.
		/// </summary>
		static Delegate cb_prepare_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetPrepare_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// Five IntPtrs: env, this and three strings.
			if (cb_prepare_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_prepare_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Prepare_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
			return cb_prepare_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the borrowed strings and calls the three-argument Prepare override.
		/// </summary>
		static void n_Prepare_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id, IntPtr native_videoUrl, IntPtr native_path)
		{
			global::IT.Velbenix.Dash_downloader.TLDownloadManager __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.TLDownloadManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string id = JNIEnv.GetString (native_id, JniHandleOwnership.DoNotTransfer);
			string videoUrl = JNIEnv.GetString (native_videoUrl, JniHandleOwnership.DoNotTransfer);
			string path = JNIEnv.GetString (native_path, JniHandleOwnership.DoNotTransfer);
			__this.Prepare (id, videoUrl, path);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the four-String prepare.
		/// </summary>
		static Delegate cb_prepare_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetPrepare_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// Six IntPtrs: env, this and four strings.
			if (cb_prepare_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_prepare_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Prepare_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
			return cb_prepare_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Unpacks four strings in signature order and calls the matching Prepare override.
		/// </summary>
		static void n_Prepare_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id, IntPtr native_videoUrl, IntPtr native_path, IntPtr native_infoDownloaderPath)
		{
			global::IT.Velbenix.Dash_downloader.TLDownloadManager __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.TLDownloadManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string id = JNIEnv.GetString (native_id, JniHandleOwnership.DoNotTransfer);
			string videoUrl = JNIEnv.GetString (native_videoUrl, JniHandleOwnership.DoNotTransfer);
			string path = JNIEnv.GetString (native_path, JniHandleOwnership.DoNotTransfer);
			string infoDownloaderPath = JNIEnv.GetString (native_infoDownloaderPath, JniHandleOwnership.DoNotTransfer);
			__this.Prepare (id, videoUrl, path, infoDownloaderPath);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for prepare with three Strings, a map and a path.
		/// </summary>
		static Delegate cb_prepare_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetPrepare_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_Ljava_lang_String_Handler ()
		{
			// Seven IntPtrs: env, this, three strings, the map and path.
			if (cb_prepare_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_Ljava_lang_String_ == null)
				cb_prepare_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Prepare_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_Ljava_lang_String_);
			return cb_prepare_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_Ljava_lang_String_;
		}

		/// <summary>
		/// The map is rebuilt as a managed IDictionary, and path is read last, matching its fifth
		/// place.
		/// </summary>
		static void n_Prepare_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id, IntPtr native_videoUrl, IntPtr native_wvLicenseUrl, IntPtr native_optionalKeyRequestParameters, IntPtr native_path)
		{
			global::IT.Velbenix.Dash_downloader.TLDownloadManager __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.TLDownloadManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string id = JNIEnv.GetString (native_id, JniHandleOwnership.DoNotTransfer);
			string videoUrl = JNIEnv.GetString (native_videoUrl, JniHandleOwnership.DoNotTransfer);
			string wvLicenseUrl = JNIEnv.GetString (native_wvLicenseUrl, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string, string> optionalKeyRequestParameters = JavaDictionary<string, string>.FromJniHandle (native_optionalKeyRequestParameters, JniHandleOwnership.DoNotTransfer);
			string path = JNIEnv.GetString (native_path, JniHandleOwnership.DoNotTransfer);
			__this.Prepare (id, videoUrl, wvLicenseUrl, optionalKeyRequestParameters, path);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the six-parameter prepare.
		/// </summary>
		static Delegate cb_prepare_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetPrepare_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// Eight IntPtrs: env, this and the six Java arguments.
			if (cb_prepare_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_prepare_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Prepare_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_Ljava_lang_String_Ljava_lang_String_);
			return cb_prepare_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts all six borrowed arguments and calls the longest Prepare override.
		/// </summary>
		static void n_Prepare_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id, IntPtr native_videoUrl, IntPtr native_wvLicenseUrl, IntPtr native_optionalKeyRequestParameters, IntPtr native_path, IntPtr native_infoDownloaderPath)
		{
			global::IT.Velbenix.Dash_downloader.TLDownloadManager __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.TLDownloadManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string id = JNIEnv.GetString (native_id, JniHandleOwnership.DoNotTransfer);
			string videoUrl = JNIEnv.GetString (native_videoUrl, JniHandleOwnership.DoNotTransfer);
			string wvLicenseUrl = JNIEnv.GetString (native_wvLicenseUrl, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string, string> optionalKeyRequestParameters = JavaDictionary<string, string>.FromJniHandle (native_optionalKeyRequestParameters, JniHandleOwnership.DoNotTransfer);
			string path = JNIEnv.GetString (native_path, JniHandleOwnership.DoNotTransfer);
			string infoDownloaderPath = JNIEnv.GetString (native_infoDownloaderPath, JniHandleOwnership.DoNotTransfer);
			__this.Prepare (id, videoUrl, wvLicenseUrl, optionalKeyRequestParameters, path, infoDownloaderPath);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for registerCallbacks.
		/// </summary>
		static Delegate cb_registerCallbacks_Lit_velbenix_dash_downloader_TLDownloaderCallbacks_;
#pragma warning disable 0169
		static Delegate GetRegisterCallbacks_Lit_velbenix_dash_downloader_TLDownloaderCallbacks_Handler ()
		{
			// Action with env, this and the callbacks handle.
			if (cb_registerCallbacks_Lit_velbenix_dash_downloader_TLDownloaderCallbacks_ == null)
				cb_registerCallbacks_Lit_velbenix_dash_downloader_TLDownloaderCallbacks_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RegisterCallbacks_Lit_velbenix_dash_downloader_TLDownloaderCallbacks_);
			return cb_registerCallbacks_Lit_velbenix_dash_downloader_TLDownloaderCallbacks_;
		}

		/// <summary>
		/// Receives a borrowed handle to the Java callbacks object.
		/// </summary>
		static void n_RegisterCallbacks_Lit_velbenix_dash_downloader_TLDownloaderCallbacks_ (IntPtr jnienv, IntPtr native__this, IntPtr native_callbacks)
		{
			global::IT.Velbenix.Dash_downloader.TLDownloadManager __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.TLDownloadManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetObject gives a managed ITLDownloaderCallbacks for it, either an existing managed
			// implementation or a wrapper over a Java one.
			global::IT.Velbenix.Dash_downloader.ITLDownloaderCallbacks callbacks = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.ITLDownloaderCallbacks> (native_callbacks, JniHandleOwnership.DoNotTransfer);
			__this.RegisterCallbacks (callbacks);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for releaseLicense.
		/// </summary>
		static Delegate cb_releaseLicense_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_;
#pragma warning disable 0169
		static Delegate GetReleaseLicense_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_Handler ()
		{
			// Five IntPtrs: env, this, two strings and the map.
			if (cb_releaseLicense_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_ == null)
				cb_releaseLicense_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_ReleaseLicense_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_);
			return cb_releaseLicense_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_;
		}

		/// <summary>
		/// Unpacks videoId, the URL and the map, all borrowed, and calls the override.
		/// </summary>
		static void n_ReleaseLicense_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_videoId, IntPtr native_wvLicenseUrl, IntPtr native_optionalKeyRequestParameters)
		{
			global::IT.Velbenix.Dash_downloader.TLDownloadManager __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.TLDownloadManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string videoId = JNIEnv.GetString (native_videoId, JniHandleOwnership.DoNotTransfer);
			string wvLicenseUrl = JNIEnv.GetString (native_wvLicenseUrl, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string, string> optionalKeyRequestParameters = JavaDictionary<string, string>.FromJniHandle (native_optionalKeyRequestParameters, JniHandleOwnership.DoNotTransfer);
			__this.ReleaseLicense (videoId, wvLicenseUrl, optionalKeyRequestParameters);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for renewLicense.
		/// </summary>
		static Delegate cb_renewLicense_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_;
#pragma warning disable 0169
		static Delegate GetRenewLicense_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_Handler ()
		{
			// Same delegate shape as releaseLicense.
			if (cb_renewLicense_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_ == null)
				cb_renewLicense_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_RenewLicense_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_);
			return cb_renewLicense_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_;
		}

		/// <summary>
		/// Same unpacking as the releaseLicense handler, then the RenewLicense override.
		/// </summary>
		static void n_RenewLicense_Ljava_lang_String_Ljava_lang_String_Ljava_util_HashMap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_videoId, IntPtr native_wvLicenseUrl, IntPtr native_optionalKeyRequestParameters)
		{
			global::IT.Velbenix.Dash_downloader.TLDownloadManager __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.TLDownloadManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string videoId = JNIEnv.GetString (native_videoId, JniHandleOwnership.DoNotTransfer);
			string wvLicenseUrl = JNIEnv.GetString (native_wvLicenseUrl, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string, string> optionalKeyRequestParameters = JavaDictionary<string, string>.FromJniHandle (native_optionalKeyRequestParameters, JniHandleOwnership.DoNotTransfer);
			__this.RenewLicense (videoId, wvLicenseUrl, optionalKeyRequestParameters);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for saveBytesDownloadedContent.
		/// </summary>
		static Delegate cb_saveBytesDownloadedContent_Ljava_lang_String_I;
#pragma warning disable 0169
		static Delegate GetSaveBytesDownloadedContent_Ljava_lang_String_IHandler ()
		{
			if (cb_saveBytesDownloadedContent_Ljava_lang_String_I == null)
				cb_saveBytesDownloadedContent_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_SaveBytesDownloadedContent_Ljava_lang_String_I);
			return cb_saveBytesDownloadedContent_Ljava_lang_String_I;
		}

		/// <summary>
		/// The byte count arrives as a 32-bit int by value, and only videoId needs converting.
		/// </summary>
		static void n_SaveBytesDownloadedContent_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_videoId, int bytesContent)
		{
			global::IT.Velbenix.Dash_downloader.TLDownloadManager __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.TLDownloadManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string videoId = JNIEnv.GetString (native_videoId, JniHandleOwnership.DoNotTransfer);
			__this.SaveBytesDownloadedContent (videoId, bytesContent);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for setTLLicenseCallback.
		/// </summary>
		static Delegate cb_setTLLicenseCallback_Lit_velbenix_dash_downloader_TLLicenseCallback_;
#pragma warning disable 0169
		static Delegate GetSetTLLicenseCallback_Lit_velbenix_dash_downloader_TLLicenseCallback_Handler ()
		{
			// Action with env, this and the callback handle.
			if (cb_setTLLicenseCallback_Lit_velbenix_dash_downloader_TLLicenseCallback_ == null)
				cb_setTLLicenseCallback_Lit_velbenix_dash_downloader_TLLicenseCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTLLicenseCallback_Lit_velbenix_dash_downloader_TLLicenseCallback_);
			return cb_setTLLicenseCallback_Lit_velbenix_dash_downloader_TLLicenseCallback_;
		}

		/// <summary>
		/// Wraps the borrowed callback handle as ITLLicenseCallback and passes it to the override.
		/// </summary>
		static void n_SetTLLicenseCallback_Lit_velbenix_dash_downloader_TLLicenseCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_licenseCallback)
		{
			global::IT.Velbenix.Dash_downloader.TLDownloadManager __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.TLDownloadManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::IT.Velbenix.Dash_downloader.ITLLicenseCallback licenseCallback = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.ITLLicenseCallback> (native_licenseCallback, JniHandleOwnership.DoNotTransfer);
			__this.SetTLLicenseCallback (licenseCallback);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for startDownload.
		/// </summary>
		static Delegate cb_startDownload_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetStartDownload_Ljava_lang_String_Handler ()
		{
			// Action with env, this and one string handle.
			if (cb_startDownload_Ljava_lang_String_ == null)
				cb_startDownload_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_StartDownload_Ljava_lang_String_);
			return cb_startDownload_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the selected representation id and calls the virtual StartDownload.
		/// </summary>
		static void n_StartDownload_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_representationIdSelected)
		{
			global::IT.Velbenix.Dash_downloader.TLDownloadManager __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Dash_downloader.TLDownloadManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string representationIdSelected = JNIEnv.GetString (native_representationIdSelected, JniHandleOwnership.DoNotTransfer);
			__this.StartDownload (representationIdSelected);
		}
#pragma warning restore 0169

	}
}
