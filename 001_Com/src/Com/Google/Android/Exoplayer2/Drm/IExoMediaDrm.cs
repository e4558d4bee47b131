/*
 * Binds the Java ExoMediaDrm interface and its nested KeyRequest interface so that C# code can
 * drive a DRM engine through Xamarin.Android. Session identifiers, key requests, key responses and
 * provisioning responses all cross the boundary as byte arrays. OpenSession returns one, and
 * methods such as CloseSession, GetKeyRequest, ProvideKeyResponse, RestoreKeys and QueryKeyStatus
 * take them. Each Register attribute names the Java method, its JNI signature and the handler in
 * SecurePlayerLib that marshals the arguments. The Java type parameter bounded by ExoMediaCrypto
 * is erased, so CreateMediaCrypto returns Java.Lang.Object. Nothing in C# enforces a call order,
 * so any required sequence comes from the Java implementation.
 */
using System;

using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Drm {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='ExoMediaDrm']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/drm/ExoMediaDrm", "", "Com.Google.Android.Exoplayer2.Drm.IExoMediaDrmInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.google.android.exoplayer2.drm.ExoMediaCrypto"})]
	public interface IExoMediaDrm : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{

		// The Java no-argument getProvisionRequest method is surfaced as a get-only C# property.
		// Reading ProvisionRequest only fetches a request, and there is no setter. The reply to a
		// provisioning request goes back in through ProvideProvisionResponse, a separate method
		// that takes a byte array and returns nothing, as its ([B)V signature shows.
		IExoMediaDrmProvisionRequest ProvisionRequest {
			// In the JNI signature, the $ in ExoMediaDrm$ProvisionRequest marks a Java type nested
			// inside ExoMediaDrm. The binding flattens that nesting into the C# name
			// IExoMediaDrmProvisionRequest, and the same rule produces IExoMediaDrmKeyRequest and
			// the two listener interface names used below. The connector string gives, before its
			// colon, the handler method GetGetProvisionRequestHandler, and after it the invoker
			// type and the assembly that contain it.
			[global::Android.Runtime.Register ("getProvisionRequest", "()Lcom/google/android/exoplayer2/drm/ExoMediaDrm$ProvisionRequest;", "GetGetProvisionRequestHandler:Com.Google.Android.Exoplayer2.Drm.IExoMediaDrmInvoker, SecurePlayerLib")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='ExoMediaDrm']/method[@name='closeSession' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("closeSession", "([B)V", "GetCloseSession_arrayBHandler:Com.Google.Android.Exoplayer2.Drm.IExoMediaDrmInvoker, SecurePlayerLib")]
		void CloseSession (byte[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='ExoMediaDrm']/method[@name='createMediaCrypto' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("createMediaCrypto", "([B)Lcom/google/android/exoplayer2/drm/ExoMediaCrypto;", "GetCreateMediaCrypto_arrayBHandler:Com.Google.Android.Exoplayer2.Drm.IExoMediaDrmInvoker, SecurePlayerLib")]
		Java.Lang.Object CreateMediaCrypto (byte[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='ExoMediaDrm']/method[@name='getKeyRequest' and count(parameter)=5 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='int'] and parameter[5][@type='java.util.HashMap&lt;java.lang.String, java.lang.String&gt;']]"
		[global::Android.Runtime.Register ("getKeyRequest", "([B[BLjava/lang/String;ILjava/util/HashMap;)Lcom/google/android/exoplayer2/drm/ExoMediaDrm$KeyRequest;", "GetGetKeyRequest_arrayBarrayBLjava_lang_String_ILjava_util_HashMap_Handler:Com.Google.Android.Exoplayer2.Drm.IExoMediaDrmInvoker, SecurePlayerLib")]
		IExoMediaDrmKeyRequest GetKeyRequest (byte[] p0, byte[] p1, string p2, int p3, System.Collections.Generic.IDictionary<string, string> p4);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='ExoMediaDrm']/method[@name='getPropertyByteArray' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getPropertyByteArray", "(Ljava/lang/String;)[B", "GetGetPropertyByteArray_Ljava_lang_String_Handler:Com.Google.Android.Exoplayer2.Drm.IExoMediaDrmInvoker, SecurePlayerLib")]
		byte[] GetPropertyByteArray (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='ExoMediaDrm']/method[@name='getPropertyString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getPropertyString", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetPropertyString_Ljava_lang_String_Handler:Com.Google.Android.Exoplayer2.Drm.IExoMediaDrmInvoker, SecurePlayerLib")]
		string GetPropertyString (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='ExoMediaDrm']/method[@name='openSession' and count(parameter)=0]"
		[global::Android.Runtime.Register ("openSession", "()[B", "GetOpenSessionHandler:Com.Google.Android.Exoplayer2.Drm.IExoMediaDrmInvoker, SecurePlayerLib")]
		byte[] OpenSession ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='ExoMediaDrm']/method[@name='provideKeyResponse' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]']]"
		[global::Android.Runtime.Register ("provideKeyResponse", "([B[B)[B", "GetProvideKeyResponse_arrayBarrayBHandler:Com.Google.Android.Exoplayer2.Drm.IExoMediaDrmInvoker, SecurePlayerLib")]
		byte[] ProvideKeyResponse (byte[] p0, byte[] p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='ExoMediaDrm']/method[@name='provideProvisionResponse' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("provideProvisionResponse", "([B)V", "GetProvideProvisionResponse_arrayBHandler:Com.Google.Android.Exoplayer2.Drm.IExoMediaDrmInvoker, SecurePlayerLib")]
		void ProvideProvisionResponse (byte[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='ExoMediaDrm']/method[@name='queryKeyStatus' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("queryKeyStatus", "([B)Ljava/util/Map;", "GetQueryKeyStatus_arrayBHandler:Com.Google.Android.Exoplayer2.Drm.IExoMediaDrmInvoker, SecurePlayerLib")]
		System.Collections.Generic.IDictionary<string, string> QueryKeyStatus (byte[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='ExoMediaDrm']/method[@name='release' and count(parameter)=0]"
		[global::Android.Runtime.Register ("release", "()V", "GetReleaseHandler:Com.Google.Android.Exoplayer2.Drm.IExoMediaDrmInvoker, SecurePlayerLib")]
		void Release ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='ExoMediaDrm']/method[@name='restoreKeys' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]']]"
		[global::Android.Runtime.Register ("restoreKeys", "([B[B)V", "GetRestoreKeys_arrayBarrayBHandler:Com.Google.Android.Exoplayer2.Drm.IExoMediaDrmInvoker, SecurePlayerLib")]
		void RestoreKeys (byte[] p0, byte[] p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='ExoMediaDrm']/method[@name='setOnEventListener' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.drm.ExoMediaDrm.OnEventListener']]"
		[global::Android.Runtime.Register ("setOnEventListener", "(Lcom/google/android/exoplayer2/drm/ExoMediaDrm$OnEventListener;)V", "GetSetOnEventListener_Lcom_google_android_exoplayer2_drm_ExoMediaDrm_OnEventListener_Handler:Com.Google.Android.Exoplayer2.Drm.IExoMediaDrmInvoker, SecurePlayerLib")]
		void SetOnEventListener (IExoMediaDrmOnEventListener p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='ExoMediaDrm']/method[@name='setOnKeyStatusChangeListener' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.drm.ExoMediaDrm.OnKeyStatusChangeListener']]"
		[global::Android.Runtime.Register ("setOnKeyStatusChangeListener", "(Lcom/google/android/exoplayer2/drm/ExoMediaDrm$OnKeyStatusChangeListener;)V", "GetSetOnKeyStatusChangeListener_Lcom_google_android_exoplayer2_drm_ExoMediaDrm_OnKeyStatusChangeListener_Handler:Com.Google.Android.Exoplayer2.Drm.IExoMediaDrmInvoker, SecurePlayerLib")]
		void SetOnKeyStatusChangeListener (IExoMediaDrmOnKeyStatusChangeListener p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='ExoMediaDrm']/method[@name='setPropertyByteArray' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='byte[]']]"
		[global::Android.Runtime.Register ("setPropertyByteArray", "(Ljava/lang/String;[B)V", "GetSetPropertyByteArray_Ljava_lang_String_arrayBHandler:Com.Google.Android.Exoplayer2.Drm.IExoMediaDrmInvoker, SecurePlayerLib")]
		void SetPropertyByteArray (string p0, byte[] p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='ExoMediaDrm']/method[@name='setPropertyString' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("setPropertyString", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSetPropertyString_Ljava_lang_String_Ljava_lang_String_Handler:Com.Google.Android.Exoplayer2.Drm.IExoMediaDrmInvoker, SecurePlayerLib")]
		void SetPropertyString (string p0, string p1);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='ExoMediaDrm.KeyRequest']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/drm/ExoMediaDrm$KeyRequest", "", "Com.Google.Android.Exoplayer2.Drm.IExoMediaDrmKeyRequestInvoker")]
	public interface IExoMediaDrmKeyRequest : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{

		/// <summary>
		/// KeyRequest is the result type of GetKeyRequest and is bound as a read-only interface
		/// with no setters. A caller can only read the request it was given: DefaultUrl returns a
		/// string, and GetData returns the request bytes. Because the nested Java type is flattened
		/// to IExoMediaDrmKeyRequest, it has its own invoker type, IExoMediaDrmKeyRequestInvoker,
		/// separate from the one used for IExoMediaDrm.
		/// </summary>
		string DefaultUrl {
			// The signature ()Ljava/lang/String; means the Java getter takes no arguments and
			// returns java.lang.String, which the binding maps to a C# string. The handler is
			// looked up in IExoMediaDrmKeyRequestInvoker, not in the outer interface's invoker.
			[global::Android.Runtime.Register ("getDefaultUrl", "()Ljava/lang/String;", "GetGetDefaultUrlHandler:Com.Google.Android.Exoplayer2.Drm.IExoMediaDrmKeyRequestInvoker, SecurePlayerLib")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='ExoMediaDrm.KeyRequest']/method[@name='getData' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getData", "()[B", "GetGetDataHandler:Com.Google.Android.Exoplayer2.Drm.IExoMediaDrmKeyRequestInvoker, SecurePlayerLib")]
		byte[] GetData ();

	}
}
