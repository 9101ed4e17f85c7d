using UnityEngine;
using System.Collections.Generic;
using System;
using System.Security.Cryptography.X509Certificates;

using System.Numerics;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;
using System.IO.Compression;

using System.Linq; //can be applied on string array also for sorting

using System.Security.Principal;

using UnityEngine.SceneManagement;

using UnityEngine.UI;

using LitJson;

using UnityEngine.Events;

#if UNITY_ANDROID && !UNITY_EDITOR
#endif


public partial class CALVILIO_GameView : MonoBehaviour{

	public static int nMp_ButtonState = 0;
	public static string sMP_RoomProb = "40,30,29,1"; //#MP_GAMELEVELS
	public static string sMP_GameTimeProb = "55,30,10,3,2";
	public static string sMP_GameTime = "60 , 120 , 180 , 240 , 300"; // #ForMultiplayerCountDownAnimationTime
	public static string sMP_Coin_GameTime = "90";
	public static string sMp_LeagueCoin = " 15 , 30 , 45 , 60 , 75 , 90  ";

	//CALVILIO addition for Multiplayer Timings
	public static string sMp_RoomWaitingTime = " 30 , 30 , 30 , 30 , 30  ";


	public static string sMp_ModeProbData = "Multiplayer /Challenge, Mission , Multi C"; 


	public static string sMastercheckTime;
	//--------------

	#region declarations

	public static CALVILIO_GameView inst;

	// All Ads
	public static CALVILIO_AdManager pAds;

	// To show alert for no name, get Name
	public static string kNickNameAvailable = "calviLio_kNickNameAvailable";
	public static string kGetNickName = "calviLio_kGetNickName";
	public static bool bShowNickName;
	public static bool bDefaultNickNameText;
	public static bool dMailBoxisLoading;
	//Used in Home Screen & Load screen script
	public static string strNickName = "";
	public static string strDeviceID;
	public static bool bInviteReLogin;
	public static bool bShareReLogin;
	public static bool bLikeReGamePage,bLikeReCompanyPage;
	public static bool bCheckLBUpdate;
	WWWForm formFrndChase;
	WWWForm formFrndMission;
	WWWForm formTopWithMeChase;
	WWWForm formTopWithMeMission;

	// Random Text 
	public static string sTitle;

	//Log testing

	public static string strTest_1;
	public static string strTest1;//"Multiplayer Button Click";
	public static string strTest;//"Multiplayer Button Click";
    

	public static float audioclipLength = 0.0f;
	public static float audioclipstartTime = 0.0f;
	public static bool bMapButtonAnim;

	public static bool bRewardedVideoTimeUp;

	private static DateTime June2017 = new DateTime(2017, 6, 1, 0, 0, 0, DateTimeKind.Utc);

	#endregion

	

	

	
	
	#region Getting Friends List for Invite through Server

	/// =============== Server Invite List Fields ==============
	public static string kFBInviteLastUpdateTime = "calviLio_kFBInviteLastUpdateTime";
	
	public static int array_size = 20;

	#endregion


	/// ==========================================================

	// Facebook Share Options : 
	public static string shareTitle;
	public static string shareMsg;
	public static string shareURL;
	public static string whatappShareUrl;
	public static string mailShareUrl;
	public static string twitterShareUrl;
	public static string smsShareUrl;
	
	//////////////////////
	public static bool bProcessDeleteAppReqCall;
	
	double timeDiff;

	// FB related functions in another file
	public static string kFBLoginfirstTime = "calviLio_kFBLoginFirstTime";
	
	public static string fbLogInTxt;


	public static CALVILIO_LeaderboardAchievements pLeaderBoard;

	public static bool bIsShowGPluseLoginAlert;

	// For getting Response FB Liked function
	public static System.Action <bool> pIsFBGameLiked;
	public static System.Action <bool> pIsFBCompanyLiked;

	// Skip Bonus (Coin Details)
	public static System.Action <int ,int, int, int> pMissionLevelComplitedInfo;

	// Central Score get with BadgeType
	public static System.Action <int> CallGetScoreFunction_Action;
	
	public static CALVILIO_Hero pHero;
	
	public static CALVILIO_Textures pCalvilio_Textures;
	public static webView pMoregame;

	public static CALVILIO_Lable pCalvilio_Lable;

	Vector2 pTouchPositon;
	TouchPhase pTouchPhase;
	
	#region Start Up Alert
	
	#endregion
	
	#region Screen Setup
	public static int nScreenMode;
	public static int nPrevScreenMode;
	public static int nBeforePrevScreenMode;
	private bool bMouseTouchNeeded;
	
	Vector2 CS_touchPosition;
	TouchPhase CS_touchPhase;
	
	#region Home Screen
	
	public static CALVILIO_Animator pAnim_HS_menudwn;
	public static CALVILIO_Animator pAnim_HS_menuBG;
	public static CALVILIO_Animator pAnim_Alert;
	public static CALVILIO_Animator pAnim_MissionCompleted_star1;
	public static CALVILIO_Animator pAnim_MissionCompleted_star2;
	public static CALVILIO_Animator pAnim_MissionCompleted_star3;


	
	public static bool bleaderboardHSbtnClick;//leaderboard home screen
	public static bool bHS_FBbtnClick;
	public static bool bHS_GooglebtnClick;
	public static bool bHS_mailbox;
	public static bool bHS_sendlife;
	public static bool bHS_asklife;
	public static bool bHS_allshare;
	public static bool bHS_settings;
	public static bool bHS_moregames;
	public static bool bHS_about;
	public static bool bHS_like;

	Texture2D Mirror_Chs_FB;
	Texture2D Mirror_Msn_FB;
	#endregion
	#endregion
	
	
	#region Language Window (First Time Only)
	public static bool bRestoreEnabled = false;
	public static bool bShowLanguageWindow;
	static CALVILIO_Button But_Language_OK;
	static CALVILIO_Button But_Language_Eng;
	static CALVILIO_Button But_Language_Span;
	static CALVILIO_Button But_Language_Port;
	static CALVILIO_Button But_Language_Fre;
	static CALVILIO_Button But_Language_Germ;
	static CALVILIO_Button But_Language_Jap;
	
	// Read by CALVILIO_Hero.MultiLanguageDataSel before this view exists, so it is set here; the
	// order follows the language buttons (index 0, English, is the default).
	public static string[] sLanguages = new string[] { "English", "Spanish", "Portuguese", "French", "German", "Japanese" };
	public static string[] UI_Languages;
	
