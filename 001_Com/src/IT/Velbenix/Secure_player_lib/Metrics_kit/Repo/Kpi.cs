/*
 * Exposes a Java Kpi object to C#: it is built from a ReportParam wrapper and then offers six
 * read-only numeric values plus an XML rendering, each fetched by a JNI call on every access with
 * nothing cached on the managed side. Each getter pairs a JNI signature with the invoke helper
 * whose return type matches it: "F" goes through InvokeVirtualSingleMethod to a float, "J" through
 * the Int64 helper to a long, and "I" through the Int32 helper to an int. The n_ methods and their
 * cached delegates let Java reach managed overrides of these getters.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace IT.Velbenix.Secure_player_lib.Metrics_kit.Repo
{
	// Metadata.xml XPath class reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='Kpi']"
	[global::Android.Runtime.RegisterAttribute ("it/velbenix/secure_player_lib/metrics_kit/repo/Kpi", DoNotGenerateAcw=true)]
	public class Kpi : global::Java.Lang.Object {
		// Metadata.xml XPath constructor reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='Kpi']/constructor[@name='Kpi' and count(parameter)=1 and parameter[1][@type='it.velbenix.secure_player_lib.metrics_kit.repo.ReportParam']]"
		[Register (".ctor", "(Lit/velbenix/secure_player_lib/metrics_kit/repo/ReportParam;)V", "")]
		public unsafe Kpi (global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam param)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java peer is already attached, construction stops here and no new Java object
			// is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null param is sent as IntPtr.Zero, so the Java constructor receives null.
				// Otherwise the wrapper's existing handle is passed, and because param still owns
				// that reference nothing is released afterwards.
				__args [0] = new JniArgumentValue ((param == null) ? IntPtr.Zero : ((global::Java.Lang.Object) param).Handle);
				// The key names the JNI constructor signature taking one ReportParam; the same
				// argument block goes to both StartCreateInstance and FinishCreateInstance so both
				// steps see the same value.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lit/velbenix/secure_player_lib/metrics_kit/repo/ReportParam;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lit/velbenix/secure_player_lib/metrics_kit/repo/ReportParam;)V", this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Starts out null; GetGetAsqosHandler fills it on first use, and every later Java call
		/// reuses the same delegate.
		/// </summary>
		static Delegate cb_getAsqos;
		#pragma warning disable 0169
		static Delegate GetGetAsqosHandler ()
		{
			if (cb_getAsqos == null)
				cb_getAsqos = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetAsqos);
			return cb_getAsqos;
		}

		/// <summary>
		/// A primitive float needs no reference handling, so the managed property value is returned
		/// to Java as it is.
		/// </summary>
		static float n_GetAsqos (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.Kpi __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.Kpi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Asqos;
		}
		#pragma warning restore 0169

		public virtual unsafe float Asqos {
			[Register ("getAsqos", "()F", "GetGetAsqosHandler")]
			get {
				try {
					// No arguments are passed, so the argument pointer is null. The "()F" part of
					// the key means no parameters and a Java float result, which is why the
					// Single-returning helper is used.
					return _members.InstanceMethods.InvokeVirtualSingleMethod ("getAsqos.()F", this, null);
				} finally {
				}
			}
		}

		static Delegate cb_getAsqosRel;
		#pragma warning disable 0169
		static Delegate GetGetAsqosRelHandler ()
		{
			if (cb_getAsqosRel == null)
				cb_getAsqosRel = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetAsqosRel);
			return cb_getAsqosRel;
		}

		static float n_GetAsqosRel (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.Kpi __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.Kpi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AsqosRel;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Same pattern as Asqos, with its own key, "getAsqosRel.()F", and its own cached delegate.
		/// </summary>
		public virtual unsafe float AsqosRel {
			[Register ("getAsqosRel", "()F", "GetGetAsqosRelHandler")]
			get {
				try {
					return _members.InstanceMethods.InvokeVirtualSingleMethod ("getAsqosRel.()F", this, null);
				} finally {
				}
			}
		}

		static Delegate cb_getBitrateRatio;
		#pragma warning disable 0169
		static Delegate GetGetBitrateRatioHandler ()
		{
			if (cb_getBitrateRatio == null)
				cb_getBitrateRatio = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetBitrateRatio);
			return cb_getBitrateRatio;
		}

		static float n_GetBitrateRatio (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.Kpi __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.Kpi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.BitrateRatio;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Like the other float getters, each read crosses JNI again, so a loop that reads it
		/// repeatedly makes repeated Java calls.
		/// </summary>
		public virtual unsafe float BitrateRatio {
			[Register ("getBitrateRatio", "()F", "GetGetBitrateRatioHandler")]
			get {
				try {
					return _members.InstanceMethods.InvokeVirtualSingleMethod ("getBitrateRatio.()F", this, null);
				} finally {
				}
			}
		}

		static Delegate cb_getBitrateRatioRel;
		#pragma warning disable 0169
		static Delegate GetGetBitrateRatioRelHandler ()
		{
			if (cb_getBitrateRatioRel == null)
				cb_getBitrateRatioRel = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetBitrateRatioRel);
			return cb_getBitrateRatioRel;
		}

		static float n_GetBitrateRatioRel (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.Kpi __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.Kpi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.BitrateRatioRel;
		}
		#pragma warning restore 0169

		public virtual unsafe float BitrateRatioRel {
			[Register ("getBitrateRatioRel", "()F", "GetGetBitrateRatioRelHandler")]
			get {
				try {
					return _members.InstanceMethods.InvokeVirtualSingleMethod ("getBitrateRatioRel.()F", this, null);
				} finally {
				}
			}
		}

		static Delegate cb_getPrebuffTime;
		#pragma warning disable 0169
		static Delegate GetGetPrebuffTimeHandler ()
		{
			if (cb_getPrebuffTime == null)
				cb_getPrebuffTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetPrebuffTime);
			return cb_getPrebuffTime;
		}

		static long n_GetPrebuffTime (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.Kpi __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.Kpi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.PrebuffTime;
		}
		#pragma warning restore 0169

		public virtual unsafe long PrebuffTime {
			[Register ("getPrebuffTime", "()J", "GetGetPrebuffTimeHandler")]
			get {
				try {
					// "J" is the JNI code for a Java long, so the Int64 helper is used and the
					// value arrives as a C# long with no conversion.
					return _members.InstanceMethods.InvokeVirtualInt64Method ("getPrebuffTime.()J", this, null);
				} finally {
				}
			}
		}

		static Delegate cb_getSetupTime;
		#pragma warning disable 0169
		static Delegate GetGetSetupTimeHandler ()
		{
			if (cb_getSetupTime == null)
				cb_getSetupTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetSetupTime);
			return cb_getSetupTime;
		}

		/// <summary>
		/// Returns the managed SetupTime to Java as an int; an override of the property in a
		/// managed subclass is what Java sees here.
		/// </summary>
		static int n_GetSetupTime (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.Kpi __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.Kpi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SetupTime;
		}
		#pragma warning restore 0169

		public virtual unsafe int SetupTime {
			[Register ("getSetupTime", "()I", "GetGetSetupTimeHandler")]
			get {
				try {
					// For the key "getSetupTime.()I", the empty parentheses mean no arguments and
					// "I" means a Java int, so InvokeVirtualInt32Method returns it directly as a
					// C# int.
					return _members.InstanceMethods.InvokeVirtualInt32Method ("getSetupTime.()I", this, null);
				} finally {
				}
			}
		}

		static Delegate cb_toXml;
		#pragma warning disable 0169
		static Delegate GetToXmlHandler ()
		{
			if (cb_toXml == null)
				cb_toXml = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToXml);
			return cb_toXml;
		}

		static IntPtr n_ToXml (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.Kpi __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.Kpi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The string from the managed ToXml is turned into a new local reference, which Java
			// receives as the method's return value.
			return JNIEnv.NewString (__this.ToXml ());
		}
		#pragma warning restore 0169

		[Register ("toXml", "()Ljava/lang/String;", "GetToXmlHandler")]
		public virtual unsafe string ToXml ()
		{
			try {
				// A string result is an object reference, so the Object helper returns a local
				// reference that GetString then copies and releases.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("toXml.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// This is keyed by the JNI class path and the managed type; every method key above is
		/// looked up through it, and class_ref reads its class handle.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("it/velbenix/secure_player_lib/metrics_kit/repo/Kpi", typeof (Kpi));

		/// <summary>
		/// The runtime calls this when a Java Kpi already exists and only needs a managed wrapper.
		/// </summary>
		protected Kpi (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
