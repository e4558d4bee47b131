/*
 * Exposes a Java metrics-report object to C# as a thin managed peer: every property and method
 * forwards through JNI to the Java method of the same name, and no value is kept on the managed
 * side. All calls go through the shared _members table, keyed by the Java class name, which
 * resolves method IDs from "name.signature" strings. For each member, a lazily built cb_* delegate
 * and its n_* callback let Java reach a managed subclass that overrides the member, so an override
 * is seen from both Java and C#. A Java instance must exist before any member is used: the
 * parameterless constructor creates one, or the runtime wraps an existing one through the
 * protected constructor.
 */
using System;
using Android.Runtime;

namespace IT.Velbenix.Secure_player_lib.Metrics_kit.Repo {

	/// <summary>
	/// Binds this type to the Java class by its JNI name; DoNotGenerateAcw stops the build from
	/// emitting a Java wrapper class for it, because the Java class already exists and is only
	/// wrapped here.
	/// </summary>
	[global::Android.Runtime.Register ("it/velbenix/secure_player_lib/metrics_kit/repo/ReportParam", DoNotGenerateAcw=true)]
	public class ReportParam : global::Java.Lang.Object {

		/// <summary>
		/// One table per type, shared by every member below; it looks up the Java class once and
		/// resolves each "name.signature" key to a method ID, so the strings passed to
		/// InvokeVirtual* calls must match the Java declarations exactly.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("it/velbenix/secure_player_lib/metrics_kit/repo/ReportParam", typeof (ReportParam));

		/// <summary>
		/// Raw JNI class handle taken from _members; the reference stays owned by _members, so
		/// callers must not delete it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the runtime the same shared table that the members below use, so base-class
		/// dispatch and these wrappers resolve against the same Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base class which Java class and managed type
		/// this binding stands for; when an instance's runtime type differs (a managed subclass),
		/// the InvokeVirtual* calls below are made non-virtually against this class, so an override
		/// that calls base does not loop back into itself through Java.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type paired with ThresholdClass; an instance whose GetType() equals it is
		/// dispatched virtually, any subclass non-virtually.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; transfer says whether the
		/// wrapper takes over the given reference or leaves it with the caller, as DoNotTransfer
		/// does in the n_* callbacks.
		/// </summary>
		protected ReportParam (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='ReportParam']/constructor[@name='ReportParam' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ReportParam () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passed IntPtr.Zero, so a non-zero Handle here means the runtime
			// already attached a Java object, as happens when the instance was created from the
			// Java side; creating a second one would leave this peer pointing at the wrong object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// StartCreateInstance builds the Java object for GetType(), so a managed subclass
				// gets its own Java counterpart rather than a plain ReportParam; "()V" selects the
				// no-argument Java constructor.
				global::Java.Interop.JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// Takes over the returned local reference; the runtime keeps its own lasting
				// reference, so the Java object lives as long as this peer and the local slot is
				// not leaked.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				// Must follow SetHandle: for a subclass, StartCreateInstance only allocated the
				// object and this call runs the Java constructor on it; for ReportParam itself the
				// object is already fully built.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached callback delegate; null until GetGetAudioBitrateHandler first runs, then the same
		/// instance is returned on every later request.
		/// </summary>
		static Delegate cb_getAudioBitrate;
#pragma warning disable 0169
		static Delegate GetGetAudioBitrateHandler ()
		{
			if (cb_getAudioBitrate == null)
				cb_getAudioBitrate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetAudioBitrate);
			return cb_getAudioBitrate;
		}

