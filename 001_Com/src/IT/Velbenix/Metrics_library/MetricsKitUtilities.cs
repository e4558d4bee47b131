/*
 * Managed peer for the Java class it/velbenix/metrics_library/MetricsKitUtilities with two static
 * string helpers backed by Java. Timestamp calls getTimestamp with no arguments, and
 * FormatTimestamp passes a java.util.Date to formatTimestamp. Both invoke the Java static through
 * _members and convert the returned Java string to a C# string, taking ownership of its local
 * reference. The shown helpers are static and need no instance, though a public constructor is
 * also provided.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IT.Velbenix.Metrics_library {

	// Metadata.xml XPath class reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='MetricsKitUtilities']"
	[global::Android.Runtime.Register ("it/velbenix/metrics_library/MetricsKitUtilities", DoNotGenerateAcw=true)]
	public class MetricsKitUtilities : global::Java.Lang.Object {

		/// <summary>
		/// JNI handle of the Java MetricsKitUtilities class, resolved through _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Point the base class at this type's member table, Java class and managed type.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object without creating a new one.
		/// </summary>
		protected MetricsKitUtilities (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Static member table through which the constructor and both static helpers reach their
		/// Java members.
		/// </summary>
		internal static readonly JniPeerMembers _members =  new XAPeerMembers ("it/velbenix/metrics_library/MetricsKitUtilities", typeof (MetricsKitUtilities));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='MetricsKitUtilities']/constructor[@name='MetricsKitUtilities' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe MetricsKitUtilities ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A wrapper that already has a Java object attached skips creating another.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Same three-step creation as KPIParam: obtain the object, bind and own it, then
				// finish with the ()V constructor.
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='MetricsKitUtilities']/method[@name='getTimestamp' and count(parameter)=0]"
		public static unsafe string Timestamp {
			[Register ("getTimestamp", "()Ljava/lang/String;", "GetGetTimestampHandler")]
			get {
				try {
					// Static call with no arguments (null argument pointer). The Java string
					// result is converted, and its local reference is released through
					// TransferLocalRef. A null Java result gives a null C# string.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("getTimestamp.()Ljava/lang/String;", null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='MetricsKitUtilities']/method[@name='formatTimestamp' and count(parameter)=1 and parameter[1][@type='java.util.Date']]"
		[Register ("formatTimestamp", "(Ljava/util/Date;)Ljava/lang/String;", "")]
		public static unsafe string FormatTimestamp (global::Java.Util.Date date)
		{
			const string __id = "formatTimestamp.(Ljava/util/Date;)Ljava/lang/String;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null date is passed as a Java null. The shown code does not check what
				// formatTimestamp does with it.
				__args [0] = new JniArgumentValue ((date == null) ? IntPtr.Zero : ((global::Java.Lang.Object) date).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Converts the Java string to C# and releases the local reference, the same as in
				// Timestamp.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