	Rect rect_LanguageWindow;
	public static int selectedLanguage;
	public static  int previousLanguageIdx;
	public static   int ChangedLanguageIdx;
	public static string[] sMultiplayerStatus;

	#region Language Window (First Time Only)

	public static bool bCanLanguageWindowLoadingDraw;
	public static float fLanguageWindowLoadCircleAngle;

			
	#endregion

	#endregion

	
	
	#region Pause Screen
	CALVILIO_PrograssBar pSaveMeText;
	CALVILIO_PrograssBar pSmile;
	public static float fSaveMeTextFillingCurTime;

	//CALVILIO addition for survive alert window

	Rect rect_SurviveWindowBG;

	public static bool bSuriviveRewardedVideoAvailable;

	public static 	bool bIsEnglishLanguage=true;

	public static bool bIsJapanese;
	Rect rect_PausescreenBG;
	static CALVILIO_Button But_Pause_Back;
	static CALVILIO_Button But_Pause_Boost;

	//CALVILIO addition of Resume button
	static CALVILIO_Button But_Pause_Resume;

	Rect rect_Prob;
	public static string sProb; //from facebook and other friends
	
	#endregion
	
	#region GameOver Screen
	
	Rect rect_GameoverBg;
	Rect rect_GameoverScrollTitleBar;
	Rect ScrollViewRect_GameoverScreen;
	Rect ScrollViewRectImg_GameoverScreen;
	
	Rect rect_Gameover_Coins;
	Rect rect_Gameover_Key;
	Rect rect_Gameover_Life;



	Rect rect_GameoverScroll_Idx;
	Rect rect_GameoverScroll_pic;
	Rect rect_GameoverScroll_Name;
	Rect rect_GameoverScroll_Score;
	Rect rect_GameoverScroll_Dot;
	Rect rect_GameoverScroll_IdxBg;
	
	
	//trying auto scroll


	Vector3 GameoverScroll_CurPos;
	Vector2 GameoverScroll_beginScrollViewScrollPos;
	public static int nBustedScrollCount;
	public static int nGameoverScrollType;
	public static int fontSize_GameoverScrollName;
	public static int fontSize_GameoverScrollScore;

	float GameoverScroll_ScrollviwRectMaxY;
	float GameoverScroll_ScrollviewRectMinY;
	/////
	float GameoverScroll_BarWid;
	float GameoverScroll_BarHeight;
	float GameoverScroll_BarStrtPosX;
	float GameoverScroll_BarStrtPosY;
	
	float GameoverScroll_BarGap_Busted;
	float GameoverScroll_DatasGapFrmBar;
	float GameoverScroll_BarGap;
	float Gameover_FBitems_StrtY;
	
	#region How they all play
	public static List<CALVILIO_ScrollData> pCALVILIO_ScrollData_GameOver_Fb;
	public static List<CALVILIO_ScrollData> pCALVILIO_ScrollData_GameOver_Topchase;
	public static List<CALVILIO_ScrollData> pCALVILIO_ScrollData_MC_FbFriends;
	public static List<CALVILIO_ScrollData> pCALVILIO_ScrollData_MC_FbGlobal;
	#endregion
	
	//CALVILIO addition for separating face & badge change in chase mode
	
	public static int nCurBustedFaceIdx;
	public static int nCurBustedBadgeIdx;
	
	
	
	#endregion
	
	
	
	#region Purchase Screen
	public static int nPurchaseType;		// 0 - NONE, 1 - Life, 2 - Key 
	public static bool bScrollAnim;
	public static bool isPurchaseButBtnDown;
	static bool bBoostUpgradeAnim;
	
	#endregion
	
	#region Exit/Abort/Alert
	Rect rect_ExitBg;
	public static bool bExitAlert;
	
	public static bool bNoMoreLiveAlert;
	
	public static bool bAbortAlert;
	
	//CALVILIO addition for Friends Invitation (as Bonus - after playing 5 Games )
	
	public static bool bAllShareAlerts;
	
	//CALVILIO addition for No Internet : 

	public static bool bNoInternetAlert;

	//////////////////////////////////////////

	public static float SourceAbortAlert;
	public static float DestAbortAlert;
	
	#endregion
	
	#region Game Screen
	public static Rect rect_Game_ChaseHeader;
	public static Rect rect_Game_ScroeText;
	public static Rect rect_Game_CoinImg;
	public static Rect rect_Game_CoinBg;
	public static Rect rect_DirMap;
	public static Rect rect_DirMapHero;
	public static Rect rect_DirMapEnemy;
	//CALVILIO(29-12-14)
	public static Rect  rect_DirMapDist;

	public static Rect rect_EnemyHealthBar;
	public static Rect rect_HeroHealthBar;
	public static Rect rect_EnemyHealthBarText;
	public static Rect rect_HeroHealthBarText;
	public static float nHealth_hero;
	public static float nHelath_Enemy;
	public static float fDirMapDist;

    //placing this here
    public static bool bLeaderBoardbtnClick;
    public static bool bGoogleLbbtnClick;
    public static bool bFBbtnClick;
    public static bool bFBLBglobal;
    public static bool bFB_MsnEnablebtnClick;

    public static bool bLowEnergy_Enemy;
	public static bool bLowEnergy_Hero;
	public static bool bCatchMode_End;
	public static bool bDirMapBlink = false;
	public static float fLowEnergy_Enemy_StrtTime;
	public static float fLowEnergy_Hero_StrtTime;
	public static float fCatchMode_StartTime; //#2034
	public static float fDirMapBlink_StartTime; //#2034


	#region CountDownTimer

	Rect rect_CountDownBG; //#MP_GAMELEVELS
	//#MP_GAMELEVELS
	public  static double nCountDownNum; //#MP_TEST;  #Avoid LateGameStart
	
	#endregion


	#region collection

	public static Rect[] rect_MultipleCollectionItemCount = new Rect[3];
	public static Rect[] rect_MultipleCollectionItemImg = new Rect[3];
	int fontSize_MissionTargetCount;
	public static Rect rect_TickMark;

	#endregion

	#region FPS
	Rect rect_Fps;
	public static string pFps;
	public static string pSpdParams;
	int fontSize_Fps;

	#endregion
	
	public static int nMC_ScrollType;
	
