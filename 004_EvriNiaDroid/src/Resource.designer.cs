#pragma warning disable 1591

namespace EvriNia.Droid {
	
	
	public partial class Resource {
		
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