		/// <summary>
		/// Runs when Java calls getAudioBitrate on an object whose managed type overrides
		/// AudioBitrate: GetObject finds the managed peer for native__this without taking over the
		/// reference, which JNI still owns, and the virtual property then runs the override.
		/// </summary>
		static long n_GetAudioBitrate (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AudioBitrate;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only from C#: getAudioBitrate has signature "()J", a 64-bit long, and no setter is
		/// bound for it.
		/// </summary>
		public virtual unsafe long AudioBitrate {
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='ReportParam']/method[@name='getAudioBitrate' and count(parameter)=0]"
			[Register ("getAudioBitrate", "()J", "GetGetAudioBitrateHandler")]
			get {
				try {
					// Zero-length stackalloc because the getter takes no arguments; the key
					// "getAudioBitrate.()J" is the Java name, a dot, and the JNI signature, and
					// _members resolves the method ID from it.
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
					var __rm = _members.InstanceMethods.InvokeVirtualInt64Method ("getAudioBitrate.()J", this, __args);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Holds the wrapper for the getCheckLicenseDelay callback; the setter has its own field,
		/// cb_setCheckLicenseDelay_J, because Java may override either accessor.
		/// </summary>
		static Delegate cb_getCheckLicenseDelay;
#pragma warning disable 0169
		static Delegate GetGetCheckLicenseDelayHandler ()
		{
			if (cb_getCheckLicenseDelay == null)
				cb_getCheckLicenseDelay = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetCheckLicenseDelay);
			return cb_getCheckLicenseDelay;
		}

		/// <summary>
		/// Java-to-managed path for getCheckLicenseDelay; reading CheckLicenseDelay here goes
		/// through the virtual property, so a subclass override supplies the value.
		/// </summary>
		static long n_GetCheckLicenseDelay (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CheckLicenseDelay;
		}

		/// <summary>
		/// The _J suffix mirrors the single long parameter in "(J)V" and keeps this field distinct
		/// from the getter's.
		/// </summary>
		static Delegate cb_setCheckLicenseDelay_J;
		static Delegate GetSetCheckLicenseDelay_JHandler ()
		{
			if (cb_setCheckLicenseDelay_J == null)
				cb_setCheckLicenseDelay_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetCheckLicenseDelay_J);
			return cb_setCheckLicenseDelay_J;
		}

		/// <summary>
		/// The long arrives by value, so beyond locating the peer no reference needs releasing; the
		/// assignment runs the (possibly overridden) setter.
		/// </summary>
		static void n_SetCheckLicenseDelay_J (IntPtr jnienv, IntPtr native__this, long checkLicenseDelay)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CheckLicenseDelay = checkLicenseDelay;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-write: get calls getCheckLicenseDelay "()J" and set calls setCheckLicenseDelay
		/// "(J)V"; each access is a separate JNI call, so what a read returns after a write depends
		/// entirely on the Java methods.
		/// </summary>
		public virtual unsafe long CheckLicenseDelay {
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='ReportParam']/method[@name='getCheckLicenseDelay' and count(parameter)=0]"
			[Register ("getCheckLicenseDelay", "()J", "GetGetCheckLicenseDelayHandler")]
			get {
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
					var __rm = _members.InstanceMethods.InvokeVirtualInt64Method ("getCheckLicenseDelay.()J", this, __args);
					return __rm;
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='ReportParam']/method[@name='setCheckLicenseDelay']"
			[Register ("setCheckLicenseDelay", "(J)V", "GetSetCheckLicenseDelay_JHandler")]
			set {
				try {
					// One argument slot; value goes in as a jlong, so setting 1500 passes 1500L to
					// setCheckLicenseDelay.
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new global::Java.Interop.JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setCheckLicenseDelay.(J)V", this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getDownloadManifestDelay callback; it starts null and is filled
		/// on first use by GetGetDownloadManifestDelayHandler.
		/// </summary>
		static Delegate cb_getDownloadManifestDelay;
#pragma warning disable 0169
		static Delegate GetGetDownloadManifestDelayHandler ()
		{
			if (cb_getDownloadManifestDelay == null)
				cb_getDownloadManifestDelay = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetDownloadManifestDelay);
			return cb_getDownloadManifestDelay;
		}

		/// <summary>
		/// Called from Java only for overriding subclasses; the result is the managed
		/// DownloadManifestDelay, returned as a jlong.
		/// </summary>
		static long n_GetDownloadManifestDelay (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DownloadManifestDelay;
		}

		/// <summary>
		/// Separate cache for the setter callback, filled by GetSetDownloadManifestDelay_JHandler.
		/// </summary>
		static Delegate cb_setDownloadManifestDelay_J;
		static Delegate GetSetDownloadManifestDelay_JHandler ()
		{
			if (cb_setDownloadManifestDelay_J == null)
				cb_setDownloadManifestDelay_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetDownloadManifestDelay_J);
			return cb_setDownloadManifestDelay_J;
		}

		/// <summary>
		/// Forwards a Java-side setDownloadManifestDelay call to the managed setter, so a C#
		/// override also sees writes made from Java.
		/// </summary>
		static void n_SetDownloadManifestDelay_J (IntPtr jnienv, IntPtr native__this, long downloadManifestDelay)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DownloadManifestDelay = downloadManifestDelay;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-write 64-bit value mapped to getDownloadManifestDelay "()J" and
		/// setDownloadManifestDelay "(J)V".
		/// </summary>
		public virtual unsafe long DownloadManifestDelay {
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='ReportParam']/method[@name='getDownloadManifestDelay' and count(parameter)=0]"
			[Register ("getDownloadManifestDelay", "()J", "GetGetDownloadManifestDelayHandler")]
			get {
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
					var __rm = _members.InstanceMethods.InvokeVirtualInt64Method ("getDownloadManifestDelay.()J", this, __args);
					return __rm;
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='ReportParam']/method[@name='setDownloadManifestDelay']"
			[Register ("setDownloadManifestDelay", "(J)V", "GetSetDownloadManifestDelay_JHandler")]
			set {
				try {
					// A single jlong argument; the key's "(J)V" must agree with this one-slot
					// array, or the call would pass the wrong argument layout.
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new global::Java.Interop.JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setDownloadManifestDelay.(J)V", this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback cache for getDurationWatched; only a getter is bound, so there is no setter
		/// field for this value.
		/// </summary>
		static Delegate cb_getDurationWatched;
#pragma warning disable 0169
		static Delegate GetGetDurationWatchedHandler ()
		{
			if (cb_getDurationWatched == null)
				cb_getDurationWatched = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetDurationWatched);
			return cb_getDurationWatched;
		}

		/// <summary>
		/// Managed peer lookup, then the virtual DurationWatched getter; Java receives its 64-bit
		/// result.
		/// </summary>
		static long n_GetDurationWatched (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DurationWatched;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only long from getDurationWatched "()J"; the value can be read from C# but not set.
		/// </summary>
		public virtual unsafe long DurationWatched {
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='ReportParam']/method[@name='getDurationWatched' and count(parameter)=0]"
			[Register ("getDurationWatched", "()J", "GetGetDurationWatchedHandler")]
			get {
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
					var __rm = _members.InstanceMethods.InvokeVirtualInt64Method ("getDurationWatched.()J", this, __args);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback cache for getLimitBitrate; its setter counterpart is cb_setLimitBitrate_J
		/// below.
		/// </summary>
		static Delegate cb_getLimitBitrate;
#pragma warning disable 0169
		static Delegate GetGetLimitBitrateHandler ()
		{
			if (cb_getLimitBitrate == null)
				cb_getLimitBitrate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetLimitBitrate);
			return cb_getLimitBitrate;
		}

		static long n_GetLimitBitrate (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.LimitBitrate;
		}

		/// <summary>
		/// Setter callback cache; the delegate type Action&lt;IntPtr, IntPtr, long&gt; must match
		/// the n_SetLimitBitrate_J parameter list exactly.
		/// </summary>
		static Delegate cb_setLimitBitrate_J;
		static Delegate GetSetLimitBitrate_JHandler ()
		{
			if (cb_setLimitBitrate_J == null)
				cb_setLimitBitrate_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetLimitBitrate_J);
			return cb_setLimitBitrate_J;
		}

		/// <summary>
		/// The Java argument arrives as bitrate and is assigned through the managed LimitBitrate
		/// setter.
		/// </summary>
		static void n_SetLimitBitrate_J (IntPtr jnienv, IntPtr native__this, long bitrate)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.LimitBitrate = bitrate;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-write long, a 64-bit "J" in both directions; note that BitrateChange below takes an
		/// int, so the two must not be confused when passing values.
		/// </summary>
		public virtual unsafe long LimitBitrate {
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='ReportParam']/method[@name='getLimitBitrate' and count(parameter)=0]"
			[Register ("getLimitBitrate", "()J", "GetGetLimitBitrateHandler")]
			get {
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
					var __rm = _members.InstanceMethods.InvokeVirtualInt64Method ("getLimitBitrate.()J", this, __args);
					return __rm;
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='ReportParam']/method[@name='setLimitBitrate']"
			[Register ("setLimitBitrate", "(J)V", "GetSetLimitBitrate_JHandler")]
			set {
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					// The long overload of JniArgumentValue is chosen because value is long,
					// matching "(J)V"; for example 800000 is passed as 800000L.
					__args [0] = new global::Java.Interop.JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setLimitBitrate.(J)V", this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback cache for getNumChange, the first of the int-valued members, so its delegate
		/// type returns int rather than long.
		/// </summary>
		static Delegate cb_getNumChange;
#pragma warning disable 0169
		static Delegate GetGetNumChangeHandler ()
		{
			if (cb_getNumChange == null)
				cb_getNumChange = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetNumChange);
			return cb_getNumChange;
		}

		/// <summary>
		/// Returns a 32-bit jint, matching the "()I" signature registered on NumChange.
		/// </summary>
		static int n_GetNumChange (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.NumChange;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only 32-bit value; the getter uses InvokeVirtualInt32Method because the signature
		/// ends in I, not J.
		/// </summary>
		public virtual unsafe int NumChange {
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='ReportParam']/method[@name='getNumChange' and count(parameter)=0]"
			[Register ("getNumChange", "()I", "GetGetNumChangeHandler")]
			get {
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
					// "getNumChange.()I" must use the Int32 invoker; using the Int64 one would
					// mismatch the Java return type.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getNumChange.()I", this, __args);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback cache for getNumOsc, also int-valued and read-only.
		/// </summary>
		static Delegate cb_getNumOsc;
#pragma warning disable 0169
		static Delegate GetGetNumOscHandler ()
		{
			if (cb_getNumOsc == null)
				cb_getNumOsc = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetNumOsc);
			return cb_getNumOsc;
		}

		/// <summary>
		/// Peer lookup, then the virtual NumOsc getter, so a managed override answers Java calls.
		/// </summary>
		static int n_GetNumOsc (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.NumOsc;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only int from getNumOsc "()I"; no setter is bound.
		/// </summary>
		public virtual unsafe int NumOsc {
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='ReportParam']/method[@name='getNumOsc' and count(parameter)=0]"
			[Register ("getNumOsc", "()I", "GetGetNumOscHandler")]
			get {
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getNumOsc.()I", this, __args);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback cache for getNumRebuff.
		/// </summary>
		static Delegate cb_getNumRebuff;
#pragma warning disable 0169
		static Delegate GetGetNumRebuffHandler ()
		{
			if (cb_getNumRebuff == null)
				cb_getNumRebuff = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetNumRebuff);
			return cb_getNumRebuff;
		}

		/// <summary>
		/// Returns the managed NumRebuff to Java as a jint.
		/// </summary>
		static int n_GetNumRebuff (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.NumRebuff;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only int from getNumRebuff "()I"; it can only be read from C#.
		/// </summary>
		public virtual unsafe int NumRebuff {
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='ReportParam']/method[@name='getNumRebuff' and count(parameter)=0]"
			[Register ("getNumRebuff", "()I", "GetGetNumRebuffHandler")]
			get {
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getNumRebuff.()I", this, __args);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback cache for getRebuffDuration, a long-valued getter.
		/// </summary>
		static Delegate cb_getRebuffDuration;
#pragma warning disable 0169
		static Delegate GetGetRebuffDurationHandler ()
		{
			if (cb_getRebuffDuration == null)
				cb_getRebuffDuration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetRebuffDuration);
			return cb_getRebuffDuration;
		}

		/// <summary>
		/// Peer lookup, then the virtual RebuffDuration getter; the result crosses back as a jlong.
		/// </summary>
		static long n_GetRebuffDuration (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RebuffDuration;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only long from getRebuffDuration "()J", unlike NumRebuff beside it, which is a
		/// 32-bit int.
		/// </summary>
		public virtual unsafe long RebuffDuration {
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='ReportParam']/method[@name='getRebuffDuration' and count(parameter)=0]"
			[Register ("getRebuffDuration", "()J", "GetGetRebuffDurationHandler")]
			get {
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
					var __rm = _members.InstanceMethods.InvokeVirtualInt64Method ("getRebuffDuration.()J", this, __args);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback cache for getSetupTime; this is the only read-write property that is
		/// int-valued.
		/// </summary>
		static Delegate cb_getSetupTime;
#pragma warning disable 0169
		static Delegate GetGetSetupTimeHandler ()
		{
			if (cb_getSetupTime == null)
				cb_getSetupTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetSetupTime);
			return cb_getSetupTime;
		}

		static int n_GetSetupTime (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SetupTime;
		}

		/// <summary>
		/// Setter callback cache; the _I suffix reflects the int parameter of "(I)V".
		/// </summary>
		static Delegate cb_setSetupTime_I;
		static Delegate GetSetSetupTime_IHandler ()
		{
			if (cb_setSetupTime_I == null)
				cb_setSetupTime_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetSetupTime_I);
			return cb_setSetupTime_I;
		}

		/// <summary>
		/// The incoming jint is assigned through the managed SetupTime setter, so an override also
		/// sees values set from Java.
		/// </summary>
		static void n_SetSetupTime_I (IntPtr jnienv, IntPtr native__this, int setupTime)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetupTime = setupTime;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-write int: getSetupTime "()I" and setSetupTime "(I)V"; values outside the int range
		/// cannot be stored, unlike the long-valued delays.
		/// </summary>
		public virtual unsafe int SetupTime {
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='ReportParam']/method[@name='getSetupTime' and count(parameter)=0]"
			[Register ("getSetupTime", "()I", "GetGetSetupTimeHandler")]
			get {
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getSetupTime.()I", this, __args);
					return __rm;
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='ReportParam']/method[@name='setSetupTime']"
			[Register ("setSetupTime", "(I)V", "GetSetSetupTime_IHandler")]
			set {
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					// value is an int here, so the jint overload is used, which is what "(I)V"
					// expects.
					__args [0] = new global::Java.Interop.JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setSetupTime.(I)V", this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback cache for getStartupPrebuffering; the setter has its own cache below.
		/// </summary>
		static Delegate cb_getStartupPrebuffering;
#pragma warning disable 0169
		static Delegate GetGetStartupPrebufferingHandler ()
		{
			if (cb_getStartupPrebuffering == null)
				cb_getStartupPrebuffering = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetStartupPrebuffering);
			return cb_getStartupPrebuffering;
		}

		/// <summary>
		/// Returns the managed StartupPrebuffering to Java as a jlong.
		/// </summary>
		static long n_GetStartupPrebuffering (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.StartupPrebuffering;
		}

		/// <summary>
		/// Setter callback cache for setStartupPrebuffering, built on first request.
		/// </summary>
		static Delegate cb_setStartupPrebuffering_J;
		static Delegate GetSetStartupPrebuffering_JHandler ()
		{
			if (cb_setStartupPrebuffering_J == null)
				cb_setStartupPrebuffering_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetStartupPrebuffering_J);
			return cb_setStartupPrebuffering_J;
		}

		/// <summary>
		/// Forwards a Java-side write of startupPrebuffering to the managed setter.
		/// </summary>
		static void n_SetStartupPrebuffering_J (IntPtr jnienv, IntPtr native__this, long startupPrebuffering)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartupPrebuffering = startupPrebuffering;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-write long mapped to getStartupPrebuffering "()J" and setStartupPrebuffering
		/// "(J)V"; it is a separate Java method from SetStartPrebufferingTime below.
		/// </summary>
		public virtual unsafe long StartupPrebuffering {
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='ReportParam']/method[@name='getStartupPrebuffering' and count(parameter)=0]"
			[Register ("getStartupPrebuffering", "()J", "GetGetStartupPrebufferingHandler")]
			get {
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
					var __rm = _members.InstanceMethods.InvokeVirtualInt64Method ("getStartupPrebuffering.()J", this, __args);
					return __rm;
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='ReportParam']/method[@name='setStartupPrebuffering']"
			[Register ("setStartupPrebuffering", "(J)V", "GetSetStartupPrebuffering_JHandler")]
			set {
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					// One jlong argument, matching "(J)V".
					__args [0] = new global::Java.Interop.JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setStartupPrebuffering.(J)V", this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback cache for getVideoBitrate.
		/// </summary>
		static Delegate cb_getVideoBitrate;
#pragma warning disable 0169
		static Delegate GetGetVideoBitrateHandler ()
		{
			if (cb_getVideoBitrate == null)
				cb_getVideoBitrate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetVideoBitrate);
			return cb_getVideoBitrate;
		}

		/// <summary>
		/// Peer lookup, then the virtual VideoBitrate getter, returned as a jlong.
		/// </summary>
		static long n_GetVideoBitrate (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.VideoBitrate;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only long from getVideoBitrate "()J"; no setter is bound, just as for AudioBitrate.
		/// </summary>
		public virtual unsafe long VideoBitrate {
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='ReportParam']/method[@name='getVideoBitrate' and count(parameter)=0]"
			[Register ("getVideoBitrate", "()J", "GetGetVideoBitrateHandler")]
			get {
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
					var __rm = _members.InstanceMethods.InvokeVirtualInt64Method ("getVideoBitrate.()J", this, __args);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback cache for addAudioStats; the _JJ suffix reflects its two long parameters.
		/// </summary>
		static Delegate cb_addAudioStats_JJ;
#pragma warning disable 0169
		static Delegate GetAddAudioStats_JJHandler ()
		{
			if (cb_addAudioStats_JJ == null)
				cb_addAudioStats_JJ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long, long>) n_AddAudioStats_JJ);
			return cb_addAudioStats_JJ;
		}

		/// <summary>
		/// Both longs arrive in Java's parameter order and are passed on unchanged to the managed
		/// AddAudioStats.
		/// </summary>
		static void n_AddAudioStats_JJ (IntPtr jnienv, IntPtr native__this, long byteDownloaded, long downloadedMSec)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.AddAudioStats (byteDownloaded, downloadedMSec);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='ReportParam']/method[@name='addAudioStats']"
		[Register ("addAudioStats", "(JJ)V", "GetAddAudioStats_JJHandler")]
		public virtual unsafe void AddAudioStats (long byteDownloaded, long downloadedMSec)
		{
			try {
				// Two argument slots; order matters: slot 0 is byteDownloaded and slot 1 is
				// downloadedMSec, matching "(JJ)V". Swapping them would still compile but would
				// pass the values to the wrong Java parameters.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (byteDownloaded);
				__args [1] = new global::Java.Interop.JniArgumentValue (downloadedMSec);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("addAudioStats.(JJ)V", this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback cache for addRebuffEvent, which takes one long.
		/// </summary>
		static Delegate cb_addRebuffEvent_J;
#pragma warning disable 0169
		static Delegate GetAddRebuffEvent_JHandler ()
		{
			if (cb_addRebuffEvent_J == null)
				cb_addRebuffEvent_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_AddRebuffEvent_J);
			return cb_addRebuffEvent_J;
		}

		/// <summary>
		/// Passes the Java duration straight to the managed AddRebuffEvent, so an override receives
		/// it.
		/// </summary>
		static void n_AddRebuffEvent_J (IntPtr jnienv, IntPtr native__this, long duration)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.AddRebuffEvent (duration);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='ReportParam']/method[@name='addRebuffEvent']"
		[Register ("addRebuffEvent", "(J)V", "GetAddRebuffEvent_JHandler")]
		public virtual unsafe void AddRebuffEvent (long duration)
		{
			try {
				// One jlong slot for duration, matching "(J)V"; what the Java method does with it
				// is not visible from this wrapper.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (duration);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("addRebuffEvent.(J)V", this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback cache for addVideoStats, with the same two-long shape as addAudioStats.
		/// </summary>
		static Delegate cb_addVideoStats_JJ;
#pragma warning disable 0169
		static Delegate GetAddVideoStats_JJHandler ()
		{
			if (cb_addVideoStats_JJ == null)
				cb_addVideoStats_JJ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long, long>) n_AddVideoStats_JJ);
			return cb_addVideoStats_JJ;
		}

		/// <summary>
		/// Forwards both longs in order to the managed AddVideoStats.
		/// </summary>
		static void n_AddVideoStats_JJ (IntPtr jnienv, IntPtr native__this, long byteDownloaded, long downloadedMSec)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.AddVideoStats (byteDownloaded, downloadedMSec);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='ReportParam']/method[@name='addVideoStats']"
		[Register ("addVideoStats", "(JJ)V", "GetAddVideoStats_JJHandler")]
		public virtual unsafe void AddVideoStats (long byteDownloaded, long downloadedMSec)
		{
			try {
				// Slot 0 is byteDownloaded and slot 1 is downloadedMSec, the same order as
				// AddAudioStats; both must follow the Java parameter order of "(JJ)V".
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (byteDownloaded);
				__args [1] = new global::Java.Interop.JniArgumentValue (downloadedMSec);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("addVideoStats.(JJ)V", this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback cache for bitrateChange; _I marks its int parameter.
		/// </summary>
		static Delegate cb_bitrateChange_I;
#pragma warning disable 0169
		static Delegate GetBitrateChange_IHandler ()
		{
			if (cb_bitrateChange_I == null)
				cb_bitrateChange_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_BitrateChange_I);
			return cb_bitrateChange_I;
		}

		/// <summary>
		/// The new bitrate arrives as a jint and is passed to the managed BitrateChange.
		/// </summary>
		static void n_BitrateChange_I (IntPtr jnienv, IntPtr native__this, int newBitrate)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.BitrateChange (newBitrate);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='ReportParam']/method[@name='bitrateChange']"
		[Register ("bitrateChange", "(I)V", "GetBitrateChange_IHandler")]
		public virtual unsafe void BitrateChange (int newBitrate)
		{
			try {
				// The argument is an int, as "(I)V" requires; a long value must be narrowed by the
				// caller before passing it here.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (newBitrate);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("bitrateChange.(I)V", this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback cache for setDownloadStartTime; the long suffix encodes the java.lang.String
		/// parameter type.
		/// </summary>
		static Delegate cb_setDownloadStartTime_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetDownloadStartTime_Ljava_lang_String_Handler ()
		{
			if (cb_setDownloadStartTime_Ljava_lang_String_ == null)
				cb_setDownloadStartTime_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDownloadStartTime_Ljava_lang_String_);
			return cb_setDownloadStartTime_Ljava_lang_String_;
		}

		/// <summary>
		/// Called from Java with a string reference that JNI owns, so it is read without taking
		/// ownership.
		/// </summary>
		static void n_SetDownloadStartTime_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_downloadStartTime)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString with DoNotTransfer copies the Java string into a .NET string and leaves
			// the reference for JNI to release.
			string downloadStartTime = Android.Runtime.JNIEnv.GetString (native_downloadStartTime, JniHandleOwnership.DoNotTransfer);
			__this.SetDownloadStartTime (downloadStartTime);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='ReportParam']/method[@name='setDownloadStartTime']"
		[Register ("setDownloadStartTime", "(Ljava/lang/String;)V", "GetSetDownloadStartTime_Ljava_lang_String_Handler")]
		public virtual unsafe void SetDownloadStartTime (string downloadStartTime)
		{
			// NewString makes a Java string and a local reference to it for the call; the finally
			// block below releases it.
			IntPtr native_downloadStartTime = JNIEnv.NewString (downloadStartTime);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// The argument slot holds the string's reference, matching the Ljava/lang/String;
				// parameter in the signature.
				__args [0] = new global::Java.Interop.JniArgumentValue (native_downloadStartTime);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setDownloadStartTime.(Ljava/lang/String;)V", this, __args);
			} finally {
				// Runs even if the Java call throws; without it each call would leave a local
				// reference behind, and the JNI local reference table is limited, so repeated
				// calls on one thread could exhaust it.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_downloadStartTime);
			}
		}

		/// <summary>
		/// Callback cache for setStartPrebufferingTime.
		/// </summary>
		static Delegate cb_setStartPrebufferingTime_J;
#pragma warning disable 0169
		static Delegate GetSetStartPrebufferingTime_JHandler ()
		{
			if (cb_setStartPrebufferingTime_J == null)
				cb_setStartPrebufferingTime_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetStartPrebufferingTime_J);
			return cb_setStartPrebufferingTime_J;
		}

		/// <summary>
		/// Forwards the Java long to the managed SetStartPrebufferingTime.
		/// </summary>
		static void n_SetStartPrebufferingTime_J (IntPtr jnienv, IntPtr native__this, long startPrebufferingTime)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetStartPrebufferingTime (startPrebufferingTime);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='ReportParam']/method[@name='setStartPrebufferingTime']"
		[Register ("setStartPrebufferingTime", "(J)V", "GetSetStartPrebufferingTime_JHandler")]
		public virtual unsafe void SetStartPrebufferingTime (long startPrebufferingTime)
		{
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// One jlong slot, matching "(J)V".
				__args [0] = new global::Java.Interop.JniArgumentValue (startPrebufferingTime);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setStartPrebufferingTime.(J)V", this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback cache for setStopPrebufferingTime.
		/// </summary>
		static Delegate cb_setStopPrebufferingTime_J;
#pragma warning disable 0169
		static Delegate GetSetStopPrebufferingTime_JHandler ()
		{
			if (cb_setStopPrebufferingTime_J == null)
				cb_setStopPrebufferingTime_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetStopPrebufferingTime_J);
			return cb_setStopPrebufferingTime_J;
		}

