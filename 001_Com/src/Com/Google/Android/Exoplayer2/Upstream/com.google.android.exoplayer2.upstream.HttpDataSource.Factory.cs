using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Upstream {
	
	/// <summary>
	/// <para>Creates <see cref="T:Com.Google.Android.Exoplayer2.Upstream.IHttpDataSource" />
	///  instances.</para>
	/// </summary><java-name>
	/// com/google/android/exoplayer2/upstream/HttpDataSource$Factory
	/// </java-name>
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/upstream/HttpDataSource$Factory", "", "Com.Google.Android.Exoplayer2.Upstream.IHttpDataSourceFactoryInvoker")]
	public interface IHttpDataSourceFactory : IDataSourceFactory, IJavaObject, IDisposable {
		
		/// <summary>
		/// Only a getter is bound. Callers change the factory's default headers by editing the
		/// returned object in place, which is also what the deprecated set and clear methods below
		/// point to. Nothing here replaces the object as a whole.
		/// </summary>
		HttpDataSourceRequestProperties DefaultRequestProperties {
			// The JNI name and signature must match the Java getter exactly. The connector string
			// names the invoker type and the SecurePlayerLib assembly, which the runtime resolves
			// by name, so renaming either breaks Java calls into managed implementations.
			[Register ("getDefaultRequestProperties", "()Lcom/google/android/exoplayer2/upstream/HttpDataSource$RequestProperties;", "GetGetDefaultRequestPropertiesHandler:Com.Google.Android.Exoplayer2.Upstream.IHttpDataSourceFactoryInvoker, SecurePlayerLib")] get;
		}

		/// <summary>
		/// <para><i>This method is deprecated, but is not planned for immediate removal in the interest of backwards compatibility. Use <see cref="P:Com.Google.Android.Exoplayer2.Upstream.IHttpDataSourceFactory.DefaultRequestProperties" />
		///  instead (and note that it can be edited in place).</i></para>
		/// </summary><java-name>
		/// clearAllDefaultRequestProperties
		/// </java-name>
		[Obsolete ("deprecated")]
		[global::Android.Runtime.Register ("clearAllDefaultRequestProperties", "()V", "GetClearAllDefaultRequestPropertiesHandler:Com.Google.Android.Exoplayer2.Upstream.IHttpDataSourceFactoryInvoker, SecurePlayerLib")]
		void ClearAllDefaultRequestProperties ();

		/// <summary>
		/// <para><i>This method is deprecated, but is not planned for immediate removal in the interest of backwards compatibility. Use <see cref="P:Com.Google.Android.Exoplayer2.Upstream.IHttpDataSourceFactory.DefaultRequestProperties" />
		///  instead (and note that it can be edited in place).</i></para>
		/// </summary><java-name>
		/// clearDefaultRequestProperty
		/// </java-name>
		[Obsolete ("deprecated")]
		[global::Android.Runtime.Register ("clearDefaultRequestProperty", "(Ljava/lang/String;)V", "GetClearDefaultRequestProperty_Ljava_lang_String_Handler:Com.Google.Android.Exoplayer2.Upstream.IHttpDataSourceFactoryInvoker, SecurePlayerLib")]
		void ClearDefaultRequestProperty (string p0);

		/// <summary>
		/// <para>Creates an <see cref="T:Com.Google.Android.Exoplayer2.Upstream.IHttpDataSource" />
		///  instance.</para>
		/// </summary><java-name>
		/// createDataSource
		/// </java-name>
		[global::Android.Runtime.Register ("createDataSource", "()Lcom/google/android/exoplayer2/upstream/HttpDataSource;", "GetCreateDataSourceHandler:Com.Google.Android.Exoplayer2.Upstream.IHttpDataSourceFactoryInvoker, SecurePlayerLib")]
		IHttpDataSource CreateDataSource ();

		/// <summary>
		/// <para><i>This method is deprecated, but is not planned for immediate removal in the interest of backwards compatibility. Use <see cref="P:Com.Google.Android.Exoplayer2.Upstream.IHttpDataSourceFactory.DefaultRequestProperties" />
		///  instead (and note that it can be edited in place).</i></para>
		/// </summary><java-name>
		/// setDefaultRequestProperty
		/// </java-name>
		[Obsolete ("deprecated")]
		[global::Android.Runtime.Register ("setDefaultRequestProperty", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSetDefaultRequestProperty_Ljava_lang_String_Ljava_lang_String_Handler:Com.Google.Android.Exoplayer2.Upstream.IHttpDataSourceFactoryInvoker, SecurePlayerLib")]
		void SetDefaultRequestProperty (string p0, string p1);

	}

}