	#endregion
	


	
	//CALVILIO addition for more games btn rotation:
	
	Rect[] rect_starPos; //#HighestLevelStars
	

		


	

	static float menu_btn_rotAng;



	
	

	
	// All Display porperties files are listed here
	public static List<CALVILIO_DisplayProperties> pCalvilioDispProp;
	
	#region TUTORIAL/Instruction and Hand
	public static int nArrowAnimType;
	public static bool bTutorialResetAnim;

	public static int nsizeSwipeUp;
	public static int nsizeSwipeDown;
	public static int nsizeSwipeRight;
	public static int nsizeSwipeLeft;
	public static int nsizeDemoTap;

	#endregion
	

	
	
	#region Lock Alert
	
	public static bool bChaseLockedAlert;
	public static bool bChaseLock_Alpha;
	public static bool bChaseUnlockAlertAnim;
	public static float fChaseLockAlert_StartTime;
	public static float fChaseLockAlert_TotTime;
	//for alpha increment in lock alert
	public static float fChaseLockAlpha_StartTime;
	Rect rect_lockBG;
	
	#endregion
	
	#region Alert - Common
	
	#region Alerts in home screen
	
	
	//CALVILIO addition for share options in home screen
	
	public static bool bAppNotInstalledAlert;
	
	public static bool bInappAlert;
	
	//CALVILIO addition for FB Alert : 
	
	public static bool bFacebookAlert;
	
	
	Rect rect_Inappalert_Win;
	
	
	public static int nAlertWin;
	#endregion
	
	public static bool bOutOfEnergyTextAlert;
	public static Rect rect_AlertSize ;
	public static string sAlertText;
	public static float fOutOfEnergyTextAlert_StrtTime;
	public static float fOutOfEnergyTextAlert_TotTime;
	public static int nSizeOutOfEnergy;
	public static int nSizeTimeUp;
	public static int nSizeDistanceExceeded;
	public static int nSizeAlertText;
	
	#region Bring Back Alert
	
	public static bool bBringBackAlert;
	public static bool bBringBackAlert_Alpha;
	public static bool bBringBackDemoTapToContinueAlert;
	public static float fBringBack_Alert_StrtTime;
	public static float fBringBack_Alert_TotTime;
	public static float fBringBack_Alert_Alpha_StartTime;
	public static float fBringBack_Demo__TaptoContinue_StartTime;
	
	
	public static string sBringBackAlertText;
	public static string sBringBackDemoText;
	
	Rect rect_BringBackAlert;
	
	//CALVILIO addition for DirMap in bring back in chase:
	
	public static Rect rect_BB_DirMap;
	
	
	public static Rect rect_BB_DirMapHero;
	public static Rect rect_BB_DirMapEnemy;
	public  static Rect rect_BB_DirMapDist;
	
	#endregion
	
	#region Upgrade Alert
	
	public static bool bUpgradeAlert;
	string sUpgradeAlertItemName;
	string sUpgradeAlertItemCount;
	
	#endregion
	int fontSize_missionPopupInfo;
	Rect rect_MissionPopup;
	public static string MissionInfo;
	public static string pMissionInfo_TextureName;
	
	public static bool bShowMissionTapToContinue;
	float fMissionInfoTapToContinue_StartTime;
	/*=============*/	
	
	static float fChaseNewTap_StrtTime;
	static float fMissionNewTap_StrtTime;
	

	
	#region Friends Invite Functions
	
	
	
	public static CALVILIO_Animator pAnim_postalert;
	public static CALVILIO_Animator pAnim_feedinvite;



	static Rect rect_postonFB;
	public static bool bpostFBYes;
	public static bool bpostFBNo;
	public static bool bPostFBAlert;
	//CALVILIO addition for FB web dialog func:

	public static bool bnormalFeedShare;

	
	public static bool bFeedInviteFriendAlert;
	Rect rect_feedInvBG;

	public static Texture2D[] tex;
	
	#endregion
	
	
	#region Permission Alert

	//CALVILIO addition for FB Permission Alert :

	static Rect rect_permission;
	public static CALVILIO_Animator pAnim_permission;
	public static bool bpermissionYes;
	public static bool bpermissionNo;
	public static bool bpermissionAlert;
	
	#endregion


	
	#region Friend Invite in Mission Fail
	
	//CALVILIO addition for FB Friends List:
	public static Dictionary<string,FBFriendInfoList> fbTagableFriends;
	public static List<string> feedTagkeys;
	public static List<string> taggableFriendsString;
	public static bool showLoading;
	public static bool showNetworkError;
	public static bool showFriendListError;
	
	public static bool prevBtnEnabled;
	public static bool nextBtnEnabled;
	public static bool showPartialLoading;
	public static float feedLoadingTime;
	public static bool[] feedElementLoading;
	public static int currentPage;
	
	public static int  feedType;
	public static string feedLeveld;
	public static string feedChaseScore;
	
	#endregion
	
	
	
	#region Variable for Credit Page : 


	public static float fAbtTexY;
	bool bTouchEnabled;

	#endregion
	
	#region Mail Box
	Rect rectAboutBG;
	Rect rect_MailBoxName;
	Rect rect_AllShareBg;
	Rect rect_MailBoxWin;
	int nMailType;
	public static Dictionary <string, string> dictAskReqID = new Dictionary<string, string>();
	public static Dictionary <string, string> dictSendReqID = new Dictionary<string, string>();
	public static List <MailBoxAskSendInfo> listAskSend = new List<MailBoxAskSendInfo>();
	public static List <CALVILIO_MP_PlayerDetails> List_MP_PlayerDetails;
	public static CALVILIO_MP_Timer pMP_timer;
	public static MP_ScoreManager scoreManger;
	public static bool b_MP_CoinAnim;
	public static bool b_MP_CoinMoveAnim;
	public static float fCoinAnimTime;

	public static int nRewardPoints_pref;
	public static int nLevelNo_pref;
	public static int nLeagueNo_pref;
	public static float	f_MP_MoveAnimTime;
	public static float	f_MP_MoveAnimTotTime;
	public static Vector3 MP_coinPos;
	public   static float	nCoinStartPosition_X ; //430, 305
	public   static float	nCoinStartPosition_Y ; //430, 305

	public   static float	nCoinEndPosition_X ; //430, 305
	public   static float	nCoinEndPosition_Y ; //430, 305
	#endregion
	