		/// <summary>
		/// Forwards the Java long to the managed SetStopPrebufferingTime, so an override sees calls
		/// made from Java.
		/// </summary>
		static void n_SetStopPrebufferingTime_J (IntPtr jnienv, IntPtr native__this, long stopPrebufferingTime)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetStopPrebufferingTime (stopPrebufferingTime);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='ReportParam']/method[@name='setStopPrebufferingTime']"
		[Register ("setStopPrebufferingTime", "(J)V", "GetSetStopPrebufferingTime_JHandler")]
		public virtual unsafe void SetStopPrebufferingTime (long stopPrebufferingTime)
		{
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// One jlong slot, matching "(J)V"; this calls a separate Java method from
				// setStartPrebufferingTime.
				__args [0] = new global::Java.Interop.JniArgumentValue (stopPrebufferingTime);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setStopPrebufferingTime.(J)V", this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback cache for start; the delegate type has no value parameters beyond the JNI
		/// environment and this.
		/// </summary>
		static Delegate cb_start;
#pragma warning disable 0169
		static Delegate GetStartHandler ()
		{
			if (cb_start == null)
				cb_start = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Start);
			return cb_start;
		}

		/// <summary>
		/// Peer lookup, then the virtual Start, so a subclass override runs when Java calls start.
		/// </summary>
		static void n_Start (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Start ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='ReportParam']/method[@name='start']"
		[Register ("start", "()V", "GetStartHandler")]
		public virtual unsafe void Start ()
		{
			try {
				// No arguments, so an empty stackalloc; "start.()V" names the Java method with no
				// parameters and no return value.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				_members.InstanceMethods.InvokeVirtualVoidMethod ("start.()V", this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback cache for stop, shaped like the start callback.
		/// </summary>
		static Delegate cb_stop;
#pragma warning disable 0169
		static Delegate GetStopHandler ()
		{
			if (cb_stop == null)
				cb_stop = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Stop);
			return cb_stop;
		}

		/// <summary>
		/// Peer lookup, then the virtual Stop.
		/// </summary>
		static void n_Stop (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Stop ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='ReportParam']/method[@name='stop']"
		[Register ("stop", "()V", "GetStopHandler")]
		public virtual unsafe void Stop ()
		{
			try {
				// Empty argument array and the "stop.()V" key; the result is void, so nothing is
				// returned.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				_members.InstanceMethods.InvokeVirtualVoidMethod ("stop.()V", this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback cache for updateValue.
		/// </summary>
		static Delegate cb_updateValue;
#pragma warning disable 0169
		static Delegate GetUpdateValueHandler ()
		{
			if (cb_updateValue == null)
				cb_updateValue = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_UpdateValue);
			return cb_updateValue;
		}

		/// <summary>
		/// Peer lookup, then the virtual UpdateValue, so a managed override receives calls made
		/// from Java.
		/// </summary>
		static void n_UpdateValue (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Secure_player_lib.Metrics_kit.Repo.ReportParam> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.UpdateValue ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.metrics_kit.repo']/class[@name='ReportParam']/method[@name='updateValue']"
		[Register ("updateValue", "()V", "GetUpdateValueHandler")]
		public virtual unsafe void UpdateValue ()
		{
			try {
				// No arguments; "updateValue.()V" is resolved by _members like every other key in
				// this type.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				_members.InstanceMethods.InvokeVirtualVoidMethod ("updateValue.()V", this, __args);
			} finally {
			}
		}
	}
}
