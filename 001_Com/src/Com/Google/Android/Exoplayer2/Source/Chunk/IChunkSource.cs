/*
 * Binds the Java chunk source interface, through which chunk loading picks the next chunk, sizes
 * its queue, adjusts seek positions and reacts to finished or failed loads. Each call goes through
 * the invoker type named in the Register connectors. GetNextChunk returns nothing and instead
 * fills the ChunkHolder it is given, while OnChunkLoadError hands a bool back to its caller.
 */
using System;
using System.Collections.Generic;

using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Source.Chunk {
	[global::Android.Runtime.RegisterAttribute ("com/google/android/exoplayer2/source/chunk/ChunkSource", "", "Com.Google.Android.Exoplayer2.Source.Chunk.IChunkSourceInvoker")]
	public interface IChunkSource : global::Android.Runtime.IJavaObject, IDisposable {
		/// <summary>
		/// "J" is a Java long, so both the position passed in and the adjusted position returned
		/// are 64-bit values held in C# long.
		/// </summary>
		[global::Android.Runtime.Register ("getAdjustedSeekPositionUs", "(JLcom/google/android/exoplayer2/SeekParameters;)J", "GetGetAdjustedSeekPositionUs_JLcom_google_android_exoplayer2_SeekParameters_Handler:Com.Google.Android.Exoplayer2.Source.Chunk.IChunkSourceInvoker, SecurePlayerLib")]
		long GetAdjustedSeekPositionUs (long p0, SeekParameters p1);

		/// <summary>
		/// The signature ends in "V", so nothing is returned and the result has to go into p3, the
		/// ChunkHolder; p0 is a MediaChunk and p1 and p2 are longs.
		/// </summary>
		[global::Android.Runtime.Register ("getNextChunk", "(Lcom/google/android/exoplayer2/source/chunk/MediaChunk;JJLcom/google/android/exoplayer2/source/chunk/ChunkHolder;)V", "GetGetNextChunk_Lcom_google_android_exoplayer2_source_chunk_MediaChunk_JJLcom_google_android_exoplayer2_source_chunk_ChunkHolder_Handler:Com.Google.Android.Exoplayer2.Source.Chunk.IChunkSourceInvoker, SecurePlayerLib")]
		void GetNextChunk (MediaChunk p0, long p1, long p2, ChunkHolder p3);

		/// <summary>
		/// The Java List parameter surfaces as IList&lt;MediaChunk&gt;, next to a long position,
		/// and the int return is the preferred queue size.
		/// </summary>
		[global::Android.Runtime.Register ("getPreferredQueueSize", "(JLjava/util/List;)I", "GetGetPreferredQueueSize_JLjava_util_List_Handler:Com.Google.Android.Exoplayer2.Source.Chunk.IChunkSourceInvoker, SecurePlayerLib")]
		int GetPreferredQueueSize (long p0, IList<MediaChunk> p1);

		[global::Android.Runtime.Register ("maybeThrowError", "()V", "GetMaybeThrowErrorHandler:Com.Google.Android.Exoplayer2.Source.Chunk.IChunkSourceInvoker, SecurePlayerLib")]
		void MaybeThrowError ();

		[global::Android.Runtime.Register ("onChunkLoadCompleted", "(Lcom/google/android/exoplayer2/source/chunk/Chunk;)V", "GetOnChunkLoadCompleted_Lcom_google_android_exoplayer2_source_chunk_Chunk_Handler:Com.Google.Android.Exoplayer2.Source.Chunk.IChunkSourceInvoker, SecurePlayerLib")]
		void OnChunkLoadCompleted (Chunk p0);

		/// <summary>
		/// "Z" appears twice here: p1 is a boolean argument and the method also returns a boolean,
		/// seen in C# as bool.
		/// </summary>
		[global::Android.Runtime.Register ("onChunkLoadError", "(Lcom/google/android/exoplayer2/source/chunk/Chunk;ZLjava/lang/Exception;)Z", "GetOnChunkLoadError_Lcom_google_android_exoplayer2_source_chunk_Chunk_ZLjava_lang_Exception_Handler:Com.Google.Android.Exoplayer2.Source.Chunk.IChunkSourceInvoker, SecurePlayerLib")]
		bool OnChunkLoadError (Chunk p0, bool p1, Java.Lang.Exception p2);

	}
}