	public static List<MailBoxAskSendInfo> listSendLife = new List<MailBoxAskSendInfo>();
	public static List<MailBoxAskSendInfo> listAskLife = new List<MailBoxAskSendInfo>();
	
	
	
	#region CALVILIO addition for sharing
	//invite friends:
	#endregion
	
	// Social Share
	public calvilioSocialShare pSocialShare;
	// For Facebook
	public static lib_FaceBook pFacebook;
	

	public static Dictionary <string, FBFriendInfoList> fbList = new Dictionary<string, FBFriendInfoList>();

	public static CALVILIO_RateIt pRateit;
	
	#region Map
	public   static MapAPI pMapObj;
	#endregion
	
	#region draw Get All Scores
	
	#endregion
	
	#region Get buying tracking info
	




	#endregion
	

	
	#region ScreenShot Share
	
	#endregion
	
	//-----
	

	
	//-3D image

	public static bool canUpgradeCharPref;
	public   static GameObject[] pOnGui_3dObj_Hero = new GameObject[5];
	public   static GameObject pOnGUI_3dObj_Camera;
	public static bool is3dObjNeeded;

	//---------
	public static GameObject heroSelection_onGUICam;
	public static GameObject[] characters_List = new GameObject[16]; //for new player adding
	public static float btn_SourceAngle;
	public static float btn_DestinationAngle;
	static float characters_circle_radius;
	static float camera_circle_radius;
	public static float HScam_cur_angle;
	public static float HScam_start_angle;
	public static float ang_btwn_Characters;
	static float character_angle;
	static float source_angle;
	static float dest_angle;
	static float fling_dest_angle;
	public static int selected_character;
	public static int  centre_character;
	public static int playing_character;
	
	float tmp_XBegan;
	float tmp_XMove;
	float tmp_XEnd;
	float diff_X;
	float fling_diffX;
	
	float move_tym1;
	float start_tym;
	float end_tym;
	float v_city;
	float distance_pts;
	public static float HSbtn_start_tym;
	public static float HScam_move_tym;
	public static Camera HS_selectionCamera;
	
	bool IsMove;
	bool IsTouchEnd;
	bool bfling = false;
	bool bwrongmovement = false;
	
	
	public static int[] Character_Buy_Coins = new int[16] {0,400,1200,2400,4000,6000,8500,11500,15000,19000,23500,28500,34000,40000,46500,53500};

	public static int[] ready_character_idx ;
	public static int[] Character_DisplayOrder = new int[16]{7,4,14,15,6,5,3,2,11,1,9,12,8,10,0,13};
	public static string[] Character_DisplayString;
	
	TouchPhase tmp_phase;
	
	#region Character Character_upgradation
	public static bool mov_btn = false;
	public static bool coins_fission = false;
	
	public static Animator[] CS_hero_anim = new Animator[5];
	
	#region Collection Animation
	
	static Vector2[] coin_curve;

	static CALVILIO_Animator 	coin_move;
	static float[] coin_move_tym;
	static float[] coin_tmp_tym;
	static int coins_ary;
	#endregion

	#endregion
	
	
	#region Achievements
	
	public static bool bAchievementAlert;
	static string completed_achievement;
	


	#endregion
	

	public static bool bSorry;

	#region Ad
	// Ad related
	static bool bCanShowAdd= false;
	//CALVILIO addition for rewarded Video Time
	public static double dRewardedVideoLastShowTimeIntervelMin;
	public static  double dRewardedVideoLastShowTimeIntervelSec;
	
	public static double dRewardedVideoLastShowIntervelSec;
	
	public static double dRewardedVideoLastShowIntervelSecShop;
	

	public static 	bool bMoreGameEnableInPurchaseWindow;
	public  static float	fLastShownTime_MoreGamesinPurchaseWindow ;
	public  static float	fMoreGamesClickedTime ;
	static float fGcCollectStrtTime;

	
	
	
	#endregion

	public static double dMoregamesLastShownTimeHrs;
	public static double dMoregamesLastShownTimeMins;
	public static double dMoregamesLastShownTimeSecs;
	public static double	dMoregamesLastShownIntervalTimeSec;
	
	public static int didClickMoreGames;
	
	//#MoreGamesButtonNew
	public static bool bNewBadgeInMoreGames;
	static float fNewBadgeAnimStrtTime;
	
	#region calviLio Share Options
	public   static bool	canfbShare;
	public   static bool	canwhatsappShare ;
	public   static bool	cansmsShare	  ;
	public   static bool	canmailShare		 ;
	public   static bool	caninstaShare		 ;
	public   static bool	cantwitterShare;

	public   static int	isPendingfbShare;
	public   static int	isPendingwhatsappShare ;
	public   static int	isPendingsmsShare	  ;
	public   static int	isPendingmailShare		 ;
	public   static int	isPendinginstaShare		 ;
	public   static int isPendingtwitterShare;
	
	public   static float fbShareTime;
	public   static long whatsappShareTime ;
	public   static long smsShareTime	  ;
	public   static long mailShareTime;
	public   static float instaShareTime;
	public   static long twitterShareTime;
	public   static long feedShareTime;
	
	#endregion
	
	#region Toast
	
	
	
	
	//CALVILIO(29-12-14)
	public static bool bToast;
	public static bool  bToast_Alpha;
	public static float fToast_StartTime;
	public static float fToastAlpha_StartTime;
	
	public static string pToastText;
	public static Rect rect_Toast;
	
	#endregion



	#region Merged (24-8-15) 

	public static int nLeaderBoard_Chase_DispState;
	public static int nLeaderBoard_Mission_DispState;
	public static float fLeaderBoard_Chase_LastUpdatedTime;
	public static float fLeaderBoard_Mission_LastUpdatedTime;
	
	public static float fLoadingStrtTime;
	public static float fLoadingTotTime;
	
	public static bool bCanGetScoreFrmInternet;
	
	#endregion
	
	public const float LEADERBOARD_UPDATE_INTERVAL = 3*60;// 3 min
	
	
	
	#region CALVILIO Saving User profile pic from FB
	
	public static Dictionary <string,Texture> userProfilePicDict = new Dictionary <string, Texture>();

	
	#endregion

	#region test for refresh FBlist automatically
	
	public static double timeTorRefreshFBlistDict;
	public static System.Action<System.Action, System.Action, System.Action, System.Action> pRefreshFBlistAction;	// For refreshing fb list automatically
	public static System.Action pGetCompleted;

