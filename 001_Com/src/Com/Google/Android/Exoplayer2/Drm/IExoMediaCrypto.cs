using System;

using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Drm {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='ExoMediaCrypto']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/drm/ExoMediaCrypto", "", "Com.Google.Android.Exoplayer2.Drm.IExoMediaCryptoInvoker")]
	public interface IExoMediaCrypto : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.drm']/interface[@name='ExoMediaCrypto']/method[@name='requiresSecureDecoderComponent' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("requiresSecureDecoderComponent", "(Ljava/lang/String;)Z", "GetRequiresSecureDecoderComponent_Ljava_lang_String_Handler:Com.Google.Android.Exoplayer2.Drm.IExoMediaCryptoInvoker, SecurePlayerLib")]
		bool RequiresSecureDecoderComponent (string p0);

	}
}
