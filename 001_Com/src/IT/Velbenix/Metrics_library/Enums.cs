/*
 * Gives managed code access to a Java enum nested in a Java holder class through JNI. Each
 * LevelEnum constant getter reads the matching static field of the Java enum by name and type
 * descriptor and wraps the returned reference, while ValueOf and Values forward to the enum's own
 * static methods. The nested type and the outer type each keep one static JniPeerMembers table for
 * their Java class. The class_ref, ThresholdClass and ThresholdType members read from that table,
 * so every lookup made from a type targets that type's own Java class.
 */
using System;
using Java.Interop;
using Android.Runtime;

namespace IT.Velbenix.Metrics_library {
	// Metadata.xml XPath class reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Enums']"
	[global::Android.Runtime.RegisterAttribute ("it/velbenix/metrics_library/Enums", DoNotGenerateAcw=true)]
	public class Enums : global::Java.Lang.Object {

		// Metadata.xml XPath class reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Enums$LevelEnum']"
		[global::Android.Runtime.RegisterAttribute ("it/velbenix/metrics_library/Enums$LevelEnum", DoNotGenerateAcw=true)]
		public sealed class LevelEnum : global::Java.Lang.Enum {


			// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Enums$LevelEnum']/field[@name='ERROR']"
			[Register ("ERROR")]
			public static IT.Velbenix.Metrics_library.Enums.LevelEnum Error {
				get {
					// The key joins the Java field name and its JNI type descriptor with a dot,
					// and nothing is cached here, so every read of Error crosses into Java again
					// and wraps the reference with ownership of the local reference taken over.
					return global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.Enums.LevelEnum> (_members.StaticFields.GetObjectValue ("ERROR.Lit/velbenix/metrics_library/Enums$LevelEnum;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Enums$LevelEnum']/field[@name='INFO']"
			[Register ("INFO")]
			public static IT.Velbenix.Metrics_library.Enums.LevelEnum Info {
				get {
					return global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.Enums.LevelEnum> (_members.StaticFields.GetObjectValue ("INFO.Lit/velbenix/metrics_library/Enums$LevelEnum;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Enums$LevelEnum']/field[@name='USER_ERROR']"
			[Register ("USER_ERROR")]
			public static IT.Velbenix.Metrics_library.Enums.LevelEnum UserError {
				get {
					// The descriptor after the field name must name the enum type itself, because
					// JNI matches static fields by both name and type, and a mismatch makes the
					// lookup fail at run time.
					return global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.Enums.LevelEnum> (_members.StaticFields.GetObjectValue ("USER_ERROR.Lit/velbenix/metrics_library/Enums$LevelEnum;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Enums$LevelEnum']/field[@name='WARNING']"
			[Register ("WARNING")]
			public static IT.Velbenix.Metrics_library.Enums.LevelEnum Warning {
				get {
					return global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.Enums.LevelEnum> (_members.StaticFields.GetObjectValue ("WARNING.Lit/velbenix/metrics_library/Enums$LevelEnum;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Both threshold members return this nested type's own Java class and managed type
			/// from _members, so the base object treats LevelEnum, and not the holder or
			/// Java.Lang.Enum, as this level of the hierarchy.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// The constructor is internal, so managed code cannot build new enum values and only
			/// gets instances from the static getters, ValueOf or Values.
			/// </summary>
			internal LevelEnum (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// The dollar sign is the JNI form of a nested Java class name, and every static field
			/// and method lookup in LevelEnum goes through this table.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("it/velbenix/metrics_library/Enums$LevelEnum", typeof (LevelEnum));

			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Enums$LevelEnum']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lit/velbenix/metrics_library/Enums$LevelEnum;", "")]
			public static unsafe IT.Velbenix.Metrics_library.Enums.LevelEnum ValueOf (string name)
			{
				// The name becomes a new Java string local reference, and the finally block
				// releases it whether or not the call throws.
				var native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// The Java valueOf method decides what an unknown name produces, and its
					// result is wrapped with ownership of the local reference taken over.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lit/velbenix/metrics_library/Enums$LevelEnum;", __args);
					return global::Java.Lang.Object.GetObject<IT.Velbenix.Metrics_library.Enums.LevelEnum> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Enums$LevelEnum']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lit/velbenix/metrics_library/Enums$LevelEnum;", "")]
			public static unsafe IT.Velbenix.Metrics_library.Enums.LevelEnum[] Values ()
			{
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lit/velbenix/metrics_library/Enums$LevelEnum;", null);
					// GetArray turns the returned Java array into a managed array of LevelEnum
					// wrappers and takes over the local reference to the Java array.
					return (IT.Velbenix.Metrics_library.Enums.LevelEnum[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (IT.Velbenix.Metrics_library.Enums.LevelEnum));
				} finally {
				}
			}
		}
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

		/// <summary>
		/// Outer holder class. Its members are wired the same way as LevelEnum, but against
		/// it/velbenix/metrics_library/Enums.
		/// </summary>
		protected Enums (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("it/velbenix/metrics_library/Enums", typeof (Enums));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Enums']/constructor[@name='Enums' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe Enums () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A set Handle means a Java object is already bound to this wrapper, so the Java
			// constructor is skipped and no second Java instance is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Creation runs in two steps around SetHandle, so the new Java object is bound to
				// this wrapper before FinishCreateInstance completes it, and passing
				// this.GetType() lets a managed subclass be created as its own Java type.
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

	}
}