	#endregion
	
	#region Skip bonus function
	static bool bSkipButNeeded;
	static bool bSkipButEnable;

	public const int SKIPLEVEL_COINS = 1000;
	#endregion


	#region HomeScreen Ad 

	static bool bShowHomeScreenAd = false;

	#endregion	

	bool bFirstMissionFbAlert = true;	// For mission failed alert Fb	

	public static bool isFbFriendListCompleted;
	bool bForcePostScoreInFbFirstLogin;

	public static bool bGameUpdateAlert;
	// New class for lucky wheel

	public static CALVILIO_LuckyWheel pLuckyWheel;
	public static bool bLuckyWheel;
	public static bool bLuckywheelAddingAnimEnabled;
	public static CALVILIO_Animator pAnim_NoSpin;
	static float fLuckyWheel_HandTap_StrtTime;

	// Watch coin video ad

	public static bool bCoinWatchVideoEnable;
	public static bool bCoinWatchVideo_Sound;
	public static float fCoinWatchVideo_HandTap_StrtTime; 
	public static float fCoinWatchVideoPrevVal;


	// Daily Challenge - 3 videos for reward
	public static int nDailyChallengeCount;
	public static bool bDailyChallenge;
	public static int nDailyChallengeCurIndex;
	public static bool bDailyChallenge_HandAnimEnabled;
	static bool bDailyChallenge_GiftAddingAnim;
	static int nDailyChallenge_GiftIdx;

	static float fNickNameTap_StrtTime;
	static bool bNickNameHandTap;
	
	// Multiplayer - Variables to enable on Demo Mode
	
	public static GameObject terrianObj;

	public static CALVILIO_Button But_HS_Multiplayer;
	public static CALVILIO_MultiplayerManager pMultiplayerManager;

	public static CALVILIO_CollectionAnim pCollectionAnim;

	//CALVILIO Addition for Multiplayer position, tint, and animation
	public static bool bUpdateInterval;
	static float test_fMoveAnimTime;
	static float test_fMoveAnimTotTime;
	public static float fMP_playerLine;
	public static bool bMP_playerLinAnim;
	public static bool bMP_ExitAlertClicked;
	public static bool bMP_GameOverFinishedBtnClick;

	public static GameObject GameCanvas;

	public static Text headingTxt;
	public static Text scoreTxt;
	public static Text nickNameTxt;
	public static Text robberNameTxt;
	public static Text lifebarHeroTxt;
	public static Text lifebarRobberTxt;
	public static Text distanceBetweenTxt;

	public static RectTransform EnemyFace;
	public static float enemyAngle;
	
	public static Text coinCount;

	public static Image heroLifeBar;
	public static Image EnemyLifeBar;
	public static Image heroLifeRedBar;
	public static Image EnemyLifeRedBar;

	public static Image EnemyFaceImg;
	public static Image HeroFaceImg;

	public static Image ChallengeImg;
	public static Image ChaseCoinImg;
	public static Image ChaseTintImg;
	public static Text ChallengeCountTxt;

	
	//#CALVILIOShareText
	public static bool canpostFeedStory;
	public static string feedString;

	public GameObject CountDownCanvas;

	GameObject GlowImg;
	public static GameObject count3;
	public static GameObject count2;
	public static GameObject count1;

	public static GameObject Msn_SingleCollection;
	public static Image Single_MaroonBG;
	public static Text Single_CountVsTarget;
	public static Image Single_TargetImg;

	public static GameObject Msn_DoubleCollection;
	public static Image Double_MaroonBG1;
	public static Text Double_CountVsTarget1;
	public static Image Double_TargetImg1;
	public static Image Double_Tick1;

	public static Image Double_MaroonBG2;
	public static Text Double_CountVsTarget2;
	public static Image Double_TargetImg2;
	public static Image Double_Tick2;

	public static GameObject Msn_TripleCollection;
	public static Image Triple_MaroonBG1;
	public static Text Triple_CountVsTarget1;
	public static Image Triple_TargetImg1;
	public static Image Triple_Tick1;

	public static Image Triple_MaroonBG2;
	public static Text Triple_CountVsTarget2;
	public static Image Triple_TargetImg2;
	public static Image Triple_Tick2;

	public static Image Triple_MaroonBG3;
	public static Text Triple_CountVsTarget3;
	public static Image Triple_TargetImg3;
	public static Image Triple_Tick3;


	//-----Bringback----
	public static GameObject BBCanvas;
	public static Text BB_HeroNameText;
	public static Text BB_HeroLifePercent;
	public static Image BB_header;
	public static Image BB_heroGreenBar;
	public static Image BB_heroRedBar;
	public static Image BB_CollectionImg;
	public static Image BB_MapDock;
	public static Image BB_Arrow;
	public  static Image BB_HeroineFace; 
	public  static Image BB_MapCollection;
	public  static Image BB_HeroFace;
	public  static Text BB_Timer;
	public  static Text BB_MapDistance;

	public static RectTransform BB_ItemRect;
	public static RectTransform BB_heroineFaceRect;
	public static RectTransform BB_mapArrowRect;

	public static float BB_mapItem;
	public static float BB_mapHeroineFace;

	public static Image BB_Tick;

	public static Image GreyLayForDemo;
	public static Image ArrowPicForDemo;
	public static Image BringBackDemoBlue;
	public static Text SeeMaptxt;
	public static Text BBDemo_TapToContinueTxt;
	public static Image TalkCloud;
	public static Text TalkingTxt;
	//--/BB---

	//----Challenge-----

	public static GameObject ChallengeMsnCanvas;
	public static Image ChallengeMsnTag;
	public static Image ChallengeMsnImg;
	public static Image ChallengeCoinTintImg;
	public static Image ChallengeCoinImage;
	public static Text ChallengeMsnCount;
	public static Text ChallengeCoinCount;

	//----Challenge-----

	//----Word
	public static GameObject WordFindingCanvas;
	public static GameObject[] WordFindingPickupText;

	public static GameObject MP_WordFindingCanvas;
	public static GameObject[] MP_WordFindingPickupText;
	

	public static  Image  WF_Header;
	public static  Image  WF_LifeBarHero;
	public static  Image  WF_LifeBarHeroRed;
	
	public static  Text   WF_HeroLifePercent;
	public static  Text   WF_NickName;
	public static  Text   WF_Heading;
	public static  Text   WF_TimeCount;

