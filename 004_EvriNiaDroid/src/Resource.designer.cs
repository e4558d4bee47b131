#pragma warning disable 1591

namespace EvriNia.Droid {
	
	
	public partial class Resource {
		
		public partial class Drawable {
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
			
			// aapt resource value: 0x7f020000
			public const int AppIcon = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int tim_logo_bianco = 2130837505;
		}
		
		public partial class Raw {
			
			static Raw() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw() {
			}
			
			// aapt resource value: 0x7f0c0000
			public const int button = 2131492864;
			
			// aapt resource value: 0x7f0c0001
			public const int monster = 2131492865;
			
			// aapt resource value: 0x7f0c0002
			public const int tile = 2131492866;
		}
		
		public partial class Styleable {
			
			static Styleable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
		
		public partial class Xml {
			
			static Xml() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
			
			// aapt resource value: 0x7f100000
			public const int file_paths = 2131755008;
			
			// aapt resource value: 0x7f100001
			public const int network_security_config = 2131755009;
		}
	}
}
#pragma warning restore 1591
