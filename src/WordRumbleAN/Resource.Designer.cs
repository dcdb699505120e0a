#pragma warning disable 1591

namespace WordRumbleAN {
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
		}
		
		public Resource() {
		}
		
		public class Attribute {
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int background = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int carrot = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int Complete = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int Details = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int Failed = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int fruitButtom = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int gameBoard = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int Icon = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int instructions = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int levels = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int Lock1 = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int LOGO = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int magic = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int Refresh = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int Splash = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int star = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int star1 = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int stripe = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int stripper = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int tilebad = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int icon = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int Sadsmilie = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int smilie = 2130837526;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public class Id {
			
			// aapt resource value: 0x7f060000
			public const int GameView = 2131099648;
			
			// aapt resource value: 0x7f060002
			public const int adView = 2131099650;
			
			// aapt resource value: 0x7f06000c
			public const int brdCarrot = 2131099660;
			
			// aapt resource value: 0x7f06001a
			public const int brdInstructions = 2131099674;
			
			// aapt resource value: 0x7f060026
			public const int btnContinue = 2131099686;
			
			// aapt resource value: 0x7f060027
			public const int btnMenu = 2131099687;
			
			// aapt resource value: 0x7f06002f
			public const int btnPlay = 2131099695;
			
			// aapt resource value: 0x7f060025
			public const int btnReplay = 2131099685;
			
			// aapt resource value: 0x7f060035
			public const int btnSound = 2131099701;
			
			// aapt resource value: 0x7f060032
			public const int gridview = 2131099698;
			
			// aapt resource value: 0x7f06001e
			public const int imageButton1 = 2131099678;
			
			// aapt resource value: 0x7f06000d
			public const int imageView1 = 2131099661;
			
			// aapt resource value: 0x7f060020
			public const int imageView2 = 2131099680;
			
			// aapt resource value: 0x7f060021
			public const int imageView3 = 2131099681;
			
			// aapt resource value: 0x7f060031
			public const int imgLock = 2131099697;
			
			// aapt resource value: 0x7f06001f
			public const int imgStatus = 2131099679;
			
			// aapt resource value: 0x7f060004
			public const int linear1stVert = 2131099652;
			
			// aapt resource value: 0x7f060001
			public const int linear1stVert2 = 2131099649;
			
			// aapt resource value: 0x7f060010
			public const int linearLayout1 = 2131099664;
			
			// aapt resource value: 0x7f060005
			public const int linearLayout2 = 2131099653;
			
			// aapt resource value: 0x7f06001b
			public const int linearLayout3 = 2131099675;
			
			// aapt resource value: 0x7f060003
			public const int linearMain = 2131099651;
			
			// aapt resource value: 0x7f060006
			public const int llMoves = 2131099654;
			
			// aapt resource value: 0x7f060009
			public const int llScore = 2131099657;
			
			// aapt resource value: 0x7f060011
			public const int stkStars1 = 2131099665;
			
			// aapt resource value: 0x7f060014
			public const int stkStars2 = 2131099668;
			
			// aapt resource value: 0x7f060017
			public const int stkStars3 = 2131099671;
			
			// aapt resource value: 0x7f060030
			public const int textView1 = 2131099696;
			
			// aapt resource value: 0x7f060024
			public const int txbBestScore = 2131099684;
			
			// aapt resource value: 0x7f06002b
			public const int txbGameType = 2131099691;
			
			// aapt resource value: 0x7f060029
			public const int txbHighScore = 2131099689;
			
			// aapt resource value: 0x7f06002c
			public const int txbInstruct = 2131099692;
			
			// aapt resource value: 0x7f06002d
			public const int txbInstructions = 2131099693;
			
			// aapt resource value: 0x7f060022
			public const int txbLevel = 2131099682;
			
			// aapt resource value: 0x7f06002e
			public const int txbNote = 2131099694;
			
			// aapt resource value: 0x7f060023
			public const int txbScore = 2131099683;
			
			// aapt resource value: 0x7f06002a
			public const int txbStarsEarned = 2131099690;
			
			// aapt resource value: 0x7f06000e
			public const int txt1 = 2131099662;
			
			// aapt resource value: 0x7f06000a
			public const int txt12 = 2131099658;
			
			// aapt resource value: 0x7f06000f
			public const int txtCarots = 2131099663;
			
			// aapt resource value: 0x7f060007
			public const int txtGameMovesTime = 2131099655;
			
			// aapt resource value: 0x7f06001c
			public const int txtInstructions = 2131099676;
			
			// aapt resource value: 0x7f060034
			public const int txtLevel = 2131099700;
			
			// aapt resource value: 0x7f060028
			public const int txtLevelName = 2131099688;
			
			// aapt resource value: 0x7f060008
			public const int txtRemaining = 2131099656;
			
			// aapt resource value: 0x7f06000b
			public const int txtScore = 2131099659;
			
			// aapt resource value: 0x7f060033
			public const int txtStars = 2131099699;
			
			// aapt resource value: 0x7f060013
			public const int txtStars1 = 2131099667;
			
			// aapt resource value: 0x7f060012
			public const int txtStars1a = 2131099666;
			
			// aapt resource value: 0x7f060016
			public const int txtStars2 = 2131099670;
			
			// aapt resource value: 0x7f060015
			public const int txtStars2a = 2131099669;
			
			// aapt resource value: 0x7f060019
			public const int txtStars3 = 2131099673;
			
			// aapt resource value: 0x7f060018
			public const int txtStars3a = 2131099672;
			
			// aapt resource value: 0x7f06001d
			public const int txttap = 2131099677;
			
			// aapt resource value: 0x7f060036
			public const int btncontinue = 2131099702;
			
			// aapt resource value: 0x7f060037
			public const int btnmenu = 2131099703;
			
			// aapt resource value: 0x7f060038
			public const int btnplay = 2131099704;
			
			// aapt resource value: 0x7f060039
			public const int btnreplay = 2131099705;
			
			// aapt resource value: 0x7f06003a
			public const int btnsound = 2131099706;
			
			// aapt resource value: 0x7f06003b
			public const int GameWindow = 2131099707;
			
			// aapt resource value: 0x7f06003c
			public const int gridView = 2131099708;
			
			// aapt resource value: 0x7f06003d
			public const int imgresult = 2131099709;
			
			// aapt resource value: 0x7f06003e
			public const int imgstar1 = 2131099710;
			
			// aapt resource value: 0x7f06003f
			public const int imgstar2 = 2131099711;
			
			// aapt resource value: 0x7f060040
			public const int imgstar3 = 2131099712;
			
			// aapt resource value: 0x7f060041
			public const int Layout1_CompletionPercent = 2131099713;
			
			// aapt resource value: 0x7f060042
			public const int Layout1_ExcellentPercent = 2131099714;
			
			// aapt resource value: 0x7f060043
			public const int Layout1_GameLetterCountText = 2131099715;
			
			// aapt resource value: 0x7f060044
			public const int Layout1_GameTimeMovesText = 2131099716;
			
			// aapt resource value: 0x7f060045
			public const int layout1_HelpTutorial = 2131099717;
			
			// aapt resource value: 0x7f060046
			public const int Layout1_LeftStatus = 2131099718;
			
			// aapt resource value: 0x7f060047
			public const int Layout1_MoveText = 2131099719;
			
			// aapt resource value: 0x7f060048
			public const int Layout1_ScoreText = 2131099720;
			
			// aapt resource value: 0x7f060049
			public const int Layout1_StartButton = 2131099721;
			
			// aapt resource value: 0x7f06004a
			public const int Layout1_StarText = 2131099722;
			
			// aapt resource value: 0x7f06004b
			public const int layout1_statusMoveTime = 2131099723;
			
			// aapt resource value: 0x7f06004c
			public const int Layout1_TimeText = 2131099724;
			
			// aapt resource value: 0x7f06004d
			public const int Layout1_TopStatus = 2131099725;
			
			// aapt resource value: 0x7f06004e
			public const int Layout1_UserCarrots = 2131099726;
			
			// aapt resource value: 0x7f06004f
			public const int Layout1_WonderfulPercent = 2131099727;
			
			// aapt resource value: 0x7f060050
			public const int lbltitlestars = 2131099728;
			
			// aapt resource value: 0x7f060051
			public const int Star0_Title = 2131099729;
			
			// aapt resource value: 0x7f060052
			public const int star1 = 2131099730;
			
			// aapt resource value: 0x7f060053
			public const int Star1_Title = 2131099731;
			
			// aapt resource value: 0x7f060054
			public const int star2 = 2131099732;
			
			// aapt resource value: 0x7f060055
			public const int Star2_Title = 2131099733;
			
			// aapt resource value: 0x7f060056
			public const int star3 = 2131099734;
			
			// aapt resource value: 0x7f060057
			public const int Textview3 = 2131099735;
			
			// aapt resource value: 0x7f060058
			public const int Textview4 = 2131099736;
			
			// aapt resource value: 0x7f060059
			public const int txtbestscore = 2131099737;
			
			// aapt resource value: 0x7f06005a
			public const int txtlevel = 2131099738;
			
			// aapt resource value: 0x7f06005b
			public const int txtlevels = 2131099739;
			
			// aapt resource value: 0x7f06005c
			public const int txtnotes = 2131099740;
			
			// aapt resource value: 0x7f06005d
			public const int txtscore = 2131099741;
			
			// aapt resource value: 0x7f06005e
			public const int txttiletype = 2131099742;
			
			// aapt resource value: 0x7f06005f
			public const int txttitlehighscore = 2131099743;
			
			// aapt resource value: 0x7f060060
			public const int txttitlestars = 2131099744;
			
			// aapt resource value: 0x7f060061
			public const int Version = 2131099745;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public class Layout {
			
			// aapt resource value: 0x7f030000
			public const int Game = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int GameOver = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int LevelAbout = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int LevelControl = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int LevelSelect = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int MainPage = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int levelItem = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int Mainpage = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int TitleScreen = 2130903048;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public class String {
			
			// aapt resource value: 0x7f040001
			public const int ApplicationName = 2130968577;
			
			// aapt resource value: 0x7f040000
			public const int Hello = 2130968576;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public class Style {
			
			// aapt resource value: 0x7f050000
			public const int Theme_Splash = 2131034112;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
	}
}
#pragma warning restore 1591
