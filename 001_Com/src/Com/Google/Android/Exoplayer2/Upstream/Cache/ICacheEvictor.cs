using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Upstream.Cache {
	
	/// <java-name>
	/// com/google/android/exoplayer2/upstream/cache/CacheEvictor
	/// </java-name>
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/upstream/cache/CacheEvictor", "", "Com.Google.Android.Exoplayer2.Upstream.Cache.ICacheEvictorInvoker")]
	public interface ICacheEvictor : Com.Google.Android.Exoplayer2.Upstream.Cache.ICacheListener, IJavaObject, IDisposable {
		
		/// <summary>
		/// <para>Should be called after the cache has been initialized. This should be the first method called by the cache object.</para>
		/// </summary>
		/// <java-name>
		/// onCacheInitialized
		/// </java-name>
		[global::Android.Runtime.Register ("onCacheInitialized", "()V", "GetOnCacheInitializedHandler:Com.Google.Android.Exoplayer2.Upstream.Cache.ICacheEvictorInvoker, SecurePlayerLib")]
		void OnCacheInitialized ();

		/// <java-name>
		/// onStartFile
		/// </java-name>
		[global::Android.Runtime.Register ("onStartFile", "(Lcom/google/android/exoplayer2/upstream/cache/Cache;Ljava/lang/String;JJ)V", "GetOnStartFile_Lcom_google_android_exoplayer2_upstream_cache_Cache_Ljava_lang_String_JJHandler:Com.Google.Android.Exoplayer2.Upstream.Cache.ICacheEvictorInvoker, SecurePlayerLib")]
		void OnStartFile (Com.Google.Android.Exoplayer2.Upstream.Cache.ICache p0, string p1, long p2, long p3);
	}
	
	/// <summary>
	/// <para>Listener for changes to a <see cref="T:Com.Google.Android.Exoplayer2.Upstream.Cache.ICache" />
	/// .</para>
	/// </summary><java-name>
	/// com/google/android/exoplayer2/upstream/cache/Cache$Listener
	/// </java-name>
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/upstream/cache/Cache$Listener", "", "Com.Google.Android.Exoplayer2.Upstream.Cache.ICacheListenerInvoker")]
	public interface ICacheListener : IJavaObject, IDisposable {
		
		/// <summary>
		/// <para>Called when a cache span is added.</para>
		/// </summary>
		/// <java-name>
		/// onSpanAdded
		/// </java-name>
		[global::Android.Runtime.Register ("onSpanAdded", "(Lcom/google/android/exoplayer2/upstream/cache/Cache;Lcom/google/android/exoplayer2/upstream/cache/CacheSpan;)V", "GetOnSpanAdded_Lcom_google_android_exoplayer2_upstream_cache_Cache_Lcom_google_android_exoplayer2_upstream_cache_CacheSpan_Handler:Com.Google.Android.Exoplayer2.Upstream.Cache.ICacheListenerInvoker, SecurePlayerLib")]
		void OnSpanAdded (Com.Google.Android.Exoplayer2.Upstream.Cache.ICache p0, CacheSpan p1);

		/// <summary>
		/// <para>Called when a cache span is removed.</para>
		/// </summary>
		/// <java-name>
		/// onSpanRemoved
		/// </java-name>
		[global::Android.Runtime.Register ("onSpanRemoved", "(Lcom/google/android/exoplayer2/upstream/cache/Cache;Lcom/google/android/exoplayer2/upstream/cache/CacheSpan;)V", "GetOnSpanRemoved_Lcom_google_android_exoplayer2_upstream_cache_Cache_Lcom_google_android_exoplayer2_upstream_cache_CacheSpan_Handler:Com.Google.Android.Exoplayer2.Upstream.Cache.ICacheListenerInvoker, SecurePlayerLib")]
		void OnSpanRemoved (Com.Google.Android.Exoplayer2.Upstream.Cache.ICache p0, CacheSpan p1);

		/// <summary>
		/// <para>Called when an existing cache span is accessed, causing it to be replaced.</para>
		/// </summary>
		/// <java-name>
		/// onSpanTouched
		/// </java-name>
		[global::Android.Runtime.Register ("onSpanTouched", "(Lcom/google/android/exoplayer2/upstream/cache/Cache;Lcom/google/android/exoplayer2/upstream/cache/CacheSpan;Lcom/google/android/exoplayer2/upstream/cache/CacheSpan;)V", "GetOnSpanTouched_Lcom_google_android_exoplayer2_upstream_cache_Cache_Lcom_google_android_exoplayer2_upstream_cache_CacheSpan_Lcom_google_android_exoplayer2_upstream_cache_CacheSpan_Handler:Com.Google.Android.Exoplayer2.Upstream.Cache.ICacheListenerInvoker, SecurePlayerLib")]
		void OnSpanTouched (Com.Google.Android.Exoplayer2.Upstream.Cache.ICache p0, CacheSpan p1, CacheSpan p2);

	}
	
}