	public static Image wd1;
	public static Image wd2;
	public static Image wd3;
	public static Image wd4;
	public static Image wd5;
	public static Image wd6;
	public static Image wd7;
	public static Text GreyWord1;
	public static Text GreyWord2;
	public static Text GreyWord3;
	public static Text GreyWord4;
	public static Text GreyWord5;
	public static Text GreyWord6;
	public static Text GreyWord7;
	public static Text YellowWord1;
	public static Text YellowWord2;
	public static Text YellowWord3;
	public static Text YellowWord4;
	public static Text YellowWord5;
	public static Text YellowWord6;
	public static Text YellowWord7;
	public static Image[] WordDocks;
	public static Text[] YellowTextAry;
	public static RectTransform WordDocksParentRect;
	
	//----Word

	//SplPower
	public static GameObject SplPowerShowingCanvas;
	public static Image SplPowerIcon1;
	public static Image SplPowerIcon2;
	public static Image SplPowerIcon3;
	
	public static Text SplPowerTimeText1;
	public static Text SplPowerTimeText2;
	public static Text SplPowerTimeText3;

	public static RectTransform SplPowerIcon1Rect;
	public static RectTransform SplPowerIcon2Rect;
	public static RectTransform SplPowerIcon3Rect;

	public static GameObject PauseButtonCanvas;
	public static Button PauseBtnInGameScreen;

	public static GameObject MapScreenCanvas;
	public static GameObject HandTapCanvas;
	//#MapButtonAnim
	//#TapStuckWhilePausing
	
	public static RectTransform HandTapParent;
	
	
	
	public static GameObject MP_coinParent;
	public static GameObject[] MP_coinChild;
	
	public static List<ChildCanvasData> coinAnimData;

	public static bool bPlayerMoveGOverAnim = false;
	public static GameObject[] playerObj = new GameObject[6];
	public static bool bGameOverPlayerListAnim = false;//CALVILIO_MP_Gameover For anim active
	public static bool bSetActivePlayerPre = false;//For Set
	public static int nFirst_3playersCount = 0; 
	
	public static GameObject MenuScreenCanvas; //#MoreGamesAnimBreak
	
	public   static bool canScrollInMenuScreen; 
	
	public static GameObject HomeScreenCanvas;

	public static GameObject ShopScreenCanvas;

	//---No internet !!---
	public static GameObject NoInternetConnectionAlert;
	public static Text noInternetAlert_Heading;
	public static Text noInternetAlert_Description;
	public static Animation noInternetAnim;
	//----------------

	public static bool bCanShowGDPR;	// For GDPR Content Sending

	public static GameObject AllShareAlert;

	public static GameObject MoreGamesCanvas;

	public static GameObject SettingsCanvas;
	
	public static GameObject EditNickNameCanvas;
	//CALVILIO -To display self rank in leaderboard
	public static GameObject LeaderBoardCanvasAlert;

	//NoMorelives
	public static GameObject NoMoreLivesCanvas;
	//NoMoreLives


	public static GameObject DailyChallengeScreenCanvas;

	public static GameObject StartupAlertCanvas;

	//Invite Friends
	public static GameObject AskFriendsCanvas;

	//LifeSent
	public static GameObject SendLifeCanvas;
	//mai
	public static GameObject MailBoxCanvas;
	public static GameObject ToastCanvas;
	public static Text Tst_Text;

	public static GameObject AchievementAlertCanvas;

	public static Text A_DescriptionTxt;
	public static Text AchievementTitleTxt;

	public static GameObject PauseAlertCanvas;
	//CALVILIO-MultiplayerQuit
	public static GameObject CanMultiPlayerGameQuitCanvas;
	
	public static GameObject MissionInfoCanvas;

	public static GameObject TutorialHandTapCanvas;

	public static GameObject RateItAlertCanvas;

	public static GameObject SaveMeAlertCanvas;

	public static GameObject MissionEndCanvas;

	public static GameObject ChaseEndCanvas;
	public static GameObject ChaseTapToContinue;

	public static GameObject DistanceExceedCanvas;

	public static GameObject PickupAnimCanvas;
	
	public static bool FireBaseStarted = false;
	public static double dGameStartTime;
	static float fMapBtnAnimTimeInter = 1f;
	static bool bStartAnimMapBtn;

	//Global variiable for level and stage for testing purpose
	public static int nLevelnum;
	public static int nCurrentStage;
	
	//#MP_GAMELEVELS
	static int[] nArrModeProb;
	
	public static int nMP_ModeGameType=0;// 0 -normal ,1 -mission	2 - multiplayer#MP_GAMELEVELS
	public static bool bPurchaseWindow_LifeAdd;
	public static bool bPurchaseWindow_LifeCountScroll;
	public static bool bPurchaseWindow_KeyAdd;
	public static bool bPurchaseWindow_KeyCountScroll;
	
	#region coin animation
	//for coin add animation
	public static bool bPurchaseWindow_coinAdd;
	public static bool bPurchaseWindow_CoinCountScroll;
	
	#endregion
	public static int nPurchaseWindow_Anim_Life_Src;
	public static int nPurchaseWindow_Anim_Life_Des;
	public static int nPurchaseWindow_Anim_Key_Src;
	public static int nPurchaseWindow_Anim_Key_Des;
	
	//for coin add animation
	public static int nPurchaseWindow_Anim_Coin_Src;
	public static int nPurchaseWindow_Anim_Coin_Des;
	
	public static bool bDrawInvite_Chase ;
	public static bool bDrawInvite_Mission ;
	
	//#MP_GAMELEVELS

	static int nTmpFuncCnt = 0;

	static GameObject MP_GOver_Scorelist;
	public static bool bLevelProgress;
	public static bool bStageProgress;
	public static float waitTime = 1; //1- 1sec

	public static float nProgressfillSize_Level = 0;
	public static float nProgressfillSize_Stage = 0;

	static GameObject MP_GOver_LevelImage;
	static GameObject LeagueImage;
	
	#endregion

	#region Screen modes

	// Screen states, compared (cast to int) with nScreenMode.
	public enum ScreenModes
	{
		InGame = 1,
		LevelUp = 3,
		LevelUp_ExpandShrink = 4,
		CongratulationsEndless = 5,	// the result screen: chase end, or a mission that failed
		UseItem = 8,				// save me
		LevelUp_MissionComplete = 10,
		GameNotOver = 13,
		InShopFrmUseItem = 16,		// not enough keys, over the save-me alert
		InShopFrmObj = 21			// the tutorial game screen, where kicks and throws work as in InGame
	}

