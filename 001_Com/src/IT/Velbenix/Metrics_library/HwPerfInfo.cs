/*
 * Gives managed code static queries of a Java class that return booleans, 64-bit numbers, floats,
 * strings and a list of Java Float objects. Java getters appear as static read-only properties and
 * other queries as static methods, and each one forwards through the shared _members table by
 * method name and JNI descriptor. Nothing is cached here, so every property read or call crosses
 * into Java again. Returned objects are converted with ownership of the local reference taken
 * over, and the one method with an object argument passes a Context handle, or zero for null.
 */
using System;
using System.Collections.Generic;
using Java.Interop;
using Android.Runtime;

namespace IT.Velbenix.Metrics_library {

	// Metadata.xml XPath class reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='HwPerfInfo']"
	[global::Android.Runtime.RegisterAttribute ("it/velbenix/metrics_library/HwPerfInfo", DoNotGenerateAcw=true)]
	public class HwPerfInfo : global::Java.Lang.Object {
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

		protected HwPerfInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("it/velbenix/metrics_library/HwPerfInfo", typeof (HwPerfInfo));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='HwPerfInfo']/constructor[@name='HwPerfInfo' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe HwPerfInfo () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A set Handle means a Java object is already bound, so the Java constructor is
			// skipped and no second instance is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='HwPerfInfo']/method[@name='externalMemoryAvailable' and count(parameter)=0]"
		[Register ("externalMemoryAvailable", "()Z", "")]
		public static unsafe bool ExternalMemoryAvailable ()
		{
			try {
				// The Java boolean maps straight to a bool, so no reference needs releasing and
				// the finally block is empty.
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("externalMemoryAvailable.()Z", null);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='HwPerfInfo']/method[@name='formatSize' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("formatSize", "(J)Ljava/lang/String;", "")]
		public static unsafe string FormatSize (long size)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// size travels by value as a Java long, which matches the J in the descriptor, so
				// there is no reference to release.
				__args [0] = new JniArgumentValue (size);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("formatSize.(J)Ljava/lang/String;", __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// The external size getters return the Java string directly, whereas the internal size has
		/// both a long form and a separate string form.
		/// </summary>
		public static unsafe string AvailableExternalMemorySize {
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='HwPerfInfo']/method[@name='getAvailableExternalMemorySize' and count(parameter)=0]"
			[Register ("getAvailableExternalMemorySize", "()Ljava/lang/String;", "GetGetAvailableExternalMemorySizeHandler")]
			get {
				try {
					// Each read of this property calls the Java getter again, so two reads can
					// return different text.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("getAvailableExternalMemorySize.()Ljava/lang/String;", null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Returns the raw 64-bit value of the Java getter, and a long like this can be passed to
		/// FormatSize, whose parameter has the same type.
		/// </summary>
		public static unsafe long AvailableInternalMemorySize {
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='HwPerfInfo']/method[@name='getAvailableInternalMemorySize' and count(parameter)=0]"
			[Register ("getAvailableInternalMemorySize", "()J", "GetGetAvailableInternalMemorySizeHandler")]
			get {
				try {
					var __rm = _members.StaticMethods.InvokeInt64Method ("getAvailableInternalMemorySize.()J", null);
					return __rm;
				} finally {
				}
			}
		}

		public static unsafe string AvailableInternalMemorySizeString {
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='HwPerfInfo']/method[@name='getAvailableInternalMemorySizeString' and count(parameter)=0]"
			[Register ("getAvailableInternalMemorySizeString", "()Ljava/lang/String;", "GetGetAvailableInternalMemorySizeStringHandler")]
			get {
				// getAvailableInternalMemorySizeString is its own Java method, so this string is
				// not built from AvailableInternalMemorySize on the managed side.
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod ("getAvailableInternalMemorySizeString.()Ljava/lang/String;", null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// CPUInfo calls the Java getter getCPUInfo, while ReadCPUinfo below calls a separate Java
		/// method, readCPUinfo, so the two may give different results.
		/// </summary>
		public static unsafe string CPUInfo {
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='HwPerfInfo']/method[@name='getCPUInfo' and count(parameter)=0]"
			[Register ("getCPUInfo", "()Ljava/lang/String;", "GetGetCPUInfoHandler")]
			get {
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod ("getCPUInfo.()Ljava/lang/String;", null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='HwPerfInfo']/method[@name='getFreeMemory' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("getFreeMemory", "(Landroid/content/Context;)J", "")]
		public static unsafe long GetFreeMemory (global::Android.Content.Context c)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Context becomes IntPtr.Zero, so the Java method receives null, and any
				// other Context is passed by its existing handle without a new reference.
				__args [0] = new JniArgumentValue ((c == null) ? IntPtr.Zero : ((global::Java.Lang.Object) c).Handle);
				// The J descriptor returns a Java long, and InvokeInt64Method hands it back
				// unchanged as a managed long.
				var __rm = _members.StaticMethods.InvokeInt64Method ("getFreeMemory.(Landroid/content/Context;)J", __args);
				return __rm;
			} finally {
			}
		}

		public static unsafe string TotalExternalMemorySize {
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='HwPerfInfo']/method[@name='getTotalExternalMemorySize' and count(parameter)=0]"
			[Register ("getTotalExternalMemorySize", "()Ljava/lang/String;", "GetGetTotalExternalMemorySizeHandler")]
			get {
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod ("getTotalExternalMemorySize.()Ljava/lang/String;", null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// The matching string form comes from the separate TotalInternalMemorySizeString property,
		/// which calls its own Java method.
		/// </summary>
		public static unsafe long TotalInternalMemorySize {
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='HwPerfInfo']/method[@name='getTotalInternalMemorySize' and count(parameter)=0]"
			[Register ("getTotalInternalMemorySize", "()J", "GetGetTotalInternalMemorySizeHandler")]
			get {
				try {
					var __rm = _members.StaticMethods.InvokeInt64Method ("getTotalInternalMemorySize.()J", null);
					return __rm;
				} finally {
				}
			}
		}

		public static unsafe string TotalInternalMemorySizeString {
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='HwPerfInfo']/method[@name='getTotalInternalMemorySizeString' and count(parameter)=0]"
			[Register ("getTotalInternalMemorySizeString", "()Ljava/lang/String;", "GetGetTotalInternalMemorySizeStringHandler")]
			get {
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod ("getTotalInternalMemorySizeString.()Ljava/lang/String;", null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='HwPerfInfo']/method[@name='readCPUUsage' and count(parameter)=0]"
		[Register ("readCPUUsage", "()F", "")]
		public static unsafe float ReadCPUUsage ()
		{
			try {
				// The F descriptor returns a Java float, which maps directly to a managed float
				// with no reference to release.
				var __rm = _members.StaticMethods.InvokeSingleMethod ("readCPUUsage.()F", null);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='HwPerfInfo']/method[@name='readCPUinfo' and count(parameter)=0]"
		[Register ("readCPUinfo", "()Ljava/lang/String;", "")]
		public static unsafe string ReadCPUinfo ()
		{
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod ("readCPUinfo.()Ljava/lang/String;", null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='HwPerfInfo']/method[@name='readMultipleCPUUsage' and count(parameter)=0]"
		[Register ("readMultipleCPUUsage", "()Ljava/util/ArrayList;", "")]
		public static unsafe global::System.Collections.Generic.IList<global::Java.Lang.Float> ReadMultipleCPUUsage ()
		{
			try {
				// The descriptor names java.util.ArrayList as the return type, and the key must
				// keep that exact type or the lookup fails.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("readMultipleCPUUsage.()Ljava/util/ArrayList;", null);
				// FromJniHandle takes over the local reference and returns the list as an IList of
				// Java.Lang.Float, so elements are Java objects and not float values.
				return global::Android.Runtime.JavaList<global::Java.Lang.Float>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
