/*
 * Holds the game's shared settings as members of one class. These cover tuning numbers for object
 * placement, speed, chases and power-ups, Resources paths for sprites, prefabs, fonts and audio,
 * Unity tag and layer names, saved-data key strings, and UI text fields that start out null. Most
 * members are mutable statics, so any code can overwrite them and every later reader sees the new
 * value, while the const members are copied into their callers at compile time. Static
 * initializers run top to bottom when the class is first touched, which is why several derived
 * values depend on members declared above them. The const screen, mode and mission numbers near
 * the end name the integer codes that other classes compare against.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The class is not marked static, but every member shown is static, const or a nested enum. Code
/// therefore reaches all of them through the class name rather than through an instance.
/// </summary>
public class CALVILIO_Constants 
{

		
	#region Chase

	/// <summary>
	/// The coin factors for the four play modes are all fractions between 0 and 1. Mission and
	/// daily challenge share 0.65, chase uses 0.5 and multiplayer uses the smallest, 0.15.
	/// </summary>
	public static float Mission_CoinProbFactor = 0.65f;
	public static float DailyChallenge_CoinProbFactor = 0.65f;
	public static float Chase_CoinProbFactor = 0.5f;
	public static float MP_CoinProbFactor = 0.15f;

	#endregion

	#region LifeBooster Icons Distance
		
		//Brick Demo
		public static int BottleDistance = 120;
		/// <summary>
		/// The brick demo distances are 120 for the bottle and 90 for the ball. The multiplayer
		/// pair further down is computed from these two, so changing them also changes those
		/// values.
		/// </summary>
		public static int BallDistance = 90;
		
		//New Health Icons Distance
		public static int NormalHealthDistance = 90;
		/// <summary>
		/// The small health distance of 60 is two thirds of the normal 90.
		/// </summary>
		public static int SmallHealthDistance = 60;
		
		//Low Health
		public static int LowHealth_SmallHealthDistance = 20;
		/// <summary>
		/// The low-health distances of 20 and 30 keep the same 2:3 ratio as the 60 and 90 above.
		/// Each is a third of its normal-health counterpart.
		/// </summary>
		public static int LowHealth_NormalHealthDistance = 30;
	
		/// <summary>
		/// The value is computed once at class initialization: (int)(120 * 0.2f) truncates to 24.
		/// It reads BottleDistance only because that field is declared earlier. If the two lines
		/// were swapped, it would see the default 0 and stay 0.
		/// </summary>
		public static int MP_BottleDistance = (int)(BottleDistance*0.2f);
		/// <summary>
		/// This follows the same rule as the bottle value: (int)(90 * 0.2f) truncates to 18. Later
		/// changes to BallDistance do not update it.
		/// </summary>
		public static int MP_BallDistance = (int)(BallDistance*0.2f);


	#endregion




	#region Firebase Constants

	/// <summary>
	/// Each shop channel below has a coins range and an interval range. Both are plain mutable
	/// ints, so editing one channel's bounds leaves the others untouched.
	/// </summary>
	public static int FireBase_shop_video_coins_min = 0;
	public static int FireBase_shop_video_coins_max = 1000;
	public static int FireBase_shop_video_interval_min = 5;
	/// <summary>
	/// 12 * 3600 is 43,200. That equals the 12 hours in the note only if the interval is counted in
	/// seconds, and the seven-day maxima below follow the same unit.
	/// </summary>
	public static int FireBase_shop_video_interval_max = 12*3600; //last shown - 12 hrs
	/// <summary>
	/// The cancel interval range of 1 to 60 is far narrower than the video interval range above it.
	/// </summary>
	public static int FireBase_shop_video_cancel_interval_min = 1;
	public static int FireBase_shop_video_cancel_interval_max = 60;

	public static int FireBase_shop_whatsapp_coins_min = 0;
	public static int FireBase_shop_whatsapp_coins_max = 1000;
	/// <summary>
	/// 60 * 60 is 3,600, which is one hour in the seconds unit used by the neighbouring maxima.
	/// </summary>
	public static int FireBase_shop_whatsapp_interval_min = 60*60;
	/// <summary>
	/// 24 * 60 * 60 * 7 is 604,800 seconds, or seven days. The twitter, mail, msg and moregames
	/// blocks repeat the same 3,600 to 604,800 span and the 0 to 1000 coins range.
	/// </summary>
	public static int FireBase_shop_whatsapp_interval_max = 24*60*60*7; //7 days

	public static int FireBase_shop_twitter_coins_min = 0;
	public static int FireBase_shop_twitter_coins_max = 1000;
	public static int FireBase_shop_twitter_interval_min = 60*60;
	public static int FireBase_shop_twitter_interval_max = 24*60*60*7; //7 days

	public static int FireBase_shop_mail_coins_min = 0;
	public static int FireBase_shop_mail_coins_max = 1000;
	public static int FireBase_shop_mail_interval_min = 60*60;
	public static int FireBase_shop_mail_interval_max = 24*60*60*7; //7 days

	public static int FireBase_shop_msg_coins_min = 0;
	public static int FireBase_shop_msg_coins_max = 1000;
	public static int FireBase_shop_msg_interval_min = 60*60;
	public static int FireBase_shop_msg_interval_max = 24*60*60*7; //7 days

	public static int FireBase_shop_moregames_coins_min = 0;
	public static int FireBase_shop_moregames_coins_max = 1000;
	public static int FireBase_shop_moregames_interval_min = 60*60;
	public static int FireBase_shop_moregames_interval_max = 24*60*60*7; //7 days

	#endregion






	#region GDPR

	public static string GDPR_String = "bbnnmmfdertupoddssss";

	#endregion

	#region Is there any life in reviving(just logic purpose)
	//for rewarded video
	public static string playerPref_rewardedTimeInterVal = "rewbmnnnbnbnbnnbbnbcxzzzzz";


	//to share feed
	public static string playerPref_feedLastShareTime = "f38t5u4tbfksnfd;";
	/// <summary>
	/// The share count and the declined count are two separate keys. Each can be reset or read
	/// without affecting the other or the last-share-time key above.
	/// </summary>
	public static string playerPref_feedShareCount = "kfahf3rbnkndf" ;
	public static string playerPref_feedDeclinedCount = "t94kdkmt2ydhaa";
	#endregion

	#region Texture name

	//For AI Player texture selection
	public static string defaultFB = "New_UI/default_fb"; //Assets/Resources/New_UI/default_fb.jpg

	#endregion

	#region FeedShare

	/// <summary>
	/// These addresses are const, so each caller gets a compiled-in copy of the text. The two story
	/// addresses end with a slash, while the two image addresses name complete .jpg files.
	/// </summary>
	public const string feedMissionUrl = "https://games.example/fb/streetchaser/feedstory/milestone/";
	public const string feedChaseUrl = "https://games.example/fb/streetchaser/feedstory/crossedscore/";
	public const string feedMissionDefaultImgUrl = "https://games.example/fb/games/comm/streetchaser/feedstory/image/streetchaser_mission.jpg";
	public const string feedChaseDefaultImgUrl = "https://games.example/fb/games/comm/streetchaser/feedstory/image/streetchaser_chase.jpg";

	#endregion

	#region Like Game
	public static string gamePageID = "YOUR_GAME_PAGE_ID";
	public static string companyPageID = "YOUR_COMPANY_PAGE_ID";
	
	public static string gamePageName = "Street-Chaser-YOUR_GAME_PAGE_ID";
	public static string companyPageName = "lalalala";
	#endregion

	#region "BundleId of iOS Projects"

		/// <summary>
		/// The array is public and static, so any holder of the reference can replace entries, and
		/// every reader then sees the change. Entries are kept exactly as written, including the
		/// few that begin with a capital, so exact string comparisons against them are case
		/// sensitive.
		/// </summary>
		public static string[] iosBundleId = {
		   "anthitterfree",
		   "anthitter",
		   "riderx",
		   "swipedfree",
		   "swiped",
		   "3dproshootinglite",
		   "3dproshooting",
		   "wordswipefree",
		   "wordswipe",
		   "funshootinglite",
			"funshooting",
		   "fruitedlite",
		   "fruited1",
		   "fruited",
		   "fruited2lite",
		   "Fruited2",
		   "fruitedxmas",
		   "jewelmagiclite",
		   "jewelmagic",
		   "jm2lite",
		   "jewelmagic2hd",
		   "jewelmagicxmas",
		   "jm2lite",
		   "jmchallengefree",
		   "jmchallenge",
		   "unblockball",
		   "jumperx",
		   "jumperxmas",
		   "copterx",
		   "swiped2",
		   "swipedfruits",
		   "swipedcandyfree",
		   "swipedcandy",
		   "riderxmas",
		   "firedlightsfree",
		   "firedlights",
		   "superreactorlite",
		   "wordsearch",
		   "towncontrol",
		   "superreactor",
		   "funcopter",
		   "Jewelmagicsaga",
		   "roperider",
		   "brainshapes",
		   "tappedgeo",
			"slingshotfireworks"

		  
	
		};
	
		#endregion
	
	#region "Path Constants"


		//Path for Spawn Ai -(Mission Screens)
		public static string Path_AIPlayerWrist_Left = "Body/hip/spine/chest/shoulder.L/upper_arm.L/forearm.L/hand.L";
		/// <summary>
		/// The AI paths are slash-separated child names taken from the AI object down its skeleton,
		/// the form Transform.Find walks. The shadow path stops at head, one level above the
		/// head_end used for the head path below.
		/// </summary>
		public static string Path_AIPlayer_HeadforShadow = "Body/hip/spine/chest/neck/head";
		public static string Path_AIPlayerWrist_Right = "Body/hip/spine/chest/shoulder.R/upper_arm.R/forearm.R/hand.R";
		/// <summary>
		/// This path goes one level deeper than the shadow path above, ending at head_end rather
		/// than head.
		/// </summary>
		public static string Path_AIPlayer_Head = "Body/hip/spine/chest/neck/head/head_end";
		/// <summary>
		/// The hero's shadow path stops at the hip, much higher in the hierarchy than the AI
		/// player's shadow path, which ends at the head bone.
		/// </summary>
		public static string Hero_headfor_shadow = "/Body/hip";


		/// <summary>
		/// "Hero_" is the same text as Tag_Hero further down. The two are separate fields, though,
		/// so changing one leaves the other as it was.
		/// </summary>
		public static string Hero_String = "Hero_";
		/// <summary>
		/// Unlike the AI paths above, the hero paths begin with a slash, so the two kinds are not
		/// interchangeable. The hero wrist paths also go one level deeper, down to the hand _end
		/// bones.
		/// </summary>
		public static string Path_Hero_Head = "/Body/hip/spine/chest/neck/head/head_end";
		public static string Path_Hero_Wrist = "/Body/hip/spine/chest/shoulder.R/upper_arm.R/forearm.R/hand.R/hand.R_end";
		public static string Path_Hero_Wrist_Left = "/Body/hip/spine/chest/shoulder.L/upper_arm.L/forearm.L/hand.L/hand.L_end";

		//Hero Rescue path
		public static string Path_Hero_Chest = "/Body/hip/spine/chest";
		/// <summary>
		/// The thigh path branches off at the hip and never passes through the spine, unlike the
		/// chest path above it.
		/// </summary>
		public static string Path_Hero_thingR = "/Body/hip/thigh.R";
		


		/// <summary>
		/// These are Resources-style paths with no file extension. The default_fb note above shows
		/// the .jpg being left off in the same way.
		/// </summary>
		public static string Path_HeroFace = "HeroMaterials/face/hero";

		/// <summary>
		/// The material and both prefab paths end in "Hero_", so each is a prefix that is
		/// incomplete until something is appended. The low prefab differs from the normal one only
		/// by its extra "low/" folder.
		/// </summary>
		public static string Path_HeroMaterials = "HeroMaterials/Materials/Hero_";
		public static string Path_HeroMat_Transparent = "HeroMaterials/Materials/hero_Transparent";
		public static string Path_Hero_Prefab = "HeroMaterials/Hero_";
		public static string Path_Hero_Prefab_Low = "HeroMaterials/low/Hero_";

		/// <summary>
		/// Heroine_String has no trailing underscore, unlike Hero_String, so the two cannot be used
		/// the same way as prefixes.
		/// </summary>
		public static string Heroine_String = "Heroine";
		public static string Path_Heroine_Face = "HeroMaterials/face/Heroine";

		//Controllers path
		public static string Path_Controller_Hero = "Controller/Hero";
		public static string Path_Controller_AIPlayer	= "Controller/AIPlayerCtrlr";
		public static string Path_Controller_SurpriseAIPlayer	= "Controller/Surprise_playerController";
		public static string Path_Controller_3DUI	= "Controller/GUI_Char_Contoller";
		public static string Path_Controller_Heroine = "Controller/Heroine";

		//For AIPlayer Texture selection.
		public static string Path_AIPlayerMaterials = "AIPlayer/Materials/";
		public static string Path_AIPlayerWoundedTexures = "AIPlayer/Materials/WoundedTextures/";
		public static string Path_AIPlayerModels = "AIPlayer/";
		public static string Path_AIPlayerModels_Low = "AIPlayer/low/";

		//Static
		public static string Path_StaticObjString = "StaticObjects/";


		//Purchase Icon images
		public static string Path_purchaseItemsImages = "Images/PurchaseItems/";
		public static string Path_Alphabetics = "Objects/Letters/";
		public static string Path_CollectionItemsImages = "Images/CollectionItems/";
		/// <summary>
		/// Like Path_HeroFace, this face path ends in a partial name rather than a slash, so a
		/// suffix joins straight onto "AIPlayer".
		/// </summary>
		public static string Path_AIPlayerFace = "AIPlayer/Materials/Faces/AIPlayer";
		public static string Path_ObjTextures = "Objects/Materials/Texture/";

		//AiPlayer
		public static string Cap = "Cap";
		/// <summary>
		/// Cap is a name on its own, while "_Collider" starts with an underscore and so reads as a
		/// suffix joined onto another name.
		/// </summary>
		public static string Collider = "_Collider";

		//Player
		public static string AIPlayerString = "AIPlayer";

		//SurpriseAI
		public static string SurpriseAIplayer = "SurpriseAIPlayer";

		public static string AI_AttackedState = "Attacked";

		//Intro camera animation handling
		public static string CamIntroTarget = "CamIntroTarget";

		//Endless Bag
		public static string EndlessBag = "EndlessBag";

		//String
		public static string String_AIWrist = "AIWRIST";


	#endregion "Path Constants"
	
	#region PlayerPref Keys

		/// <summary>
		/// The key texts themselves are arbitrary. What matters is that each stays the same between
		/// releases and differs from every other key, because a stored value is found only by its
		/// exact text. Renaming a key leaves values already saved under the old text unreachable.
		/// </summary>
		public static string playerPref_rewardvidstatus = "jkukuyi7y6iyiirdhdg";
		public static string playerPref_Music 					= "irtgn26aw78ie";
		public static string playerPref_Sound 					= "nvlfu0j27hd";
		public static string playerPref_Notification 			= "w7dsvrid1fg65re";
		public static string playerPref_LevelGeneration 		= "oke2naser5yvn";
		public static string playerPref_MP_LevelGeneration 		= "mpoke2naser5yvnmp";
		public static string playerPref_HighScore_Chase 		= "ud1cxense4he0";
		public static string playerPref_HighScore_Mission 		= "ud1cxsdgvew55tghe0";
		public static string playerPref_TotScore_Chase 			= "dgvednvnekf7448lhe0";
		public static string playerPref_TotScore_Mission 		= "serf3wevtghegaser";
		public static string playerPref_TotCoins 				= "m2kfiqt8ggw6qk";
		public static string playerPref_LifeLastAddedTime 		= "kl1nvia9erh4fh"; // Just saving the Date
		public static string playerPref_currentLifeCount 		= "aw0eiufcv32bn6";
		public static string playerPref_TotKeyCount 			= "yas2einlasr3eif8";
		   
		//For Tracking - favourite tap in game over screen.
		public static string playerPref_GameOver_FB				= "alsdgfifnnFb0";
		public static string playerPref_GameOver_TopChase		= "h8fiuwaeofcse32qsfTc1";
		
		//Leaderboard
		public static string playerPref_MC_FbFriends			= "kavncse5ndfh78";
		public static string playerPref_MC_FbGlobal				= "e6wtlkhc2vu";
		public static string playerPref_Tutorial 				= "gavh4ieghnvfcs5e";
		public static string playerPref_Combo1 					= "vjnoiwhef35345bbn"; //Key 1 = PowerID; value = propertyID
		public static string playerPref_Combo2 					= "ewgbersf35b4exfber";//Key 1 = PowerID; value = Purchased or Not
		public static string playerPref_hero_purchase			= "nchf3outvea7wfu";
		public static string playerPref_hero_menu				= "khk35vuwegfnk43";
		/// <summary>
		/// This array has no initializer, so it stays null until something assigns it, and indexing
		/// it before then throws a NullReferenceException.
		/// </summary>
		public static string[] playerPref_Upgrade_CurStateKey;

		public static string playerPref_ThrowCount				= "fmlkefn7328r74w5r";
		public static string playerPref_KickCount 				= "knhc382rnclhjvefc";

		public static string playerPref_CaugthDatas				= "ajhfuhaeifj47tybfnajsg";
		public static string playerPref_startUpAlert			= "gbverw3r2afcFgwnfh76wer6t3wn";
		public static string playerPref_GSignInOnGameFirstOpen	= "mdfljcnf7r87m3m2b4bkm";
		
		//MoregamesPurchaseWindow Timer
		public static string playerPref_MoreGamesPurchaseWindow = "nvcjnasfw5ere23nsdjfbvf";
		/// <summary>
		/// The general and shop rewarded-video times use separate keys, so each show time can be
		/// recorded and checked on its own.
		/// </summary>
		public static string playerPref_RewardedVideoLastShow = "lkvnuf7634mnffb6235nkdf";
		public static string playerPref_RewardedVideoLastShow_Shop = "asdasdascxcccvcbnhjhg";
		
		//New Badge Bools
		public static string playerPref_chaseNewBadge			= "djbfywer8q4tfmt45";
		public static string playerPref_NewBadgeMoreGamesHomeScreen_Time = "uiugjabeasrksr2a83rybzsfqe";
		public static string playerPref_isNewBadgeMoreGamesHomeScreenShown = "nvknalihg76sdfu53knbncb";

		public static string playerPref_RemoveAds				= "kdfnwuerhrf385tr34ebn";
		public static string playerPref_AdsIgonreFirstInstall	= "mfoicjwaef3485esldjfcb";
		public static string playerPref_AdsIgonreFirstInstall_StrtTime = "kerfq739r283wtbelfsdlifu834r";

		public static string playerPref_Tot3StarCount			= "jbcnzflj74374r23jhvsd7dsg";
		
		public static string playerPref_MoregamesLastShow = "asdryetrezzzzsxsswwqwgmrme";

		/// <summary>
		/// This key is readable text, unlike most of its neighbours. Only the exact characters
		/// matter for lookup, so it must not be changed either.
		/// </summary>
		public static string playerPref_didClickMoreGames = "didclick";
		
		//chaseTotAttempts
		public static string playerPref_chaseTotAttempts = "snfuhawsnf347534wjbvkhfbd";

		public static string playerPref_ForcedLowMode = "sdkncwef8743dert4cmbzfsdkf";

		//GameOver Feed
		public static string playerPref_firstMissionFbConnect = "dknfuer3j4b534nsdmfnhasg7634rwe";
		public static string playerPref_Game_Version_Php = "lkjif8er4wegyhvahhjvordfg";

		public static string playerPref_Game_Updatae_LastShownTime = "dkfhksdbf34u5h478egsydvfd";

		//Spinning Wheel
		public static string playerPref_SpinCount = "ndkjfhvauerf634r5uebhvf";
		/// <summary>
		/// The spin count and the spin time are stored under separate keys, so one can be updated
		/// without rewriting the other.
		/// </summary>
		public static string playerPref_SpinTime = "kdflnshf35834qbkjsdhfysf";
		public static string playerPref_LW_HandAnim = "sdfuweyfrg23ewsvdhfc";
		public static string playerPref_ChaseUnlockAlert = "ruihgdgwe4lkkfesdf323rsdg";
		public static string playerPref_CoinWatchvideo_HandAnim = "khfuewibvjdvjb4rr435u23br";

		public static string playerPref_Mission_NewBadge = "kjfuegfi73454hvfyaesftgu4e";

		//Daily Challenge
		public static string playerPref_DailyChallengeDatas		= "iureygbvjkrhguyryfga74ert34tbl";
		/// <summary>
		/// The daily challenge data has three separate keys here and below (Datas, _New and _v111).
		/// A value saved under one is never seen through another.
		/// </summary>
		public static string playerPref_DailyChallenge_LastAddedTime = "dhfugtub4t3ubhdfbywe";

		public static string playerPref_LevelGeneration_DailyChallenge = "idnfewbi4r5345qajbsdf";
		public static string playerPref_DailyChallenge_HandAnim = "sdfuwe23atrb4websf";
		public static string playerPref_DailyChallenge_PreFilledLev = "wetfbcwekhrkj5b4jwb5rkjbfwyer";

		public static string playerPref_Language_Idx = "jutinglos345deqr";

		public static string playerPref_DailyChallengeDatas_New = "jfhyw345gfas4h5jhjbdf" ;
		public static string playerPref_DailyChallengeDatas_v111 = "hl;gaih34u5t93427asbfdasfg" ;

		//MultiPlayer
		public static string playerPref_MultiPlayerLockAlert = "gtrhiofhskngoptjdf657aljfro";
		public static string playerPref_MultiPlayerNewbadge = "sadkjlghkjdertghsi8uth6ksrg";
		public static string playerPref_MultiPlayer_HandAnim = "dpoj0fgjhsojrfg0jhrgo90";


		//DailyChallenge Unlock Alert
		public static string playerPref_DailyChallengeUnlockAlert= "dfjkohgko4hr5985j278jutg";
		public static string playerPref_DailyChallengeNewbadge = "kjosdbfwehfrih8er993iopik";

		//MultiPlayer Unlock and new badge alert  
		public static string playerPref_MultiPlayerPlayBtnHandTapAnim = "foihgo8rt785oi495rjur90te8";

		//MultiPlayer Prefs 
		public static string playerPref_MP_Points = "playerprefmppointsnumdetails";
		/// <summary>
		/// The multiplayer keys are readable lowercase words rather than scrambled text, but the
		/// same rule applies: they must not be renamed, and none may repeat another key.
		/// </summary>
		public static string playerPref_MP_LevelNum = "playerprefmplevelnumdetails";
		public static string playerPref_MP_LeagueNum = "playerprefmpleaguenumdetails";
		public static string playerPref_MPAttempts = "playerprefmplevelattempts";
		public static string playerPref_MP_Prev_LeagueNum = "playerprefmpprevleaguenumdetails";

	#endregion
	
	
	#region "Layers"

		/// <summary>
		/// Layer names must match the names set up in the Unity project character for character,
		/// including the spelling of "CollsionCheck", because Unity resolves layers by name.
		/// </summary>
		public static string layer_CollisionCheck = "CollsionCheck";
		public static string layer_3DUI = "3DUI";
		public static string layer_Characters = "Characters";
		public static string layer_selection = "selection";
	#endregion


	#region "Unity needed Tags"

		/// <summary>
		/// Tag_Hero has the same text as Hero_String. Unity tags are compared as exact,
		/// case-sensitive strings, so every tag here must exist under precisely this spelling in
		/// the project.
		/// </summary>
		public static string Tag_Hero = "Hero_";
		/// <summary>
		/// This line reads playerString, which is declared on the next line. That works because
		/// playerString is const. A static field read in this position would still hold its default
		/// value when this initializer ran.
		/// </summary>
		public static string Tag_Player = playerString;
		public const string playerString = "Player"; //Because it is used in switch cases fn-OnCollusionEnter
		public static string Tag_ThrowObj = "ThrowObj";
		public static string Tag_KickObj = "KickObj";
		public static string Tag_Letter = "Letters";
		public static string Tag_SplPowers = "SplPowers";
		public static string Tag_Finish = "Finish";
		public static string Tag_CollectionObj = "CollectionItems";
		public static string Tag_BB_Item = "BB_Items";
		public static string Tag_BB_DestArea = "BB_DestArea";
		public static string Tag_MissionFailedGate = "MissionFailedGate";
		/// <summary>
		/// Tag_DynamicObj uses the short text "Obj". Any object tagged with it has to carry exactly
		/// those three letters.
		/// </summary>
		public static string Tag_DynamicObj = "Obj";
		public static string Tag_EnergyItem = "EnergyItems";
		public static string Tag_Coin = "Coin";
		public static string Tag_Glow = "Glow";
		public static string Tag_MapBtnGlow = "MapBtnGlow";
		public static string Tag_Bag = "Bag";
		public static string Tag_Timer = "Timer";

	#endregion


	#region ImagePaths

	/// <summary>
	/// These sprite paths are relative to a Resources folder and carry no extension. Some screens
	/// share an image: _CountDown_Glow and _glowLB both point at "Images/UI/Glow".
	/// </summary>
	public static string _leaderBoard = "Images/UI/LeaderBoard";
	public static string _Settings = "Images/UI/Setting";
	public static string _Settings_tilt = "Images/UI/Setting_tilt";
	public static string _Life = "Images/UI/Life";
	public static string _CoinImg = "Images/UI/Coin";
	public static string _KeyImg = "Images/UI/Key";
	public static string _Email = "Images/UI/Mail";
	public static string _SendLife = "Images/UI/SendLife";
	public static string _Achievement = "Images/UI/Achievement";
	public static string _AllShare = "Images/UI/Share";
	/// <summary>
	/// _MoreGames is the one path in this group that points into the PurchaseItems folder rather
	/// than UI.
	/// </summary>
	public static string _MoreGames = "Images/PurchaseItems/igtmore";
	public static string _WatchVideo = "Images/UI/Watchvideo";
	public static string _Shop_HS =  "Images/UI/Shop";
	public static string _FConnect =  "Images/UI/FB";
	public static string _Menu = "Images/UI/Menu";
	public static string _Chase =  "Images/UI/Chase_btn";
	public static string _MissionBtn =  "Images/UI/Mission_Btn";
	public static string _DC_Btn =  "Images/UI/DC_Btn";
	public static string _AcceptYellow =  "Images/UI/Btn2";
	public static string _Blue_btn =  "Images/UI/Bluebtn";
	public static string _Hs_Menu_Bg = "Images/UI/Base_green";
	public static string _CornerBoard_green = "Images/UI/CornerBoard_green";
	public static string _CornerBoard_green_Rt = "Images/UI/CornerBoard_green_Rt";
	public static string _ScoreBoard_green = "Images/UI/ScoreBoard_green";
	public static string _Plus_Icon = "Images/UI/Plus_Icon";

	//Settings screen
	public static string _SettingsBg = "Images/UI/SettingBoard";
	public static string _SettingsBar = "Images/UI/SettingsBar";
	public static string _CloseRect = "Images/UI/RectClose";
	public static string _Music = "Images/UI/Music";
	public static string _Sound = "Images/UI/Sound";
	public static string _Notification = "Images/UI/Notify";
	public static string _RestorePurchase = "Images/UI/Restore";
	public static string _FbIcon = "Images/UI/FBIcon";
	public static string _GlobeIcon = "Images/UI/Globe_Icon";
	public static string _BustedIcon = "Images/UI/Busted_Icon";
	public static string _TopchaseIcon = "Images/UI/Topchase_Icon";
	/// <summary>
	/// _On and _Off are the pair of images for a toggle's two states.
	/// </summary>
	public static string _On = "Images/UI/ON";
	public static string _Off = "Images/UI/OFF";
	

	
	//Save me screen
	public static string _SaveMeBG = "Images/UI/SaveMeScreen";
	public static string _SaveMeCorn = "Images/UI/SaveMeCorner";
	public static string _SaveMeRed = "Images/UI/SavemeRed";
	public static string _SaveMeGreen = "Images/UI/SavemeGreen";
	public static string _SaveMeWatchVideo = "Images/UI/saveMeWatchvideo";
	public static string _SaveMeUseKey= "Images/UI/saveMeUseKey";
	
	//Pause screen
	public static string _Pause_Bg  = "Images/UI/AlertBoard_Red";
	/// <summary>
	/// The pause set is backed by the red alert board image, the same one that the last line of the
	/// settings group above does not use. Pause_Bg names that shared image rather than one of its
	/// own.
	/// </summary>
	public static string _Pause_Resume  = "Images/UI/Pause_Resume";
	public static string _Pause_Back  = "Images/UI/Pause_Back";
	public static string _Pause_Boost  = "Images/UI/Pause_Boost";
	
	//Abort alert
	public static string _Abort_BG = "Images/UI/AbortBG";
	public static string _Abort_Ok = "Images/UI/Abort_Ok";
	public static string _Abort_Cancel = "Images/UI/Abort_Cancel";
	public static string _Abort_Life = "Images/UI/Abort_NegativeLife";
	public static string _Abort_LifeIcon = "Images/UI/Abort_HearIcon";


	//No More Lives screen
	public static string _NoMoreLives_BG = "Images/UI/NoMoreLivesBG";
	public static string _NoMoreLives_AskFriends = "Images/UI/AskfriendsBtn";
	public static string _NoMoreLives_GetFree = "Images/UI/GetFreeBtn";
	public static string _NoMoreLives_PriceTag = "Images/UI/LifepriceTag";
	
	//Not Enough Key screen
	public static string _NotEnoughKeys_BG = "Images/UI/NotEnoughKeyBG";
	public static string _NotEnoughKeys_priceTag = "Images/UI/KeyPriceTag";
	
	//Endless Run GameOver screen
	public static string _EndlessRun_GameOver_TabBG = "Images/UI/EndlessRunGameOverTabBg";
	public static string _EndlessRun_GameOver_TopChaseTab = "Images/UI/EndlessRunGameOverTopChase_Tab";
	public static string _EndlessRun_GameOver_BustedTab = "Images/UI/EndlessRunGameOverBusted_Tab";
	public static string _GameOver_ScrollBar = "Images/UI/ListBar";
	public static string _GameOver_BG = "Images/UI/PlaneBG_red";
	public static string _GameOver_Home = "Images/UI/RoundHomeBtn";
	public static string _GameOver_Play = "Images/UI/RoundPlaybtn";
	public static string _GameOver_CoinCount = "Images/UI/CoinScore";
	public static string _GameOver_KeyCount = "Images/UI/KeyScore";
	public static string _GameOver_LifeCount = "Images/UI/LifeScore";
	
	//Shop screen
	public static string _Shop_Tab = "Images/UI/Shop_Tabs";
	public static string _Shop_Back = "Images/UI/Shop_Back";
	public static string _Shop_ScrollBar = "Images/UI/Shop_ScrollBar";
	public static string _Shop_Boost = "Images/UI/Shop_Boost";
	public static string _Shop_Combo = "Images/UI/Shop_Combo";
	public static string _Shop_Free = "Images/UI/Shop_Free";
	public static string _Shop_Store = "Images/UI/Shop_Store";

	public static string _Shop_PriceBg = "Images/UI/Shop_PriceTag";
	public static string _Store_Icon = "Images/UI/Store_icon";
	public static string _Combo_Icon = "Images/UI/Combo_icon";
	public static string _Boost_Icon = "Images/UI/Boost_icon";
	public static string _Free_Icon = "Images/UI/Free_icon";
	
	
	//Game Screen
	public static string _Game_PauseBtn = "Images/UI/Pause_btn";
	public static string _Game_MapDock = "Images/UI/Mapdock";
	public static string _Game_ChaseHeader = "Images/UI/ChaseHeader";
	public static string _Game_LifeBar_Green = "Images/UI/LifeBar";
	public static string _Game_LifeBar_Red = "Images/UI/LifeBar_Red";
	
	public static string _countDown_Bg = "Images/UI/countdownBG";
	public static string _CountDown_Glow = "Images/UI/Glow";
	
	//MissionGameOverScreen
	public static string _Mission_TagRound = "Images/UI/Tag_Maroon";
	public static string _StarImg = "Images/UI/StarImage";
	public static string _Star_Empty = "Images/UI/StarImage_Null";
	public static string _Retry = "Images/UI/Replay_btn";
	public static string _Next = "Images/UI/Next_btn";
	public static string _DotImg = "Images/UI/Dots";
	public static string _MissionGameOverTab = "Images/UI/Mission_Gameover_Tab";

	public static string _Menu_Bg = "Images/UI/MenuBg";

	public static string _About = "Images/UI/About";
	
	//Leaderboard tabs
	
	public static string _lkc_btn = "Images/UI/menu_lkc_btn";
	
	public static string _Button_select = "Images/UI/Btn_select";
	public static string _MoveRight = "Images/UI/MoveRightR";
	/// <summary>
	/// _glowLB repeats the same path as _CountDown_Glow above, so both fields load the same asset.
	/// </summary>
	public static string _glowLB = "Images/UI/Glow";
	
	public static string _BtnEnable_MC_LB = "Images/UI/Btn_EnableLB";
	public static string _BtnDisable_MC_LB = "Images/UI/Btn_DisableLB";
	
	public static string _Leaderboard_FB_Alert = "Images/UI/Leaderboard_FB_Alert";
	public static string _Chs_FBLB_Tab = "Images/UI/Chs_Facebook_Tab";
	public static string _Msn_Fb_FriendsTab = "Images/UI/Msn_Friends_Tab";
	
	public static string _MC_FbLB_Tab_Bg = "Images/UI/MCTabLBBg";
	public static string _MC_FbLB_Tab_Bg_grn = "Images/UI/MCTabLBBg_grn";
	public static string _FacebookLB = "Images/UI/FacebookLB";
	public static string _GoogleLB = "Images/UI/GoogleLB";
	
	public static string _GreyOverLay = "Images/UI/GreyOverlay";

	//Power Ups
	public static string _Magnet = "Images/UI/magnet";
	public static string _MedPlus = "Images/UI/MedPlus";
	public static string _MedKit = "Images/UI/MedKit";
	public static string _coin2X = "Images/UI/coin_2x";
	public static string _coin3x = "Images/UI/coin_3x";
	public static string _coin2X_Store = "Images/UI/coin_2x_Store";
	public static string _coin3x_Store = "Images/UI/coin_3x_Store";
	public static string _Invisble = "Images/UI/invisible";
	public static string _SpdInc = "Images/UI/SpdInc";
	public static string _SpdDec = "Images/UI/SpdDec";
	public static string _Busted = "Images/UI/BustedBadge";
	public static string _Arrow = "Images/UI/Arrow";
	public static string _HandTap = "Images/UI/hand_Tap";
	public static string _Lock = "Images/UI/lock";
	
	//Life Booster
	public static string _Bottle = "Images/UI/Bottle";
	public static string _Ball = "Images/UI/Ball";
	public static string _TickMark = "Images/UI/TickMark";
	
	//new UI
	public static string _Button_Green = "Images/UI/Btn_Green";
	public static string _Button_Blue = "Images/UI/Btn_Blue";
	public static string _Button_Red = "Images/UI/Btn_Red";
	
	public static string _AlertBoard_Blue = "Images/UI/AlertBoard_Blue";
	public static string _AlertBoard_Green = "Images/UI/AlertBoard_Green";
	public static string _AlertBoard_IconBG = "Images/UI/AlertBoardIconBG";
	/// <summary>
	/// The space in "Talking Cloud" is part of the asset name and has to stay.
	/// </summary>
	public static string _TalkingCloud = "Images/UI/Talking Cloud";
	
	//BringBack
	public static string _BBHeader = "Images/UI/BringBackHeader";
	public static string _MapPointer = "Images/UI/MapPointer";
	
	//RewardDisplay
	public static string _ScoreMultiplier = "Images/UI/ScoreMultiplier";
	
	//Upgrade Indicator
	public static string _UpgradeON = "Images/UI/prgrs_on";
	public static string _UpgradeOFF = "Images/UI/prgrs_off";
	
	//Follow Icons
	public static string _Jump = "Images/UI/jump";
	public static string _Slide = "Images/UI/slide";
	
	public static string _PopupInfoBG = "Images/UI/popupinfoBG";

	//ShareLife PopUpMenu
	public static string _Whatsapp = "Images/UI/whatsapp";
	public static string _Twitter = "Images/UI/Twitter";
	public static string _EmailShare = "Images/UI/EMail";
	public static string _Message = "Images/UI/Message";
	
	//New badge 
	public static string _New = "Images/UI/new";
	public static string _RateitBg = "Images/UI/Rateit_BG";

	public static string _wordDock = "Images/UI/worddock";
	public static string _EmailCount = "Images/UI/MailCount";
	
	public static string _skipLevel = "Images/UI/SkipButton";
	/// <summary>
	/// These four paths sit directly under Images rather than Images/UI.
	/// </summary>
	public static string _GameIcon  = "Images/Character_Color";
	public static string aboutTxt = "Images/AboutDescription";
	public static string MoregamesTitle = "Images/MoregameTitle";
	public static string _street_chaser = "Images/StreetChaserTitle";

	public static string _luckyWheel = "Images/UI/luckywheel";
	public static string _luckyWheel_Bottom = "Images/UI/LuckyWheelBottom";
	public static string _luckyWheel_SpinBtn = "Images/UI/LuckyWheel_Spin_btn";
	public static string _luckyWheel_Home = "Images/UI/LuckyWheel_home";

	public static string _GameOver_CoinCountVideo = "Images/UI/CoinScore2";
	
	public static string _BlueGift = "Images/UI/DC_Gift_Blue";
	public static string _OrangeGift = "Images/UI/DC_Gift_Orange";
	public static string _RoseGift = "Images/UI/DC_Gift_Rose";
	public static string _DC_ScrollBar = "Images/UI/DailyChallengeBar";

	public static string _SmileGreen = "Images/UI/Smily_Green";
	public static string _SmileRed = "Images/UI/Smily_Red";

	public static string _Radio_On = "Images/UI/Radio_On";
	public static string _Radio_Off = "Images/UI/Radio_Off";

	public static string _Swipe_Trail = "Images/UI/swipe_Trail";
	public static string _loadCircle = "Images/UI/loadcircle";


	/// <summary>
	/// The _Eng_ images share their names with unprefixed images above (Abort_Cancel, BustedBadge,
	/// MenuBg and others), giving a second variant of each.
	/// </summary>
	public static string _Eng_Abort_Cancel = "Images/UI/Eng_Abort_Cancel";
	public static string _Eng_Abort_Ok = "Images/UI/Eng_Abort_Ok";
	public static string _Eng_AskfriendsBtn = "Images/UI/Eng_AskfriendsBtn";
	public static string _Eng_BustedBadge = "Images/UI/Eng_BustedBadge";
	public static string _Eng_GetFreeBtn = "Images/UI/Eng_GetFreeBtn";
	public static string _Eng_MenuBg = "Images/UI/Eng_MenuBg";
	public static string _Eng_new = "Images/UI/Eng_new";
	public static string _Eng_saveMeWatchvideo = "Images/UI/Eng_saveMeWatchvideo";
	public static string _Eng_Shop_Tabs = "Images/UI/Eng_Shop_Tabs";

	public static string AlphaHalfButton = "Images/Coinscorebg"; 
	public static string LikePageTitle = "Images/LikeUs"; 

	public static string fbInvite = "Images/UI/F_Invite";
	public static string mailCheckBox = "Images/UI/CheckBox";
	public static string mailCheckMarkBox = "Images/UI/Checkmark";

	public static string map_ScoreBoard = "Images/UI/Scoredock";

	public static string _gpluse_Signin_Btn = "Images/UI/gplus_sign_btn";
	
	#endregion




	#region Others

	//Fonts
	public static string Font_TitanOne = "Fonts/TitanOne-Regular";
	/// <summary>
	/// Font paths keep spaces where the asset names have them, as in "nulshock bd" and "TT Masters
	/// DEMO Black". The seven-segment font loads from "Fonts/LED".
	/// </summary>
	public static string Font_Nunito = "Fonts/Nunito-Regular";
	public static string Font_Jellee_Roman = "Fonts/Jellee-Roman";
	public static string Font_nulshock = "Fonts/nulshock bd";
	public static string Font_Nunito_Bold = "Fonts/Nunito-Bold";
	public static string Font_TakeYour = "Fonts/TakeYourClothesOffWhenYouDance";
	public static string Font_alpha_echo = "Fonts/alpha_echo";
	public static string Font_alpha_echo_1 = "Fonts/alpha_echo_1";
	public static string Font_TTMasters = "Fonts/TT Masters DEMO Black";
	public static string Font_chelaOne = "Fonts/ChelaOne-Regular";
	public static string Font_SevenSegment = "Fonts/LED";
	public static string Font_LemonR  = "Fonts/Lemon-Regular";

	//AudioClips
	public static string AudioClipsPath = "Audio/";
	/// <summary>
	/// The coin path ends in "Coin_", so it is a prefix that a clip name or number completes.
	/// </summary>
	public static string AudioClipsPath_Coins = "Audio/CoinSounds/Coin_";



	#endregion


	#region Strings

	//Store
	public static string StoreLableName;
	/// <summary>
	/// The text fields in this region have no initializer and are null until assigned. In C#,
	/// concatenating a null string yields an empty string, but calling a method or property on one
	/// throws.
	/// </summary>
	public static string ComboLableName;
	public static string BoostLableName;
	public static string FreeLableName;

	public static string Complete5Levels;
	public static string New;
	public static string GetXCoins;
	public static string Mail;

	public static string LuckyWheel;
	public static string Spin;

	public static string HomeScreen_MissionLableName;
	public static string HomeScreen_ChaseLableName;
	public static string HS_Shop_Name;
	public static string HS_Fconnect_Name;
	public static string HS_Menu_Name;
	
	public static string Music;
	public static string Sound;
	public static string Settings;
	public static string MailBox;
	public static string SendLife;
	public static string AllShare;
	public static string AskLife;
	public static string Notification;
	public static string RestorePurchase;
	public static string FbConnect;
	public static string FbLogOut;
	public static string EditName;
	
	public static string AskFriends;
	public static string GetFree;
	public static string Ask;
	public static string Accept;
	public static string CheckAll;
	public static string LoginFBContinue;
	public static string Facebook;
	public static string Leaderboard;
	public static string Friends;
	public static string World;
	public static string Topchase;
	public static string Caught;
	public static string Retry;
	public static string Attempt;
	public static string NoInternet;
	public static string CheckConnection;
	public static string RemainingLives;

	public static string NoMoreLives;
	public static string Youwillget;
	public static string Loading;
	public static string AskedLife;
	public static string SentLife;
	public static string HighScore;
	public static string ConnectionFailed;
	public static string NoNewMsgs;
	public static string InviteAndAsk;
	public static string EmptyFriendList;
	
	public static string Get1Life;
	public static string Get2Lives;
	public static string Processing;
	public static string LifeAdded;
	public static string CoinAdded;
	public static string LifeFull;
	public static string GetFreeCoins;
	public static string Ready;
	public static string SuperAgile;
	public static string MoreStamina;
	public static string Champion;
	public static string SpecialOne;
	public static string Mercurial;
	public static string Gifted;
	public static string ThiefBuster;
	public static string Classic;
	public static string Athletic;
	public static string RoboChaser;

	public static string Later;
	public static string RemoveAds;
	public static string Yes;
	public static string No;
		
	public static string ShareOnFB;
	
	public static string AcceptNextScreen;
	public static string NotEnoughKeys;
	public static string Time;
	public static string Distance;
	public static string Score;
	public static string MissionFailed;
	public static string Skip;
	public static string Meters;
	public static string OK;
	public static string Cancel;
	public static string TotalScore;
	public static string Tap;
	public static string NickName;
	public static string Click;
	public static string Achievement;
	public static string Share;
	public static string MoreGames;
	public static string About;
	public static string ChaseUnlock;
	public static string Play;
	public static string GrabOffer;
	public static string MoreOffer;
	public static string GetMore;
	public static string ConnectAndEarn;
	public static string InviteMore;
	public static string Connect;
	public static string Invite;
	public static string GetFreeLives;
	
	public static string LearnChase;
	public static string ThrowBottle;
	public static string KickBall;
	public static string CatchRobber;
	public static string CollectBelowObjects;
	public static string FindWord;
	public static string GoForIt;
	
	public static string ComeBack;
	public static string MapToItem;
	public static string MapToCompanion;
	
	public static string JumpHurdles;
	public static string SlideObstacles;
	public static string CollectObjects;
	
	public static string AreYouSure;
	public static string AreYouLeave;
	public static string Quit;
	public static string Resume;
	public static string Paused;
	
	//Save Me
	public static string SaveMe;
	public static string WatchVideo;
	
	//Rate Us
	public static string RateYourExp;
	public static string ProvideReason;
	public static string Send;
	public static string Feedback;
	public static string To;
	public static string Subject;
	public static string Message;
	public static string ThanksForPlaying;
	public static string MomentToRateUs;
	public static string AppreciateYourReviews;
	public static string ImprovingThisGame;
	public static string Like;
	public static string RateIt;
	
	//Game Tip Pages
	public static string BottleAvailability;
	public static string BallAvailability;
	public static string HealthBooster;
	public static string MegaHealthBooster;
	public static string ScoreMultiplier;
	public static string Coin2XDuration;
	public static string Coin3XDuration;
	public static string MagnetDuration;
	public static string ShieldDuration;
	public static string IncreasesByPercent;
	public static string HealthIncreases;
	public static string ScoreMultiply;
	public static string Coins2X_Duration;
	public static string Coins3X_Duration;
	public static string MagnetDurationIncreases;
	public static string ShieldDurationIncreases;
	public static string Tst_FreeLives;
	public static string Tst_SendFailed;
	public static string Tst_SendSuccess;
	public static string Tst_RequestSent;
	public static string Tst_RequestFailed;

	public static string Tst_ConnectedFB;
	public static string Tst_LogoutSuccess;
	public static string Tst_LoginFailed;

	public static string NewVersion;
	public static string Update;
	public static string SorryNotAdequate;
	public static string ChangeToLow;

	public static string SpinsAvailable;
	public static string Coins;
	public static string Keys;
	public static string Lives;
	public static string Complete10Mission;
	public static string Day;
	public static string DailyChallenges;
	public static string ComeLaterDailyChallenge;
	public static string Claim;
	public static string Me;
	public static string WhatsAppNotInstall;
	public static string Languages;
	public static string Life;
	public static string WrongDirection;
	public static string Slow;

	public static string NotEnoughCoins;
	public static string NoVideoAvailable;

	public static string SwipeUp;
	public static string SwipeDown;
	public static string SwipeRight;
	public static string SwipeLeft;
	public static string DemoTap;
	public static string OutOfEnergy;
	public static string TimeUp;
	public static string DistanceExceed;

	public static string AwesomeGameLetsPlay;
	public static string PlayerNotSignedIn;
	public static string RobbersEscapedJail;
	public static string NewMissionsAwaitingYou;
	public static string PlayUniqueMissionByExploringTown;

	public static string RobbersEscapedCatchThem;
	public static string LivesRefilledPlayNow;
	public static string OnTrial;
	public static string Rookie;
	public static string RunnerTrainee;
	public static string ProRunner;
	public static string AgileSprinter;
	public static string VeteranCatcher;
	public static string ThiefBuster_MP;
	public static string MasterChaser;
	public static string ChaseLegend;
	public static string WorldChampion;

	/// <summary>
	/// The array holds ten null slots. That matches the ten league rank fields above it, from
	/// OnTrial to WorldChampion.
	/// </summary>
	public static string[] sLeagueName = new string[10];

	public static string Completed;
	public static string Playing;
	public static string WaitingForPlayers;
	public static string GameEndsIn;
	public static string GameFinished;
	public static string Points;
	public static string Complete;

	public static string LevelsFor;
	public static string MultiPlayer;
	public static string Avatars;
	public static string Level;

	public static string Complete99LevelsFor;
	public static string Reward;
	public static string Wait;
	public static string Exit;
	/// <summary>
	/// Unlike the other fields in this region, this one and a few below start with fixed English
	/// text. They hold that text until something overwrites them.
	/// </summary>
	public static string sMatchDraw = "Match Draw";
	public static string sAllSeatFilled = "All multiplayer seats filled,please try after a while";
	public static string PleaseWaitForCollect;
	/// <summary>
	/// The asterisks are part of the text "*You*", so anything that matches on this string has to
	/// include them.
	/// </summary>
	public static string str_YouName = "*You*";
	public static string NetWorkDisconnected = "Disconnected! Please check Your Internet Connection";
	public static string JoiningTimeout = "Network slow!Please try after a while";
	public static string MP_Left;
	public static string MP_DisconnectedPleaseCheck;
	public static string Complete99MissionToPlayMP;
	public static string HundredToPlay;
	public static string ConnectionLost;
	public static string MissionAborted;

	public static string AllRoomsFilled;
	public static string Winner;
	public static string RunnerUp;
	public static string NoPlayerFound;
	/// <summary>
	/// MP_Failed starts as "Failed", while its MP_ neighbours start as null.
	/// </summary>
	public static string MP_Failed= "Failed";
	public static string MP_FetchingResults;
	public static string MP_Joined;
	public static string MP_Name;
	public static string MP_Points;
	public static string MP_ServiceUnderMaintenance;
	public static string WaitingForOtherScore;


	public static string StageUp;
	public static string MultiPlayerGameUnlocked;
	public static string DailyChallengesUnlocked;
	public static string Need;


	public static string ChallengesHomeScreenLableAlone;

#endregion
	
	
	#region "Alert Board Images"

		/// <summary>
		/// Both image-name arrays start null, so they must be assigned before any code reads their
		/// length or elements.
		/// </summary>
		public static string[] collectionItemsImg;
	
	
		public static string[] BringBackItemsImg;
	
	#endregion 


	#region "LeaderBoard Credentials"


		#endregion
	
	
	#region "In-App-Purchase Constants"


		#endregion
	
	#region "FaceBook Constants"
	
	
	#endregion

	#region "Game Values"

		//Facebook integration
		public static int nFBLoginLife = 5;
		/// <summary>
		/// These are life counts per social action. Logging in gives 5 and inviting gives 2, and
		/// among the shares below Facebook gives 2 while each other channel gives 1.
		/// </summary>
		public static int nFBInviteLife = 2;
	
		public static int nFBShareLife = 2;
		public static int nWhatsappShareLife = 1;
		public static int nTwitterShareLife = 1;
		public static int nSMSShareLife = 1;
		public static int nInstaShareLife = 1;
		public static int nMailShareLife = 1;
	
		/// <summary>
		/// The texts are built once, at class initialization, from the counts above: nFBShareLife
		/// of 2 gives "Get 2 Lives" and nWhatsappShareLife of 1 gives "Get 1 Lives". Changing a
		/// count later does not rebuild these texts. If this line moved above the count fields, it
		/// would read 0 and produce "Get 0 Lives".
		/// </summary>
		public static string fbText = "Get " + nFBShareLife + " Lives";
		public static string whatsAppText = "Get " + nWhatsappShareLife + " Lives";
		public static string instaText = "Get " + nInstaShareLife + " Lives";
		public static string smsText = "Get " + nSMSShareLife + " Lives";
		public static string mailText = "Get " + nMailShareLife + " Lives";
		public static string twitterText = "Get " + nTwitterShareLife + " Lives";
	
	
		/// <summary>
		/// The last-share and pending key strings are plain readable words. They still act as
		/// lookup keys, so their text has to stay stable.
		/// </summary>
		public static string fbLastShare = "fbLastShare";
		public static string whatsAppLastShare = "whatsAppLastShare";
		public static string smsLastShare = "smsLastShare";
		public static string mailLastShare = "mailLastShare";
		public static string twitterLastShare = "twitterLastShare";
		public static string instaLastShare = "instaLastShare";
	
	
		/// <summary>
		/// Each channel has its own pending key, so a pending share on one channel does not mark
		/// any other as pending.
		/// </summary>
		public static string pendingFBShare = "pendingFBShare";
		public static string pendingwhatsAppShare = "pendingwhatsAppShare";
		public static string pendingSMSShare = "pendingSMSShare";
		public static string pendingMailShare = "pendingMailShare";
		public static string pendingTwitterShare = "pendingTwitterShare";
		public static string pendingInstaShare = "pendingInstaShare";
	
		//Time Values 24hours - 1440
		public static long dFBShareTime = 1440;
		/// <summary>
		/// The note above equates 24 hours with 1440, which is 24 * 60, so these times are counted
		/// in minutes.
		/// </summary>
		public static long dOtherShareTime = 1440;
	
		/// <summary>
		/// The invite time of 720 is half of 1440, which is 12 hours in the same minute unit.
		/// </summary>
		public static long dFBInviteTime = 720;
	
		/// <summary>
		/// The per-channel maxima are Facebook 15, instagram 10, twitter 9, mail 6, and whatsapp
		/// and msg 5 each.
		/// </summary>
		public static int fbMaxShareLife = 15;
		public static int twitterMaxShareLife = 9;
		public static int instaMaxShareLife = 10;
		public static int whatsappMaxShareLife = 5;
		public static int mailMaxShareLife = 6;
		public static int msgMaxShareLife = 5;
	
		//for ai player spawning search
		public static int nWAY_SEARCH_RADIUS = 5;
		
		//for Hero 
		public static float HeroMinimumScale = 0.1f;
		//for Hero 
		public static float HeroHeight = 0.487f; //0.487
	/// <summary>
	/// The hero and AI player share the same height of 0.487 and width of 0.12. Changing one pair
	/// does not change the other.
	/// </summary>
	public static float HeroWidth = 0.12f; //0.12
	
	//for AIPlayer 
	public static float AIPlayerHeight = 0.487f; //0.487
	public static float AIPlayerWidth = 0.12f; //0.12
	
	//default value for offset adjustment to avoid obstacle
	public static int OBJMAXSIZE = 250;
	
	//to avoid compiler error i have fixed the size of arrjMovingObj in Sys_PlaceObj
	public static int nNoOfMovingObj = 4;
	/// <summary>
	/// There are 2 energy items and 10 special powers. The static and dynamic object counts below
	/// have no initializer, so they stay 0 until set.
	/// </summary>
	public static int nNoOfEnergyItems = 2;
	public static int nNoOfSplPowers = 10;
	public static int nNoOfStaticObj;
	public static int nNoOfDynamicObj;
	//to avoid compiler error i have fixed the size of arrjMovingObj in Sys_PlaceObj
	
	public static float fInitRandValfrObjPlacing = 30.0f;
	//Random value for object placing
	public static float fRandValFrObjPlacing = 1.0f;
	/// <summary>
	/// fInitRandValfrObjPlacing starts at 30 while fRandValFrObjPlacing starts at 1. Both are
	/// mutable and can be changed at run time.
	/// </summary>
	public static int nConsValFrRandValSelection = 1;
	
	//some variable to find a random object
	public static int nSumOfProb_DynamicObj = 0;
	/// <summary>
	/// All four probability sums start at 0. Until something fills them, they add no weight to a
	/// random pick.
	/// </summary>
	public static int nSumOfProb_StaticObj = 0;
	public static int nSumOfProb_CoinObj = 0;
	public static int nSumOfProb_SplPowersObj = 0;
	
	//for static obj
	public static int nValfrStaticObjEnablingInPath = 0;
	
	//an objPlacing variable to select an object and placing it in offset alone
	//value for each static objects
	public static int[] nValArrForEachStaticObjEnableProbability = new int[3];
	
	/// <summary>
	/// These placement probabilities are whole numbers: 30 for dynamic objects, 50 for vehicles, 90
	/// for surprise AI and 100 for special powers. The float probabilities further down, such as
	/// 0.2 and 0.5, are fractions instead, so the two sets are on different scales.
	/// </summary>
	public static int nDynamicObj_PlacingProb = 30;
	
	public static float nKick_Throw_AdjFactor = 1f;
	
	
	public static int nVehicle_SelProb = 50;
	public static int nSurpriseAI_SelProb = 90;
	
	public static int nSplPowers_PlacingProb = 100;
	
	public static int nSplPow_Pos_AdjFactor = 1;
	public static int nSplPow_Neg_AdjFactor = 1;
	
	/// <summary>
	/// The coin placing probability starts at 0, the lowest value in this group, while special
	/// powers start at 100.
	/// </summary>
	public static int nCoin_PlacingProb = 0;
	
	/// <summary>
	/// The AI timings are doubles: 30 for offset switching and 5 for hiding. Each pairs with a
	/// start-time field that holds 0.
	/// </summary>
	public static double AI_dOffsetSwitchingTime = 30;
	public static double AI_dStrtTimefrOffsetSwitchng = 0;
	
	public static double AI_dTotHiddingTime = 5 ;
	public static double AI_dStrtTimeFrAIPlayerHiding = 0;
	
	public static float useKeyLifeStartTime = 0;
	/// <summary>
	/// Each timer in this stretch is a start/total pair. The starts all hold 0, and the totals are
	/// 5 for the key life time, 3 for both countdowns and 5 for the level-up animation.
	/// </summary>
	public static float useKeyTotLifeTime = 5;
	
	public static float fPauseScreenStrtTime = 0;
	public static float fSurviveScreenStrtTime = 0;
	public static float fUseKeyCountDownStrtTime = 0;
	public static float fUseKeyCountDownTotTime = 3;
	
	public static float fResumeCountDownStartTime = 0;
	public static float fResumeCountDownTotTime = 3;
	
	public static float fLevelUpStartTime = 0;
	public static float fLevelUpAnimTotTime = 5;
	
	/// <summary>
	/// The step count is the number of names in the Object_Placement_Techniques enum, taken once at
	/// class initialization. Adding an enum member raises it by one, and an alias name that shares
	/// a value still counts as its own step.
	/// </summary>
	public static int PartialObjPlacement_MaxStep = (int)System.Enum.GetNames(typeof(Object_Placement_Techniques)).Length;

	public static float fGlobal_Spd_Multiplier_Min = 0.9f;
	public static float fGlobal_Spd_Multiplier_Max = 1.65f;
	public static float fGlobal_Spd_Multiplier_Interval = 290;
	/// <summary>
	/// The speed multiplier has no initializer, so it holds 0 until set. The bounds around it are
	/// 0.9 to 1.65, a span of 0.75, with an interval value of 290.
	/// </summary>
	public static float fGlobal_Spd_Multiplier;
	
	public static float fDiffSpd_CurVal_Mission = 0.85f;
	public static float fDiffSpd_MinVal_Mission = 0.65f;
	/// <summary>
	/// The mission speed starts at 0.85, which lies inside its 0.65 to 1.25 range.
	/// </summary>
	public static float fDiffSpd_MaxVal_Mission = 1.25f;
	
	public static float fMission_Spd_Multiplier = 1.05f; // For Brick Demo mission Player & AIPlayer Difference
	
	
	public static float ChasingRadius = 2.5f;
	public static float ChasingTime = 30f;
	/// <summary>
	/// The chase start time is negative (-5) and bChaseStrtd starts false. The chase length is 30
	/// and the gap between chases is 15.
	/// </summary>
	public static float fChasingStrtTime = -5.0f;
	public static bool bChaseStrtd = false;
	public static float fGapbtwChases = 15f;
	
	public static float fLevelUpOuterRadius = 0.75f;
	/// <summary>
	/// The level-up outer radius of 0.75 is larger than the inner radius of 0.5.
	/// </summary>
	public static float fLevelUpInnerRadius = 0.5f;
	
	public static float fAccelerationRadius_AiPlayer = 2;
	/// <summary>
	/// The hero's acceleration radius of 20 is ten times the AI player's 2.
	/// </summary>
	public static float fAccelerationRadius_Hero = 20;
	
	public static float fRadius_heroStrtToChaseNewAiPlayer = 4;
	
	//Collection Item and Mission Items
	public static int nCollItemPlacingProb = 100; //to make item always 
	public static float fMinDistBtwCollectionItems = 1;
	public static float fMissionItemMissingProb = 0.2f;
	public static float fChallengeItemCrossedProb = 0.5f;
	/// <summary>
	/// The five zones listed in the note below match nZoneCount of 5.
	/// </summary>
	public static int nZoneCount = 5;
	//zoneType 1-> hero to human distance half, zoneType 2-> humanDist- Hero/2 around human 
	//zoneType 3-> humanDist- Hero/2, zoneType 4->A missed item in zone4, zoneType 5-> A missed item in zone 5.
	
	public static int nDistBtwHero_MissionEndGate = 17;
	
	//for deceasing of life in mini and main screen.
	public static float fLifeDecreasingTotTime = 0.5f;
	
	//for revive
	public static int nNoOfKeysToRevive = 1;
	/// <summary>
	/// One key revives the player, out of a total of 3.
	/// </summary>
	public static int nTotKeysCount = 3;
	
	//for Coin
	public static int nNoOfCollectedCoins = 0 ;
	/// <summary>
	/// The collected coins start at 0, against a total of 100.
	/// </summary>
	public static int nTotNoOfCoins = 100;
	//for Hero Selection
	public static string hero_purchase_id;
	/// <summary>
	/// hero_purchase_id has no initializer and stays null until set, while play_hero_idx starts at
	/// the first index, 0.
	/// </summary>
	public static int play_hero_idx = 0;
	
	//new
	public static float nAnimation_Default_Spd = 1.1f;
	
	//for Power Ups
	
	//for magnet mode
	public static float fMagnetPowerStartTime = 0;
	public static float fMagnetPowerTotTime = 10;
	/// <summary>
	/// Every power-up below has a start time of 0 and a total of 10, and the magnet also has a
	/// radius of 2. Each value is a separate field, so lengthening one power-up leaves the others
	/// as they are.
	/// </summary>
	public static float fMagnetPowerRadius = 2f;
	
	public static float fCoin_2x_StartTime = 0;
	public static float fCoin_2x_TotTime = 10;
	
	public static float fCoin_3x_StartTime = 0;
	public static float fCoin_3x_TotTime = 10;
	
	public static float fInvisbleMode_StartTime = 0;
	public static float fInvisbleMode_TotTime = 10;
	
	public static float fSpdInc_StartTime = 0;
	public static float fSpdInc_TotTime = 10;
	
	public static float fSpdDec_StartTime = 0;
	public static float fSpdDec_TotTime = 10;
	
	//Spl powers for Chase
	public static float[,] splPowers_Chase_placedObj = new float[3,3];
	/// <summary>
	/// The placed-object table is a 3 by 3 array of zeros. It pairs with a last-placed time of 0
	/// and an interval of 30.
	/// </summary>
	public static float splPowers_Chase_LastPlacedTime = 0;
	public static float splPowers_Chase_Interval = 30;
	
	/// <summary>
	/// The intervals are written as products: 2 * 60 is 120 for coins and shields, and 3 * 60 is
	/// 180 for the magnet.
	/// </summary>
	public static float Interval_Coin =  2*60;
	public static float Interval_Magnet = 3*60;
	public static float Interval_Shield = 2*60;
	
	public static float fWF_OriginalCharPlacedTime = 0f;
	/// <summary>
	/// Unlike fWF_OriginalCharPlacedTime above it, the elapse time of 20 is const and cannot change
	/// at run time.
	/// </summary>
	public const float WF_ORIGINAL_CHAR_ELAPSE_TIME = 20f;
	
	//Zone displacemnt in offset metersz
	public static float fDist_GroundTo_HeroHead = 0.42f; //for gamePlay only.
	
	//LuckyWheel
	public static int[] nUpgrade_CurState;
	
	//rewards
	public static int Multiplier_Score = 1;
	/// <summary>
	/// Multiplier_Score is an int that starts at 1. The four other multipliers are floats that
	/// start at 0.
	/// </summary>
	public static float Multiplier_MedPlus = 0f;
	public static float Multiplier_MedKit = 0;
	public static float Multiplier_Ball = 0f;
	public static float Multiplier_Bottle = 0f;
	#endregion "Game Values"
	
	#region Facebook_FeedShare or TwitterShare
	
	/// <summary>
	/// The offer indexes run 0 to 11 in blocks of three, ordered Life, Key, Coin and Combo, so
	/// index = block * 3 + (tier - 1). For example, Coin2 is 2 * 3 + 1 = 7 and Combo3 is 3 * 3 + 2
	/// = 11.
	/// </summary>
	public const int INAP_ALERT_OFFER_Life1 = 0;
	public const int INAP_ALERT_OFFER_Life2 = 1;
	public const int INAP_ALERT_OFFER_Life3 = 2;
	public const int INAP_ALERT_OFFER_Key1 = 3;
	public const int INAP_ALERT_OFFER_Key2 = 4;
	public const int INAP_ALERT_OFFER_Key3 = 5;
	public const int INAP_ALERT_OFFER_Coin1 = 6;
	public const int INAP_ALERT_OFFER_Coin2 = 7;
	public const int INAP_ALERT_OFFER_Coin3 = 8;
	public const int INAP_ALERT_OFFER_Combo1 = 9;
	public const int INAP_ALERT_OFFER_Combo2 = 10;
	public const int INAP_ALERT_OFFER_Combo3 = 11;
	
	
	#endregion
	
	#region "User Constraints"
	
		//For AI Player character texture selection
		public static string[] AIPlayer_FacePicx = new string[INAP_ALERT_OFFER_Combo2];
	/// <summary>
	/// The array sizes come from consts declared elsewhere in the class. AIPlayer_FacePicx gets
	/// INAP_ALERT_OFFER_Combo2, which is 10 slots (indexes 0 to 9), and Hero_FacePicx gets
	/// nBB_Demo_LevelID, which is 13 slots. Changing either const resizes its array.
	/// </summary>
	public static string[] Hero_FacePicx = new string[nBB_Demo_LevelID];

	
	//To convert the head height into adjCalvilioFactor from knobs default value 1.* 9.45
	public static float GAME_TO_REAL_WORLD_DIST_MULTIPLIER = 2.2f;
	/// <summary>
	/// The distance multiplier is 2.2 and the initial gap starts at 0.
	/// </summary>
	public static float INITIAL_DISTGAP_BTW_HERO_ENEMY = 0;
	#endregion "User Constraints"
	
	
	#region "Costumization"
	
	
	//For Throw and Kick online Controller
	public static int[] Wanted_Kick_Count;
	/// <summary>
	/// The kick and throw count arrays start null and must be assigned before use.
	/// </summary>
	public static int[] Wanted_Throw_Count;
	
	/// <summary>
	/// Because this is const, Hero_FacePicx above can use it even though it is declared later. Its
	/// value of 13 equals MSN_ID__BB below.
	/// </summary>
	public const int nBB_Demo_LevelID = 13;
	

		
	#endregion "Costumization"


	#region Mission And Chase - Virtual player Names

	/// <summary>
	/// The mission array holds 100 names, each padded with spaces, and the entries are returned
	/// with that padding.
	/// </summary>
	public static string[] MISSION_GLOBAL_VIRTUAL_NAMES = new string[]
		{
			" Gopi ",
			" Aswin ",
			" Sanso ",
			" Clara ",
			" John ",
			" Sarah ",
			" Ragav ",
			" Raj ",
			" Srini ",
			" Eaga ",
			" Joffery ",
			" Tyrion ",
			" Sandy ",
			" Prem ",
			" Kingston ",
			" Thilak ",
			" Lucy ",
			" Victor ",
			" Annie ",
			" Mahi ",
			" Venkat ",
			" Chandru ",
			" Arthur ",
			" Missandi ",
			" Ryan ",
			" Mahesh ",
			" Sophia ",
			" Albert ",
			" Peter ",
			" Cersie ",
			" Saro ",
			" Guna ",
			" Haneef ",
			" Madhu ",
			" milena ",
			" Adam ",
			" Glen ",
			" Arya ",
			" Sansa ",
			" Bran ",
			" Khalesi ",
			" Clegane ",
			" Khal ",
			" Ramsey ",
			" Margaery ",
			" Ygritte ",
			" Jorah ",
			" Stannis ",
			" Samwel ",
			" Oberyn ",
			" Bipin ",
			" Vicky ",
			" Kaja ",
			" Mani ",
			" Thalapathi ",
			" Krish ",
			" Bronn ",
			" Theon ",
			" Jaimee ",
			" Isha ",
			" Seema ",
			" Rithu ",
			" Aditi ",
			" Anand ",
			" Ponmani ",
			" Kamal ",
			" Shyam ",
			" Paul ",
			" Mathew ",
			" Parker ",
			" Marta ",
			" Tanya ",
			" Dominic ",
			" Maya ", 
			" Logan ",
			" Olivia ",
			" Isabella ",
			" Raihana ",
			" Toshi ",
			" Arun ",
			" Saravanan ",
			" Kandha ",
			" Toyo ",
			" Yoshio ",
			" Dinesh ",
			" Jack ",
			" Sam ",
			" Juliana ",
			" Shima ",
			" Robert ",
			" Vipin ",
			" Linda ",
			" Koyuki ",
			" Mary ",
			" Mark ",
			" Kevin ",
			" Aarav ",
			" Nitin ",
			" Eliza ",
			" Jeevan ",

		};

	/// <summary>
	/// The chase array holds 20 names. Some have no leading space, so anything that compares or
	/// lays out these names sees the padding exactly as written.
	/// </summary>
	public static string[] CHASE_GLOBAL_VIRTUAL_NAMES = new string[]
		{
			"Gopi ",
			" Aswin ",
			" Sanso ",
			" Clara ",
			" John ",
			" Sarah ",
			" Ragav ",
			" Raj ",
			" Srini ",
			" Eaga ",

			//extra
			"Joffery ",
			" Stannis ",
			"Samwel ",
			" Oberyn ",
			" Bipin ",
			" Vicky ",
			" Kaja ",
			" Mani ",
			"Thalapathi ",
			" Krish "

		};
		
		#endregion


	#region RewardVideo UseToken
	//total time
	public static int REWARD_VIDEO_TOTAL_TIME = 3;
	/// <summary>
	/// The rewarded-video total time is 3, and the minimum time for a life decrease is 30.
	/// </summary>
	public static float LIFE_DECREASE_MIN_TIME = 30f;

	#endregion

	//This variable is required to track the user behaviour in game over screen. (GA Analysis)
	public static bool isButtonClicked = false;


	#region RATE-IT

	public const string iosRateAppID = "";
	/// <summary>
	/// The rate id is const, so the text is compiled into each caller.
	/// </summary>
	public const string androidRateAppID ="com.catch.robber";

	#endregion

	/// <summary>
	/// Both sprite arrays start null until something assigns them.
	/// </summary>
	public static UnityEngine.Sprite[] CanvasBringBack;
	public static UnityEngine.Sprite[] CanvasCollectionImg;
	

	#region Screen states, modes and mission numbers of the canvas handling

	/// <summary>
	/// Screen mode numbers (CALVILIO_GameView.nScreenMode) under the names the canvas handling
	/// uses.
	/// </summary>
	public const int STATE_GAMEPLAY_SCREEN = 1;
	/// <summary>
	/// The state numbers are not contiguous, since 3, 4, 8 and the values between 11 and 20 are
	/// unused. They are codes to compare against and should not be used as array indexes.
	/// </summary>
	public const int STATE_PAUSE_SCREEN = 2;
	public const int STATE_GAMEOVER_SCREEN = 5;
	public const int STATE_SHOP_SCREEN = 6;
	public const int STATE_GAMEPLAY_DETAIL_SCREEN = 7;
	public const int STATE_MAP_SCREEN = 9;
	public const int STATE_LEVELCOMPLETE_SCREEN = 10;
	public const int STATE_MENU_SCREEN = 11;
	public const int STATE_AUTORUN_SCREEN = 20;
	public const int STATE_TUTE_GOTO_MSN_BUTTON_SCREEN = 21;
	public const int STATE_MP_LEAGUE_LIST_SCREEN = 23;
	public const int STATE_MP_GAMEOVER_SCREEN = 24;

	/// <summary>
	/// CanvasManager indexes: the order in which the game view registers its canvases (game
	/// header, countdown, single, double and triple collection, bring back, challenge, word
	/// finding, special power, pause button, hand tap).
	/// </summary>
	public const int CM_GAME_PLAY_HEADER_CANVAS = 0;
	/// <summary>
	/// The canvas indexes skip 5 and 9, which have no named constant here.
	/// </summary>
	public const int CM_TAP_TO_CONTINUE_CANVAS = 1;
	public const int CM_COLLECTION_BOX_SINGLECOLLECTION_CANVAS = 2;
	public const int CM_COLLECTION_BOX_DOUBLECOLLECTION_CANVAS = 3;
	public const int CM_COLLECTION_BOX_TRIPLECOLLECTION_CANVAS = 4;
	public const int CM_ISSUE_CHALLENGE_CANVAS = 6;
	public const int CM_WORD_FINDING_GAMEMODE_CANVAS = 7;
	public const int CM_SPECIAL_POWER_GAMEMODE_CANVAS = 8;
	public const int CM_LEVEL_UNLOCK_CANVAS = 10;

	/// <summary>
	/// CALVILIO_Hero.nGameMode: 0 chase, 1 mission.
	/// </summary>
	public const int GAME_MODE_CHASE = 0;
	public const int GAME_MODE_MISSION = 1;
	/// <summary>
	/// The GM_ constants repeat the values of the two game modes above (0 and 1). Either name
	/// matches the same mode in a comparison, so the pairs have to keep equal values.
	/// </summary>
	public const int GM_PLAY_SCTN_COIN_CHASE = 0;
	public const int GM__PLAY_SCTN__CATCH = 1;

	/// <summary>
	/// CALVILIO_Missions.nMissionType: 0 collect, 1 challenges, 2 catch the robber, 3 find the
	/// word, 4 bring back, 5 multiple collection.
	/// </summary>
	public const int MISSIONTYPE_SINGLE = 0;
	public const int MISSIONTYPE_CHALLENGE = 1;
	public const int MISSIONTYPE_CATCH = 2;
	public const int MISSIONTYPE_WORDFINDING = 3;
	public const int MISSIONTYPE_BRINGBACK = 4;
	public const int MISSIONTYPE_MULTI_COLLECTION = 5;
	/// <summary>
	/// The MSN__ constants mirror MISSIONTYPE_ value for value, from 0 to 5, so comparisons that
	/// mix the two sets stay correct only while both keep these numbers.
	/// </summary>
	public const int MSN__COLLECTION = 0;
	public const int MSN__CHALLENGES = 1;
	public const int MSN__COIN_CHASE = 2;
	public const int MSN__WORLD_FINDING = 3;
	public const int MSN__GREEN_ORB = 4;
	public const int MSN__NUMBER_COLLECTION = 5;

	/// <summary>
	/// Catch the robber (nCatchingInnerItemType): 0 within a time, 1 within a distance, 2 just catch.
	/// </summary>
	public const int MISSION_TIMEBOUND = 0;
	public const int MISSION_DISTANCEBOUND = 1;
	/// <summary>
	/// The CATCHING__ constants repeat MISSION_TIMEBOUND (0) and MISSION_DISTANCEBOUND (1) and add
	/// 2 as a third case.
	/// </summary>
	public const int CATCHING__TIME = 0;
	public const int CATCHING__DISTANCE = 1;
	public const int CATCHING__COLLECT_COINS = 2;

	/// <summary>
	/// Challenges (nChallengesInnerItemType): 0 kick the ball and 1 throw the bottle are played
	/// with the robber in view. The diamond, coin, distance and time challenges are not among the
	/// kinds the levels hold (0 to 4).
	/// </summary>
	public const int MISSION_COLLECTTYPE_TEXTTYPE_1 = 0;
	public const int MISSION_COLLECTTYPE_SINGLE = 1;
	/// <summary>
	/// The special challenge codes run from 5 to 8, above the 0 to 4 range that the summary gives
	/// for level data.
	/// </summary>
	public const int CHLLENGES__DIAMOND = 5;
	public const int CHLLENGES__COINS = 6;
	public const int CHLLENGES__DISTANCE = 7;
	public const int CHLLENGES__TIME = 8;

	/// <summary>
	/// This named count is 2.
	/// </summary>
	public const int MULTIPLE_COLLECTION_COUNT_TWO = 2;

	/// <summary>
	/// Mission ids: the tutorials (0 to 4) and the first bring back mission, which shows its demo.
	/// </summary>
	public const int TUT_MSN_ID__BASICS = 0;
	public const int TUT_MSN_ID__SUPERPOWERS = 1;
	public const int TUT_MSN_ID__GREENORB = 2;
	public const int TUT_MSN_ID__15_COINCAHSE = 3;
	/// <summary>
	/// This value of 13 equals nBB_Demo_LevelID above, so the two must change together for the id
	/// checks to keep agreeing.
	/// </summary>
	public const int MSN_ID__BB = 13;
	/// <summary>
	/// CHAPTER_INTRO_LIMITER is 5, one past the highest tutorial id shown here (3), and matches the
	/// 0 to 4 tutorial span in the summary.
	/// </summary>
	public const int CHAPTER_INTRO_LIMITER = 5;

	/// <summary>
	/// The level unlock hint shows on the map while only the first level is unlocked.
	/// </summary>
	public const int MAP_UNLOCK_CNT_STATUS = 1;

	/// <summary>
	/// Chase score: it grows while the robber is within AI_CATCH_DISTANCE, by the distance run
	/// times these factors.
	/// </summary>
	public static float AI_CATCH_DISTANCE = 100f;
	/// <summary>
	/// AI_CATCH_DISTANCE is a mutable static set to 100, while the two score factors are const and
	/// both 10.
	/// </summary>
	public const int SCORE_MULTIPLY_FACTOR = 10;
	public const int SCORE_MULTIPLY_FACTOR_MP = 10;

	/// <summary>
	/// Object types that the letter placing compares with (column 2 of the object table).
	/// ALPHABET is the placing type of letters, a number no object type uses.
	/// </summary>
	public enum CALVILIO_ObjTypes
	{
		/// <summary>
		/// The enum values are set explicitly to 3, 7 and 10 rather than running 0, 1 and 2, so
		/// each member keeps its number even if the members are reordered.
		/// </summary>
		VEHICLE = 3,
		COINS = 7,
		ALPHABET = 10
	}

	/// <summary>
	/// The health pickups: the 500 ml box and the 30 ml box.
	/// </summary>
	public enum PickUpIds
	{
		/// <summary>
		/// The pickup ids are set explicitly to 901 and 902, placing them well above the object
		/// type numbers in the enum above.
		/// </summary>
		Key = 901,
		Drum = 902
	}

	#endregion
}