	// The same numbers, as plain ints for the store flow.
	public static class SCREEN_MODE
	{
		public const int MODE_HOMESCREEN = 0;
		public const int MODE_PAUSE = 2;
		public const int MODE_RUNNING = 6;			// the store itself is the screen running
		public const int MODE_MENUSCREEN = 11;
		public const int MODE_MULTIHOMESCREEN = 23;
		public const int MODE_MULTIPLAYER = 24;	// left from the multiplayer game over, which is rebuilt
	}

	// Slots of the hero's sound clips.
	public enum SOUNDS
	{
		SOUND_BUTTON = 6
	}

	/// <summary>
	/// Switches the screen: the mode's canvas is shown and the other screen canvases hidden. Modes:
	/// 0 home, 1 game, 2 pause, 3/4 level up (4 shows tap to continue), 5 result (chase end or mission
	/// end), 6 store, 7 mission info, 8 save me, 9 mission map, 10 mission complete, 11 menu,
	/// 16 not enough keys, 20 between screens (home once no run is started), 21 tutorial game,
	/// 22 daily challenges, 23 multiplayer home, 24 multiplayer game over.
	/// </summary>
	public static void setScreenMode(int mode)
	{
		nBeforePrevScreenMode = nPrevScreenMode;
		nPrevScreenMode = nScreenMode;
		nScreenMode = mode;

		bool bChase = pHero.nGameMode == CALVILIO_Constants.GAME_MODE_CHASE;
		bool bMP = pMultiplayerManager.pMultiplyerData.bMultiPlayerMode;
		bool bInGame = (mode == 1 || mode == 21);

		showCanvas(HomeScreenCanvas, mode == 0);
		showCanvas(PauseAlertCanvas, mode == 2);
		showCanvas(ChaseTapToContinue, mode == 4);
		showCanvas(ChaseEndCanvas, mode == 5 && bChase && !bMP);
		showCanvas(MissionEndCanvas, (mode == 5 && !bChase && !bMP) || mode == 10);
		showCanvas(ShopScreenCanvas, mode == 6);
		showCanvas(MissionInfoCanvas, mode == 7);
		showCanvas(SaveMeAlertCanvas, mode == 8 || mode == 16);
		showCanvas(MapScreenCanvas, mode == 9);
		showCanvas(MenuScreenCanvas, mode == 11);
		showCanvas(DailyChallengeScreenCanvas, mode == 22);
		showCanvas(pMultiplayerManager.MP_Leaderboard_canvas, mode == 23);
		showCanvas(pMultiplayerManager.MP_GameOver_canvas, mode == 24);

		// The game canvases: shown on the game screens, kept over pause, level up and save me,
		// hidden on every other screen.
		bool bOutOfGame = (mode == 0 || mode == 5 || mode == 6 || mode == 7 || mode == 9 || mode == 10 || mode == 11 || mode == 22 || mode == 23 || mode == 24);
		if (bInGame || bOutOfGame)
		{
			int nHud = (bInGame && !bMP) ? getGameCanvasType() : -1;
			showCanvas(GameCanvas, nHud == 0);
			showCanvas(Msn_SingleCollection, nHud == 1);
			showCanvas(ChallengeMsnCanvas, nHud == 2);
			showCanvas(WordFindingCanvas, nHud == 3);
			showCanvas(BBCanvas, nHud == 4);
			showCanvas(Msn_DoubleCollection, nHud == 5);
			showCanvas(Msn_TripleCollection, nHud == 6);
			showCanvas(pMultiplayerManager.MP_Game_canvas, bInGame && bMP);
			if (bOutOfGame)
				showCanvas(SplPowerShowingCanvas, false);
		}
		showCanvas(PauseButtonCanvas, bInGame);

		if (mode == 9 && nPrevScreenMode != 9)
		{
			pMapObj.destroyandReInitGameObj();
			pMapObj.placeLevelObjects1();
		}
		else if (mode != 9 && nPrevScreenMode == 9)
		{
			pMapObj.destroyMapBtnObjs();
		}
		if (mode != 11 && heroSelection_onGUICam != null && heroSelection_onGUICam.activeSelf)
		{
			heroSelection_onGUICam.SetActive(false);
			for (int i = 0; i < array_size; i++)
				characters_List[i].SetActive(false);
		}
	}

	// Which game canvas the current run uses: 0 the chase header, 1 single collection, 2 challenge,
	// 3 word finding, 4 bring back, 5/6 double/triple collection (as draw_GameScreen fills them).
	static int getGameCanvasType()
	{
		if (pHero.nGameMode != CALVILIO_Constants.GAME_MODE_MISSION || pHero.pMissionData == null)
			return 0;
		switch (pHero.pMissionData.nMissionType)
		{
			case CALVILIO_Constants.MISSIONTYPE_SINGLE:
				return 1;
			case CALVILIO_Constants.MISSIONTYPE_CHALLENGE:
				if (pHero.pMissionData.nChallengesInnerItemType == CALVILIO_Constants.MISSION_COLLECTTYPE_TEXTTYPE_1 || pHero.pMissionData.nChallengesInnerItemType == CALVILIO_Constants.MISSION_COLLECTTYPE_SINGLE)
					return 0;
				return 2;
			case CALVILIO_Constants.MISSIONTYPE_WORDFINDING:
				return 3;
			case CALVILIO_Constants.MISSIONTYPE_BRINGBACK:
				return 4;
			case CALVILIO_Constants.MISSIONTYPE_MULTI_COLLECTION:
				return pHero.pMissionData.nNumOfMultipleCollection == 3 ? 6 : 5;
		}
		return 0;
	}

	static void showCanvas(GameObject canvas, bool bShow)
	{
		if (canvas != null && canvas.activeSelf != bShow)
			canvas.SetActive(bShow);
	}

