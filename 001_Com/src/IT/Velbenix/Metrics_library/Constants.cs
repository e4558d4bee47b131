using System;
using Java.Interop;
using Android.Runtime;

namespace IT.Velbenix.Metrics_library {
	// Metadata.xml XPath class reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Constants']"
	[global::Android.Runtime.RegisterAttribute ("it/velbenix/metrics_library/Constants", DoNotGenerateAcw=true)]
	public class Constants : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Constants']/field[@name='ALARM_TIMESTAMP']"
		[Register ("ALARM_TIMESTAMP")]
		public const string AlarmTimestamp = (string) "ALARM_TIMESTAMP";

		// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Constants']/field[@name='CONFIGURATION_APP_VERSION']"
		[Register ("CONFIGURATION_APP_VERSION")]
		public const string ConfigurationAppVersion = (string) "CONFIGURATION_APP_VERSION";

		// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Constants']/field[@name='CONFIGURATION_DEVICE_ID']"
		[Register ("CONFIGURATION_DEVICE_ID")]
		public const string ConfigurationDeviceId = (string) "CONFIGURATION_DEVICE_ID";

		// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Constants']/field[@name='CONFIGURATION_DEVICE_MODEL']"
		[Register ("CONFIGURATION_DEVICE_MODEL")]
		public const string ConfigurationDeviceModel = (string) "CONFIGURATION_DEVICE_MODEL";

		// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Constants']/field[@name='CONFIGURATION_DEVICE_TYPE']"
		[Register ("CONFIGURATION_DEVICE_TYPE")]
		public const string ConfigurationDeviceType = (string) "CONFIGURATION_DEVICE_TYPE";

		// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Constants']/field[@name='CONFIGURATION_METRICS_VERSION']"
		[Register ("CONFIGURATION_METRICS_VERSION")]
		public const string ConfigurationMetricsVersion = (string) "CONFIGURATION_VERSION";

		// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Constants']/field[@name='CONFIGURATION_OS_VERSION']"
		[Register ("CONFIGURATION_OS_VERSION")]
		public const string ConfigurationOsVersion = (string) "CONFIGURATION_OS_VERSION";

		// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Constants']/field[@name='CONFIGURATION_SERVER_URL']"
		[Register ("CONFIGURATION_SERVER_URL")]
		public const string ConfigurationServerUrl = (string) "CONFIGURATION_SERVER_URL";

		// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Constants']/field[@name='CONFIGURATION_XML_NAMESPACE']"
		[Register ("CONFIGURATION_XML_NAMESPACE")]
		public const string ConfigurationXmlNamespace = (string) "CONFIGURATION_XML_NAMESPACE";

		// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Constants']/field[@name='MESSAGE_NUMBER']"
		[Register ("MESSAGE_NUMBER")]
		public const string MessageNumber = (string) "sharedPreferencesName";

		// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Constants']/field[@name='SAVED_PACKETS']"
		[Register ("SAVED_PACKETS")]
		public const string SavedPackets = (string) "SAVED_PACKETS";

		// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Constants']/field[@name='SERVICE_CONFIGURATION_INITIALIZED']"
		[Register ("SERVICE_CONFIGURATION_INITIALIZED")]
		public const string ServiceConfigurationInitialized = (string) "SERVICE_CONFIGURATION_INITIALIZED";

		// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Constants']/field[@name='SERVICE_OPERATION_CONFIGURE']"
		[Register ("SERVICE_OPERATION_CONFIGURE")]
		public const int ServiceOperationConfigure = (int) 10001;

		// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Constants']/field[@name='SERVICE_OPERATION_NEW_PACKET']"
		[Register ("SERVICE_OPERATION_NEW_PACKET")]
		public const int ServiceOperationNewPacket = (int) 10002;

		// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Constants']/field[@name='SERVICE_OPERATION_SEND']"
		[Register ("SERVICE_OPERATION_SEND")]
		public const int ServiceOperationSend = (int) 10000;

		// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Constants']/field[@name='SERVICE_OPERATION_TYPE']"
		[Register ("SERVICE_OPERATION_TYPE")]
		public const string ServiceOperationType = (string) "SERVICE_OPERATION_TYPE";

		// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Constants']/field[@name='SERVICE_PACKET_SERIALIZED']"
		[Register ("SERVICE_PACKET_SERIALIZED")]
		public const string ServicePacketSerialized = (string) "SERVICE_PACKET_SERIALIZED";

		// Metadata.xml XPath field reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Constants']/field[@name='XML_PACKET_NUMBER']"
		[Register ("XML_PACKET_NUMBER")]
		public const string XmlPacketNumber = (string) "XML_PACKET_NUMBER";

		/// <summary>
		/// Resolves the JNI class for it/velbenix/metrics_library/Constants through _members. `new`
		/// hides the inherited class_ref, so lookups made from this type target this Java class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Every field and method lookup on this wrapper goes through this member table, so it must
		/// describe the Java Constants class and not java.lang.Object.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType together tell the runtime whether an instance is
		/// exactly this binding or a managed subclass of it. Both must point at Constants.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap an existing Java object. transfer decides
		/// whether the wrapper takes over javaReference or leaves it with the caller.
		/// </summary>
		protected Constants (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Built once per type. The JNI name must match the Java class path exactly, or every
		/// member lookup on this type fails.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("it/velbenix/metrics_library/Constants", typeof (Constants));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='it.velbenix.metrics_library']/class[@name='Constants']/constructor[@name='Constants' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe Constants () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already set when the runtime activated this peer from an existing Java
			// object. In that case a second Java instance must not be created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Passing the runtime type, not typeof(Constants), lets a managed subclass be
				// instantiated through its own Java class.
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				// TransferLocalRef hands the fresh local reference to this wrapper, so nothing
				// here deletes it.
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				// Creation is split in two so the handle is bound before construction finishes.
				// SetHandle must stay between the two calls.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

	}
}
