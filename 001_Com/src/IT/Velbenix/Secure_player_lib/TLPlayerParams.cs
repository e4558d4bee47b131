/*
 * Exposes the Java class it/velbenix/secure_player_lib/TLPlayerParams to C# as a managed peer with
 * ten string properties and one string-to-string map property, each readable and writable. Calls
 * go two ways. A C# get or set calls the matching Java getter or setter through the shared member
 * table _members. When Java calls one of those methods on an instance of a managed subclass, the
 * matching n_ static callback finds the managed object and calls the virtual property. Each
 * Register attribute pairs a Java method name and signature with a handler method that builds that
 * callback's delegate once and caches it in a static cb_ field.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace IT.Velbenix.Secure_player_lib {
	/// <summary>
	/// Maps this type to the Java class by its JNI name. DoNotGenerateAcw=true tells the Android
	/// build not to emit a Java wrapper class for this type, because the Java class it names is
	/// used as it is.
	/// </summary>
	[global::Android.Runtime.Register ("it/velbenix/secure_player_lib/TLPlayerParams", DoNotGenerateAcw=true)]
	public class TLPlayerParams : global::Java.Lang.Object {
		/// <summary>
		/// Each cb_ field holds the JNI callback delegate for one Java getter or setter. It stays
		/// null until its Get...Handler method is first called, and then the same delegate is
		/// reused.
		/// </summary>
		static Delegate cb_getAssetId;
		static Delegate cb_setAssetId_Ljava_lang_String_;
		static Delegate cb_getDownloadedVideoId;
		static Delegate cb_setDownloadedVideoId_Ljava_lang_String_;
		static Delegate cb_getPantosLicenseUrl;
		static Delegate cb_setPantosLicenseUrl_Ljava_lang_String_;
		static Delegate cb_getPantosPlatform;
		static Delegate cb_setPantosPlatform_Ljava_lang_String_;
		static Delegate cb_getPantosToken;
		static Delegate cb_setPantosToken_Ljava_lang_String_;
		static Delegate cb_getPersonalizationRegisterUrl;
		static Delegate cb_setPersonalizationRegisterUrl_Ljava_lang_String_;
		static Delegate cb_getPersonalizationUrl;
		static Delegate cb_setPersonalizationUrl_Ljava_lang_String_;
		static Delegate cb_getPlayreadyCustomData;
		static Delegate cb_setPlayreadyCustomData_Ljava_lang_String_;
		static Delegate cb_getPlayreadyOverrideLicenseUrl;
		static Delegate cb_setPlayreadyOverrideLicenseUrl_Ljava_lang_String_;
		static Delegate cb_getWidevineKeyRequestProperties;
		static Delegate cb_setWidevineKeyRequestProperties_Ljava_util_HashMap_;
		static Delegate cb_getWidevineLicenseUrl;
		static Delegate cb_setWidevineLicenseUrl_Ljava_lang_String_;

		/// <summary>
		/// Raw JNI handle of the Java class, read from _members, so other code in the assembly can
		/// use this class in JNI calls.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the shared _members so the base Java.Lang.Object machinery resolves methods and
		/// the class handle against this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The runtime compares ThresholdClass and ThresholdType with the object's actual type to
		/// tell a plain instance of this class from a managed subclass. The _members helpers use
		/// that to choose how to dispatch the call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists. transfer says whether
		/// this wrapper takes ownership of javaReference or leaves it with the caller.
		/// </summary>
		protected TLPlayerParams (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Binds to the Java no-argument constructor "()V". The base call starts with no handle,
		/// and the body creates the Java object.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public unsafe TLPlayerParams () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java object is already attached, for example when the
			// runtime builds the peer for an existing Java instance. Returning here stops a second
			// Java object from being created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Passing GetType() means a managed subclass gets an instance of its own Java
				// class, so Java calls to overridden getters and setters reach the managed
				// overrides.
				var __rm = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// TransferLocalRef hands the new local reference to this wrapper, which keeps it
				// as its handle. It has to happen before FinishCreateInstance, which needs this
				// object's handle.
				SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor on the object allocated above, which completes
				// construction on the Java side.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Named by the getAssetId Register attribute. The runtime calls it when it registers
		/// native methods for a Java subclass. The delegate is created on the first call and
		/// returned from cb_getAssetId afterwards. JNINativeWrapper.CreateDelegate wraps
		/// n_GetAssetId so that managed exceptions are handled at the JNI boundary.
		/// </summary>
		static Delegate GetGetAssetIdHandler ()
		{
			if (cb_getAssetId == null)
				cb_getAssetId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAssetId);
			return cb_getAssetId;
		}

		/// <summary>
		/// Called from Java with the JNI environment and the Java this reference. GetObject uses
		/// DoNotTransfer because the reference belongs to the Java caller. The string from the
		/// virtual AssetId property is turned into a new Java string reference, which becomes the
		/// Java return value.
		/// </summary>
		static IntPtr n_GetAssetId (IntPtr jnienv, IntPtr native__this)
		{
			IT.Velbenix.Secure_player_lib.TLPlayerParams __this = global::Java.Lang.Object.GetObject<IT.Velbenix.Secure_player_lib.TLPlayerParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.AssetId);
		}

		static Delegate GetSetAssetId_Ljava_lang_String_Handler ()
		{
			if (cb_setAssetId_Ljava_lang_String_ == null)
				cb_setAssetId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetAssetId_Ljava_lang_String_);
			return cb_setAssetId_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for setAssetId. The incoming jstring is read with DoNotTransfer
		/// because Java still owns that reference, and the resulting C# string is assigned through
		/// the virtual property.
		/// </summary>
		static void n_SetAssetId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_assetId)
		{
			IT.Velbenix.Secure_player_lib.TLPlayerParams __this = global::Java.Lang.Object.GetObject<IT.Velbenix.Secure_player_lib.TLPlayerParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string assetId = JNIEnv.GetString (native_assetId, JniHandleOwnership.DoNotTransfer);
			__this.AssetId = assetId;
		}

		/// <summary>
		/// Virtual, so a managed subclass can override it. Java calls to the override then arrive
		/// through the n_ callbacks above.
		/// </summary>
		public virtual unsafe string AssetId {
			[Register ("getAssetId", "()Ljava/lang/String;", "GetGetAssetIdHandler")]
			get  {
				try {
					// The "name.signature" key selects the Java method. A virtual invocation means
					// a Java subclass's override of getAssetId is the one that runs.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getAssetId.()Ljava/lang/String;", this, null);
					// TransferLocalRef lets GetString release the returned local reference after
					// reading it, so the getter leaves no JNI reference behind.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setAssetId", "(Ljava/lang/String;)V", "GetSetAssetId_Ljava_lang_String_Handler")]
			set  {
				// The C# value becomes a JNI local reference that must be deleted once the call
				// returns.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					// The Java setter takes exactly one argument, so a single stack slot is
					// enough. Its lifetime is bounded by this setter.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setAssetId.(Ljava/lang/String;)V", this, __args);
				} finally {
					// Runs even if the Java call throws, so the local reference made for the
					// argument is always released.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Caches the delegate for Java getDownloadedVideoId, in the same way GetGetAssetIdHandler
		/// caches cb_getAssetId.
		/// </summary>
		static Delegate GetGetDownloadedVideoIdHandler ()
		{
			if (cb_getDownloadedVideoId == null)
				cb_getDownloadedVideoId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDownloadedVideoId);
			return cb_getDownloadedVideoId;
		}

		/// <summary>
		/// Returns DownloadedVideoId to a Java caller as a new Java string reference. The Java this
		/// reference is looked up without taking ownership.
		/// </summary>
		static IntPtr n_GetDownloadedVideoId (IntPtr jnienv, IntPtr native__this)
		{
			IT.Velbenix.Secure_player_lib.TLPlayerParams __this = global::Java.Lang.Object.GetObject<IT.Velbenix.Secure_player_lib.TLPlayerParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.DownloadedVideoId);
		}

		static Delegate GetSetDownloadedVideoId_Ljava_lang_String_Handler ()
		{
			if (cb_setDownloadedVideoId_Ljava_lang_String_ == null)
				cb_setDownloadedVideoId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDownloadedVideoId_Ljava_lang_String_);
			return cb_setDownloadedVideoId_Ljava_lang_String_;
		}

		/// <summary>
		/// Reads the incoming Java string without taking ownership and stores it through the
		/// virtual DownloadedVideoId property.
		/// </summary>
		static void n_SetDownloadedVideoId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_downloadedVideoId)
		{
			IT.Velbenix.Secure_player_lib.TLPlayerParams __this = global::Java.Lang.Object.GetObject<IT.Velbenix.Secure_player_lib.TLPlayerParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string downloadedVideoId = JNIEnv.GetString (native_downloadedVideoId, JniHandleOwnership.DoNotTransfer);
			__this.DownloadedVideoId = downloadedVideoId;
		}

		/// <summary>
		/// The getter calls Java getDownloadedVideoId and the setter calls setDownloadedVideoId.
		/// Each owns and releases its own JNI local reference, like AssetId.
		/// </summary>
		public virtual unsafe string DownloadedVideoId {
			[Register ("getDownloadedVideoId", "()Ljava/lang/String;", "GetGetDownloadedVideoIdHandler")]
			get  {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getDownloadedVideoId.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setDownloadedVideoId", "(Ljava/lang/String;)V", "GetSetDownloadedVideoId_Ljava_lang_String_Handler")]
			set  {
				// The local reference made for the argument is deleted in the finally block below,
				// even if the Java call fails.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setDownloadedVideoId.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Caches the delegate for Java getPantosLicenseUrl so it is created only once.
		/// </summary>
		static Delegate GetGetPantosLicenseUrlHandler ()
		{
			if (cb_getPantosLicenseUrl == null)
				cb_getPantosLicenseUrl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPantosLicenseUrl);
			return cb_getPantosLicenseUrl;
		}

		/// <summary>
		/// Java-to-managed getter callback. The value read from PantosLicenseUrl goes back to Java
		/// as a new string reference.
		/// </summary>
		static IntPtr n_GetPantosLicenseUrl (IntPtr jnienv, IntPtr native__this)
		{
			IT.Velbenix.Secure_player_lib.TLPlayerParams __this = global::Java.Lang.Object.GetObject<IT.Velbenix.Secure_player_lib.TLPlayerParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.PantosLicenseUrl);
		}

		static Delegate GetSetPantosLicenseUrl_Ljava_lang_String_Handler ()
		{
			if (cb_setPantosLicenseUrl_Ljava_lang_String_ == null)
				cb_setPantosLicenseUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetPantosLicenseUrl_Ljava_lang_String_);
			return cb_setPantosLicenseUrl_Ljava_lang_String_;
		}

		/// <summary>
		/// Stores a Java-supplied string in PantosLicenseUrl. DoNotTransfer leaves the incoming
		/// reference with Java.
		/// </summary>
		static void n_SetPantosLicenseUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pantosLicenseUrl)
		{
			IT.Velbenix.Secure_player_lib.TLPlayerParams __this = global::Java.Lang.Object.GetObject<IT.Velbenix.Secure_player_lib.TLPlayerParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string pantosLicenseUrl = JNIEnv.GetString (native_pantosLicenseUrl, JniHandleOwnership.DoNotTransfer);
			__this.PantosLicenseUrl = pantosLicenseUrl;
		}

		/// <summary>
		/// Maps to Java getPantosLicenseUrl/setPantosLicenseUrl with signatures
		/// "()Ljava/lang/String;" and "(Ljava/lang/String;)V".
		/// </summary>
		public virtual unsafe string PantosLicenseUrl {
			[Register ("getPantosLicenseUrl", "()Ljava/lang/String;", "GetGetPantosLicenseUrlHandler")]
			get  {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getPantosLicenseUrl.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setPantosLicenseUrl", "(Ljava/lang/String;)V", "GetSetPantosLicenseUrl_Ljava_lang_String_Handler")]
			set  {
				// The argument reference is released in finally once the Java setter returns or
				// throws.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setPantosLicenseUrl.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Caches the delegate for Java getPantosPlatform on first request.
		/// </summary>
		static Delegate GetGetPantosPlatformHandler ()
		{
			if (cb_getPantosPlatform == null)
				cb_getPantosPlatform = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPantosPlatform);
			return cb_getPantosPlatform;
		}

		/// <summary>
		/// Returns PantosPlatform to the Java caller as a freshly created Java string reference.
		/// </summary>
		static IntPtr n_GetPantosPlatform (IntPtr jnienv, IntPtr native__this)
		{
			IT.Velbenix.Secure_player_lib.TLPlayerParams __this = global::Java.Lang.Object.GetObject<IT.Velbenix.Secure_player_lib.TLPlayerParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.PantosPlatform);
		}

		static Delegate GetSetPantosPlatform_Ljava_lang_String_Handler ()
		{
			if (cb_setPantosPlatform_Ljava_lang_String_ == null)
				cb_setPantosPlatform_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetPantosPlatform_Ljava_lang_String_);
			return cb_setPantosPlatform_Ljava_lang_String_;
		}

		/// <summary>
		/// Reads the Java string without taking ownership and assigns it to PantosPlatform.
		/// </summary>
		static void n_SetPantosPlatform_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pantosPlatform)
		{
			IT.Velbenix.Secure_player_lib.TLPlayerParams __this = global::Java.Lang.Object.GetObject<IT.Velbenix.Secure_player_lib.TLPlayerParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string pantosPlatform = JNIEnv.GetString (native_pantosPlatform, JniHandleOwnership.DoNotTransfer);
			__this.PantosPlatform = pantosPlatform;
		}

		/// <summary>
		/// Java getPantosPlatform/setPantosPlatform, read and written with the same reference
		/// handling as AssetId.
		/// </summary>
		public virtual unsafe string PantosPlatform {
			[Register ("getPantosPlatform", "()Ljava/lang/String;", "GetGetPantosPlatformHandler")]
			get  {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getPantosPlatform.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setPantosPlatform", "(Ljava/lang/String;)V", "GetSetPantosPlatform_Ljava_lang_String_Handler")]
			set  {
				// A new local reference for the value, deleted in the finally block that follows.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setPantosPlatform.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Caches the delegate for Java getPantosToken so repeated registration reuses one
		/// instance.
		/// </summary>
		static Delegate GetGetPantosTokenHandler ()
		{
			if (cb_getPantosToken == null)
				cb_getPantosToken = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPantosToken);
			return cb_getPantosToken;
		}

		/// <summary>
		/// Callback through which Java reads PantosToken. The managed peer is found from the Java
		/// this reference.
		/// </summary>
		static IntPtr n_GetPantosToken (IntPtr jnienv, IntPtr native__this)
		{
			IT.Velbenix.Secure_player_lib.TLPlayerParams __this = global::Java.Lang.Object.GetObject<IT.Velbenix.Secure_player_lib.TLPlayerParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.PantosToken);
		}

		static Delegate GetSetPantosToken_Ljava_lang_String_Handler ()
		{
			if (cb_setPantosToken_Ljava_lang_String_ == null)
				cb_setPantosToken_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetPantosToken_Ljava_lang_String_);
			return cb_setPantosToken_Ljava_lang_String_;
		}

		/// <summary>
		/// Callback through which Java sets PantosToken. The jstring is read, not taken over.
		/// </summary>
		static void n_SetPantosToken_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pantosToken)
		{
			IT.Velbenix.Secure_player_lib.TLPlayerParams __this = global::Java.Lang.Object.GetObject<IT.Velbenix.Secure_player_lib.TLPlayerParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string pantosToken = JNIEnv.GetString (native_pantosToken, JniHandleOwnership.DoNotTransfer);
			__this.PantosToken = pantosToken;
		}

		/// <summary>
		/// Java getPantosToken/setPantosToken. A managed subclass may override this, and Java
		/// callers then reach the override through the callbacks above.
		/// </summary>
		public virtual unsafe string PantosToken {
			[Register ("getPantosToken", "()Ljava/lang/String;", "GetGetPantosTokenHandler")]
			get  {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getPantosToken.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setPantosToken", "(Ljava/lang/String;)V", "GetSetPantosToken_Ljava_lang_String_Handler")]
			set  {
				// The argument local reference is always deleted in finally after the call.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setPantosToken.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Caches the delegate for Java getPersonalizationRegisterUrl on first use.
		/// </summary>
		static Delegate GetGetPersonalizationRegisterUrlHandler ()
		{
			if (cb_getPersonalizationRegisterUrl == null)
				cb_getPersonalizationRegisterUrl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPersonalizationRegisterUrl);
			return cb_getPersonalizationRegisterUrl;
		}

		/// <summary>
		/// Returns PersonalizationRegisterUrl to Java as a new string reference.
		/// </summary>
		static IntPtr n_GetPersonalizationRegisterUrl (IntPtr jnienv, IntPtr native__this)
		{
			IT.Velbenix.Secure_player_lib.TLPlayerParams __this = global::Java.Lang.Object.GetObject<IT.Velbenix.Secure_player_lib.TLPlayerParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.PersonalizationRegisterUrl);
		}

		static Delegate GetSetPersonalizationRegisterUrl_Ljava_lang_String_Handler ()
		{
			if (cb_setPersonalizationRegisterUrl_Ljava_lang_String_ == null)
				cb_setPersonalizationRegisterUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetPersonalizationRegisterUrl_Ljava_lang_String_);
			return cb_setPersonalizationRegisterUrl_Ljava_lang_String_;
		}

		/// <summary>
		/// Assigns the incoming Java string to PersonalizationRegisterUrl without taking ownership
		/// of the reference.
		/// </summary>
		static void n_SetPersonalizationRegisterUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_personalizationRegisterUrl)
		{
			IT.Velbenix.Secure_player_lib.TLPlayerParams __this = global::Java.Lang.Object.GetObject<IT.Velbenix.Secure_player_lib.TLPlayerParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string personalizationRegisterUrl = JNIEnv.GetString (native_personalizationRegisterUrl, JniHandleOwnership.DoNotTransfer);
			__this.PersonalizationRegisterUrl = personalizationRegisterUrl;
		}

		/// <summary>
		/// Java getPersonalizationRegisterUrl/setPersonalizationRegisterUrl, each string crossing
		/// JNI as a local reference.
		/// </summary>
		public virtual unsafe string PersonalizationRegisterUrl {
			[Register ("getPersonalizationRegisterUrl", "()Ljava/lang/String;", "GetGetPersonalizationRegisterUrlHandler")]
			get  {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getPersonalizationRegisterUrl.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setPersonalizationRegisterUrl", "(Ljava/lang/String;)V", "GetSetPersonalizationRegisterUrl_Ljava_lang_String_Handler")]
			set  {
				// The temporary reference for the value is released in finally.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setPersonalizationRegisterUrl.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Caches the delegate for Java getPersonalizationUrl.
		/// </summary>
		static Delegate GetGetPersonalizationUrlHandler ()
		{
			if (cb_getPersonalizationUrl == null)
				cb_getPersonalizationUrl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPersonalizationUrl);
			return cb_getPersonalizationUrl;
		}

		/// <summary>
		/// Returns PersonalizationUrl to Java as a new string reference.
		/// </summary>
		static IntPtr n_GetPersonalizationUrl (IntPtr jnienv, IntPtr native__this)
		{
			IT.Velbenix.Secure_player_lib.TLPlayerParams __this = global::Java.Lang.Object.GetObject<IT.Velbenix.Secure_player_lib.TLPlayerParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.PersonalizationUrl);
		}

		static Delegate GetSetPersonalizationUrl_Ljava_lang_String_Handler ()
		{
			if (cb_setPersonalizationUrl_Ljava_lang_String_ == null)
				cb_setPersonalizationUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetPersonalizationUrl_Ljava_lang_String_);
			return cb_setPersonalizationUrl_Ljava_lang_String_;
		}

		/// <summary>
		/// Stores the Java string in PersonalizationUrl through the virtual property.
		/// </summary>
		static void n_SetPersonalizationUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_personalizationUrl)
		{
			IT.Velbenix.Secure_player_lib.TLPlayerParams __this = global::Java.Lang.Object.GetObject<IT.Velbenix.Secure_player_lib.TLPlayerParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string personalizationUrl = JNIEnv.GetString (native_personalizationUrl, JniHandleOwnership.DoNotTransfer);
			__this.PersonalizationUrl = personalizationUrl;
		}

		/// <summary>
		/// Java getPersonalizationUrl/setPersonalizationUrl. The getter frees the returned
		/// reference after reading it.
		/// </summary>
		public virtual unsafe string PersonalizationUrl {
			[Register ("getPersonalizationUrl", "()Ljava/lang/String;", "GetGetPersonalizationUrlHandler")]
			get  {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getPersonalizationUrl.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setPersonalizationUrl", "(Ljava/lang/String;)V", "GetSetPersonalizationUrl_Ljava_lang_String_Handler")]
			set  {
				// The argument reference is deleted in finally whether or not the Java call
				// succeeds.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setPersonalizationUrl.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Caches the delegate for Java getPlayreadyCustomData.
		/// </summary>
		static Delegate GetGetPlayreadyCustomDataHandler ()
		{
			if (cb_getPlayreadyCustomData == null)
				cb_getPlayreadyCustomData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPlayreadyCustomData);
			return cb_getPlayreadyCustomData;
		}

		/// <summary>
		/// Returns PlayreadyCustomData to Java as a newly created string reference.
		/// </summary>
		static IntPtr n_GetPlayreadyCustomData (IntPtr jnienv, IntPtr native__this)
		{
			IT.Velbenix.Secure_player_lib.TLPlayerParams __this = global::Java.Lang.Object.GetObject<IT.Velbenix.Secure_player_lib.TLPlayerParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.PlayreadyCustomData);
		}

		static Delegate GetSetPlayreadyCustomData_Ljava_lang_String_Handler ()
		{
			if (cb_setPlayreadyCustomData_Ljava_lang_String_ == null)
				cb_setPlayreadyCustomData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetPlayreadyCustomData_Ljava_lang_String_);
			return cb_setPlayreadyCustomData_Ljava_lang_String_;
		}

		/// <summary>
		/// Reads the Java-supplied value with DoNotTransfer and assigns it to PlayreadyCustomData.
		/// </summary>
		static void n_SetPlayreadyCustomData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_playreadyCustomData)
		{
			IT.Velbenix.Secure_player_lib.TLPlayerParams __this = global::Java.Lang.Object.GetObject<IT.Velbenix.Secure_player_lib.TLPlayerParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string playreadyCustomData = JNIEnv.GetString (native_playreadyCustomData, JniHandleOwnership.DoNotTransfer);
			__this.PlayreadyCustomData = playreadyCustomData;
		}

		/// <summary>
		/// Java getPlayreadyCustomData/setPlayreadyCustomData, a plain string round trip like
		/// AssetId.
		/// </summary>
		public virtual unsafe string PlayreadyCustomData {
			[Register ("getPlayreadyCustomData", "()Ljava/lang/String;", "GetGetPlayreadyCustomDataHandler")]
			get  {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getPlayreadyCustomData.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setPlayreadyCustomData", "(Ljava/lang/String;)V", "GetSetPlayreadyCustomData_Ljava_lang_String_Handler")]
			set  {
				// The local reference for the value is released in finally after the call.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setPlayreadyCustomData.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Caches the delegate for Java getPlayreadyOverrideLicenseUrl.
		/// </summary>
		static Delegate GetGetPlayreadyOverrideLicenseUrlHandler ()
		{
			if (cb_getPlayreadyOverrideLicenseUrl == null)
				cb_getPlayreadyOverrideLicenseUrl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPlayreadyOverrideLicenseUrl);
			return cb_getPlayreadyOverrideLicenseUrl;
		}

		/// <summary>
		/// Returns PlayreadyOverrideLicenseUrl to Java as a new string reference.
		/// </summary>
		static IntPtr n_GetPlayreadyOverrideLicenseUrl (IntPtr jnienv, IntPtr native__this)
		{
			IT.Velbenix.Secure_player_lib.TLPlayerParams __this = global::Java.Lang.Object.GetObject<IT.Velbenix.Secure_player_lib.TLPlayerParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.PlayreadyOverrideLicenseUrl);
		}

		static Delegate GetSetPlayreadyOverrideLicenseUrl_Ljava_lang_String_Handler ()
		{
			if (cb_setPlayreadyOverrideLicenseUrl_Ljava_lang_String_ == null)
				cb_setPlayreadyOverrideLicenseUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetPlayreadyOverrideLicenseUrl_Ljava_lang_String_);
			return cb_setPlayreadyOverrideLicenseUrl_Ljava_lang_String_;
		}

		/// <summary>
		/// Assigns the incoming Java string to PlayreadyOverrideLicenseUrl, leaving the reference
		/// owned by Java.
		/// </summary>
		static void n_SetPlayreadyOverrideLicenseUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_playreadyOverrideLicenseUrl)
		{
			IT.Velbenix.Secure_player_lib.TLPlayerParams __this = global::Java.Lang.Object.GetObject<IT.Velbenix.Secure_player_lib.TLPlayerParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string playreadyOverrideLicenseUrl = JNIEnv.GetString (native_playreadyOverrideLicenseUrl, JniHandleOwnership.DoNotTransfer);
			__this.PlayreadyOverrideLicenseUrl = playreadyOverrideLicenseUrl;
		}

		/// <summary>
		/// Java getPlayreadyOverrideLicenseUrl/setPlayreadyOverrideLicenseUrl, with the same
		/// ownership rules as the other string properties.
		/// </summary>
		public virtual unsafe string PlayreadyOverrideLicenseUrl {
			[Register ("getPlayreadyOverrideLicenseUrl", "()Ljava/lang/String;", "GetGetPlayreadyOverrideLicenseUrlHandler")]
			get  {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getPlayreadyOverrideLicenseUrl.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setPlayreadyOverrideLicenseUrl", "(Ljava/lang/String;)V", "GetSetPlayreadyOverrideLicenseUrl_Ljava_lang_String_Handler")]
			set  {
				// The argument reference is deleted in finally once the setter returns.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setPlayreadyOverrideLicenseUrl.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Caches the delegate for Java getWidevineKeyRequestProperties, the only accessor here
		/// whose value is a map rather than a string.
		/// </summary>
		static Delegate GetGetWidevineKeyRequestPropertiesHandler ()
		{
			if (cb_getWidevineKeyRequestProperties == null)
				cb_getWidevineKeyRequestProperties = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetWidevineKeyRequestProperties);
			return cb_getWidevineKeyRequestProperties;
		}

		/// <summary>
		/// Returns the managed dictionary to Java as a local JNI handle. ToLocalJniHandle converts
		/// the IDictionary on the way out.
		/// </summary>
		static IntPtr n_GetWidevineKeyRequestProperties (IntPtr jnienv, IntPtr native__this)
		{
			IT.Velbenix.Secure_player_lib.TLPlayerParams __this = global::Java.Lang.Object.GetObject<IT.Velbenix.Secure_player_lib.TLPlayerParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.WidevineKeyRequestProperties);
		}

		static Delegate GetSetWidevineKeyRequestProperties_Ljava_util_HashMap_Handler ()
		{
			if (cb_setWidevineKeyRequestProperties_Ljava_util_HashMap_ == null)
				cb_setWidevineKeyRequestProperties_Ljava_util_HashMap_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetWidevineKeyRequestProperties_Ljava_util_HashMap_);
			return cb_setWidevineKeyRequestProperties_Ljava_util_HashMap_;
		}

		/// <summary>
		/// Wraps the incoming Java map as an IDictionary&lt;string, string&gt; with DoNotTransfer,
		/// since Java keeps ownership of the reference, then assigns it through the virtual
		/// property.
		/// </summary>
		static void n_SetWidevineKeyRequestProperties_Ljava_util_HashMap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_widevineKeyRequestProperties)
		{
			IT.Velbenix.Secure_player_lib.TLPlayerParams __this = global::Java.Lang.Object.GetObject<IT.Velbenix.Secure_player_lib.TLPlayerParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			System.Collections.Generic.IDictionary<string, string> widevineKeyRequestProperties = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_widevineKeyRequestProperties, JniHandleOwnership.DoNotTransfer);
			__this.WidevineKeyRequestProperties = widevineKeyRequestProperties;
		}

		/// <summary>
		/// Typed as IDictionary in C#, but the Java getter and setter signatures name
		/// java.util.HashMap. Keys and values are both strings.
		/// </summary>
		public virtual unsafe System.Collections.Generic.IDictionary<string, string> WidevineKeyRequestProperties {
			[Register ("getWidevineKeyRequestProperties", "()Ljava/util/HashMap;", "GetGetWidevineKeyRequestPropertiesHandler")]
			get  {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getWidevineKeyRequestProperties.()Ljava/util/HashMap;", this, null);
					// FromJniHandle with TransferLocalRef takes over the returned local reference,
					// so the getter leaves no reference to release.
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setWidevineKeyRequestProperties", "(Ljava/util/HashMap;)V", "GetSetWidevineKeyRequestProperties_Ljava_util_HashMap_Handler")]
			set  {
				// The C# dictionary is turned into a local JNI handle for the call. The finally
				// block deletes that handle like the string setters do.
				IntPtr native_value = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setWidevineKeyRequestProperties.(Ljava/util/HashMap;)V", this, __args);
				} finally {
					// Releases the map reference made above even if the Java setter throws.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Caches the delegate for Java getWidevineLicenseUrl.
		/// </summary>
		static Delegate GetGetWidevineLicenseUrlHandler ()
		{
			if (cb_getWidevineLicenseUrl == null)
				cb_getWidevineLicenseUrl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetWidevineLicenseUrl);
			return cb_getWidevineLicenseUrl;
		}

		/// <summary>
		/// Returns WidevineLicenseUrl to Java as a new string reference.
		/// </summary>
		static IntPtr n_GetWidevineLicenseUrl (IntPtr jnienv, IntPtr native__this)
		{
			IT.Velbenix.Secure_player_lib.TLPlayerParams __this = global::Java.Lang.Object.GetObject<IT.Velbenix.Secure_player_lib.TLPlayerParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.WidevineLicenseUrl);
		}

		static Delegate GetSetWidevineLicenseUrl_Ljava_lang_String_Handler ()
		{
			if (cb_setWidevineLicenseUrl_Ljava_lang_String_ == null)
				cb_setWidevineLicenseUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetWidevineLicenseUrl_Ljava_lang_String_);
			return cb_setWidevineLicenseUrl_Ljava_lang_String_;
		}

		/// <summary>
		/// Reads the Java string without taking ownership and stores it in WidevineLicenseUrl.
		/// </summary>
		static void n_SetWidevineLicenseUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_widevineLicenseUrl)
		{
			IT.Velbenix.Secure_player_lib.TLPlayerParams __this = global::Java.Lang.Object.GetObject<IT.Velbenix.Secure_player_lib.TLPlayerParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string widevineLicenseUrl = JNIEnv.GetString (native_widevineLicenseUrl, JniHandleOwnership.DoNotTransfer);
			__this.WidevineLicenseUrl = widevineLicenseUrl;
		}

		/// <summary>
		/// Java getWidevineLicenseUrl/setWidevineLicenseUrl, the last of the string properties.
		/// </summary>
		public virtual unsafe string WidevineLicenseUrl {
			[Register ("getWidevineLicenseUrl", "()Ljava/lang/String;", "GetGetWidevineLicenseUrlHandler")]
			get  {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getWidevineLicenseUrl.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setWidevineLicenseUrl", "(Ljava/lang/String;)V", "GetSetWidevineLicenseUrl_Ljava_lang_String_Handler")]
			set  {
				// The value's local reference is released in the finally block after the Java
				// call.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setWidevineLicenseUrl.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Shared JNI member table, keyed by the Java class name and this managed type. Every
		/// constructor and property call resolves and invokes its Java method through it, and
		/// class_ref, ThresholdClass and ThresholdType read the class handle from it. As a static
		/// readonly field it is set during type initialization, before any of those members run.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("it/velbenix/secure_player_lib/TLPlayerParams", typeof (TLPlayerParams));
	}
}
