/*
 * Declares the state of CALVILIO_Hero, a MonoBehaviour that also implements
 * CALVILIO_PurchaseFlowListner. It holds references to the player, heroine, camera, audio sources,
 * input helpers and level generator, along with run flags, scores, mission and daily-challenge
 * counters, purchase item lists and quality settings. Public static fields can be read and written
 * by any class as CALVILIO_Hero.name without a reference to the component. Public instance fields
 * of types Unity can serialize take their values from the saved scene or prefab. Private fields,
 * static fields and multidimensional arrays are not serialized, so they hold only what their
 * initializers or code give them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using Facebook.Unity;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.Purchasing;																				 
using Firebase.RemoteConfig;

public partial class CALVILIO_Hero : MonoBehaviour, CALVILIO_PurchaseFlowListner {
	/// <summary>
	/// currentLang has no initializer, so it is null until something assigns it. Calling a string
	/// method on it before then throws NullReferenceException.
	/// </summary>
	public static string currentLang;
	public CALVILIO_PathInfo PlayerObj;
	public CALVILIO_AcceleroMeter AccObj;
	public CALVILIO_TouchHandler TchObj;
	public CALVILIO_FileReading fileDatas;
    /// <summary>
    /// pThrow is private and has no [SerializeField], so Unity never fills it from the scene. It
    /// stays null until code assigns it.
    /// </summary>
    CALVILIO_ThrowObjects pThrow;
	bool bDontShowAdOnAppPause = false;
	/// <summary>
	/// Holds a delegate from int to int and starts as null. Because it is static, one handler
	/// serves every instance. Invoking it directly while it is null throws NullReferenceException,
	/// and pGetMissionInfo?.Invoke(x) returns int? rather than int.
	/// </summary>
	public static Func<int, int> pGetMissionInfo;
	
	public  GameObject player;
	public  GameObject Heroine;
	/// <summary>
	/// A static GameObject reference outlives the scene that owned the object. After Unity destroys
	/// the object, the field still holds the C# wrapper, which compares equal to null through
	/// Unity's overloaded ==. The ?. and ?? operators do not see it as null.
	/// </summary>
	public static GameObject Hero_shadow_projector;
	public static GameObject AI_shadow_projector;
	public static GameObject Hero_shadow_projector1;
	GameObject Hero_headPath;
	public float offset_Laneoffset;
	public float fLaneTempOffset;
	public float centerOffset;
	public float fDestinationLaneOffset;
	public float fprevOffet;
	/// <summary>
	/// nUserInput holds a single value. Unlike the queue below, a second write before the first is
	/// read replaces it.
	/// </summary>
	public static int nUserInput;
	/// <summary>
	/// The touch handler's action codes, read by the hero. It is static, so every instance shares
	/// one queue.
	/// </summary>
	public static Queue<int> userInputQueue = new Queue<int>();
	/// <summary>
	/// Public and static, so any script can test or set CALVILIO_Hero.bGameOver and bLevelUp
	/// without holding this instance.
	/// </summary>
	public static bool bGameOver;
	public static bool bLevelUp;
	bool bNxtPathAvail;
	
	public int playerCollisionStates;
	public int playerCollisionStatesfrMovingObj;
	
	/// <summary>
	/// Static fields here live for the whole app domain, not for one scene. Their initializers run
	/// once, so reloading a scene or creating a new CALVILIO_Hero does not set them back to false; they
	/// have to be reset by assignment at the start of each run.
	/// </summary>
	public static bool bStrtButton = false;
	public static bool bPauseButton = false;
	public static bool bRobbingSceneFinished = false;
	public static bool bAIplayerStart = false;
	public static bool bBagInHeroinHand = false;
	public static bool bCamStartFollow = false;
	public static bool bMissionIntro = false;
	public static float fdist_robbingscene;
	public static float fTime_robbScene;
	public static float fTime_CamJoint;
	
	
	public float fDistBw2Points;
	public float fCurVelocity;
	 /// <summary>
	 /// Has no initializer, so it is null, not empty, until a list is assigned. Unity does not
	 /// serialize static fields, so it never appears in the Inspector.
	 /// </summary>
	 public static List<CALVILIO_CamPositions> pCalvilioCamPos;

	public static bool bKickWithinAnimRange;
	public static bool bKickAnimCanEnable;
	public static bool bKickAnimMissed;
	public static bool bkickObjFly;
	public static bool bKickObjMoving;
	public static bool bKickobjCanMove;
	public static bool bThrwObjPicked;
	public static bool bPickdObjCanThrow;
	public static bool bThrowObjCanMove;
	public static bool bThrowObjMoving;
	public static bool bPickObjSelected;
	double dPickobjSelectdTime;
	bool bLeftLaneShift;
	bool bRightLaneShift;
	
	public static bool bAcceleroMeterEnabled = false;
	
	bool bTurning = false;
	
	Vector3 Acceleration;
	float initAccDiff = 10000;
	public Vector3 crossProductVal;
	float fInitAccAngle;
	float fMinAccRange;
	float fMaxAccRange;
	public static int nPixelFrTouchCalc;
	
	public static double startFrame;
	
	public static double fLastFPSTick = 0;
	public static double fTimeFrObjDiffculty;
	int nDispFrames = 0;
	int nDispFPS = 0;
	int nMinFrameCount;
	double fDispFPS;
	
	public GameObject Hero_HandWristPos;
    public GameObject Hero_HandWristPos_Left;
    public GameObject Heroine_Wrist;
	public GameObject Hero_HeadPos;
	public Vector3 nextExpectedPos;
	public Vector3 movingDirOfPlayer;
	bool bSelectDataFrMovingBWPath = false;
	public static bool bLevelFailed;
	
	public bool bCanResume;
	public bool bUseKey;
	/// <summary>
	/// pHero_MeshRenderer and pHeroMaterials are private and not serialized, so they are null until
	/// code fills them.
	/// </summary>
	SkinnedMeshRenderer pHero_MeshRenderer;
	Material[] pHeroMaterials;
    Material pKick_TrailFireMaterial;
    Material pHeroTransperent_Material;

    public float fGameoverAnimTime;
	public bool bEnergyItemsAnimation = false;
	/// <summary>
	/// These flags are public and serialized, so the value saved in the scene or prefab replaces
	/// the false written here when the component loads.
	/// </summary>
	public bool bAutoMaticModefrTesting = false;
	public bool bTestingTeamPurpose = false;
	public bool bAnalyticsDisabled = false;
	
	public bool bAIMode = false;
	public int nAIPlayerIndex;
	// Rows of the mission-end leaderboard: 4 plain rows, the 5th after the dots.
	public int nLBListCount = 4;
	public int nLBDotListCount = 5;

	public bool bNextAIPlayerGonnaPickPurse = false;
	public bool bLevelUpButtonPressed = false;
	public GameObject Endless_Bag;
	
	public static bool bBagMovingInCurve;

	float fEndlessBag_offset_inPicking;

	Vector3 PlayerToAIStrtVecwhileGonnaPickPurse;
	Vector3 PlayerToAICurVecwhileGonnaPickPurse;

	Vector3 AIplayerToHeroStrtVecInGameLevelUpScreen;
	Vector3 AIplayerToHeroCurVecInGameLevelUpScreen;
	
	
	public List<CALVILIO_AIPlayerData> pAIPlayerData;

	public List<CALVILIO_HeroData> pHeroData;
	public int nHeroIndex;

	public int PartialObjPlacement_curStep = 0;
	public float PartialObjPlacement_MinDist;
	

	public CALVILIO_LagrangeInterPolation pLegrangeInterPolation_Hero;
	public CALVILIO_LagrangeInterPolation pLegrangeInterPolation_AI;
	
	public int nAIPlayerActionState = 0; //0-normal, 1-show obj, 2-trigger footstep
	public bool isSurpriseAiAvailable = false;

	   //IAP
	public CALVILIO_IAPManagerAssist pCALVILIO_IAPManagerAssist;
	//IAP-TransGrp
	public List<CALVILIO_PurchaseItemsData> pPurchaseItemsData_Store;
	public List<CALVILIO_PurchaseItemsData> pPurchaseItemsData_Deals;
	public List<CALVILIO_PurchaseItemsData> pPurchaseItemsData_Free;
	public List<CALVILIO_PurchaseItemsData> pPurchaseItemsData_Boost;


	public static CALVILIO_Translator pCalvilioTranslator;
	TextAsset xmlTextAsset;

	public bool isAIplayerAvailable;

	public CALVILIO_Missions pMissionData;
	public int nGameMode = 0; //Chase Mode
	public int nMissionID;
	public bool bMissionCompleted = false;
	public bool bMissionManualEnding = false;
	public GameObject missionEndWall;
	public int nCollectedItemCount = 0;
	public int nNoOfCollectionObjHeroCrossed = 0;
	public int nNoOfChallengeObjHeroMissed = 0;
	public int nNoOf_WF_CharCrossed = 0;
	/// <summary>
	/// These public arrays have no initializer, but Unity deserializes a missing array as an empty
	/// one. In a loaded scene they can have Length 0, and indexing them then throws
	/// IndexOutOfRangeException.
	/// </summary>
	public int[] nCollectedMultipleItemCount;
	public int[] nNoOfMulitpleCollObjHeroCrossed;
	public int[] nNoOfMultiColObjCrossedUntillTargetAcheived;

	public double dChaseModeStrtTime;
	public double dMissionStrtTime;
	public double dLiftTime_of_WordFindingMode;
	public double dLifeTime_of_BringBackMode;
	public int nTimeLeft_in_WordFindingMode = 0;
	public int nTimeLeft_in_BringBackMode = 0;
	/// <summary>
	/// The bring-back objects are private references, null until code assigns them.
	/// </summary>
	private GameObject BB_CollectionItem;
	private GameObject BB_CollectionItemGlow;
	public bool bHasPicked_BBitem = false;
	float BB_TarAbsDistfrmStrt;


	public CALVILIO_CharArray[] pCharArray;

	CALVILIO_ZoneData pCalvilioZoneData;
	public CALVILIO_saveLevelData pCalvilioSavelevelData;

	//audio
	public AudioSource _AudioSource;
	public AudioSource _AudioSource2;
	public AudioSource _AudioSource3;
	public AudioSource _AudioSource4;
	public AudioSource _AudioSource5;
	/// <summary>
	/// The clip arrays come from the Inspector. Any index used on them must be below the stored
	/// Length, or IndexOutOfRangeException is thrown.
	/// </summary>
	public AudioClip[] _AudioClips;
	public AudioClip[] _AudioClips_Coin;
	public AudioClip[] _AudioClips_BGM;
	int nCoinSoundIdx;

	GameObject _AudioSourceGameObject;
	GameObject _AudioSource2GameObject;
	GameObject _AudioSource3GameObject;
	GameObject _AudioSource4GameObject;
	GameObject _AudioSource5GameObject;
	
	//Settings
	public int nMusic;
	public int nSound;
	public int nGameNotification;

	CALVILIO_LevelGenerator pCALVILIO_LevGenerator;

	public float fBezierGroupAnimTime;

	public CALVILIO_LifeCalc pCalviLio_LifeCalc;

	int curArrpnt;
	int grapLimitval;
	/// <summary>
	/// graph1 and graph2 are private and not serialized, so they are null until code creates them
	/// with a size.
	/// </summary>
	Vector3[] graph1;
	Vector3[] graph2;


	float fAvgSpdFluctuation;
	public bool bSplPowersActivated = false;
	public bool bMagnet;
	public bool bCoin_2x;
	public bool bCoin_3x;
	public bool bInvisibleMode;
	public bool bSpdInc;
	public bool bSpdDec;
	/// <summary>
	/// bSpeedIncCnt and bSpeedDecCnt are ints despite the b prefix, so they can hold values above
	/// one.
	/// </summary>
	public int bSpeedIncCnt;
	public int bSpeedDecCnt;

	GameObject _Go_Magnet;
	GameObject _Go_Smoke;

	float fSpd_Dec_PrevSpd;
	float fSpd_Inc_PrevSpd;

	float fSpd_BeforeAll;

	GameObject heartSound;
	AudioSource heartSource;

	public int nTutorial;
	public int nTutorialLevelCount;
	public int nChaseNewBadge;
	public int nMissionNewBadge;
	public int nChaseUnlockAlert;
	public int nToPlayDailyChallengeCount;
	public int nToPlayMultiPlayerCount;
	public int nMpUnlockAlert;
	public int nDcUnlockAlert;
	public int nMpNewBadge;
	public int nDcNewBadge;

	public bool bCanShowMpUnlockAlert;
	public bool bCanShowDcUnlockAlert;
	/// <summary>
	/// These public int arrays take their length and contents from the serialized scene data.
	/// </summary>
	public int[] nTutorialStartPath;
	public int[] nTutorialAIindex;
	public CALVILIO_CamControl pCalvilioCamControl;

	public int nScore_Current;
	public int nScore_Coin_Chase;
	public int nTotScore_Chase;
	public int nTotScore_Mission;
	public int nHigh_Score_Chase;
	public int nHigh_Score_Mission;
	public int nDealComboOffer_1;
	public int nDealComboOffer_2;

	/// <summary>
	/// Unity does not serialize multidimensional arrays, so these public fields never show in the
	/// Inspector and remain null until code creates them. GetLength(0) and GetLength(1) give the
	/// row and column counts.
	/// </summary>
	public int[,] nPreDefinedMissionLevelInfo;
	public int[,] nPreDefinedMultiplayerLevelInfo;

	bool bReduceAlpha = false; //used in showing and hiding control for special powers

	public int nTot_KickCount;
	public int nTot_ThrowCount;

	public List<CALVILIO_CaughtDetails> pCALVILIO_CaughtDet;

	float fTempMissionSpdStrtUpAdj;
	float fTempChaseSpdStrtUpAdj;

	//quality
	GameObject[] HeroCharacters_Low;

	public bool bFpsBased3dModelUsage_FirstTime;
	public float fTimeForFpsBased3dModelUsage;
	public int nDispFrames_3dModelUsage = 0;
	public int nTargetFrameRate; //this will chage later based on the performance of the device

	public int n3dModelUsageMode; //0-Low Mode, 1-Medium, 2-High
	public int n3dModelUsageMode_Prev; //0-Low Mode, 1-Medium, 2-High
	public float fLowFpsMode_StrtTime;
	public float fMediumFpsMode_StrtTime;
	public float nTotFps;
	public float nTotSec;

	public bool bRemoveAds;
	public bool bCanShowAdOnForeGround;

	/// <summary>
	/// nHeroAdjPath is a private list with no initializer. Calling Add before a list is created
	/// throws NullReferenceException.
	/// </summary>
	List<int> nHeroAdjPath;

	/// <summary>
	/// 60*60*6 is folded at compile time to 21600 seconds, which is six hours.
	/// </summary>
	private const double fbProPicRefreshInterval = 60*60*6; //in sec
	public int nChaseTotAttemps;

	public bool b30FpsMode;

	//Special Level
	GameObject[] SurpriseCharacters;
	bool bSplTurning = false;

	public GameObject _MainCam;
	public GameObject _LuckywheelCam;

	public int nLuckyWheel_SpinCount;
	public int nLuckyWheelHandAnim;
	public int nCoinWatchVideoHandAnim;
	public double fLuckyWheel_Spin_AddedTime;

	public bool isShowFeedStoryinChase;

	//Daily Challenge
	public List<CALVILIO_DailyChallengeDatas> pCALVILIO_DailyChallenge;
	double fDaily_Challenge_AddedTime;
	/// <summary>
	/// This private rectangular array is not serialized and stays null until created.
	/// </summary>
	int[,] nPreDefinedLevelInfo_DailyChallenge;
	public int nDailyChalleng_HandAnim;
	public int nDailyChallenge_PrefillLevSel;

	public bool b10thEnemyCaught;

	public int nBezierAnimUIelementCount = 0;

	public float fDispChaseScoreTime = 0;
	public float fDispChaseScoreTotTime;
	public string sDispChaseScore;
	public bool bFpsTest = false;
	public CALVILIO_SaveDailyChallengesDatas pSaveDC_Datas;
	
	Vector3 animPointVec_Spline = Vector3.zero;
	
    public Vector3 PlayerprevPos;

	public Vector3 PlayerCurPos = Vector3.zero;
	
    public Vector3 playerbeforePrevPos;
	
	/// <summary>
	/// Both lists are created empty so Add works at once. pCoinObj is a public
	/// List&lt;GameObject&gt;, so in a scene instance the deserialized list replaces this one.
	/// </summary>
	public List<CALVILIO_CoinAnimation> pCoinAnim = new List<CALVILIO_CoinAnimation>();
    public List<GameObject> pCoinObj = new List<GameObject>();
	
	/// <summary>
	/// Both start at -1, which lies below every zero-based index, so they cannot match the first
	/// path or position until set.
	/// </summary>
	public int pathIDFrFindingPosBasedGivenDist = -1;
	public int StrtPosIDFrFindingPosBasedGivenDist = -1;
	
	#region Decare_Unused_Varibles_Test
    public List<CALVILIO_FacebookData> FacebookDatas = new List<CALVILIO_FacebookData>();
    bool bHeroPathSelctionUptoReachAnotherPathEndFinishd = true;
	#endregion
	
	//Bezier Animattion
	List<CALVILIO_ZoneData>[] ZoneData = new List<CALVILIO_ZoneData>[CALVILIO_Constants.nZoneCount];
	public List<CALVILIO_BezierAnimation> pBezierAnimation = new List<CALVILIO_BezierAnimation>();
	
	/// <summary>
	/// Initialized empty like pBezierAnimation, so it can be appended to before any other setup.
	/// </summary>
	public List<CALVILIO_BezierAnimation> pBezierAnimation_Group = new List<CALVILIO_BezierAnimation>();
	
	

	/// <summary>
	/// Unity does not serialize static fields, so these textures cannot be set in the Inspector and
	/// must be assigned by code. Until then they are null.
	/// </summary>
	public static Texture CoinYellow;
	public static Texture CoinOrange_2X;
	public static Texture CoinBlue_3X;

	
	//Load the level which was played before interuption
	public int nLastLoadedLevel;

	/// <summary>
	/// Starts at -1 rather than the default 0.
	/// </summary>
	public int nStar_Current = -1;
	
	#region OtherSceneRelatedVariables
	
	#region Canvas_In_Game/GameBackground
	//in-game
	public static int[] Character_DisplayOrder; //charaterOrderWitmExpdandCollected
	public Sprite[] CanvasBringBack;
	public Sprite[] CanvasCollectionImg;
	public Sprite Coin_Img;
    public Sprite Life_Img;
    public Sprite Key_Img;
    public Sprite LuckyWheel_Img;
	public Sprite Coin_2X_Img;
	public Sprite Coin_3X_Img;
	public Sprite Magnet_Img;
	public Sprite Shield_Img;
	public Sprite SpeedInc_Img;
	public Sprite SpeedDec_Img;
	public Sprite MedkitPlus_Img;
	public Sprite MedBox_Img;
	public Sprite LearnToChase_Img;
	public Sprite Ball_Img;
	public Sprite Bottle_Img;
	public Sprite Jump_Img;
	public Sprite Slide_Img;
	public Sprite WordFind_Img;
	
	/// <summary>
	/// The face sprite arrays are filled from the Inspector, and their lengths are whatever the
	/// scene stores.
	/// </summary>
	public Sprite[] heroFaceSprites;
	public Sprite[] enemyFaceSprite;
    #endregion
	
	

    /// <summary>
    /// fps_low and fps_medium have no initializer and start at 0.
    /// </summary>
    public static int fps_low;
	public static int fps_medium;
	#endregion	
	
	#region Multiplayer
	/// <summary>
	/// Static and uninitialized, so this list is null until assigned and is shared by every
	/// instance.
	/// </summary>
	public static List<CALVILIO_MP_PlayerDetails> List_MP_PlayerDetails;
	
	public MP_GameCanvasData pMP_GameCanvasData;
	#endregion	

	public Transform trans_Heroine;
	public Transform trans_Hero;

	/// <summary>
	/// Both System and UnityEngine define a Random type, so the unqualified name would be ambiguous
	/// (CS0104). Unity does not serialize System.Random, and it is not thread-safe, so it is null
	/// until code creates one. Sharing one instance gives every caller one sequence.
	/// </summary>
	public System.Random sysRandom;
	public bool bRestart;



	//test start
	public float fBB_DirMapAngle;
	float fUpdateTiming = 0;
	float test_fTime = 0;

	//Time offset Test
	float fTimeOffsetChange = 0f;

	int surprisePlayerId;
	int nMinFramTime;

	/// <summary>
	/// Public and serialized, so the array saved with the scene replaces this initializer when the
	/// component loads. Its length is fixed once created, and reading past the end throws
	/// IndexOutOfRangeException.
	/// </summary>
	public int[] GeneratedLevelDatas = new int[]{9, 12, 20, 10, 13, 7, 4, 23, 18, 5, 16, 17, 25, 24, 8, 9, 0, 19, 6, 18, 11, 23, 2, 28, 5, 16, 9, 22, 12, 24, 18, 14, 23, 10, 17, 27, 11, 19, 13, 21, 12, 3, 15, 16, 8, 10, 5, 29, 6, 27, 9, 14, 19, 18, 11, 24, 10, 12, 4, 15, 16, 6, 7, 14, 5, 2, 9, 3, 8, 27, 13, 19, 15, 28, 10, 7, 24, 9, 4, 6, 17, 8, 12, 0, 16, 27, 10, 14, 23, 28, 29, 6, 8, 19, 15, 12, 13, 9, 17, 10, 18, 23, 14, 7, 3, 21, 6, 5, 12, 1, 27, 10, 11, 23, 15, 9, 22, 17, 8, 6, 21, 5, 12, 10, 24, 23, 9, 0, 7, 28, 15, 13, 19, 16, 5, 11, 18, 14, 29, 12, 23, 6, 15, 3, 2, 24, 19, 18, 7, 26, 5, 0, 16, 8, 12, 6, 23, 10, 29, 4, 17, 19, 22, 0, 24, 9, 21, 7, 10, 5, 12, 8, 6, 19, 23, 15, 0, 28, 4, 10, 9, 5, 18, 21, 22, 7, 12, 13, 16, 6, 15, 14, 20, 24, 28, 9, 2, 5, 17, 10, 13, 7, 22, 16, 23, 11, 12, 9, 6, 3, 2, 5, 10, 19, 8, 15, 24, 13, 7, 9, 26, 20, 21, 12, 18, 17, 4, 0, 19, 23, 5, 10, 24, 2, 3, 13, 9, 6, 12, 7, 15, 16, 8, 11, 28, 21, 0, 17, 14, 27, 9, 19, 29, 13, 1, 18, 10, 6, 12, 0, 14, 5, 23, 15, 13, 17, 28, 27, 19, 22, 12, 4, 9, 7, 15, 24, 6, 8, 13, 1, 23, 21, 16, 17, 12, 18, 10, 20, 6, 0, 19, 8, 2, 5, 14, 9, 29, 26, 22, 6, 12, 19, 18, 13, 10, 15, 28, 8, 11, 7, 14, 1, 0, 22, 6, 12, 16, 18, 5, 3, 10, 8, 13, 2, 24, 6, 12, 22, 1, 9, 21, 17, 11, 19, 8, 10, 5, 23, 12, 6, 14, 28, 20, 9, 19, 11, 13, 7, 5, 2, 10, 18, 12, 8, 14, 19, 27, 6, 21, 24, 5, 9, 11, 4, 28, 22, 10, 14, 17, 12, 7, 13, 21, 9, 6, 4, 16, 8, 28, 10, 3, 29, 17, 22, 9, 20, 5, 7, 23, 27, 11, 28, 13, 10, 24, 22, 18, 14, 20, 8, 27, 6, 16, 5, 11, 21, 15, 22, 17, 18, 8, 9, 12, 23, 10, 1, 16, 13, 2, 5, 4, 21, 25, 8, 14, 24, 18, 23, 27, 12, 13, 5, 10, 11, 9, 3, 15, 19, 7, 1, 14, 16, 18, 29, 28, 10, 12, 22, 25, 6, 23, 19, 17, 24, 21, 8, 4, 9, 11, 10, 6, 5, 12, 27, 13, 19, 8, 14, 23, 9, 16, 18, 0, 10, 12, 15, 5, 7, 13, 14, 6, 23, 27, 18, 16, 22, 10, 12, 7, 9, 17, 21, 5, 27, 23, 18, 14, 13, 29, 19, 15, 8, 17, 22, 12, 9, 7, 28, 5, 20, 13, 18, 19, 14, 11, 22, 23, 7, 21, 3, 0, 12, 16, 6, 19, 9, 5, 29, 14, 17, 7, 8, 12, 16, 18, 22, 9, 23, 28, 2, 6, 17, 10, 26, 13, 15, 0, 11, 22, 7, 5, 28, 12, 16, 10, 9, 19, 3, 8, 18, 24, 22, 6, 0, 7, 4, 5, 17, 10, 9, 23, 18, 1, 8, 13, 15, 19, 24, 21, 4, 9, 12, 2, 23, 10, 18, 16, 13, 5, 8, 27, 17, 19, 6, 28, 9, 12, 7, 14, 22, 1, 13, 8, 17, 11, 6, 19, 2, 24, 18, 9, 14, 12, 7, 29, 16, 23, 19, 8, 5, 18, 13, 14, 9, 15, 6, 20, 12, 19, 29, 5, 18, 24, 13, 11, 16, 7, 17, 10, 19, 12, 6, 21, 14, 4, 8, 28, 7, 13, 15, 22, 19, 23, 9, 5, 14, 4, 21, 12, 26, 10, 6, 17, 24, 2, 13, 8, 20, 16, 21, 4, 23, 19, 18, 6, 28, 9, 12, 8, 10, 7, 13, 15, 20, 4, 11, 6, 16, 19, 24, 1, 14, 17, 21, 7, 4, 18, 23, 16, 19, 12, 22, 8, 13, 20, 5, 24, 0, 26, 17, 19, 12, 7, 23, 9, 18, 4, 14, 5, 1, 10, 27, 24, 13, 22, 16, 9, 17, 6, 18, 23, 12, 8, 14, 11, 26, 5, 20, 15, 9, 3, 16, 12, 4, 18, 10, 19, 6, 11, 26, 17, 25, 14, 24, 12, 8, 5, 19, 18, 3, 13, 22, 23, 26, 28, 10, 17, 6, 15, 14, 12, 7, 5, 19, 8, 9, 4, 3, 6, 21, 10, 18, 11, 12, 24, 13, 15, 22, 26, 16, 14, 28, 23, 6, 12, 17, 5, 9, 10, 11, 20, 14, 29, 0, 1, 23, 8, 3, 9, 10, 16, 17, 4, 13, 21, 15, 14, 23, 7, 5, 18, 0, 10, 16, 13, 4, 26, 15, 14, 27, 11, 12, 29, 2, 5, 6, 28, 8, 17, 20, 13, 18, 11, 26, 12, 23, 7, 10, 27, 17, 24, 8, 19, 0, 2, 28, 29, 23, 9, 6, 1, 24, 15, 12, 13, 8, 17, 22, 0, 4, 21, 6, 5, 14, 11, 23, 18, 19, 24, 12, 27, 17, 6, 21, 9, 13, 22, 16, 3, 0, 15, 5, 14, 24, 19, 27, 8, 6, 12, 11, 9, 17, 13, 10, 5, 7, 0, 8, 18, 12, 1, 4, 27, 19, 16, 10, 2, 17, 6, 14, 11, 23, 8, 12, 21, 15, 10, 5, 17, 6, 9, 4, 14, 18, 22, 28, 19, 23, 29, 5, 27, 24, 6, 1, 8, 4, 10, 12, 25, 20, 26, 22, 21, 6, 16, 14, 9, 13, 17, 11, 1, 5, 7, 21, 6, 12, 28, 9, 27, 26, 14, 24, 1, 0, 23, 18, 13, 10, 7, 9, 17, 6, 14, 24, 19, 5, 22, 13, 10, 15, 9, 0, 12, 8, 11, 4, 16, 18, 13, 10, 21, 7, 14, 9, 27, 12, 1, 17, 6, 4, 18, 8, 5, 3, 19, 11, 9, 2, 17, 6, 13, 21, 22, 8, 7, 16, 4, 29, 1, 12, 6, 23, 17, 11, 20, 10, 22, 15, 0, 16, 12, 19, 8, 23, 7, 11, 5, 9, 3, 15, 16, 12, 6, 14, 1, 7, 13, 10, 23, 11, 8, 18, 5, 19, 15, 14, 12, 0, 7, 9, 24, 16, 2, 11, 5, 17, 6, 18, 10, 4, 14, 9, 19, 12, 11, 22, 8, 7, 21, 23, 0, 4, 29, 17, 6, 11, 10, 24, 12, 18, 8, 14, 4, 15, 26, 19, 7, 16, 13, 27, 17, 23, 28, 14, 22, 11, 9, 12, 10, 0, 20, 5, 6, 18, 24, 13, 8, 4, 22, 1, 12, 28, 27, 10, 17, 16, 7, 2, 11, 9, 19, 5, 12, 23, 13, 18, 17, 10, 7, 27, 21, 14, 16, 9, 12, 6, 22, 15, 20, 7, 11, 4, 5, 13, 24, 9, 29, 8, 26, 10, 28, 18, 1, 12, 19, 4, 13, 27, 16, 9, 6, 0, 23, 7, 28, 18, 1, 5, 4, 8, 12, 17, 14, 19, 11, 10, 9, 20, 18, 4, 24, 1, 12, 7, 22, 5, 19, 9, 10, 8, 17, 11, 29, 14, 12, 22, 3, 18, 0, 9, 21, 24, 6, 5, 11, 4, 10, 15, 12, 18, 9, 27, 19, 6, 7, 11, 8, 5, 28, 12, 13, 21, 10, 14, 15, 3, 16, 11, 18, 6, 4, 23, 9, 5, 20, 0, 10, 12, 19, 21, 6, 17, 11, 9, 13, 23, 15, 14, 5, 4, 28, 19, 8, 6, 18, 16, 9, 12, 22, 27, 0, 21, 17, 15, 10, 29, 7, 6, 1, 16, 5, 9, 12, 25, 24, 14, 0, 10, 26, 19, 23, 7, 16, 4, 29, 8, 6, 28, 9, 10, 12, 19, 13, 11, 23, 0, 24, 2, 7, 16, 18, 4, 10, 19, 9, 6, 14, 17, 23, 0, 13, 8, 15, 12, 16, 27, 4, 6, 3, 28, 19, 5, 22, 24, 9, 26, 15, 12, 6, 13, 27, 8, 18, 17, 14, 9, 5, 15, 10, 23, 13, 7, 11, 8, 6, 22, 3, 4, 9, 20, 14, 18, 12, 16, 7, 0, 5, 6, 3, 13, 22, 19, 11, 18, 28, 4, 23, 5, 21, 7, 12, 17, 0, 6, 14, 13, 20, 11, 10, 5, 9, 16, 26, 1, 28, 2, 14, 12, 23, 10, 11, 19, 4, 15, 17, 8, 16, 7, 9, 18, 3, 6, 12, 5, 13, 11, 23, 22, 1, 10, 9, 7, 18, 8, 16, 5, 24, 14, 13, 25, 6, 9, 29, 21, 17, 7, 26, 11, 19, 23, 24, 3, 10, 6, 12, 5, 22, 9, 21, 15, 7, 17, 8, 18, 10, 23, 19, 25, 20, 9, 12, 4, 17, 8, 14, 10, 24, 16, 18, 13, 6, 0, 4, 19, 1, 3, 15, 12, 10, 9, 7, 11, 5, 17, 6, 14, 29, 28, 18, 21, 9, 23, 19, 10, 13, 5, 12, 0, 15, 14, 26, 24, 18, 6, 23, 7, 10, 21, 12, 8, 28, 5, 11, 24, 15, 18, 9, 17, 6, 10, 0, 7, 4, 22, 13, 19, 5, 24, 14, 17, 18, 23, 16, 6, 9, 10, 20, 4, 0, 13, 8, 12, 19, 22, 5, 14, 24, 1, 6, 10, 0, 17, 9, 29, 22, 23, 12, 8, 13, 11, 24, 14, 4, 9, 7, 26, 5, 10, 16, 12, 18, 19, 22, 4, 11, 24, 23, 6, 9, 10, 14, 0, 12, 22, 17, 15, 8, 13, 16, 23, 4, 20, 21, 1, 6, 5, 15, 17, 12, 0, 11, 9, 24, 27, 19, 8, 23, 16, 6, 10, 7, 0, 26, 14, 11, 17, 12, 9, 8, 4, 27, 23, 7, 13, 18, 10, 0, 11, 1, 8, 12, 26, 28, 14, 6, 24, 19, 13, 10, 5, 11, 23, 0, 12, 16, 17, 6, 19, 15, 14, 7, 9, 18, 29, 8, 5, 1, 24, 12, 13, 19, 6, 16, 10, 20, 23, 18, 1, 11, 9, 28, 17, 6, 12, 5, 20, 22, 10, 23, 0, 3, 27, 29, 14, 9, 4, 2, 13, 22, 7, 19, 8, 16, 6, 14, 12, 9, 17, 23, 5, 27, 19, 8, 18, 28, 11, 2, 24, 12, 15, 9, 27, 16, 25, 6, 14, 10, 18, 29, 12, 2, 7, 24, 9, 3, 11, 17, 5, 6, 15, 13, 14, 16, 27, 12, 10, 9, 24, 11, 1, 19, 28, 8, 16, 22, 17, 10, 14, 7, 23, 13, 1, 9, 18, 19, 11, 24, 17, 27, 0, 12, 5, 4, 10, 13, 8, 6, 18, 19, 21, 16, 28, 9, 24, 22, 10, 11, 6, 12, 1, 5, 13, 15, 14, 16, 8, 4, 9, 10, 18, 17, 5, 7, 12, 21, 16, 23, 14, 22, 3, 4, 10, 6, 19, 12, 17, 24, 5, 16, 13, 28, 1, 0, 27, 11, 6, 29, 9, 19, 23, 5, 15, 10, 12, 1, 24, 6, 8, 22, 9, 28, 13, 16, 27, 4, 14, 15, 26, 6, 11, 9, 18, 0, 17, 10, 23, 14, 24, 3, 4, 20, 19, 18, 8, 7, 27, 12, 9, 14, 1, 4, 6, 19, 22, 16, 17, 21, 23, 12, 14, 28, 24, 20, 19, 0, 10, 7, 9, 21, 4, 16, 13, 15, 22, 19, 5, 6, 24, 12, 2, 9, 17, 18, 13, 10, 4, 16, 5, 6, 14, 7, 15, 8, 9, 28, 18, 17, 1, 10, 21, 13, 12, 16, 19, 7, 28, 14, 0, 27, 6, 9, 11, 12, 16, 5, 20, 15, 13, 29, 19, 10, 17, 22, 23, 6, 9, 25, 5, 8, 24, 7, 20, 2, 19, 12, 11, 9, 23, 10, 22, 5, 8, 0, 4, 6, 19, 13, 3, 14, 23, 17, 9, 20, 11, 0, 21, 28, 12, 1, 10, 14, 22, 6, 18, 7, 0, 8, 15, 28, 26, 11, 5, 10, 1, 24, 9, 7, 21, 13, 18};
	//test end

	#region Declare_Varaibles_SecurlyPlayerPrefs
	private Vector3 lastCollidedCoinPosition = Vector3.zero;
	private Vector3 lastCollidedEnergyItemPos = Vector3.zero;
	private string puplicKey = "YOUR_STORE_PUBLIC_KEY";
	private int dailyChallenge_Interval = 86400; //86400seconds = 24 hours;
	#endregion

	/// <summary>
	/// A fixed array of six zero vectors, indices 0 to 5. It is private, so Unity neither
	/// serializes it nor resizes it.
	/// </summary>
	private Vector3[] NeededPos = new Vector3[6]; //for playing level over
	/// <summary>
	/// Starts at 999 rather than at the default 0.
	/// </summary>
	float fMinFrameTime = 999;
	
}