	// Per-frame driver of the screens.
	void Update()
	{
		// Mode 20 waits between screens; with no run started it ends on the home screen (start-up,
		// and after a run's result).
		if (nScreenMode == 20 && !CALVILIO_Hero.bStrtButton)
			setScreenMode(0);

		if (bLuckyWheel)
			pLuckyWheel.wheelRotationSpdDataSel();

		// The out-of-energy, time-up or distance alert shows its text for its time, then lets the run's end go on.
		if (bOutOfEnergyTextAlert)
		{
			DistanceExceedCanvas.GetComponentInChildren<Text>().text = sAlertText;
			if (Time.time - fOutOfEnergyTextAlert_StrtTime >= fOutOfEnergyTextAlert_TotTime)
			{
				bOutOfEnergyTextAlert = false;
				DistanceExceedCanvas.SetActive(false);
			}
		}

		switch (nScreenMode)
		{
			case 1:
			case 21:
				if (pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
					MP_draw_GameScreen();
				else
					draw_GameScreen();
				break;
			case 9:
				if (!MapScreenCanvas.activeInHierarchy || NoInternetConnectionAlert.activeInHierarchy)
					break;
				foreach (Touch touch in Input.touches)
					pMapObj.mapButtonEventChecking(touch.position, touch.phase, mapLevelClicked);
				pMapObj.updateRotationAngle();
				break;
			case 11:
				characterSelection_Update();
				break;
		}
	}

	// A level button of the mission map.
	static void mapLevelClicked(int nLevel)
	{
		pHero.playSound((int)SOUNDS.SOUND_BUTTON, 1.0f, false);
		if (canPlayGameUsingLife() || nLevel <= 10)
		{
			bDailyChallenge = false;
			mission_ButtonEvents(nLevel - 1);
		}
		else
		{
			NoMoLiveAlertScreen();
		}
	}

	// The menu's character carousel: the camera turns ang_btwn_Characters per character around the
	// circle of characters, by the arrow buttons or a swipe.
	void characterSelection_Update()
	{
		if (heroSelection_onGUICam == null)
			return;
		if (!mov_btn && canScrollInMenuScreen)
		{
			foreach (Touch touch in Input.touches)
			{
				if (touch.phase == TouchPhase.Began)
					tmp_XBegan = touch.position.x;
				else if (touch.phase == TouchPhase.Ended)
				{
					diff_X = touch.position.x - tmp_XBegan;
					if (Mathf.Abs(diff_X) > Screen.width * 0.1f)
					{
						float dest = HScam_cur_angle + (diff_X < 0 ? ang_btwn_Characters : -ang_btwn_Characters);
						if (dest >= HScam_start_angle && dest <= HScam_start_angle + ang_btwn_Characters * (array_size - 1))
						{
							btn_SourceAngle = HScam_cur_angle;
							btn_DestinationAngle = dest;
							mov_btn = true;
							HSbtn_start_tym = Time.time;
						}
					}
				}
			}
		}
		if (mov_btn)
		{
			HScam_move_tym = Mathf.Clamp01((Time.time - HSbtn_start_tym) / 0.3f);
			HScam_cur_angle = Mathf.Lerp(btn_SourceAngle, btn_DestinationAngle, HScam_move_tym);
			if (HScam_move_tym >= 1.0f)
			{
				mov_btn = false;
				centre_character = Mathf.Clamp(Mathf.RoundToInt((HScam_cur_angle - HScam_start_angle) / ang_btwn_Characters), 0, array_size - 1);
				// An owned character becomes the one played; others are only looked at.
				if (ready_character_idx[centre_character] == 1)
					selected_character = playing_character = centre_character;
				for (int i = 0; i < array_size; i++)
					CS_hero_anim[i].SetInteger("animate", i == centre_character ? centre_character : 50);
			}
		}
		float rad = HScam_cur_angle * Mathf.Deg2Rad;
		heroSelection_onGUICam.transform.position = characters_Centre + new Vector3(Mathf.Cos(rad), 0, Mathf.Sin(rad)) * camera_circle_radius + Vector3.up * 0.9f;
		heroSelection_onGUICam.transform.LookAt(characters_Centre + new Vector3(Mathf.Cos(rad), 0, Mathf.Sin(rad)) * characters_circle_radius + Vector3.up * 0.9f);
	}

	#endregion

	#region Common functions

	public static int RandomValueGen(int min, int max)
	{
		return UnityEngine.Random.Range(min, max);
	}

	public static float RandomValueGen(float min, float max)
	{
		return UnityEngine.Random.Range(min, max);
	}

	// In a multiplayer game every client draws from the room-seeded generator, so all of them
	// place the same things; otherwise the common generator is used.
	public static int RandomValueGen_Obj(int min, int max, System.Random seeded, string name)
	{
		if (pMultiplayerManager.pMultiplyerData.bMultiPlayerMode && seeded != null)
			return seeded.Next(min, max);
		return RandomValueGen(min, max);
	}

	public static float RandomValueGen_Obj(double min, double max, System.Random seeded, string name)
	{
		if (pMultiplayerManager.pMultiplyerData.bMultiPlayerMode && seeded != null)
			return (float)(min + seeded.NextDouble() * (max - min));
		return RandomValueGen((float)min, (float)max);
	}

	// Seconds since June 2017, small enough to be kept as a float preference.
	public static float currentTimeSecs()
	{
		return (float)(DateTime.UtcNow - June2017).TotalSeconds;
	}

	// 1 iOS, 2 the Windows build (treated as offline), 0 Android and any other build (the Google Play store).
	public static int nGetCurrentPlatform()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
			return 1;
		if (Application.platform == RuntimePlatform.WindowsPlayer)
			return CALVILIO_WinPlatform.CALVILIO_WIN7_PLATFORM;
		return 0;
	}

	public static int charDisplayMapping(int i)
	{
		return CALVILIO_Hero.charDisplayMapping(i);
	}

	// "mm:ss"
	public static string GetTimeIntervelFormat(double secs)
	{
		if (secs < 0)
			secs = 0;
		return string.Format("{0:00}:{1:00}", (int)secs / 60, (int)secs % 60);
	}

	public static double GetTimeIntervelFormattoSec(string time)
	{
		string[] parts = time.Split(':');
		if (parts.Length < 2)
			return 0;
		return int.Parse(parts[0]) * 60 + int.Parse(parts[1]);
	}

	// The waiting dots of the multiplayer room: one to three, one more each half second.
	public static string CALVILIO_MP_DrawConnectionDots()
	{
		return new string('.', 1 + ((int)(Time.time * 2) % 3));
	}

	// Seconds the coin count takes to count up after a coin video.
	public static float easeAmount = 1.0f;

	#endregion
}//Class
