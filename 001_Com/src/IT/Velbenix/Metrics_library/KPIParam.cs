using System;
using Android.Runtime;
using Java.Interop;

namespace IT.Velbenix.Metrics_library {

	// Metadata.xml XPath class reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='KPIParam']"
	[global::Android.Runtime.Register ("it/velbenix/metrics_library/KPIParam", DoNotGenerateAcw=true)]
	public class KPIParam : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='KPIParam']/field[@name='bitrateRatio']"
		[Register ("bitrateRatio")]
		public float BitrateRatio {
			// Reads the float field from the Java object behind this wrapper. The F in the id must
			// match the field's declared Java type, or the field lookup finds no such field.
			get {
				const string __id = "bitrateRatio.F";
				try {
					var __rm = _members.InstanceFields.GetSingleValue (__id, this);
					return __rm;
				} finally {
				}
			}
			// Writes straight into the Java field. Because value is a float, the float overload of
			// SetValue is used, which matches the F signature.
			set {
				const string __id = "bitrateRatio.F";
				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='KPIParam']/field[@name='bitrateRatioRel']"
		[Register ("bitrateRatioRel")]
		public float BitrateRatioRel {
			// Read the same way as BitrateRatio, from a separate Java float field with its own id.
			get {
				const string __id = "bitrateRatioRel.F";
				try {
					var __rm = _members.InstanceFields.GetSingleValue (__id, this);
					return __rm;
				} finally {
				}
			}
			set {
				const string __id = "bitrateRatioRel.F";
				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='KPIParam']/field[@name='mediaDuration']"
		[Register ("mediaDuration")]
		public long MediaDuration {
			// J is the JNI letter for a Java long, so GetInt64Value is used. Java long and C# long
			// are both 64-bit, so no range conversion happens.
			get {
				const string __id = "mediaDuration.J";
				try {
					var __rm = _members.InstanceFields.GetInt64Value (__id, this);
					return __rm;
				} finally {
				}
			}
			// Because value is a long, the 64-bit SetValue overload is chosen, keeping the write
			// consistent with the J id.
			set {
				const string __id = "mediaDuration.J";
				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='KPIParam']/field[@name='numChange']"
		[Register ("numChange")]
		public int NumChange {
			get {
				const string __id = "numChange.I";
				try {
					var __rm = _members.InstanceFields.GetInt32Value (__id, this);
					return __rm;
				} finally {
				}
			}
			set {
				const string __id = "numChange.I";
				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='KPIParam']/field[@name='numOsc']"
		[Register ("numOsc")]
		public int NumOsc {
			get {
				const string __id = "numOsc.I";
				try {
					var __rm = _members.InstanceFields.GetInt32Value (__id, this);
					return __rm;
				} finally {
				}
			}
			set {
				const string __id = "numOsc.I";
				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='KPIParam']/field[@name='numRebuff']"
		[Register ("numRebuff")]
		public int NumRebuff {
			get {
				const string __id = "numRebuff.I";
				try {
					var __rm = _members.InstanceFields.GetInt32Value (__id, this);
					return __rm;
				} finally {
				}
			}
			set {
				const string __id = "numRebuff.I";
				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='KPIParam']/field[@name='prebuffTime']"
		[Register ("prebuffTime")]
		public long PrebuffTime {
			// This and the two long properties after it follow the MediaDuration pattern: a J id
			// and 64-bit reads and writes.
			get {
				const string __id = "prebuffTime.J";
				try {
					var __rm = _members.InstanceFields.GetInt64Value (__id, this);
					return __rm;
				} finally {
				}
			}
			set {
				const string __id = "prebuffTime.J";
				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='KPIParam']/field[@name='rebuffDur']"
		[Register ("rebuffDur")]
		public long RebuffDur {
			get {
				const string __id = "rebuffDur.J";
				try {
					var __rm = _members.InstanceFields.GetInt64Value (__id, this);
					return __rm;
				} finally {
				}
			}
			set {
				const string __id = "rebuffDur.J";
				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='KPIParam']/field[@name='sessionDuration']"
		[Register ("sessionDuration")]
		public long SessionDuration {
			get {
				const string __id = "sessionDuration.J";
				try {
					var __rm = _members.InstanceFields.GetInt64Value (__id, this);
					return __rm;
				} finally {
				}
			}
			set {
				const string __id = "sessionDuration.J";
				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='KPIParam']/field[@name='setupTime']"
		[Register ("setupTime")]
		public long SetupTime {
			get {
				const string __id = "setupTime.J";
				try {
					var __rm = _members.InstanceFields.GetInt64Value (__id, this);
					return __rm;
				} finally {
				}
			}
			set {
				const string __id = "setupTime.J";
				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// JNI handle of the Java KPIParam class, resolved through _members. The new modifier hides
		/// the class_ref inherited from Java.Lang.Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Points the base class at this type's member table, so its field and method lookups use
		/// KPIParam rather than java.lang.Object.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report to the Java.Lang.Object base which Java class
		/// and managed type this binding maps to.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object. transfer says whether this wrapper takes over the given
		/// JNI reference or leaves it with the caller.
		/// </summary>
		protected KPIParam (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Static member table keyed by the JNI class name. Every property, the constructor and
		/// class_ref go through it.
		/// </summary>
		internal static readonly JniPeerMembers _members =  new XAPeerMembers ("it/velbenix/metrics_library/KPIParam", typeof (KPIParam));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='KPIParam']/constructor[@name='KPIParam' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe KPIParam ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java object is already attached to this wrapper, so
			// creating a second one is skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// StartCreateInstance obtains the Java object for the runtime type from GetType().
				// SetHandle binds it to this wrapper and takes over the local reference.
				// FinishCreateInstance then completes construction with the no-argument ()V
				// constructor. SetHandle has to come first, because the finishing step works on
				// this wrapper's reference.
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}
	}
}
