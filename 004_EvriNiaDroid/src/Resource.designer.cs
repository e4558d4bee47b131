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
			
			// aapt resource value: 0x7f020002
			public const int CoverflowMobile = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int DefaultRecommendCircle = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int PlayButton = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int RecommendCloudImg = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int audioicon = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int gameicon = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int ic_pause = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int ic_play = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int monster01 = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int monster02 = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int monster03 = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int monster04 = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int monster05 = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int monster06 = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int monster07 = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int monster08 = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int monster09 = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int monster10 = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int monster_tile_template_alt = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int monster_tile_template_alt2 = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int monster_tile_template_landscape_alt = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int monster_tile_template_portrait = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int monster_tile_template_portrait_alt = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int monster_tile_template_portrait_alt2 = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int profileOuterBorder = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int rounded_background = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int rounded_background_night = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int show_placeholder = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int tile_blank = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int tile_day_blank = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int tile_night_blank = 2130837536;
		}
		
		public partial class Id {
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
			
			// aapt resource value: 0x7f0a0000
			public const int CoverFlowContainer = 2131361792;
			
			// aapt resource value: 0x7f0a0001
			public const int EpisodeTextView = 2131361793;
			
			// aapt resource value: 0x7f0a0002
			public const int RotationLayoutAT = 2131361794;
			
			// aapt resource value: 0x7f0a0003
			public const int RotationLayoutDT = 2131361795;
			
			// aapt resource value: 0x7f0a0004
			public const int Tap_downBTN = 2131361796;
			
			// aapt resource value: 0x7f0a0005
			public const int Tap_downImage = 2131361797;
			
			// aapt resource value: 0x7f0a0006
			public const int Tap_upBTN = 2131361798;
			
			// aapt resource value: 0x7f0a0007
			public const int Tap_upImage = 2131361799;
			
			// aapt resource value: 0x7f0a0008
			public const int btnDownImageTile = 2131361800;
			
			// aapt resource value: 0x7f0a0009
			public const int btnUpImageTile = 2131361801;
			
			// aapt resource value: 0x7f0a000a
			public const int buttonshowlist = 2131361802;
			
			// aapt resource value: 0x7f0a000b
			public const int circularSeekBar1 = 2131361803;
			
			// aapt resource value: 0x7f0a000c
			public const int editText = 2131361804;
			
			// aapt resource value: 0x7f0a000d
			public const int imgPlayIcon = 2131361805;
			
			// aapt resource value: 0x7f0a000e
			public const int ivDownCenterImage = 2131361806;
			
			// aapt resource value: 0x7f0a000f
			public const int ivThumImageDownSrc = 2131361807;
			
			// aapt resource value: 0x7f0a0010
			public const int ivThumImageSrc = 2131361808;
			
			// aapt resource value: 0x7f0a0011
			public const int ivUpCenterImage = 2131361809;
			
			// aapt resource value: 0x7f0a0012
			public const int iv_image = 2131361810;
			
			// aapt resource value: 0x7f0a0013
			public const int monster = 2131361811;
			
			// aapt resource value: 0x7f0a0014
			public const int pageImage = 2131361812;
			
			// aapt resource value: 0x7f0a0015
			public const int pageTitle = 2131361813;
			
			// aapt resource value: 0x7f0a0016
			public const int root = 2131361814;
			
			// aapt resource value: 0x7f0a0017
			public const int shutter = 2131361815;
			
			// aapt resource value: 0x7f0a0018
			public const int surface_view = 2131361816;
			
			// aapt resource value: 0x7f0a0019
			public const int txt_author = 2131361817;
			
			// aapt resource value: 0x7f0a001a
			public const int video_frame = 2131361818;
		}
		
		public partial class Layout {
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
			
			// aapt resource value: 0x7f040000
			public const int ContentSearchGridRow = 2130968576;
			
			// aapt resource value: 0x7f040001
			public const int ContentTileRow = 2130968577;
			
			// aapt resource value: 0x7f040002
			public const int ContentTileRowIPad = 2130968578;
			
			// aapt resource value: 0x7f040003
			public const int MyFloatingLabel = 2130968579;
			
			// aapt resource value: 0x7f040004
			public const int exoplayer = 2130968580;
			
			// aapt resource value: 0x7f040005
			public const int exoplayer_audio = 2130968581;
			
			// aapt resource value: 0x7f040006
			public const int horizontallistsectionlistitem_layout = 2130968582;
			
			// aapt resource value: 0x7f040007
			public const int horizontalsortlistitem_layout = 2130968583;
			
			// aapt resource value: 0x7f040008
			public const int item_coverflow = 2130968584;
			
			// aapt resource value: 0x7f040009
			public const int item_coverflow_mobile = 2130968585;
			
			// aapt resource value: 0x7f04000a
			public const int profileContentViewTemplate = 2130968586;
			
			// aapt resource value: 0x7f04000b
			public const int profileContentViewTemplate_Phone = 2130968587;
			
			// aapt resource value: 0x7f04000c
			public const int slider = 2130968588;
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
		
		public partial class Style {
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
			
			// aapt resource value: 0x7f0d0000
			public const int TextInputLayoutHintTextAppearance = 2131558400;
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
