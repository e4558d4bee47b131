/*
 * Presents a Java allocator to C#: Allocate hands out an Allocation object, Release accepts
 * Allocation objects, Trim takes no arguments, and two int properties report sizes. Release is
 * overloaded, and both overloads register the Java name release. One has descriptor
 * (Lcom/google/android/exoplayer2/upstream/Allocation;)V for a single object, the other
 * ([Lcom/google/android/exoplayer2/upstream/Allocation;)V for an array, and C# overload resolution
 * picks between them from the argument type. Each interface instance stands for a Java object
 * reached through its invoker type.
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Upstream {

	// https://github.com/google/ExoPlayer/blob/release-v2/library/core/src/main/java/com/google/android/exoplayer2/upstream/Allocator.java
	[Register("com/google/android/exoplayer2/upstream/Allocator", "", "Com.Google.Android.Exoplayer2.Upstream.IAllocatorInvoker")]
	public interface IAllocator : IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='Allocator']/method[@name='allocate' and count(parameter)=0]"
		[Register ("allocate", "()Lcom/google/android/exoplayer2/upstream/Allocation;", "GetAllocateHandler:Com.Google.Android.Exoplayer2.Upstream.IAllocatorInvoker, SecurePlayerLib")]
		Com.Google.Android.Exoplayer2.Upstream.Allocation Allocate ();

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='Allocator']/method[@name='getIndividualAllocationLength' and count(parameter)=0]"
		int IndividualAllocationLength {
			// Descriptor ()I: no arguments and a Java int, so the length reported fits in 32 bits.
			// The Java getter becomes a C# property, with Register on its accessor.
			[Register ("getIndividualAllocationLength", "()I", "GetGetIndividualAllocationLengthHandler:Com.Google.Android.Exoplayer2.Upstream.IAllocatorInvoker, SecurePlayerLib")]
			get;
		}

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='Allocator']/method[@name='getTotalBytesAllocated' and count(parameter)=0]"
		int TotalBytesAllocated {
			// Also ()I, so this total is a 32-bit int as well, and a total above int.MaxValue
			// cannot be represented by this property's type.
			[Register ("getTotalBytesAllocated", "()I", "GetGetTotalBytesAllocatedHandler:Com.Google.Android.Exoplayer2.Upstream.IAllocatorInvoker, SecurePlayerLib")]
			get;
		}

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='Allocator']/method[@name='release' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.upstream.Allocation']]"
		[Register ("release", "(Lcom/google/android/exoplayer2/upstream/Allocation;)V", "GetRelease_Lcom_google_android_exoplayer2_upstream_Allocation_Handler:Com.Google.Android.Exoplayer2.Upstream.IAllocatorInvoker, SecurePlayerLib")]
		void Release (Com.Google.Android.Exoplayer2.Upstream.Allocation allocation);

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='Allocator']/method[@name='release' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.upstream.Allocation[]']]"
		[Register ("release", "([Lcom/google/android/exoplayer2/upstream/Allocation;)V", "GetRelease_arrayLcom_google_android_exoplayer2_upstream_Allocation_Handler:Com.Google.Android.Exoplayer2.Upstream.IAllocatorInvoker, SecurePlayerLib")]
		void Release (Com.Google.Android.Exoplayer2.Upstream.Allocation[] allocations);

		// Metadata.xml XPath method reference: path="/javadoc/package[@name='com.google.android.exoplayer2.upstream']/interface[@name='Allocator']/method[@name='trim' and count(parameter)=0]"
		[Register ("trim", "()V", "GetTrimHandler:Com.Google.Android.Exoplayer2.Upstream.IAllocatorInvoker, SecurePlayerLib")]
		void Trim ();
	}
}
