/*
 * Sets up the game view once, at start. _Start does several jobs in turn. It resets the alert and
 * animation flags and builds an overlay canvas for flying coins. It registers remote-config
 * defaults, starts a fetch and wires the ad manager's callbacks. It precomputes the OnGUI
 * rectangles from a 320x480 design grid through ScaleX and ScaleY, then restores saved timers for
 * rewarded videos, shares and the more-games offer from CALVILIO_Preference. The other methods are
 * the callbacks and helpers it wires up: fetch completion, collection image paths, hidden 3D
 * heroes and the character carousel, share rewards, ad timing and leaderboard loading states.
 * Several compare currentTimeSecs() with saved seconds and with remote-config intervals in
 * minutes, multiplying those by 60.
 */
using System.Collections.Generic;

using UnityEngine;

using DG.Tweening;

using Facebook.Unity;



using System.Threading;

using Firebase.Analytics;

using Firebase.RemoteConfig;

using UnityEngine.Purchasing;

using UnityEngine.UI;

using GoogleMobileAds.Api;



public partial class CALVILIO_GameView : MonoBehaviour

{

    

	/// <summary>
	/// Runs the whole setup in one pass, and the order matters. pCalvilio_Textures is built before
	/// the web view that takes it. pHero must already be set for loadAllCollectionImages and
	/// Instantiate_3DGUIcharacters. The lucky wheel's _InititalSetup runs before LuckyWheel_Setup.
	/// </summary>
	public void _Start ()

