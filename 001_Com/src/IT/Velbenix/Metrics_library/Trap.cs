/*
 * Exposes the Java class it/velbenix/metrics_library/Trap to C# as an abstract peer type that also
 * implements IPacket. Every property and method forwards to the Java member of the same name
 * through the shared _members cache, turning managed arguments into JNI values: strings become
 * fresh local references that are deleted afterwards, wrapped objects are passed by handle, and
 * null is passed as a zero handle. Each virtual member also has a static n_ callback and a lazily
 * cached delegate, named in its Register attribute, so that a Java call on an instance of a
 * managed subclass comes back into C# and runs the override. Parameters differs from the rest: it
 * reads and writes a Java field directly instead of calling a method.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace IT.Velbenix.Metrics_library
{
	// Metadata.xml XPath class reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Trap']"
	[global::Android.Runtime.Register ("it/velbenix/metrics_library/Trap", DoNotGenerateAcw=true)]
	public abstract class Trap : global::Java.Lang.Object, global::IT.Velbenix.Metrics_library.IPacket {
		/// <summary>
		/// JNI class reference for the Java Trap class, taken from the peer type that _members
		/// resolved from the JNI name. ThresholdClass hands it to the base object.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Points the Java.Lang.Object base at this class's member cache, so lookups by name and
		/// signature resolve against the Trap class and not a base class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, lets the base object compare the instance's runtime type
		/// with Trap. A managed subclass that overrides a member and calls base then reaches the
		/// Java implementation instead of dispatching back into its own override.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Managed type that _members was built for. Instances whose GetType() differs from it are
		/// treated as managed subclasses.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Caches the JNI class, method IDs and field IDs, keyed by strings of the form
		/// "name.signature". Every member below depends on it, so each name and signature string
		/// must match the Java class exactly, or the lookup fails when the member is first used.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("it/velbenix/metrics_library/Trap", typeof (Trap));

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists. transfer states whether
		/// this peer takes over the given reference or leaves it with the caller.
		/// </summary>
		protected Trap (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Trap']/constructor[@name='Trap' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe Trap () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the Java object existed first and this managed peer is
			// being activated for it. Returning here avoids creating a second Java instance.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;


			// Construction is split into two steps. StartCreateInstance gets the runtime type, so
			// a managed subclass gets its own Java class. SetHandle binds this peer before
			// FinishCreateInstance runs the Java constructor, so virtual calls made during that
			// constructor can find the managed object.
			try {
				global::Java.Interop.JniObjectReference reference = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Trap']/constructor[@name='Trap' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='it.velbenix.metrics_library.Enums.LevelEnum']]"
		[Register (".ctor", "(JLit/velbenix/metrics_library/Enums$LevelEnum;)V", "")]
		[Obsolete ("deprecated")]
		public unsafe Trap (long rttInMsecs, global::IT.Velbenix.Metrics_library.Enums.LevelEnum level) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early return as the parameterless constructor, so activating a peer for an
			// existing Java object does not construct another one.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;


			// Two JNI argument slots are placed on the stack, in the order of the signature: the
			// long (J) first, then the LevelEnum object. A null level becomes a zero handle, which
			// Java receives as null.
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (rttInMsecs);
				__args [1] = new global::Java.Interop.JniArgumentValue ((level == null) ? IntPtr.Zero : ((global::Java.Lang.Object) level).Handle);
				// The same signature string is passed to both creation steps, so they select the
				// same Java constructor. The argument array is reused for the actual constructor
				// call.
				global::Java.Interop.JniObjectReference reference = _members.InstanceMethods.StartCreateInstance ("(JLit/velbenix/metrics_library/Enums$LevelEnum;)V", ((object) this).GetType (), __args);
				SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(JLit/velbenix/metrics_library/Enums$LevelEnum;)V", this, __args);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate for the hasPacketNumber callback. It stays null until the runtime first asks
		/// for the handler.
		/// </summary>
		static Delegate cb_hasPacketNumber;
#pragma warning restore 0169

		/// <summary>
		/// Connector named in the Register attribute on HasPacketNumber. The runtime calls it when
		/// it binds the Java native method, and the delegate is built once and then reused.
		/// JNINativeWrapper.CreateDelegate wraps n_HasPacketNumber so that managed exceptions are
		/// handled at the JNI boundary.
		/// </summary>
		static Delegate GetHasPacketNumberHandler ()
		{
			if (cb_hasPacketNumber == null)
				cb_hasPacketNumber = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasPacketNumber);
			return cb_hasPacketNumber;
		}

		/// <summary>
		/// Entry point when Java calls hasPacketNumber on an object whose class is a managed
		/// subclass. It looks up the existing managed peer without taking ownership of the caller's
		/// reference, then reads the virtual property so any override runs.
		/// </summary>
		static bool n_HasPacketNumber (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Metrics_library.Trap __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.Trap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.HasPacketNumber;
		}

		public virtual unsafe bool HasPacketNumber {
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Trap']/method[@name='hasPacketNumber' and count(parameter)=0]"
			[Register ("hasPacketNumber", "()Z", "GetHasPacketNumberHandler")]
			get {
				// Calls the Java method with no arguments (null argument pointer) and returns its
				// boolean unchanged.
				try {
					bool __result = _members.InstanceMethods.InvokeVirtualBooleanMethod ("hasPacketNumber.()Z", this, null);
					return __result;
				} finally {
				}
			}
		}

#pragma warning disable 0169
		static Delegate cb_getId;
#pragma warning restore 0169

		static Delegate GetGetIdHandler ()
		{
			// The getId delegate is created lazily on first request and cached in the static
			// field, like the other handlers.
			if (cb_getId == null)
				cb_getId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetId);
			return cb_getId;
		}

		/// <summary>
		/// Returns the override's UUID to Java as a new local reference. ToLocalJniHandle yields a
		/// zero handle for a null result, which Java sees as null.
		/// </summary>
		static IntPtr n_GetId (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Metrics_library.Trap __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.Trap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Id);
		}

		public virtual unsafe global::Java.Util.UUID Id {
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Trap']/method[@name='getId' and count(parameter)=0]"
			[Register ("getId", "()Ljava/util/UUID;", "GetGetIdHandler")]
			get {
				// TransferLocalRef passes the returned local reference to the UUID wrapper, so the
				// wrapper owns it from here and this code does not delete it.
				try {
					global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod ("getId.()Ljava/util/UUID;", this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

#pragma warning disable 0169
		static Delegate cb_getLevel;
#pragma warning restore 0169

		static Delegate GetGetLevelHandler ()
		{
			if (cb_getLevel == null)
				cb_getLevel = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLevel);
			return cb_getLevel;
		}

		/// <summary>
		/// The getLevel callback returns the override's LevelEnum peer to Java as a local
		/// reference, following the same pattern as getId.
		/// </summary>
		static IntPtr n_GetLevel (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Metrics_library.Trap __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.Trap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Level);
		}

#pragma warning disable 0169
		static Delegate cb_setLevel_Lit_velbenix_metrics_library_Enums_LevelEnum_;
#pragma warning restore 0169

		static Delegate GetSetLevel_Lit_velbenix_metrics_library_Enums_LevelEnum_Handler ()
		{
			// The setter has its own delegate and connector, because Java sees setLevel as a
			// separate method from getLevel.
			if (cb_setLevel_Lit_velbenix_metrics_library_Enums_LevelEnum_ == null)
				cb_setLevel_Lit_velbenix_metrics_library_Enums_LevelEnum_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetLevel_Lit_velbenix_metrics_library_Enums_LevelEnum_);
			return cb_setLevel_Lit_velbenix_metrics_library_Enums_LevelEnum_;
		}

		/// <summary>
		/// Converts the incoming Java LevelEnum handle to its managed peer, then assigns it through
		/// the Level property, so an overriding setter receives it.
		/// </summary>
		static void n_SetLevel_Lit_velbenix_metrics_library_Enums_LevelEnum_ (IntPtr jnienv, IntPtr native__this, IntPtr native_level)
		{
			global::IT.Velbenix.Metrics_library.Trap __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.Trap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::IT.Velbenix.Metrics_library.Enums.LevelEnum? level = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.Enums.LevelEnum> (native_level, JniHandleOwnership.DoNotTransfer)!;
			__this.Level = level;
		}

		/// <summary>
		/// The getter and setter map to two separate Java methods, getLevel and setLevel, each with
		/// its own Register attribute and handler.
		/// </summary>
		public virtual unsafe global::IT.Velbenix.Metrics_library.Enums.LevelEnum Level {
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Trap']/method[@name='getLevel' and count(parameter)=0]"
			[Register ("getLevel", "()Lit/velbenix/metrics_library/Enums$LevelEnum;", "GetGetLevelHandler")]
			get {
				try {
					// The result is wrapped as a LevelEnum peer, and that wrapper takes the local
					// reference.
					global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod ("getLevel.()Lit/velbenix/metrics_library/Enums$LevelEnum;", this, null);
					return global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.Enums.LevelEnum> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Trap']/method[@name='setLevel' and count(parameter)=1 and parameter[1][@type='it.velbenix.metrics_library.Enums.LevelEnum']]"
			[Register ("setLevel", "(Lit/velbenix/metrics_library/Enums$LevelEnum;)V", "GetSetLevel_Lit_velbenix_metrics_library_Enums_LevelEnum_Handler")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null value is sent as a zero handle, so Java's setLevel receives null
					// rather than the call failing here.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setLevel.(Lit/velbenix/metrics_library/Enums$LevelEnum;)V", this, __args);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		static Delegate cb_getName;
#pragma warning restore 0169

		static Delegate GetGetNameHandler ()
		{
			// Cached delegate for getName, built on the first request.
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetName);
			return cb_getName;
		}

		/// <summary>
		/// Converts the override's managed string into a new Java string. The returned local
		/// reference belongs to the Java caller.
		/// </summary>
		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Metrics_library.Trap __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.Trap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Name);
		}

		public virtual unsafe string Name {
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Trap']/method[@name='getName' and count(parameter)=0]"
			[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
			get {
				// GetString copies the Java string into a managed string. With TransferLocalRef it
				// also releases the returned reference.
				try {
					global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod ("getName.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

#pragma warning disable 0169
		static Delegate cb_getPacketNumber;
#pragma warning restore 0169

		static Delegate GetGetPacketNumberHandler ()
		{
			if (cb_getPacketNumber == null)
				cb_getPacketNumber = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetPacketNumber);
			return cb_getPacketNumber;
		}

		static int n_GetPacketNumber (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Metrics_library.Trap __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.Trap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.PacketNumber;
		}

#pragma warning disable 0169
		static Delegate cb_setPacketNumber_I;
#pragma warning restore 0169

		static Delegate GetSetPacketNumber_IHandler ()
		{
			if (cb_setPacketNumber_I == null)
				cb_setPacketNumber_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetPacketNumber_I);
			return cb_setPacketNumber_I;
		}

		/// <summary>
		/// The Java argument, named trapNumber here, is forwarded unchanged to the PacketNumber
		/// setter, so an override sees the same int.
		/// </summary>
		static void n_SetPacketNumber_I (IntPtr jnienv, IntPtr native__this, int trapNumber)
		{
			global::IT.Velbenix.Metrics_library.Trap __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.Trap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.PacketNumber = trapNumber;
		}

		public virtual unsafe int PacketNumber {
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Trap']/method[@name='getPacketNumber' and count(parameter)=0]"
			[Register ("getPacketNumber", "()I", "GetGetPacketNumberHandler")]
			get {
				// Reads the packet number through a virtual int call. The value passes straight
				// through with no conversion.
				try {
					int __result = _members.InstanceMethods.InvokeVirtualInt32Method ("getPacketNumber.()I", this, null);
					return __result;
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Trap']/method[@name='setPacketNumber' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setPacketNumber", "(I)V", "GetSetPacketNumber_IHandler")]
			set {
				try {
					// A single int argument slot for setPacketNumber(I)V. The value is passed as
					// is, with no range check on this side.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setPacketNumber.(I)V", this, __args);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		static Delegate cb_getRtt;
#pragma warning restore 0169

		static Delegate GetGetRttHandler ()
		{
			// The Func returns long, matching the J return of getRtt.
			if (cb_getRtt == null)
				cb_getRtt = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetRtt);
			return cb_getRtt;
		}

		static long n_GetRtt (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Metrics_library.Trap __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.Trap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Rtt;
		}

		public virtual unsafe long Rtt {
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Trap']/method[@name='getRtt' and count(parameter)=0]"
			[Register ("getRtt", "()J", "GetGetRttHandler")]
			get {
				// The 64-bit result of getRtt is returned directly. No unit conversion happens in
				// this wrapper.
				try {
					long __result = _members.InstanceMethods.InvokeVirtualInt64Method ("getRtt.()J", this, null);
					return __result;
				} finally {
				}
			}
		}

#pragma warning disable 0169
		static Delegate cb_getTrapId;
#pragma warning restore 0169

		static Delegate GetGetTrapIdHandler ()
		{
			// Delegate for getTrapId, created on first request and cached.
			if (cb_getTrapId == null)
				cb_getTrapId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTrapId);
			return cb_getTrapId;
		}

		/// <summary>
		/// Hands the override's TrapId back to Java as a newly created string reference.
		/// </summary>
		static IntPtr n_GetTrapId (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Metrics_library.Trap __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.Trap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.TrapId);
		}

		public virtual unsafe string TrapId {
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Trap']/method[@name='getTrapId' and count(parameter)=0]"
			[Register ("getTrapId", "()Ljava/lang/String;", "GetGetTrapIdHandler")]
			get {
				// The Java string result is copied into a managed string, and the local reference
				// is released.
				try {
					global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod ("getTrapId.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}
#pragma warning disable 0169
		static Delegate cb_getTrapName;
#pragma warning restore 0169

		static Delegate GetGetTrapNameHandler ()
		{
			// The connector for the protected TrapName getter is registered the same way as the
			// public members, so a managed subclass can override it for Java callers as well.
			if (cb_getTrapName == null)
				cb_getTrapName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTrapName);
			return cb_getTrapName;
		}

		/// <summary>
		/// n_GetTrapName is inside Trap, so it can read the protected TrapName property of the peer
		/// it looked up.
		/// </summary>
		static IntPtr n_GetTrapName (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Metrics_library.Trap __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.Trap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.TrapName);
		}

		/// <summary>
		/// Protected, so only Trap and its subclasses can read it from C#.
		/// </summary>
		protected virtual unsafe string TrapName {
			// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Trap']/method[@name='getTrapName' and count(parameter)=0]"
			[Register ("getTrapName", "()Ljava/lang/String;", "GetGetTrapNameHandler")]
			get {
				try {
					global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod ("getTrapName.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

#pragma warning disable 0169
		static Delegate cb_addXml_Ljava_lang_String_;
#pragma warning restore 0169

		static Delegate GetAddXml_Ljava_lang_String_Handler ()
		{
			// Cached delegate for addXml, whose callback takes one string argument.
			if (cb_addXml_Ljava_lang_String_ == null)
				cb_addXml_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddXml_Ljava_lang_String_);
			return cb_addXml_Ljava_lang_String_;
		}

		/// <summary>
		/// The xml string is copied out of the caller's reference without taking ownership
		/// (DoNotTransfer), because that reference belongs to the Java caller. The copy is then
		/// passed to the AddXml override.
		/// </summary>
		static void n_AddXml_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_xml)
		{
			global::IT.Velbenix.Metrics_library.Trap __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.Trap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? xml = JNIEnv.GetString (native_xml, JniHandleOwnership.DoNotTransfer);
			__this.AddXml (xml);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Trap']/method[@name='addXml' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("addXml", "(Ljava/lang/String;)V", "GetAddXml_Ljava_lang_String_Handler")]
		public virtual unsafe void AddXml (string? xml)
		{
			// A new Java string is created for each call. The finally block deletes that local
			// reference even if the Java call throws, which keeps local references from piling up
			// when this is called many times.
			IntPtr native_xml = JNIEnv.NewString (xml);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_xml);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("addXml.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_xml);
			}
		}

#pragma warning disable 0169
		static Delegate cb_beforeCloseXml_Ljava_lang_StringBuilder_;
#pragma warning restore 0169

		static Delegate GetBeforeCloseXml_Ljava_lang_StringBuilder_Handler ()
		{
			// Cached delegate for beforeCloseXml, created on the first request.
			if (cb_beforeCloseXml_Ljava_lang_StringBuilder_ == null)
				cb_beforeCloseXml_Ljava_lang_StringBuilder_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_BeforeCloseXml_Ljava_lang_StringBuilder_);
			return cb_beforeCloseXml_Ljava_lang_StringBuilder_;
		}

		/// <summary>
		/// The builder is wrapped without taking ownership. The wrapper refers to the same Java
		/// StringBuilder as the caller, so text an override appends through it lands in the
		/// caller's buffer.
		/// </summary>
		static void n_BeforeCloseXml_Ljava_lang_StringBuilder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_builder)
		{
			global::IT.Velbenix.Metrics_library.Trap __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.Trap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.StringBuilder? builder = global::Java.Lang.Object.GetObject<global::Java.Lang.StringBuilder> (native_builder, JniHandleOwnership.DoNotTransfer);
			__this.BeforeCloseXml (builder);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Trap']/method[@name='beforeCloseXml' and count(parameter)=1 and parameter[1][@type='java.lang.StringBuilder']]"
		[Register ("beforeCloseXml", "(Ljava/lang/StringBuilder;)V", "GetBeforeCloseXml_Ljava_lang_StringBuilder_Handler")]
		protected virtual unsafe void BeforeCloseXml (global::Java.Lang.StringBuilder? builder)
		{
			// A null builder is sent as a zero handle. The object is passed by its existing
			// handle, so no reference needs deleting afterwards.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((builder == null) ? IntPtr.Zero : ((global::Java.Lang.Object) builder).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("beforeCloseXml.(Ljava/lang/StringBuilder;)V", this, __args);
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate cb_closeTrap_Lit_velbenix_metrics_library_Enums_LevelEnum_;
#pragma warning restore 0169

		static Delegate GetCloseTrap_Lit_velbenix_metrics_library_Enums_LevelEnum_Handler ()
		{
			// Cached delegate for closeTrap, created on the first request.
			if (cb_closeTrap_Lit_velbenix_metrics_library_Enums_LevelEnum_ == null)
				cb_closeTrap_Lit_velbenix_metrics_library_Enums_LevelEnum_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_CloseTrap_Lit_velbenix_metrics_library_Enums_LevelEnum_);
			return cb_closeTrap_Lit_velbenix_metrics_library_Enums_LevelEnum_;
		}

		/// <summary>
		/// Converts the Java LevelEnum argument to its managed peer and passes it to the CloseTrap
		/// override.
		/// </summary>
		static void n_CloseTrap_Lit_velbenix_metrics_library_Enums_LevelEnum_ (IntPtr jnienv, IntPtr native__this, IntPtr native_level)
		{
			global::IT.Velbenix.Metrics_library.Trap __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.Trap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::IT.Velbenix.Metrics_library.Enums.LevelEnum? level = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.Enums.LevelEnum> (native_level, JniHandleOwnership.DoNotTransfer)!;
			__this.CloseTrap (level);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Trap']/method[@name='closeTrap' and count(parameter)=1 and parameter[1][@type='it.velbenix.metrics_library.Enums.LevelEnum']]"
		[Register ("closeTrap", "(Lit/velbenix/metrics_library/Enums$LevelEnum;)V", "GetCloseTrap_Lit_velbenix_metrics_library_Enums_LevelEnum_Handler")]
		public virtual unsafe void CloseTrap (global::IT.Velbenix.Metrics_library.Enums.LevelEnum? level)
		{
			// Sends the level by handle, or as a zero handle when null, to the Java closeTrap
			// method.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((level == null) ? IntPtr.Zero : ((global::Java.Lang.Object) level).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("closeTrap.(Lit/velbenix/metrics_library/Enums$LevelEnum;)V", this, __args);
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate cb_enableHwPerfInfo;
#pragma warning restore 0169

		static Delegate GetEnableHwPerfInfoHandler ()
		{
			// The Action takes only the JNI environment and this, because enableHwPerfInfo has no
			// arguments and returns nothing.
			if (cb_enableHwPerfInfo == null)
				cb_enableHwPerfInfo = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_EnableHwPerfInfo);
			return cb_enableHwPerfInfo;
		}

		static void n_EnableHwPerfInfo (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Metrics_library.Trap __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.Trap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.EnableHwPerfInfo ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Trap']/method[@name='enableHwPerfInfo' and count(parameter)=0]"
		[Register ("enableHwPerfInfo", "()V", "GetEnableHwPerfInfoHandler")]
		public virtual unsafe void EnableHwPerfInfo ()
		{
			// The call has no arguments, so the argument pointer is null.
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod ("enableHwPerfInfo.()V", this, null);
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate cb_getParameter_Ljava_lang_String_;
#pragma warning restore 0169

		static Delegate GetGetParameter_Ljava_lang_String_Handler ()
		{
			// The Func takes and returns IntPtr, matching getParameter's single String argument
			// and its object result.
			if (cb_getParameter_Ljava_lang_String_ == null)
				cb_getParameter_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetParameter_Ljava_lang_String_);
			return cb_getParameter_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the Java name string, calls the GetParameter override, and returns the resulting
		/// Parameter to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetParameter_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p)
		{
			global::IT.Velbenix.Metrics_library.Trap __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.Trap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p = JNIEnv.GetString (native_p, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetParameter (p));
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Trap']/method[@name='getParameter' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getParameter", "(Ljava/lang/String;)Lit/velbenix/metrics_library/Parameter;", "GetGetParameter_Ljava_lang_String_Handler")]
		public virtual unsafe global::IT.Velbenix.Metrics_library.Parameter GetParameter (string p)
		{
			// The name string is created before the try block, so the finally can always delete it
			// after the call.
			IntPtr native_p = JNIEnv.NewString (p);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p);
				global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod ("getParameter.(Ljava/lang/String;)Lit/velbenix/metrics_library/Parameter;", this, __args);
				// Wraps the Parameter result, and the wrapper takes the returned local reference.
				// The Java string for p is still deleted in the finally, after this return value
				// has been computed.
				return global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.Parameter> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_p);
			}
		}

#pragma warning disable 0169
		static Delegate cb_hasParameter_Ljava_lang_String_;
#pragma warning restore 0169

		static Delegate GetHasParameter_Ljava_lang_String_Handler ()
		{
			// Cached delegate for hasParameter, whose callback returns a bool.
			if (cb_hasParameter_Ljava_lang_String_ == null)
				cb_hasParameter_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_HasParameter_Ljava_lang_String_);
			return cb_hasParameter_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the parameter name out of the Java string without taking ownership, then returns
		/// the override's answer as a JNI boolean.
		/// </summary>
		static bool n_HasParameter_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p)
		{
			global::IT.Velbenix.Metrics_library.Trap __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.Trap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p = JNIEnv.GetString (native_p, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.HasParameter (p);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Trap']/method[@name='hasParameter' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("hasParameter", "(Ljava/lang/String;)Z", "GetHasParameter_Ljava_lang_String_Handler")]
		public virtual unsafe bool HasParameter (string p)
		{
			// Same temporary-string pattern as GetParameter: the Java string is created for this
			// call only and deleted in finally.
			IntPtr native_p = JNIEnv.NewString (p);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p);
				bool __result = _members.InstanceMethods.InvokeVirtualBooleanMethod ("hasParameter.(Ljava/lang/String;)Z", this, __args);
				return __result;
			} finally {
				JNIEnv.DeleteLocalRef (native_p);
			}
		}

#pragma warning disable 0169
		static Delegate cb_setIdentityInfo_Lit_velbenix_metrics_library_IdentityInfo_;
#pragma warning restore 0169

		static Delegate GetSetIdentityInfo_Lit_velbenix_metrics_library_IdentityInfo_Handler ()
		{
			// Cached delegate for setIdentityInfo, created on the first request.
			if (cb_setIdentityInfo_Lit_velbenix_metrics_library_IdentityInfo_ == null)
				cb_setIdentityInfo_Lit_velbenix_metrics_library_IdentityInfo_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetIdentityInfo_Lit_velbenix_metrics_library_IdentityInfo_);
			return cb_setIdentityInfo_Lit_velbenix_metrics_library_IdentityInfo_;
		}

		/// <summary>
		/// The IdentityInfo is wrapped without taking ownership and passed on as it is. A Java null
		/// arrives at the override as a null managed value.
		/// </summary>
		static void n_SetIdentityInfo_Lit_velbenix_metrics_library_IdentityInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_identityInfo)
		{
			global::IT.Velbenix.Metrics_library.Trap __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.Trap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::IT.Velbenix.Metrics_library.IdentityInfo? identityInfo = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.IdentityInfo> (native_identityInfo, JniHandleOwnership.DoNotTransfer);
			__this.SetIdentityInfo (identityInfo);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Trap']/method[@name='setIdentityInfo' and count(parameter)=1 and parameter[1][@type='it.velbenix.metrics_library.IdentityInfo']]"
		[Register ("setIdentityInfo", "(Lit/velbenix/metrics_library/IdentityInfo;)V", "GetSetIdentityInfo_Lit_velbenix_metrics_library_IdentityInfo_Handler")]
		public virtual unsafe void SetIdentityInfo (global::IT.Velbenix.Metrics_library.IdentityInfo? identityInfo)
		{
			// Forwards the IdentityInfo by handle, with null sent as a zero handle.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((identityInfo == null) ? IntPtr.Zero : ((global::Java.Lang.Object) identityInfo).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setIdentityInfo.(Lit/velbenix/metrics_library/IdentityInfo;)V", this, __args);
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate cb_setNetworkInformation_Lit_velbenix_metrics_library_NetworkInformation_;
#pragma warning restore 0169

		static Delegate GetSetNetworkInformation_Lit_velbenix_metrics_library_NetworkInformation_Handler ()
		{
			// Cached delegate for setNetworkInformation, created on the first request.
			if (cb_setNetworkInformation_Lit_velbenix_metrics_library_NetworkInformation_ == null)
				cb_setNetworkInformation_Lit_velbenix_metrics_library_NetworkInformation_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetNetworkInformation_Lit_velbenix_metrics_library_NetworkInformation_);
			return cb_setNetworkInformation_Lit_velbenix_metrics_library_NetworkInformation_;
		}

		/// <summary>
		/// Wraps the incoming NetworkInformation handle and passes it to the SetNetworkInformation
		/// override.
		/// </summary>
		static void n_SetNetworkInformation_Lit_velbenix_metrics_library_NetworkInformation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_net_info)
		{
			global::IT.Velbenix.Metrics_library.Trap __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.Trap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::IT.Velbenix.Metrics_library.NetworkInformation? net_info = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.NetworkInformation> (native_net_info, JniHandleOwnership.DoNotTransfer);
			__this.SetNetworkInformation (net_info);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Trap']/method[@name='setNetworkInformation' and count(parameter)=1 and parameter[1][@type='it.velbenix.metrics_library.NetworkInformation']]"
		[Register ("setNetworkInformation", "(Lit/velbenix/metrics_library/NetworkInformation;)V", "GetSetNetworkInformation_Lit_velbenix_metrics_library_NetworkInformation_Handler")]
		public virtual unsafe void SetNetworkInformation (global::IT.Velbenix.Metrics_library.NetworkInformation? net_info)
		{
			// Forwards net_info by its handle, with null sent as a zero handle, to the Java
			// method.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((net_info == null) ? IntPtr.Zero : ((global::Java.Lang.Object) net_info).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setNetworkInformation.(Lit/velbenix/metrics_library/NetworkInformation;)V", this, __args);
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate cb_setUserInformation_Lit_velbenix_metrics_library_User_;
#pragma warning restore 0169

		static Delegate GetSetUserInformation_Lit_velbenix_metrics_library_User_Handler ()
		{
			// Cached delegate for setUserInformation, created on the first request.
			if (cb_setUserInformation_Lit_velbenix_metrics_library_User_ == null)
				cb_setUserInformation_Lit_velbenix_metrics_library_User_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetUserInformation_Lit_velbenix_metrics_library_User_);
			return cb_setUserInformation_Lit_velbenix_metrics_library_User_;
		}

		/// <summary>
		/// Converts the Java User handle to its managed peer and calls the SetUserInformation
		/// override.
		/// </summary>
		static void n_SetUserInformation_Lit_velbenix_metrics_library_User_ (IntPtr jnienv, IntPtr native__this, IntPtr native_user)
		{
			global::IT.Velbenix.Metrics_library.Trap __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.Trap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::IT.Velbenix.Metrics_library.User? user = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.User> (native_user, JniHandleOwnership.DoNotTransfer);
			__this.SetUserInformation (user);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Trap']/method[@name='setUserInformation' and count(parameter)=1 and parameter[1][@type='it.velbenix.metrics_library.User']]"
		[Register ("setUserInformation", "(Lit/velbenix/metrics_library/User;)V", "GetSetUserInformation_Lit_velbenix_metrics_library_User_Handler")]
		public virtual unsafe void SetUserInformation (global::IT.Velbenix.Metrics_library.User? user)
		{
			// Forwards the user by its handle, with null sent as a zero handle.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((user == null) ? IntPtr.Zero : ((global::Java.Lang.Object) user).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setUserInformation.(Lit/velbenix/metrics_library/User;)V", this, __args);
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate cb_toXml;
#pragma warning restore 0169

		static Delegate GetToXmlHandler ()
		{
			// Cached delegate for toXml, whose callback returns a string reference.
			if (cb_toXml == null)
				cb_toXml = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToXml);
			return cb_toXml;
		}

		/// <summary>
		/// Runs the ToXml override and returns its managed string to Java as a new Java string
		/// reference.
		/// </summary>
		static IntPtr n_ToXml (IntPtr jnienv, IntPtr native__this)
		{
			global::IT.Velbenix.Metrics_library.Trap __this = global::Java.Lang.Object.GetObject<global::IT.Velbenix.Metrics_library.Trap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ToXml ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Trap']/method[@name='toXml' and count(parameter)=0]"
		[Register ("toXml", "()Ljava/lang/String;", "GetToXmlHandler")]
		public virtual unsafe string ToXml ()
		{
			// Calls the Java toXml and copies its string result into a managed string, releasing
			// the returned reference.
			try {
				global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod ("toXml.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Trap']/field[@name='parameters']"
		[Register ("parameters")]
		public global::System.Collections.IList Parameters {
			// Reads the Java instance field parameters (a java.util.List) directly, with no getter
			// method involved. The returned local reference is handed to the JavaList wrapper,
			// which takes it over.
			get {
				const string __id = "parameters.Ljava/util/List;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JavaList.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			set {
				// The field ID key must use the field's name and its java.util.List type signature
				// to match the Java field.
				const string __id = "parameters.Ljava/util/List;";
				// Converts the managed list to a Java list handle. After SetValue stores it, the
				// field holds its own reference, so the local one is deleted in finally even if
				// the store fails.
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
	}
}
