/*
 * Binds the Java shuffle order interface, which exposes the first index, last index and length as
 * read-only properties and maps an index to its next or previous one. The three clone methods each
 * return an IShuffleOrder, so a caller wanting the changed order must keep the returned object.
 */
using System;

using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Source {
	[global::Android.Runtime.RegisterAttribute ("com/google/android/exoplayer2/source/ShuffleOrder", "", "Com.Google.Android.Exoplayer2.Source.IShuffleOrderInvoker")]
	public interface IShuffleOrder : global::Android.Runtime.IJavaObject, IDisposable {

		/// <summary>
		/// getFirstIndex, getLastIndex and getLength are Java getters, so the binding turns them
		/// into get-only properties with the Register attribute on each accessor.
		/// </summary>
		int FirstIndex {
			[global::Android.Runtime.Register ("getFirstIndex", "()I", "GetGetFirstIndexHandler:Com.Google.Android.Exoplayer2.Source.IShuffleOrderInvoker, SecurePlayerLib")]
			get;
		}

		int LastIndex {
			[global::Android.Runtime.Register ("getLastIndex", "()I", "GetGetLastIndexHandler:Com.Google.Android.Exoplayer2.Source.IShuffleOrderInvoker, SecurePlayerLib")]
			get;
		}

		int Length {
			[global::Android.Runtime.Register ("getLength", "()I", "GetGetLengthHandler:Com.Google.Android.Exoplayer2.Source.IShuffleOrderInvoker, SecurePlayerLib")]
			get;
		}

		[global::Android.Runtime.Register ("cloneAndClear", "()Lcom/google/android/exoplayer2/source/ShuffleOrder;", "GetCloneAndClearHandler:Com.Google.Android.Exoplayer2.Source.IShuffleOrderInvoker, SecurePlayerLib")]
		IShuffleOrder CloneAndClear ();

		/// <summary>
		/// Takes two ints, p0 and p1, per "(II)", and returns a shuffle order.
		/// </summary>
		[global::Android.Runtime.Register ("cloneAndInsert", "(II)Lcom/google/android/exoplayer2/source/ShuffleOrder;", "GetCloneAndInsert_IIHandler:Com.Google.Android.Exoplayer2.Source.IShuffleOrderInvoker, SecurePlayerLib")]
		IShuffleOrder CloneAndInsert (int p0, int p1);

		[global::Android.Runtime.Register ("cloneAndRemove", "(I)Lcom/google/android/exoplayer2/source/ShuffleOrder;", "GetCloneAndRemove_IHandler:Com.Google.Android.Exoplayer2.Source.IShuffleOrderInvoker, SecurePlayerLib")]
		IShuffleOrder CloneAndRemove (int p0);

		/// <summary>
		/// Maps the index p0 to another int; GetPreviousIndex below has the same "(I)I" shape.
		/// </summary>
		[global::Android.Runtime.Register ("getNextIndex", "(I)I", "GetGetNextIndex_IHandler:Com.Google.Android.Exoplayer2.Source.IShuffleOrderInvoker, SecurePlayerLib")]
		int GetNextIndex (int p0);

		[global::Android.Runtime.Register ("getPreviousIndex", "(I)I", "GetGetPreviousIndex_IHandler:Com.Google.Android.Exoplayer2.Source.IShuffleOrderInvoker, SecurePlayerLib")]
		int GetPreviousIndex (int p0);

	}
}