	{

		// Every alert and game-over animation flag starts cleared, so no alert from an earlier
		// state carries into the menu.
		bMP_ExitAlertClicked = false;

		bMP_GameOverFinishedBtnClick = false;

		bSetActivePlayerPre = false;

		bGameOverPlayerListAnim = false;

		bPlayerMoveGOverAnim = false;

		// Assumes pMultiplayerManager is already assigned and that its leaderboard canvas carries
		// a CALVILIO_CollectionAnim; otherwise pCollectionAnim is null.
		pCollectionAnim = pMultiplayerManager.MP_Leaderboard_canvas.GetComponent<CALVILIO_CollectionAnim>();

        // The coin parent is built at run time rather than taken from the scene: a bare GameObject
        // that receives a Canvas and a CanvasScaler.
        MP_coinParent=new GameObject();

        MP_coinParent.AddComponent<Canvas>();

        MP_coinParent.AddComponent<CanvasScaler>();

        // With ScaleWithScreenSize, a 320x480 reference and a match of 0.5, the scale blends the
        // width and height ratios. On a 640x960 screen both ratios are 2, so the factor is 2. On
        // 640x480 they are 2 and 1, which gives about 1.41.
        MP_coinParent.GetComponent<CanvasScaler>().uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;

        MP_coinParent.GetComponent<CanvasScaler>().referenceResolution = new Vector2(320,480);

        MP_coinParent.GetComponent<CanvasScaler>().screenMatchMode = CanvasScaler.ScreenMatchMode.MatchWidthOrHeight;

        MP_coinParent.GetComponent<CanvasScaler>().matchWidthOrHeight=0.5f;

        MP_coinParent.name="parentCanvas";

        MP_coinParent.transform.position=new Vector3(0,0,0);

        // Ten slots for coin children; each stays null until code elsewhere fills it.
        MP_coinChild =new GameObject[10];

        // Screen-space overlay draws above every camera, so the position set above has no effect
        // on where the coins appear.
        MP_coinParent.GetComponent<Canvas>().renderMode=RenderMode.ScreenSpaceOverlay;

        bUpdateInterval=false;

		 // Profile pictures are cached by string key and start empty.
		 userProfilePicDict = new Dictionary<string, Texture> ();

		///For Fire Base(Remote config) RCT col and key and default value

		Dictionary<string,object> defaults = new Dictionary<string,object> ();

		// Each SetDefaults call passes the dictionary with every key added so far, so the defaults
		// grow one key at a time until all are registered. Adding the same key twice would throw,
		// because Dictionary.Add rejects duplicates.
		defaults.Add ("back_method", 0);

		FirebaseRemoteConfig.SetDefaults (defaults);	

		defaults.Add ("shop_video_coins", 50);

		FirebaseRemoteConfig.SetDefaults (defaults);	

		defaults.Add ("shop_video_interval", 60);

		FirebaseRemoteConfig.SetDefaults (defaults);	

		defaults.Add ("shop_video_cancel_interval", 1);

		FirebaseRemoteConfig.SetDefaults (defaults);

		defaults.Add ("shop_whatsapp_coins", 100);

		FirebaseRemoteConfig.SetDefaults (defaults);	

		// 24*60 is 1440. Where this code reads such an interval (shop_moregames_interval) it
		// multiplies by 60, so 1440 becomes 86400 seconds, one day.
		defaults.Add ("shop_whatsapp_interval", 24*60);

		FirebaseRemoteConfig.SetDefaults (defaults);

		defaults.Add ("shop_mail_coins", 100);

		FirebaseRemoteConfig.SetDefaults (defaults);	

		defaults.Add ("shop_mail_interval", 24*60);

		FirebaseRemoteConfig.SetDefaults (defaults);

		defaults.Add ("shop_msg_coins", 100);

		FirebaseRemoteConfig.SetDefaults (defaults);

		defaults.Add ("shop_msg_interval", 24*60);

		FirebaseRemoteConfig.SetDefaults (defaults);	



		defaults.Add ("shop_twitter_coins", 100);

		FirebaseRemoteConfig.SetDefaults (defaults);	

		defaults.Add ("shop_twitter_interval", 24*60);

		FirebaseRemoteConfig.SetDefaults (defaults);	



		defaults.Add ("shop_moregames_coins", 100);

		FirebaseRemoteConfig.SetDefaults (defaults);	

		defaults.Add ("shop_moregames_interval", 24*60);

		FirebaseRemoteConfig.SetDefaults (defaults);	

		defaults.Add ("fps_low", 35);

		FirebaseRemoteConfig.SetDefaults (defaults);	
		// The hero's frame-rate thresholds take the same values as the defaults right away, so
		// they hold usable numbers before FetchComplete overwrites them.
		CALVILIO_Hero.fps_low=35;
		
		defaults.Add ("fps_medium", 50);
		FirebaseRemoteConfig.SetDefaults (defaults);	
		CALVILIO_Hero.fps_medium=50;
		defaults.Add ("startupalert_FB", 10);
		FirebaseRemoteConfig.SetDefaults (defaults);	

		defaults.Add ("startupalert_Key", 30);
		FirebaseRemoteConfig.SetDefaults (defaults);	

		defaults.Add ("startupalert_Life", 5);
		FirebaseRemoteConfig.SetDefaults (defaults);

		defaults.Add ("startupalert_Coin", 25);
		FirebaseRemoteConfig.SetDefaults (defaults);	

		defaults.Add ("startupalert_Combo", 40);
		FirebaseRemoteConfig.SetDefaults (defaults);
		// This default is the array held in the multiplayer data rather than a literal, so
		// pMultiplayerManager and its data must be ready at this point.
		defaults.Add ("mp_league_entry_coins", pMultiplayerManager.pMultiplyerData.arr_LeagueCoin);
		FirebaseRemoteConfig.SetDefaults (defaults);
		defaults.Add ("mp_button", 1);	FirebaseRemoteConfig.SetDefaults (defaults);
		// Mirrors the mp_button default until FetchComplete reads the fetched value.
		nMp_ButtonState=1;
		// These defaults are tilde-separated strings, registered as strings and not as numbers.
		defaults.Add ("mp_room_prob", "50~30~20");	FirebaseRemoteConfig.SetDefaults (defaults);
		defaults.Add ("mp_leag_coin", "100~250~300~300~400~400~500~500~500");	FirebaseRemoteConfig.SetDefaults (defaults);
		defaults.Add ("mp_room_wait", "25~20");	FirebaseRemoteConfig.SetDefaults (defaults);
		defaults.Add ("mp_mode_prob","17~22~8~7~8~7~18~13");	FirebaseRemoteConfig.SetDefaults (defaults);
		defaults.Add ("mp_master_check",  "1~2");	FirebaseRemoteConfig.SetDefaults (defaults);
		// The returned task is not awaited, so the ActivateFetched call below may run before this
		// fetch finishes. FetchComplete activates again once the fetch ends.
		FetchDataAsync ();
		FirebaseRemoteConfig.ActivateFetched ();

		

		//initializing the CALVILIO_Ads

		pAds = new CALVILIO_AdManager ("https://ads.example/mobileads/php/intadinfo_streetchaser_v2.php", GoogleMobileAds.Api.AdPosition.Bottom);

		// Interstitial and rewarded IDs are handed over per platform, iOS first, then Android.
		pAds.initInterAdIDs (sIOSInterID, sAndInterID);

		pAds.initRewardAdIDs (sIOSRewardID, sAndRewardID);

		// The reward and close delegates below run when a rewarded video pays or closes, and
		// delegateAdView runs when a full-screen ad shows or hides.
		pAds.setRewardedVideoAdDelegate (delegateRewardedVideoAd,delegateRewardedVideoAd_CloseBut);

		pAds.setAdViewDelegate (delegateAdView);

		// Start reference for timing measured with Time.time.
		timeDiff = Time.time;

		//social share form

		formFrndChase=new WWWForm();

		// Four empty forms, one per share request, each filled when its request is made.
		formFrndMission=new WWWForm();

		formTopWithMeChase=new WWWForm();

		formTopWithMeMission=new WWWForm();

		//int married the path for profilepic of AI Players and Character Face images

		for(int i=0;i<CALVILIO_Constants.AIPlayer_FacePicx.Length;i++)

		{

			// Each AI face path is the base path with the index appended; slot 3 gets
			// Path_AIPlayerFace + 3.
			CALVILIO_Constants.AIPlayer_FacePicx[i]=CALVILIO_Constants.Path_AIPlayerFace+i;

		}

		for(int i=0;i<CALVILIO_Constants.Hero_FacePicx.Length;i++)

		{


			// Hero face slot i takes the image of the mapped index, not of i itself, so the face
			// order follows the display order that charDisplayMapping defines.
			int index=CALVILIO_Hero.charDisplayMapping(i);

			CALVILIO_Constants.Hero_FacePicx[i]=CALVILIO_Constants.Path_HeroFace+index;

		}


		// Built before the web view further down, which receives it as a constructor argument.
		pCalvilio_Textures=new CALVILIO_Textures();   // to access the collection,character,chase images


		loadAllCollectionImages (); // to load all collection images

		Instantiate_3DGUIcharacters (); // to load characters (prefab loading)


		/** Screen Mode Default For Main Menu Is 20 **/

		setScreenMode(20);

		// Touch handling starts enabled for the main menu.
		bMouseTouchNeeded=true;

		// One animator per mission-complete star, three in total, to match the three star
		// rectangles.
		pAnim_MissionCompleted_star1 =new CALVILIO_Animator ();

		pAnim_MissionCompleted_star2 =new CALVILIO_Animator ();

		pAnim_MissionCompleted_star3 =new CALVILIO_Animator ();

		bAllShareAlerts=false;

		// Unity's per-device identifier.
		strDeviceID=getDeviceID ();

		bShowNickName = false;

		// The nickname is loaded only when the preference flag is 1 and the PlayerPrefs key
		// exists. In any other case strNickName keeps its current value, and GetString uses that
		// same value as its fallback.
		if (CALVILIO_Preference.getInstance ()._Get<int> (kNickNameAvailable, 0) == 1 && PlayerPrefs.HasKey (kGetNickName)) {

			strNickName = PlayerPrefs.GetString (kGetNickName, strNickName);

		}

		// Restore is enabled only when nGetCurrentPlatform returns 1 or 2; every other value
		// disables it.
		if (nGetCurrentPlatform () == 1 || nGetCurrentPlatform () == 2) {

			bRestoreEnabled = true;

		} else {

			bRestoreEnabled = false;

		}

		// The survive rewarded video starts out available.
		bSuriviveRewardedVideoAvailable=true;

		bAbortAlert = false;

		bNoMoreLiveAlert = false;

		/******** GameOver Screen Start ***********/

		rect_GameoverBg=new Rect(CALVILIO_UIcommonFunc.ScaleX(0.0f),CALVILIO_UIcommonFunc.ScaleY(0.0f),CALVILIO_UIcommonFunc.ScaleX(320.0f),CALVILIO_UIcommonFunc.ScaleY(480.0f));

		// The title bar spans the full 320 design width and is 47 high.
		rect_GameoverScrollTitleBar=new Rect(CALVILIO_UIcommonFunc.ScaleX(0.0f),CALVILIO_UIcommonFunc.ScaleY(0.0f),CALVILIO_UIcommonFunc.ScaleX(320.0f),CALVILIO_UIcommonFunc.ScaleY(47.0f));

		// The scroll view starts three quarters of the way down the title bar: 47 * 0.75 = 35.25
		// design units below its top.
		ScrollViewRect_GameoverScreen=new Rect(rect_GameoverScrollTitleBar.x,(rect_GameoverScrollTitleBar.y+((rect_GameoverScrollTitleBar.height)*0.75f)),rect_GameoverScrollTitleBar.width,CALVILIO_UIcommonFunc.ScaleY(166.0f));

		// Its background image starts 2 units higher and is 10 units taller than the view, so it
		// frames the view.
		ScrollViewRectImg_GameoverScreen=new Rect(ScrollViewRect_GameoverScreen.x,ScrollViewRect_GameoverScreen.y-CALVILIO_UIcommonFunc.ScaleY(2.0f),ScrollViewRect_GameoverScreen.width,ScrollViewRect_GameoverScreen.height+CALVILIO_UIcommonFunc.ScaleY(10.0f));

		// Friend rows begin 6 units below the top of the scroll view.
		Gameover_FBitems_StrtY=ScrollViewRect_GameoverScreen.y+CALVILIO_UIcommonFunc.ScaleY(6.0f);

		GameoverScroll_BarWid=CALVILIO_UIcommonFunc.ScaleX(281.0f);

		GameoverScroll_BarHeight=CALVILIO_UIcommonFunc.ScaleY(38.0f);

		GameoverScroll_BarGap=CALVILIO_UIcommonFunc.ScaleY(0.0f);

		GameoverScroll_BarGap_Busted=CALVILIO_UIcommonFunc.ScaleY(2.0f);

		GameoverScroll_BarStrtPosX=CALVILIO_UIcommonFunc.ScaleX(19.5f);


		// The scroll position is kept in design units (y = 5) and converted through ScaleY on the
		// next line.
		GameoverScroll_CurPos=new Vector3(0.0f,5.0f,0.0f);

		GameoverScroll_BarStrtPosY=CALVILIO_UIcommonFunc.ScaleY(GameoverScroll_CurPos.y);

		// Ten rows are used for the busted scroll list.
		nBustedScrollCount = 10;

		nGameoverScrollType=0;

		GameoverScroll_DatasGapFrmBar=CALVILIO_UIcommonFunc.ScaleY(10.0f);

		// The row element rectangles have x relative to the bar's start and y relative to each
		// row, which is why some y values are negative.
		rect_GameoverScroll_IdxBg=new Rect(GameoverScroll_BarStrtPosX+CALVILIO_UIcommonFunc.ScaleX(8.0f),CALVILIO_UIcommonFunc.ScaleY(-8.0f),CALVILIO_UIcommonFunc.ScaleX(28.0f),CALVILIO_UIcommonFunc.ScaleY(28.0f));

		rect_GameoverScroll_Idx=new Rect(GameoverScroll_BarStrtPosX+CALVILIO_UIcommonFunc.ScaleX(15.0f),CALVILIO_UIcommonFunc.ScaleY(1.0f),CALVILIO_UIcommonFunc.ScaleX(15.0f),CALVILIO_UIcommonFunc.ScaleY(15.0f));

		// The dot is centred on the bar. In design units, 19.5 + 281/2 - 4 = 156, and with a width
		// of 8 its centre falls at 160, the middle of the 320-wide grid.
		rect_GameoverScroll_Dot=new Rect(GameoverScroll_BarStrtPosX+((GameoverScroll_BarWid)/2)-CALVILIO_UIcommonFunc.ScaleX(4.0f),CALVILIO_UIcommonFunc.ScaleY(-3.0f),CALVILIO_UIcommonFunc.ScaleX(8.0f),CALVILIO_UIcommonFunc.ScaleY(16.0f));

		// Width and height both go through ScaleY, so the picture stays square on any aspect
		// ratio.
		rect_GameoverScroll_pic=new Rect(GameoverScroll_BarStrtPosX+CALVILIO_UIcommonFunc.ScaleX(50.0f),CALVILIO_UIcommonFunc.ScaleY(-2.0f),CALVILIO_UIcommonFunc.ScaleY(20.0f),CALVILIO_UIcommonFunc.ScaleY(20.0f));

		rect_GameoverScroll_Name=new Rect(GameoverScroll_BarStrtPosX+CALVILIO_UIcommonFunc.ScaleX(70.0f),CALVILIO_UIcommonFunc.ScaleY(-5.0f),CALVILIO_UIcommonFunc.ScaleX(100.0f),CALVILIO_UIcommonFunc.ScaleY(30.0f));

		rect_GameoverScroll_Score=new Rect(GameoverScroll_BarStrtPosX+CALVILIO_UIcommonFunc.ScaleX(LEADERBOARD_UPDATE_INTERVAL),rect_GameoverScroll_Name.y,CALVILIO_UIcommonFunc.ScaleX(80.0f),CALVILIO_UIcommonFunc.ScaleY(30.0f));

		// Font sizes are truncated to whole pixels by the int cast.
		fontSize_GameoverScrollName=(int)CALVILIO_UIcommonFunc.ScaleX(16.0f);

		fontSize_GameoverScrollScore=(int)CALVILIO_UIcommonFunc.ScaleX(14.0f);

		/******** GameOver Screen End ***********/

		

		/*** Rewards Coins and Key and life ***/

		rect_Gameover_Coins=new Rect(CALVILIO_UIcommonFunc.ScaleX(230.0f),CALVILIO_UIcommonFunc.ScaleY(345.0f),CALVILIO_UIcommonFunc.ScaleX(82.0f),CALVILIO_UIcommonFunc.ScaleX(82.0f));

		// The coin, key and life icons use ScaleX for both width and height, which keeps them
		// square whatever the screen's aspect ratio.
		rect_Gameover_Key=new Rect(CALVILIO_UIcommonFunc.ScaleX(260.0f),CALVILIO_UIcommonFunc.ScaleY(285.0f),CALVILIO_UIcommonFunc.ScaleX(66.0f),CALVILIO_UIcommonFunc.ScaleX(66.0f));

		rect_Gameover_Life=new Rect(CALVILIO_UIcommonFunc.ScaleX(230.0f),CALVILIO_UIcommonFunc.ScaleY(235.0f),CALVILIO_UIcommonFunc.ScaleX(52.0f),CALVILIO_UIcommonFunc.ScaleX(52.0f));

		/**********/

		isPurchaseButBtnDown=false;

		bScrollAnim=false;

		nPurchaseType=0;

		//Exit Alert {COntinue or exit}

		bExitAlert=false;

		// Starts at -10 and is 350 wide, so it overhangs both edges of the 320-wide grid by 10
		// units.
		rect_ExitBg=new Rect(CALVILIO_UIcommonFunc.ScaleX(-10.0f),CALVILIO_UIcommonFunc.ScaleY(240.0f),CALVILIO_UIcommonFunc.ScaleX(350.0f),CALVILIO_UIcommonFunc.ScaleY(100.0f));

		/*************/

		//Chasing Screen
		
		rect_Game_ChaseHeader=new Rect(CALVILIO_UIcommonFunc.ScaleX(0),CALVILIO_UIcommonFunc.ScaleY(0),CALVILIO_UIcommonFunc.ScaleX(320.0f),CALVILIO_UIcommonFunc.ScaleY(42.0f));
		
		/*** Hero and Police Health Bar ***/
		
		nHealth_hero=1.0f;
		
		// The hero bar sits at the left edge, 112 wide, 10 units below the top of the header.
		rect_HeroHealthBar=new Rect(CALVILIO_UIcommonFunc.ScaleX(0.0f),rect_Game_ChaseHeader.y+CALVILIO_UIcommonFunc.ScaleY(10.0f),CALVILIO_UIcommonFunc.ScaleX(112.0f),CALVILIO_UIcommonFunc.ScaleY(13.0f));
		
		rect_HeroHealthBarText=new Rect(rect_HeroHealthBar.x,0.0f,rect_HeroHealthBar.width,rect_HeroHealthBar.height);
		
		// Health is a fraction, and 1.0 means full.
		nHelath_Enemy=1.0f;
		
		// The enemy bar mirrors the hero bar against the right edge: in design units, 320 - 112 =
		// 208.
		rect_EnemyHealthBar=new Rect(CALVILIO_UIcommonFunc.ScaleX(320.0f)-rect_HeroHealthBar.width,rect_HeroHealthBar.y,rect_HeroHealthBar.width,rect_HeroHealthBar.height);
		
		rect_EnemyHealthBarText=new Rect(rect_EnemyHealthBar.x,0.0f,rect_EnemyHealthBar.width,rect_EnemyHealthBar.height);
		
		/*** Hero and Police Health Bar End ***/
		
		//Set the Score Text rectangle
		
		rect_Game_ScroeText=new Rect(CALVILIO_UIcommonFunc.ScaleX(0.0f+110.0f),rect_Game_ChaseHeader.y+CALVILIO_UIcommonFunc.ScaleY(2.0f),CALVILIO_UIcommonFunc.ScaleX(100.0f),CALVILIO_UIcommonFunc.ScaleY(20.0f));
		
		//Set the Coin Img rectangle
		
		rect_Game_CoinImg=new Rect(CALVILIO_UIcommonFunc.ScaleX(0.0f),rect_Game_ChaseHeader.y+(rect_Game_ChaseHeader.height/2)+CALVILIO_UIcommonFunc.ScaleY(10.0f),CALVILIO_UIcommonFunc.ScaleX(20.0f),CALVILIO_UIcommonFunc.ScaleX(20.0f));
		
		//Set the Coin Bg rectangle
		
		rect_Game_CoinBg=new Rect(rect_Game_CoinImg.x+rect_Game_CoinImg.width-CALVILIO_UIcommonFunc.ScaleX(2.0f),rect_Game_CoinImg.y+CALVILIO_UIcommonFunc.ScaleY(5.0f),CALVILIO_UIcommonFunc.ScaleX(35.0f),CALVILIO_UIcommonFunc.ScaleY(15.0f));
		
		//Set the Direction Map  rectangle
		
		rect_DirMap=new Rect(CALVILIO_UIcommonFunc.ScaleX(260.0f),rect_Game_CoinImg.y+CALVILIO_UIcommonFunc.ScaleY(5.0f),CALVILIO_UIcommonFunc.ScaleX(50.0f),CALVILIO_UIcommonFunc.ScaleY(50.0f));
		
		//Inside directionMap the Lines rectangle are decleared
		
		rect_DirMapHero=new Rect(rect_DirMap.x+(rect_DirMap.width/2)-CALVILIO_UIcommonFunc.ScaleY(5.0f),rect_DirMap.y+(rect_DirMap.height/2)-CALVILIO_UIcommonFunc.ScaleY(5.0f),CALVILIO_UIcommonFunc.ScaleY(10.0f),CALVILIO_UIcommonFunc.ScaleY(10.0f));
		
		// Rect is a struct, so the enemy marker gets its own copy, which starts at the hero
		// marker's centred position.
		rect_DirMapEnemy=rect_DirMapHero;
		
		// The distance label sits 2 units below the hero marker and has the same size.
		rect_DirMapDist=new Rect(rect_DirMapHero.x,rect_DirMapHero.y+rect_DirMapHero.height+CALVILIO_UIcommonFunc.ScaleY(2.0f),rect_DirMapHero.width,rect_DirMapHero.height);
		
		
		
		fDirMapDist=0.2f;
 
		/*** CountDown Text ***/
		rect_CountDownBG=new Rect(CALVILIO_UIcommonFunc.ScaleX(0.0f),CALVILIO_UIcommonFunc.ScaleY(0.0f),CALVILIO_UIcommonFunc.ScaleX(320.0f),CALVILIO_UIcommonFunc.ScaleY(480.0f));
		
		// The countdown starts from 3.
		nCountDownNum=3;
		
		fontSize_MissionTargetCount=(int)CALVILIO_UIcommonFunc.ScaleX(21.0f);
		
		/*** End ***/
		

		//Set Collection Item Image Rectangles
		

		rect_MultipleCollectionItemImg=new Rect[6];
		
		// Entry 0 is passed through ScaleX/ScaleY like the other
		// entries; entries 1 and 2 take their size and y from it.
		rect_MultipleCollectionItemImg[0]=new Rect(CALVILIO_UIcommonFunc.ScaleX(80.0f),CALVILIO_UIcommonFunc.ScaleY(0.0f),CALVILIO_UIcommonFunc.ScaleX(52.0f),CALVILIO_UIcommonFunc.ScaleY(52.0f));
		
		// Entries 1 and 2 take the size and y of entry 0, at x 15 and 185 against entry 0's 80.
		rect_MultipleCollectionItemImg[1]=new Rect(CALVILIO_UIcommonFunc.ScaleX(15.0f),rect_MultipleCollectionItemImg[0].y,rect_MultipleCollectionItemImg[0].width,rect_MultipleCollectionItemImg[0].height);
		
		rect_MultipleCollectionItemImg[2]=new Rect(CALVILIO_UIcommonFunc.ScaleX(185.0f),rect_MultipleCollectionItemImg[0].y,rect_MultipleCollectionItemImg[0].width,rect_MultipleCollectionItemImg[0].height);
		
		rect_MultipleCollectionItemImg[3]=new Rect(CALVILIO_UIcommonFunc.ScaleX(0.0f),rect_MultipleCollectionItemImg[0].y,CALVILIO_UIcommonFunc.ScaleX(50.0f),CALVILIO_UIcommonFunc.ScaleY(42.0f));
		
		// Entries 4 and 5 are placed by their right edge. With entry 3 at x 0 and width 50, entry
		// 4's x is 163 - 50 - 0 = 113, so it ends at 163.
		rect_MultipleCollectionItemImg[4]=new Rect(CALVILIO_UIcommonFunc.ScaleX(163.0f)-rect_MultipleCollectionItemImg[3].width-rect_MultipleCollectionItemImg[3].x,rect_MultipleCollectionItemImg[0].y,rect_MultipleCollectionItemImg[3].width,rect_MultipleCollectionItemImg[3].height);
		
		// Likewise, 275 - 50 - 0 = 225, so entry 5 ends at 275.
		rect_MultipleCollectionItemImg[5]=new Rect(CALVILIO_UIcommonFunc.ScaleX(275.0f)-rect_MultipleCollectionItemImg[3].width-rect_MultipleCollectionItemImg[3].x,rect_MultipleCollectionItemImg[0].y,rect_MultipleCollectionItemImg[3].width,rect_MultipleCollectionItemImg[3].height);
		
		
		
		// Each count label starts at the horizontal centre of its image.
		rect_MultipleCollectionItemCount=new Rect[6];
		
		rect_MultipleCollectionItemCount[0]=new Rect(CALVILIO_UIcommonFunc.ScaleX(50.0f+65.0f),CALVILIO_UIcommonFunc.ScaleY(10.0f),CALVILIO_UIcommonFunc.ScaleX(90.0f),CALVILIO_UIcommonFunc.ScaleY(30.0f));
		
		// For entry 1, that is 15 + 52/2 = 41 in design units.
		rect_MultipleCollectionItemCount[1]=new Rect(rect_MultipleCollectionItemImg[1].x+(rect_MultipleCollectionItemImg[1].width/2)+CALVILIO_UIcommonFunc.ScaleX(0.0f),rect_MultipleCollectionItemCount[0].y,rect_MultipleCollectionItemCount[0].width,rect_MultipleCollectionItemCount[0].height);
		
		rect_MultipleCollectionItemCount[2]=new Rect(rect_MultipleCollectionItemImg[2].x+(rect_MultipleCollectionItemImg[2].width/2)+CALVILIO_UIcommonFunc.ScaleX(0.0f),rect_MultipleCollectionItemCount[0].y,rect_MultipleCollectionItemCount[0].width,rect_MultipleCollectionItemCount[0].height);
		
		rect_MultipleCollectionItemCount[3]=new Rect(rect_MultipleCollectionItemImg[3].x+(rect_MultipleCollectionItemImg[3].width/2),rect_MultipleCollectionItemCount[0].y,CALVILIO_UIcommonFunc.ScaleX(70.0f),CALVILIO_UIcommonFunc.ScaleY(25.0f));
		
		rect_MultipleCollectionItemCount[4]=new Rect(rect_MultipleCollectionItemImg[4].x+(rect_MultipleCollectionItemImg[4].width/2),rect_MultipleCollectionItemCount[0].y,rect_MultipleCollectionItemCount[3].width,rect_MultipleCollectionItemCount[3].height);
		
		rect_MultipleCollectionItemCount[5]=new Rect(rect_MultipleCollectionItemImg[5].x+(rect_MultipleCollectionItemImg[5].width/2),rect_MultipleCollectionItemCount[0].y,rect_MultipleCollectionItemCount[3].width,rect_MultipleCollectionItemCount[3].height);
		
		
		/*******/
		
		rect_TickMark=new Rect(CALVILIO_UIcommonFunc.ScaleX(0),CALVILIO_UIcommonFunc.ScaleY(0),CALVILIO_UIcommonFunc.ScaleX(32),CALVILIO_UIcommonFunc.ScaleY(32));
		// The frame-rate label sits near the bottom of the grid, at 440 of 480.
		rect_Fps=new Rect(CALVILIO_UIcommonFunc.ScaleX(1),CALVILIO_UIcommonFunc.ScaleY(440),CALVILIO_UIcommonFunc.ScaleX(100),CALVILIO_UIcommonFunc.ScaleY(40));
		pFps="60";
		fontSize_Fps=(int)CALVILIO_UIcommonFunc.ScaleX(16);
		pSpdParams="null";
		 
		/********Decide to give rewards in Mission complete****/
		rect_starPos=new Rect[3];
		// The middle star is 40 wide and centred on x 160, so its x is 140, at y 204.
		rect_starPos[1]=new Rect(CALVILIO_UIcommonFunc.ScaleX(160.0f)-CALVILIO_UIcommonFunc.ScaleX(20.0f),CALVILIO_UIcommonFunc.ScaleY(204),CALVILIO_UIcommonFunc.ScaleX(40.0f),CALVILIO_UIcommonFunc.ScaleY(40.0f)); 
		
		// The side stars are 0.8 the size, 32 units. The left one is at 140 - 32 - 5 = 103 and 15
		// units lower, at y 219.
		rect_starPos[0]=new Rect(rect_starPos[1].x-(rect_starPos[1].width*0.8f)-CALVILIO_UIcommonFunc.ScaleX(5.0f),rect_starPos[1].y+CALVILIO_UIcommonFunc.ScaleY(15.0f),rect_starPos[1].width*0.8f,rect_starPos[1].height*0.8f); 
		
		// The right star sits 5 units past the middle star's right edge, 140 + 40 + 5 = 185, at
		// the left star's y.
		rect_starPos[2]=new Rect(rect_starPos[1].x+rect_starPos[1].width+CALVILIO_UIcommonFunc.ScaleX(5.0f),rect_starPos[0].y,rect_starPos[1].width*0.8f,rect_starPos[1].height*0.8f); 
		/****For Game Coins****/
		nMC_ScrollType=0;//for free and premium list
		
		pCalvilioDispProp=new List<CALVILIO_DisplayProperties>();
		
		pCalvilioDispProp.Clear();
		
		//Play Arrow Animation
		
		nArrowAnimType=-1;//no showing any animation
		
		/****Chase Lock Enemy Dude Alert Like Unlocked By... text variables *****/
		
		bChaseLockedAlert=false;
		
		// The lock alert lasts 1 second in total, and its fade is timed from
		// fChaseLockAlpha_StartTime.
		bChaseUnlockAlertAnim=false;
		
		fChaseLockAlert_TotTime=1.0f;
		
		fChaseLockAlpha_StartTime=0.0f;
		
		rect_lockBG=new Rect(CALVILIO_UIcommonFunc.ScaleX(12.0f),CALVILIO_UIcommonFunc.ScaleY(190.0f),CALVILIO_UIcommonFunc.ScaleX(300.0f),CALVILIO_UIcommonFunc.ScaleY(100.0f));
		
		/****Coin,Combo,Key,Life get alerts *****/
		
		bNoInternetAlert=false;
		
		bOutOfEnergyTextAlert=false;
		/*** gRect_AlertSize rectangle is used to show the No internet connection or Time up alert ***/
		
		rect_AlertSize=new Rect(CALVILIO_UIcommonFunc.ScaleX(5.0f),CALVILIO_UIcommonFunc.ScaleY(195.0f),CALVILIO_UIcommonFunc.ScaleX(310.0f),CALVILIO_UIcommonFunc.ScaleY(90.0f));
		
		// The default alert text; other code sets it for each alert it shows.
		sAlertText=" Time's Up ";
		
		// The out-of-energy text shows for 2 seconds.
		fOutOfEnergyTextAlert_TotTime=2.0f;
		
		/*** End ***/
		
		//Bring back Alert {text with alpha animation}
		
		bBringBackAlert=false;

        bBringBackAlert_Alpha=false;
		
		// The bring-back alert lasts 1.5 seconds.
		fBringBack_Alert_TotTime=1.5f;
		
		rect_BringBackAlert=new Rect(CALVILIO_UIcommonFunc.ScaleX(150.0f),CALVILIO_UIcommonFunc.ScaleY(285.0f),CALVILIO_UIcommonFunc.ScaleX(80.0f),CALVILIO_UIcommonFunc.ScaleY(30.0f));
		
		// This map sits 2 units right of and 7 units below the in-game direction map position.
		rect_BB_DirMap=new Rect(CALVILIO_UIcommonFunc.ScaleX(260.0f+2.0f),CALVILIO_UIcommonFunc.ScaleY(0.0f+7.0f),CALVILIO_UIcommonFunc.ScaleX(50.0f),CALVILIO_UIcommonFunc.ScaleY(50.0f));
		
		//Inside directionMap the Lines rectangle are decleared
		
		rect_BB_DirMapHero=new Rect(rect_BB_DirMap.x+(rect_BB_DirMap.width/2)-CALVILIO_UIcommonFunc.ScaleY(5.0f),rect_BB_DirMap.y+(rect_BB_DirMap.height/2)-CALVILIO_UIcommonFunc.ScaleY(5.0f),CALVILIO_UIcommonFunc.ScaleY(10.0f),CALVILIO_UIcommonFunc.ScaleY(10.0f));
		
		// The enemy marker here starts at x 20, y 0.
		rect_BB_DirMapEnemy=new Rect(CALVILIO_UIcommonFunc.ScaleX(20.0f),0.0f,rect_BB_DirMapHero.width,rect_BB_DirMapHero.height);
		
		rect_BB_DirMapDist=new Rect(rect_BB_DirMapHero.x,rect_BB_DirMapHero.y+rect_BB_DirMapHero.height+CALVILIO_UIcommonFunc.ScaleY(2.0f),rect_BB_DirMapHero.width,rect_BB_DirMapHero.height);
		//End
		
		//Upgrade Alert
		
		bUpgradeAlert=false;
		
		/*******************/
		
		/***Post on FB Griend's Timeline Variables***/
		
		rect_feedInvBG=new Rect(CALVILIO_UIcommonFunc.ScaleX(20f),CALVILIO_UIcommonFunc.ScaleY(30f),CALVILIO_UIcommonFunc.ScaleX(280f),CALVILIO_UIcommonFunc.ScaleY(400f));


        taggableFriendsString = new List<string>();
		
		// There are six texture and loading slots. The loop creates 1x1 textures for the first
		// five and marks them not loading. Slot 5 gets no texture here and is marked loading.
		tex = new Texture2D[6];

		feedElementLoading = new bool[6];
		
		for (int i=0; i<5; i++) {
			
			tex[i] = new Texture2D (1,1);
			
			feedElementLoading[i] = false;
			
		}
		
		feedElementLoading[5] = true;
		
		rect_postonFB = new Rect(CALVILIO_UIcommonFunc.ScaleX(20.0f),CALVILIO_UIcommonFunc.ScaleY(LEADERBOARD_UPDATE_INTERVAL),CALVILIO_UIcommonFunc.ScaleX(280.0f),CALVILIO_UIcommonFunc.ScaleY(120.0f));
		
		/**********************************/
		
		pAnim_postalert=new CALVILIO_Animator ();
		
		// Separate animators for the post alert and the feed invite.
		pAnim_feedinvite=new CALVILIO_Animator ();
		
		
		/***GooglePlus Permission window ****/
		
		rect_permission=new Rect(CALVILIO_UIcommonFunc.ScaleX(20.0f),CALVILIO_UIcommonFunc.ScaleY(170.0f),CALVILIO_UIcommonFunc.ScaleX(280.0f),CALVILIO_UIcommonFunc.ScaleY(140.0f));
		
		pAnim_permission=new CALVILIO_Animator ();
		fontSize_missionPopupInfo = (int)CALVILIO_UIcommonFunc.ScaleX (17);

		// mission popup alert
		
		rect_MissionPopup=new Rect(CALVILIO_UIcommonFunc.ScaleX(0.0f),CALVILIO_UIcommonFunc.ScaleY(240.0f),CALVILIO_UIcommonFunc.ScaleX(320.0f),CALVILIO_UIcommonFunc.ScaleY(75.0f));
		
		/*************************************/
		bShowMissionTapToContinue=false;
		
		// pMapObj is also used by clearData, which deletes its map data.
		pMapObj=new MapAPI();
		
		pSocialShare=new calvilioSocialShare(); //its for share in FB and other Media
		
		// A shared instance; the call below asks it about Google sign-in.
		pLeaderBoard=CALVILIO_LeaderboardAchievements.getInstance(); //its for GPluse Login
		
		bIsShowGPluseLoginAlert = pLeaderBoard.isGpluseSigninChecking ();
		
		bIsShowGPluseLoginAlert = false;

		bInappAlert=false;
		
		nAlertWin=0;
		
		// The in-app alert window; nAlertWin starts at 0.
		rect_Inappalert_Win=new Rect(CALVILIO_UIcommonFunc.ScaleX(10.0f),CALVILIO_UIcommonFunc.ScaleY(105.0f),CALVILIO_UIcommonFunc.ScaleX(300.0f),CALVILIO_UIcommonFunc.ScaleY(220.0f));
		
		// Start reference for the collection timer, in Time.time seconds.
		fGcCollectStrtTime=Time.time;

		// On the first run, the interval constant is saved as the rewarded video interval in
		// minutes. On later runs the saved value is loaded, and the chained assignment writes it
		// into both the field and CALVILIO_Constants.REWARD_VIDEO_TOTAL_TIME.
		if(!CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_rewardedTimeInterVal))
		{
				dRewardedVideoLastShowTimeIntervelMin = CALVILIO_Constants.REWARD_VIDEO_TOTAL_TIME;
			
			CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_rewardedTimeInterVal,CALVILIO_Constants.REWARD_VIDEO_TOTAL_TIME);
		}
		else
		{
				dRewardedVideoLastShowTimeIntervelMin = CALVILIO_Constants.REWARD_VIDEO_TOTAL_TIME=CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_rewardedTimeInterVal,CALVILIO_Constants.REWARD_VIDEO_TOTAL_TIME);
		}
		
		// On the first run the last-show time is saved as 0 and the field is not touched here.
		// With a last show at 0, getRewardedVideoTimeIntervel finds the elapsed time far larger
		// than the interval, so a video is allowed at once.
		if(!CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_RewardedVideoLastShow))
		{
			
			CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_RewardedVideoLastShow,0);
			
			
		}
		else
		{
					
			dRewardedVideoLastShowIntervelSec = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_RewardedVideoLastShow,0);
			
			
		}
		
		// The shop's rewarded video keeps its own last-show time, handled the same way.
		if(!CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_RewardedVideoLastShow_Shop))
		{
			
			CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_RewardedVideoLastShow_Shop,0);
			
		}
		else
		{
			dRewardedVideoLastShowIntervelSecShop = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_RewardedVideoLastShow_Shop,0);
		}
		
		// A saved 0 always shows the badge. A missing key counts as 1, which falls through to the
		// interval check.
		if(CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_isNewBadgeMoreGamesHomeScreenShown,1)==0) //if he haven't viewed the more games Home screen
		{
			
			bNewBadgeInMoreGames = true;
		}
		else
		{
		
			bNewBadgeInMoreGames = canEnable_NewBadge_in_MoreGames_HomeScreen();

		}

		// On the first run the current time is saved, so the more-games offer waits a full
		// interval from the first launch.
		if(!CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_MoregamesLastShow))
		{
			
			CALVILIO_Preference.getInstance()._Set<float>(CALVILIO_Constants.playerPref_MoregamesLastShow,currentTimeSecs());
			
			dMoregamesLastShownIntervalTimeSec = currentTimeSecs();
			
		}
		else
		{
			
			dMoregamesLastShownIntervalTimeSec = CALVILIO_Preference.getInstance()._Get<float>(CALVILIO_Constants.playerPref_MoregamesLastShow,currentTimeSecs());
			
			
		}
		// 0 when the key was never saved.
		didClickMoreGames = CALVILIO_Preference.getInstance ()._Get<int> (CALVILIO_Constants.playerPref_didClickMoreGames, 0);
		getMoreGamesIntervalinFreeTab();
		bMoreGameEnableInPurchaseWindow = canEnableMoreGamesButtonInPurchaseWindow();
		pMoregame = new webView (pCalvilio_Textures,CALVILIO_Constants.MoregamesTitle);
		// Web view margins: 25 on the left and right sides, 50 and 20 on the other two.
		pMoregame.setWebViewMargins (25, 50, 25, 20);
		
		pRateit=new CALVILIO_RateIt();

		// These delegates let other components report a finished level or ask for scores without
		// referring to this class's methods directly.
		pMissionLevelComplitedInfo=gameMissionsLeveUpItems;
		
		CallGetScoreFunction_Action=callGetScoreFunction;
		
		bInviteReLogin=false;
		
		setSocialShareValues();
		
		// A saved 0, or a missing key, means never shared. Otherwise the stored float seconds are
		// cast to long.
		if(CALVILIO_Preference.getInstance()._Get<float>(CALVILIO_Constants.playerPref_feedLastShareTime,0.0f)==0)
		{
			
			feedShareTime = 0;
		}
		else
		{
			
			feedShareTime = (long)CALVILIO_Preference.getInstance()._Get<float>(CALVILIO_Constants.playerPref_feedLastShareTime,0.0f);
		}
		
		// Both boards start as never updated.
		fLeaderBoard_Chase_LastUpdatedTime = fLeaderBoard_Mission_LastUpdatedTime = 0.0f;
		
		bCanGetScoreFrmInternet = false;
		

		// The four scroll lists are given room for 4 entries and grow as needed.
		pCALVILIO_ScrollData_GameOver_Fb=new List<CALVILIO_ScrollData>(4); 

		pCALVILIO_ScrollData_GameOver_Topchase=new List<CALVILIO_ScrollData>(4); 

		pCALVILIO_ScrollData_MC_FbFriends=new List<CALVILIO_ScrollData> (4);

		pCALVILIO_ScrollData_MC_FbGlobal=new  List<CALVILIO_ScrollData> (4);

		// The friend list refresh is timed from now, in currentTimeSecs seconds.
		timeTorRefreshFBlistDict=currentTimeSecs();

		pGetCompleted=getfrndListCompleted;

		// The delegate is bound to the pFacebook object that is current at this moment, so
		// pFacebook must already be set. A later reassignment of pFacebook is not seen through
		// this delegate.
		pRefreshFBlistAction=pFacebook.GetFriendsInfo;
		
		bSkipButNeeded=true;
		
		bShowHomeScreenAd=false;

		bFirstMissionFbAlert=false;
		
		bForcePostScoreInFbFirstLogin = false;
		
		// This needs a scene object named "Wheel" that has a CALVILIO_LuckyWheel component, or the
		// lookup fails; _InititalSetup must run before LuckyWheel_Setup.
		pLuckyWheel = GameObject.Find ("Wheel").GetComponent<CALVILIO_LuckyWheel> ();
		pLuckyWheel._InititalSetup();
		//fixed position
		
		LuckyWheel_Setup (false);
		
		// The animator that the rewarded video handler resets after doubling coins.
		pAnim_NoSpin = new CALVILIO_Animator ();
		
		fCoinWatchVideoPrevVal = 0;
		
		nDailyChallengeCount = 0;
		
		bDailyChallenge = false;
		
		// -1 means no daily challenge is selected.
		nDailyChallengeCurIndex = -1;
		
		bNickNameHandTap = false;

        shareTitle = "Street Chaser";

        shareMsg = CALVILIO_Constants.AwesomeGameLetsPlay;

        // GameObject.Find returns null when no object named "Terrian" is active, and the
        // .gameObject access then throws.
        terrianObj = GameObject.Find("Terrian").gameObject;

    }


	// Fetches the remote config; the values are taken when the fetch is done.
	public System.Threading.Tasks.Task FetchDataAsync ()
	{
		// A cache expiry of zero makes the fetch skip cached values. With ExecuteSynchronously,
		// FetchComplete runs on whichever thread completes the fetch task.
		return FirebaseRemoteConfig.FetchAsync (System.TimeSpan.Zero).ContinueWith (FetchComplete, System.Threading.Tasks.TaskContinuationOptions.ExecuteSynchronously);
	}

	void FetchComplete (System.Threading.Tasks.Task fetchTask)
	{
		// ContinueWith runs this handler on success, failure and cancellation alike. When a fetch
		// fails, GetValue returns the previously active or default values, so fps_low stays 35.
		FirebaseRemoteConfig.ActivateFetched ();
		// The cast truncates toward zero, so a fetched 35.9 becomes 35.
		CALVILIO_Hero.fps_low = (int)FirebaseRemoteConfig.GetValue ("fps_low").DoubleValue;
		CALVILIO_Hero.fps_medium = (int)FirebaseRemoteConfig.GetValue ("fps_medium").DoubleValue;
		nMp_ButtonState = (int)FirebaseRemoteConfig.GetValue ("mp_button").DoubleValue;
	}

	// The collection item pictures the canvases show.
	void loadAllCollectionImages ()
	{
		// Copies the canvas image arrays from pHero, which must be set before _Start calls this.
		CALVILIO_Constants.CanvasCollectionImg = pHero.CanvasCollectionImg;
		CALVILIO_Constants.CanvasBringBack = pHero.CanvasBringBack;
		// One image name per collection item (as the canvas images) and per bring-back item.
		CALVILIO_Constants.collectionItemsImg = new string[pHero.CanvasCollectionImg.Length];
		// Item i's image name is the base path with i appended.
		for (int i = 0; i < CALVILIO_Constants.collectionItemsImg.Length; i++)
			CALVILIO_Constants.collectionItemsImg [i] = CALVILIO_Constants.Path_CollectionItemsImages + i;
		// Bring-back item names come from the enum member names, in declaration order, each
		// appended to the same base path.
		CALVILIO_Constants.BringBackItemsImg = System.Array.ConvertAll (System.Enum.GetNames (typeof(CALVILIO_Constants_Names.BringBackItems)), name => CALVILIO_Constants.Path_CollectionItemsImages + name);
	}

	// One 3D hero per character for the canvases that show the player's hero (the multiplayer
	// boards), with the camera they are seen through. All start hidden.
	void Instantiate_3DGUIcharacters ()
	{
		// The camera starts inactive, like the heroes below.
		pOnGUI_3dObj_Camera = new GameObject ("OnGUI_3dObj_Camera");
		pOnGUI_3dObj_Camera.AddComponent<Camera> ();
		pOnGUI_3dObj_Camera.SetActive (false);

		// One hero per hero data entry, loaded from the prefab of its mapped index. Each is placed
		// at (-1000, -1000, -1000), out of view, and turned 180 degrees about y. Resources.Load
		// returns null for a missing prefab, and Instantiate then throws.
		pOnGui_3dObj_Hero = new GameObject[pHero.pHeroData.Count];
		for (int i = 0; i < pOnGui_3dObj_Hero.Length; i++)
		{
			pOnGui_3dObj_Hero[i] = Instantiate (Resources.Load (CALVILIO_Constants.Path_Hero_Prefab_Low + charDisplayMapping (i)), Vector3.one * -1000, Quaternion.Euler (0, 180, 0)) as GameObject;
			pOnGui_3dObj_Hero[i].name = "OnGui_3dObj_Hero_" + i;
			pOnGui_3dObj_Hero[i].SetActive (false);
		}
		// The 3D objects stay hidden until code elsewhere sets this flag.
		is3dObjNeeded = false;
	}

	/// <summary>
	/// The carousel circle is centred 500 units below the origin, apart from the rest of the scene.
	/// </summary>
	static Vector3 characters_Centre = new Vector3 (0, -500, 0);

	/// <summary>
	/// The menu's character carousel: one character per hero on a circle, ang_btwn_Characters
	/// apart from HScam_start_angle, seen by the selection camera from inside the circle. The saved
	/// purchases say which are owned (the first always is) and the saved menu hero is the one
	/// played, which the hero then takes.
	/// </summary>
	public static void InstantiateCharacter_select ()
	{
		array_size = pHero.pHeroData.Count;
		characters_List = new GameObject[array_size];
		CS_hero_anim = new Animator[array_size];
		Character_DisplayString = new string[array_size];
		ready_character_idx = new int[array_size];

		// 20 degrees between characters, starting at 270 degrees, on a circle of radius 3; the
		// camera's circle has radius 1.
		ang_btwn_Characters = 20.0f;
		HScam_start_angle = 270.0f;
		characters_circle_radius = 3.0f;
		camera_circle_radius = 1.0f;

		heroSelection_onGUICam = new GameObject ("HeroSelectionCamera");
		HS_selectionCamera = heroSelection_onGUICam.AddComponent<Camera> ();
		heroSelection_onGUICam.SetActive (false);

		// A tilde-separated list of flags indexed by mapped hero index, where "1" means owned. An
		// empty saved string splits into one empty entry, so only hero 0 counts as owned.
		string[] purchased = CALVILIO_Preference.getInstance ()._Get<string> (CALVILIO_Constants.playerPref_hero_purchase, string.Empty).Split ('~');
		for (int i = 0; i < array_size; i++)
		{
			int j = charDisplayMapping (i);
			// For i = 0 the angle is 270 degrees, giving the position (0, -500, -3). For i = 1 it
			// is 290 degrees: cos 0.342 and sin -0.940, times 3, give about (1.03, -500, -2.82).
			float rad = (HScam_start_angle + i * ang_btwn_Characters) * Mathf.Deg2Rad;
			characters_List[i] = Instantiate (Resources.Load (CALVILIO_Constants.Path_Hero_Prefab_Low + j), characters_Centre + new Vector3 (Mathf.Cos (rad), 0, Mathf.Sin (rad)) * characters_circle_radius, Quaternion.identity) as GameObject;
			characters_List[i].name = "SelectHero_" + i;
			// Each character turns to face the centre of the circle, where the camera looks from.
			characters_List[i].transform.LookAt (characters_Centre);
			CS_hero_anim[i] = characters_List[i].GetComponent<Animator> ();
			characters_List[i].SetActive (false);
			Character_DisplayString[i] = pHero.pHeroData[i].Name;
			// Ownership is looked up by the mapped index j but stored by the display index i.
			// Index 0 is always ready.
			ready_character_idx[i] = (i == 0 || (j < purchased.Length && purchased[j] == "1")) ? 1 : 0;
		}

		// The saved menu hero is used only when it is within range and owned; otherwise hero 0 is
		// played.
		playing_character = CALVILIO_Preference.getInstance ()._Get<int> (CALVILIO_Constants.playerPref_hero_menu, 0);
		if (playing_character >= array_size || ready_character_idx[playing_character] != 1)
			playing_character = 0;
		selected_character = centre_character = playing_character;
		// The camera angle points at the played hero. For hero 2, 2 * 20 + 270 = 310 degrees.
		HScam_cur_angle = playing_character * ang_btwn_Characters + HScam_start_angle;
		pHero.changeCharacter (playing_character);
	}

	string getDeviceID ()
	{
		return SystemInfo.deviceUniqueIdentifier;
	}

	/// <summary>
	/// Shows (true) or closes (false) the lucky wheel screen; while it shows, Update turns the
	/// wheel.
	/// </summary>
	public static void LuckyWheel_Setup (bool bShow)
	{
		// Showing the wheel hides the home screen canvas. Closing it does not show the home screen
		// again.
		bLuckyWheel = bShow;
		CALVILIO_LuckyWheel.setLuckyWheelActive (bShow);
		if (bShow && HomeScreenCanvas.activeSelf)
			HomeScreenCanvas.SetActive (false);
	}

	// Share texts and links, and when each free-tab share was last paid.
	void setSocialShareValues ()
	{
		// Every share channel uses the same game link, sGameUrl.
		shareURL = whatappShareUrl = mailShareUrl = twitterShareUrl = smsShareUrl = sGameUrl;
		// Last paid times are stored as float seconds and cast to long. 0 means never paid.
		whatsappShareTime = (long)CALVILIO_Preference.getInstance ()._Get<float> (kWhatsappShareTime, 0.0f);
		mailShareTime = (long)CALVILIO_Preference.getInstance ()._Get<float> (kMailShareTime, 0.0f);
		smsShareTime = (long)CALVILIO_Preference.getInstance ()._Get<float> (kSmsShareTime, 0.0f);
		// No channel is ready to share and none has a share pending until other code checks the
		// intervals.
		canwhatsappShare = canmailShare = cansmsShare = false;
		isPendingwhatsappShare = isPendingmailShare = isPendingsmsShare = 0;
	}

	public static string kWhatsappShareTime = "calviLio_kWhatsappShareTime";
	public static string kMailShareTime = "calviLio_kMailShareTime";
	public static string kSmsShareTime = "calviLio_kSmsShareTime";

	// A free-tab share pays its coins (remote config) and waits its interval again.
	public void shareWhatsAppSucess ()
	{
		// Records the share time both in memory and in the preferences, which starts the interval
		// again, then pays.
		whatsappShareTime = (long)currentTimeSecs ();
		canwhatsappShare = false;
		CALVILIO_Preference.getInstance ()._Set<float> (kWhatsappShareTime, whatsappShareTime);
		addShareCoins ("shop_whatsapp_coins");
	}

	public void shareMailSucess ()
	{
		mailShareTime = (long)currentTimeSecs ();
		canmailShare = false;
		CALVILIO_Preference.getInstance ()._Set<float> (kMailShareTime, mailShareTime);
		addShareCoins ("shop_mail_coins");
	}

	public void shareSMSSucess ()
	{
		smsShareTime = (long)currentTimeSecs ();
		cansmsShare = false;
		CALVILIO_Preference.getInstance ()._Set<float> (kSmsShareTime, smsShareTime);
		addShareCoins ("shop_msg_coins");
	}

	void addShareCoins (string key)
	{
		// The coin amount is the fetched or default remote-config value truncated to an int. The
		// total is saved and flushed at once.
		CALVILIO_Constants.nTotNoOfCoins += (int)FirebaseRemoteConfig.GetValue (key).DoubleValue;
		CALVILIO_Preference.getInstance ()._Set<int> (CALVILIO_Constants.playerPref_TotCoins, CALVILIO_Constants.nTotNoOfCoins);
		CALVILIO_Preference.getInstance ()._SaveAll ();
	}

	// The new badge of more games comes back one interval after it was last seen.
	bool canEnable_NewBadge_in_MoreGames_HomeScreen ()
	{
		// A missing last-seen time reads as 0, so the elapsed time is huge and the badge shows.
		float fLastSeen = CALVILIO_Preference.getInstance ()._Get<float> (CALVILIO_Constants.playerPref_NewBadgeMoreGamesHomeScreen_Time, 0.0f);
		// The default interval of 1440 minutes becomes 86400 seconds.
		return (currentTimeSecs () - fLastSeen) >= FirebaseRemoteConfig.GetValue ("shop_moregames_interval").DoubleValue * 60;
	}

	// The time until the more-games offer of the free tab pays again, "hh:mm".
	public static string getMoreGamesIntervalinFreeTab ()
	{
		// With the default 86400 seconds and 3600 seconds elapsed, (86400 - 3600) / 60 = 1380
		// minutes is passed for formatting. Once the interval has passed, the value goes negative.
		double dInterval = FirebaseRemoteConfig.GetValue ("shop_moregames_interval").DoubleValue * 60;
		return GetTimeIntervelFormat ((dInterval - (currentTimeSecs () - dMoregamesLastShownIntervalTimeSec)) / 60);
	}

	public static bool canEnableMoreGamesButtonInPurchaseWindow ()
	{
		// True once at least one interval has passed since the more-games offer was last shown.
		return (currentTimeSecs () - dMoregamesLastShownIntervalTimeSec) >= FirebaseRemoteConfig.GetValue ("shop_moregames_interval").DoubleValue * 60;
	}

	// Interstitials wait one day after the first install.
	public static bool CanIgnoreAdOnFirstInstall ()
	{
		// Once the flag is saved as 1, the time is not checked again.
		if (CALVILIO_Preference.getInstance ()._Get<int> (CALVILIO_Constants.playerPref_AdsIgonreFirstInstall, 0) == 1)
			return true;
		// When the start-time key is missing its default is the current time, so the difference is
		// 0 and the day has not passed. 24 * 60 * 60 is 86400 seconds.
		if (currentTimeSecs () - CALVILIO_Preference.getInstance ()._Get<float> (CALVILIO_Constants.playerPref_AdsIgonreFirstInstall_StrtTime, currentTimeSecs ()) >= 24 * 60 * 60)
		{
			// The flag is set here without a _SaveAll call.
			CALVILIO_Preference.getInstance ()._Set<int> (CALVILIO_Constants.playerPref_AdsIgonreFirstInstall, 1);
			return true;
		}
		return false;
	}

	// Minutes between rewarded videos, as the ad server says.
	public static void setRewardVideoTimeFromPhp (int nMinutes)
	{
		// The chained assignment updates the in-memory interval, the shared constant and the saved
		// preference together.
		dRewardedVideoLastShowTimeIntervelMin = CALVILIO_Constants.REWARD_VIDEO_TOTAL_TIME = nMinutes;
		CALVILIO_Preference.getInstance ()._Set<int> (CALVILIO_Constants.playerPref_rewardedTimeInterVal, nMinutes);
	}

	// Time left until the next rewarded video, "00:00" once one may be watched.
	public string getRewardedVideoTimeIntervel ()
	{
		// The time left is in seconds. With a 5-minute interval and a video watched 120 seconds
		// ago, 300 - 120 = 180 seconds remain.
		double dLeft = dRewardedVideoLastShowTimeIntervelMin * 60 - (currentTimeSecs () - dRewardedVideoLastShowIntervelSec);
		// Exactly 0 seconds left already counts as time up.
		bRewardedVideoTimeUp = dLeft <= 0;
		return GetTimeIntervelFormat (dLeft);
	}

	// A rewarded video was watched: the store pays its coins, the save-me alert revives, and on a
	// result screen the run's coins are doubled.
	void delegateRewardedVideoAd (string type, double amount)
	{
		// A shop video is checked first and its flag cleared, so it only starts the shop timer and
		// pays coins; the run timer is left alone.
		if (ShopScreenManager.rewardVideoFromShop)
		{
			ShopScreenManager.rewardVideoFromShop = false;
			dRewardedVideoLastShowIntervelSecShop = currentTimeSecs ();
			CALVILIO_Preference.getInstance ()._Set<int> (CALVILIO_Constants.playerPref_RewardedVideoLastShow_Shop, (int)dRewardedVideoLastShowIntervelSecShop);
			addShareCoins ("shop_video_coins");
			return;
		}
		// Any other video restarts the run's rewarded video timer.
		dRewardedVideoLastShowIntervelSec = currentTimeSecs ();
		CALVILIO_Preference.getInstance ()._Set<int> (CALVILIO_Constants.playerPref_RewardedVideoLastShow, (int)dRewardedVideoLastShowIntervelSec);
		// In the save-me alert the video is the revive: the alert closes, and its watch-video
		// option is not offered again.
		if (SaveMeAlertCanvas.activeInHierarchy)
		{
			SaveMeScript.canShowWatchVideoOnce = false;
			SaveMeAlertCanvas.SetActive (false);
			UsekeyButEvent (false);
		}
		else if (ChaseEndCanvas.activeInHierarchy || MissionEndCanvas.activeInHierarchy)
		{
			// The coins are doubled once. With 40 collected, the previous value is kept as 40, the
			// total gains 40 more and the run shows 80. The watch-video button is then turned off.
			fCoinWatchVideoPrevVal = CALVILIO_Constants.nNoOfCollectedCoins;
			CALVILIO_Constants.nTotNoOfCoins += CALVILIO_Constants.nNoOfCollectedCoins;
			CALVILIO_Constants.nNoOfCollectedCoins *= 2;
			CALVILIO_Preference.getInstance ()._Set<int> (CALVILIO_Constants.playerPref_TotCoins, CALVILIO_Constants.nTotNoOfCoins);
			bCoinWatchVideoEnable = false;
			bCoinWatchVideo_Sound = true;
			pAnim_NoSpin.resetAllValues ();
		}
	}

	// The video closed: the next one is asked for.
	void delegateRewardedVideoAd_CloseBut (bool bCompleted)
	{
		// The next video is requested whether or not this one was completed.
		pAds.RequestRewardBasedVideo ();
	}

	// The game's sounds pause while a full-screen ad shows.
	void delegateAdView (bool bShown)
	{
		// True pauses the game's sounds and false resumes them.
		pHero.isPausedSounds (bShown);
	}

	// A finished chase (type 0) or mission (type 1) changes the boards: they load again.
	void gameMissionsLeveUpItems (int nLevel, int nStars, int nScore, int nType)
	{
		// Type 0 resets the chase board; any other value resets the mission board.
		if (nType == 0)
			nLeaderBoard_Chase_DispState = 0;
		else
			nLeaderBoard_Mission_DispState = 0;
		// The reset board shows its loading state timed from now.
		fLoadingStrtTime = Time.time;
	}

	void callGetScoreFunction (int nType)
	{
		// Lets the stored delegate reach getScoreFromInternet.
		getScoreFromInternet (nType);
	}

	// The boards: offline they say so (1); online they load (0) until the scores come or the
	// loading times out (3).
	public void getScoreFromInternet (int nType)
	{
		// The loading timeout falls back to 10 seconds when it is not positive.
		if (fLoadingTotTime <= 0)
			fLoadingTotTime = 10.0f;
		// State 0 means online and loading; 1 means offline. Type 1 is the mission board and any
		// other value the chase board, the reverse of the test in gameMissionsLeveUpItems.
		int nState = pHero.isConnectedInternet () ? 0 : 1;
		if (nType == 1)
			nLeaderBoard_Mission_DispState = nState;
		else
			nLeaderBoard_Chase_DispState = nState;
		fLoadingStrtTime = Time.time;
		// Scores are fetched only when the device is online.
		bCanGetScoreFrmInternet = nState == 0;
	}

	// Debug: wipes the saved game.
	public void clearData ()
	{
		// Deletes every PlayerPrefs key, flushes the preference wrapper, then removes the saved
		// map data.
		PlayerPrefs.DeleteAll ();
		CALVILIO_Preference.getInstance ()._SaveAll ();
		pMapObj.deleteMapData ();
	}

}
