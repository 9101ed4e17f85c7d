/*
 * Runs the end-of-chase results screen. It shows the player's score, distance, keys, coins and
 * lives, plus a leaderboard panel with three tabs: friends, top chase and per-enemy caught counts.
 * Awake caches every widget into static fields by child name. OnEnable fills the fixed texts and
 * picks a random starting tab. Update then animates the score, scrolls the caught list and redraws
 * the panel every frame from shared CALVILIO_GameView state, mainly nLeaderBoard_Chase_DispState
 * and nGameoverScrollType. Public methods serve as button handlers: they switch tabs, retry,
 * return home, log in, invite or request a rewarded video.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ChaseEndManager : MonoBehaviour {
	/// <summary>
	/// All widget references are static and are filled by Awake from fixed child names. Static
	/// helpers such as setScrollValInTab can therefore use them without an instance, and the
	/// instance whose Awake runs last decides what they point to.
	/// </summary>
	public static GameObject Lb_Friends, Lb_TopChase, Lb_Caught, CaughtListScroll;
	public static Text F_FriendsTxt, F_TopChaseTxt, F_CaughtTxt, T_FriendsTxt, T_TopChaseTxt, T_CaughtTxt, 
						C_FriendsTxt, C_TopChaseTxt, C_CaughtTxt, Chs_Distance, Chs_Meters, Chs_Score, 
						Chs_ScoreNumber, Chs_DistanceNumber, Chs_KeyCount, Chs_CoinCount, Chs_WatchVideoCoinCnt, Chs_LifeCount;
	public static GameObject Chs_WatchVideoCoinCntImg, Chs_CoinCntImg;
	/// <summary>
	/// Both arrays hold ten images. Index i maps to the children AI_i and CaughtCross_i, and Awake
	/// gives AI_i the hero's enemyFaceSprite[i].
	/// </summary>
	public static Image[] Chs_AI_Faces, Chs_AI_FacesCaught;
	public static GameObject CaughtContent;
	public static GameObject[] CaughtList;
	public static Text[] Chs_Attempt, Chs_Caught, AttemptCount, CaughtCount;
	
	/// <summary>
	/// There are two row layouts. The four plain rows (List1..List4) serve when the player is in
	/// the top four. The five dotted rows (DotList1..DotList5) serve when the player's own rank is
	/// above 4, together with the Chs_LB_Dots image.
	/// </summary>
	public static GameObject[] Chs_LB_List, Chs_LB_DotList;
    public static Image[] Chs_LB_ListImage, Chs_LB_DotListImage;
    public static Text[] Chs_LB_ListName, Chs_LB_ListScore, Chs_LB_ListRank, Chs_LB_DotListName, Chs_LB_DotListScore, Chs_LB_DotListRank;
    public static Image Chs_LB_Dots;


	public static GameObject Chs_FConnectBtn, Chs_FInviteBtn, Chs_RetryBtn, Chs_FCLife, Chs_FILife;
	public static Text Chs_FConnectTxt, Chs_FInviteTxt, Chs_RetryTxt, Chs_NoInternetTxt, Chs_LoadingTxt, Chs_HighScrTxt, Chs_HighScrCntTxt;
	public static Text Chs_LoginToContinue;

	/// <summary>
	/// Found in Awake as the CALVILIO_GameView on the object tagged Player. Instance callbacks such
	/// as FBLoginCompleted and getScoreFromInternet are reached through it.
	/// </summary>
	private static CALVILIO_GameView gameViewOBJ;

	/// <summary>
	/// This state is shared by setScrollValInTab, which starts a scroll, and Update, which advances
	/// it. srcY and destY are local y positions of the caught list contents, and scrollDuration is
	/// in seconds.
	/// </summary>
	private static bool isScrolling=false;
	private static float srcY,destY,scrollTimer,scrollDuration;
	private static RectTransform CaughtScrollRT;
	/// <summary>
	/// Seconds elapsed in the score count-up, capped at 1. OnEnable resets it to 0 and
	/// scoreCalcAnim advances it.
	/// </summary>
	private static float scoreCalcTime;

	/// <summary>
	/// Caches every widget once by hierarchy name and sets the hidden or visible defaults. Each
	/// named child must exist, because the chained .gameObject or GetComponent call would otherwise
	/// fail on a missing Find result.
	/// </summary>
	void Awake ()  {
		Lb_Friends = transform.Find ("LB_Frnds").gameObject;
		Lb_TopChase = transform.Find ("LB_TopChase").gameObject;
		Lb_Caught = transform.Find ("LB_Caught").gameObject;

		F_FriendsTxt = Lb_Friends.transform.Find ("F_FriendsTxt").GetComponent<Text> ();
		F_TopChaseTxt = Lb_Friends.transform.Find ("F_TopChaseTxt").GetComponent<Text> ();
		F_CaughtTxt = Lb_Friends.transform.Find ("F_CaughtTxt").GetComponent<Text> (); 
		 
		T_FriendsTxt = Lb_TopChase.transform.Find ("T_FriendsTxt").GetComponent<Text> ();
		T_TopChaseTxt = Lb_TopChase.transform.Find ("T_TopChaseTxt").GetComponent<Text> ();
		T_CaughtTxt = Lb_TopChase.transform.Find ("T_CaughtTxt").GetComponent<Text> ();
		 
		C_FriendsTxt = Lb_Caught.transform.Find ("C_FriendsTxt").GetComponent<Text> ();
		C_TopChaseTxt = Lb_Caught.transform.Find ("C_TopChaseTxt").GetComponent<Text> ();
		C_CaughtTxt = Lb_Caught.transform.Find ("C_CaughtTxt").GetComponent<Text> ();

		// The friends tab starts visible. OnEnable may replace it with a random tab each time the
		// screen opens.
		Lb_Friends.SetActive (true); Lb_TopChase.SetActive (false); Lb_Caught.SetActive (false);

		CaughtListScroll = transform.Find ("CaughListScroll").gameObject;
		CaughtContent = CaughtListScroll.transform.Find ("Contents").gameObject;

		// The ten caught rows are children named CaughtList1..CaughtList10. Each row's text
		// children keep the suffix 1 in their names (AttemptTxt1, CatchCnt1), whatever the row
		// index.
		CaughtList = new GameObject[10];
		Chs_Attempt = new Text[10];
		Chs_Caught = new Text[10];
		AttemptCount=new Text[10];
		CaughtCount=new Text[10];

		for (int i=0; i<10;i++) {
			CaughtList[i]=CaughtContent.transform.Find("CaughtList"+(i+1)).gameObject;
			Chs_Attempt[i]=CaughtList[i].transform.Find("AttemptTxt1").GetComponent<Text>();
			Chs_Caught[i]=CaughtList[i].transform.Find("CatchTxt1").GetComponent<Text>();
			AttemptCount[i]=CaughtList[i].transform.Find("AttemptCnt1").GetComponent<Text>();
			CaughtCount[i]=CaughtList[i].transform.Find("CatchCnt1").GetComponent<Text>();
		}
		// The caught list stays hidden until the caught tab is chosen, either by OnEnable or by
		// LB_CaughtBtn.
		CaughtListScroll.SetActive (false);

		Chs_Distance = transform.Find ("DistanceTxt").GetComponent<Text> ();
		Chs_DistanceNumber = transform.Find ("DistanceCountTxt").GetComponent<Text> ();
		Chs_Meters = transform.Find ("MetersTxt").GetComponent<Text> ();
		Chs_Score = transform.Find ("ScoreTxt").GetComponent<Text> ();
		Chs_ScoreNumber = transform.Find ("ScoreCountTxt").GetComponent<Text> ();	
		Chs_KeyCount = transform.Find ("KeyCnt").transform.Find ("KeyTxt").GetComponent<Text> ();
		Chs_LifeCount = transform.Find ("LifeCnt").transform.Find ("LifeTxt").GetComponent<Text> ();	

		Chs_WatchVideoCoinCntImg = transform.Find ("CoinCntWatchVideo").gameObject;
		Chs_CoinCntImg = transform.Find ("CoinCnt").gameObject;
		Chs_WatchVideoCoinCnt = Chs_WatchVideoCoinCntImg.transform.Find ("CoinTextWatchVideo").GetComponent<Text> ();	
		Chs_CoinCount= Chs_CoinCntImg.transform.Find ("CoinText").GetComponent<Text> ();	
		// Both coin displays start hidden. On each frame, draw_KeyCoinLife_Datas turns on exactly
		// one of them.
		Chs_WatchVideoCoinCntImg.SetActive (false);Chs_CoinCntImg.SetActive (false);

		Chs_AI_Faces=new Image[10];
		Chs_AI_FacesCaught=new Image[10];
		for (int i=0; i<10;i++) {
			Chs_AI_Faces[i]=transform.Find("AI_Faces").transform.Find("AI_"+i).GetComponent<Image>();
			// CALVILIO_GameView.pHero must already exist with at least ten enemy face sprites when
			// this Awake runs.
			Chs_AI_Faces[i].sprite=CALVILIO_GameView.pHero.enemyFaceSprite[i];
			Chs_AI_FacesCaught[i]=transform.Find("AI_Faces").transform.Find("CaughtCross_"+i).GetComponent<Image>();
		}
		

		Chs_LB_List = new GameObject[4];
        Chs_LB_ListImage = new Image[4];
        Chs_LB_ListName = new Text[4];
        Chs_LB_ListRank = new Text[4];
        Chs_LB_ListScore = new Text[4];
        for (int i = 0; i < 4; i++)
        {
            Chs_LB_List[i] = transform.Find("List" + (i + 1)).gameObject;
            Chs_LB_ListImage[i] = Chs_LB_List[i].transform.Find("Image" + (i + 1)).GetComponent<Image>();
            Chs_LB_ListName[i] = Chs_LB_List[i].transform.Find("Name" + (i + 1)).GetComponent<Text>();
            Chs_LB_ListRank[i] = Chs_LB_List[i].transform.Find("Rank" + (i + 1)).GetComponent<Text>();
            Chs_LB_ListScore[i] = Chs_LB_List[i].transform.Find("Score" + (i + 1)).GetComponent<Text>();
            // The rows stay hidden here. Alt_gameOverScrollDataSel turns on the set that fits the
            // player's rank.
            Chs_LB_List[i].SetActive(false);
        }

        Chs_LB_DotList = new GameObject[5];
        Chs_LB_DotListImage = new Image[5];
        Chs_LB_DotListName = new Text[5];
        Chs_LB_DotListRank = new Text[5];
        Chs_LB_DotListScore = new Text[5];
        for (int i = 0; i < 5; i++)
        {
            Chs_LB_DotList[i] = transform.Find("DotList" + (i + 1)).gameObject;
            Chs_LB_DotListImage[i] = Chs_LB_DotList[i].transform.Find("DImage" + (i + 1)).GetComponent<Image>();
            Chs_LB_DotListName[i] = Chs_LB_DotList[i].transform.Find("DName" + (i + 1)).GetComponent<Text>();
            Chs_LB_DotListRank[i] = Chs_LB_DotList[i].transform.Find("DRank" + (i + 1)).GetComponent<Text>();
            Chs_LB_DotListScore[i] = Chs_LB_DotList[i].transform.Find("DScore" + (i + 1)).GetComponent<Text>();
            Chs_LB_DotList[i].SetActive(false);
        }
		
		// Update moves this RectTransform, the caught list contents, while a scroll is running.
		CaughtScrollRT=transform.Find("CaughListScroll").transform.Find("Contents").GetComponent<RectTransform>();

		Chs_FConnectBtn = transform.Find ("FConnectBtn").gameObject;
		Chs_FInviteBtn = transform.Find ("FInviteBtn").gameObject;
		Chs_FCLife = Chs_FConnectBtn.transform.Find ("lifeImg").gameObject;
		Chs_FILife = Chs_FInviteBtn.transform.Find ("lifeImg").gameObject;
		Chs_FILife.SetActive (false);

		Chs_RetryBtn = transform.Find ("RetryBtn").gameObject;

		Chs_LoginToContinue=Chs_FConnectBtn.transform.Find ("LoginToContinue").GetComponent<Text> ();
		Chs_FConnectTxt = Chs_FConnectBtn.transform.Find ("Connect").GetComponent<Text> (); 
		Chs_FInviteTxt = Chs_FInviteBtn.transform.Find ("Invite").GetComponent<Text> (); 
		Chs_RetryTxt = Chs_RetryBtn.transform.Find ("retryTxt").GetComponent<Text> (); 
		Chs_NoInternetTxt = transform.Find ("Connection").GetComponent<Text> (); 
		Chs_LoadingTxt = transform.Find ("Loading").GetComponent<Text> (); 

		Chs_HighScrTxt = Chs_RetryBtn.transform.Find ("HighScore").GetComponent<Text>(); 
		Chs_HighScrCntTxt = Chs_RetryBtn.transform.Find ("ScoreCnt").GetComponent<Text>(); 
		
		// Buttons and status texts all start hidden. From the first Update on,
		// draw_ChaseGameOverScreen shows whichever ones the leaderboard state calls for.
		Chs_FConnectBtn.SetActive (false);Chs_FInviteBtn.SetActive (false);Chs_RetryBtn.SetActive (false);Chs_LoadingTxt.enabled=false;Chs_NoInternetTxt.enabled=false;

		Chs_LB_Dots = transform.Find ("DotimageInList").GetComponent<Image> ();
		Chs_LB_Dots.enabled = false;
		// FindGameObjectWithTag needs an active object tagged Player that carries a
		// CALVILIO_GameView.
		gameViewOBJ = GameObject.FindGameObjectWithTag ("Player").GetComponent<CALVILIO_GameView> ();
	}
	void testfunc(){
		CALVILIO_GameView.start_AchievementAlert (CALVILIO_Hero.pCalvilioTranslator.getString("Catch_tenthRobber"));
	}
	/// <summary>
	/// Runs each time the screen is shown. It refreshes every fixed text, restarts the score
	/// count-up and picks the opening tab.
	/// </summary>
	void OnEnable(){
		// Without the hero or its caught details there is nothing to show, so the screen keeps
		// whatever it last displayed.
		if (CALVILIO_GameView.pHero == null || CALVILIO_GameView.pHero.pCALVILIO_CaughtDet == null)
            return;
		CALVILIO_GameView.pHero.playEnvironmentSound (14,1,Vector3.zero,0.6f,false,true,0,0);
		// Paired with the reset of scoreCalcTime at the end of this method, so the displayed score
		// climbs from 0 again on every opening.
		Chs_ScoreNumber.text="0";
		// The canvas camera is set only when none is assigned yet. After the first opening, the
		// existing camera and its plane distance of 1 stay in place.
		if (gameObject.GetComponent<Canvas> ().worldCamera == null && CALVILIO_GameView.pOnGUI_3dObj_Camera != null) {
			gameObject.GetComponent<Canvas> ().worldCamera = CALVILIO_GameView.pOnGUI_3dObj_Camera.GetComponent<Camera> ();
			gameObject.GetComponent<Canvas> ().planeDistance = 1;
		}
		F_FriendsTxt.text = C_FriendsTxt.text = T_FriendsTxt.text = CALVILIO_Constants.Friends;
		F_TopChaseTxt.text = C_TopChaseTxt.text = T_TopChaseTxt.text = CALVILIO_Constants.Topchase;
		F_CaughtTxt.text = C_CaughtTxt.text = T_CaughtTxt.text = CALVILIO_Constants.Caught;
		// pCALVILIO_CaughtDet must hold at least ten entries. Entry i supplies the attempt and
		// catch counts for row i.
		for (int i=0; i<10;i++) {
			Chs_Attempt[i].text=CALVILIO_Constants.Attempt;
			Chs_Caught[i].text=CALVILIO_Constants.Caught+":";
			AttemptCount[i].text=CALVILIO_GameView.pHero.pCALVILIO_CaughtDet[i].nAttempts+"";
			CaughtCount[i].text=CALVILIO_GameView.pHero.pCALVILIO_CaughtDet[i].nCaughtCount+"";
		}
		Chs_Score.text = CALVILIO_Constants.Score;

		Chs_Distance.text = CALVILIO_Constants.Distance;
		// The distance is truncated toward zero by the int cast, so 123.9 metres reads as "123".
		Chs_DistanceNumber.text = ((int)CALVILIO_GameView.pHero.PlayerObj.fTotDistTraveled).ToString ();
		Chs_Meters.text = CALVILIO_Constants.Meters;
		Chs_KeyCount.text=CALVILIO_Constants.nTotKeysCount+"";
		Chs_LifeCount.text=CALVILIO_GameView.pHero.pCalviLio_LifeCalc.getCurrentLifeCount()+"";
		Chs_WatchVideoCoinCnt.text=""+CALVILIO_Constants.nNoOfCollectedCoins;
		Chs_CoinCount.text=""+CALVILIO_Constants.nNoOfCollectedCoins;

		// The random value chooses the opening tab. Below 50 gives top chase (1), 50 to 79 gives
		// friends (0), and 80 or more gives the caught tab (2).
		int nTmpScTp = CALVILIO_GameView.pHero.PlayerObj.getRandomNumber (100);
		if (nTmpScTp < 50) {
			CALVILIO_GameView.nGameoverScrollType = 1;
		} else if (nTmpScTp < 80) {
			CALVILIO_GameView.nGameoverScrollType = 0;
		} else {
			CALVILIO_GameView.nGameoverScrollType = 2;
		}
		// The caught tab also starts the list scroll from y 370 to -128 over 0.6 s and hides every
		// leaderboard button and status text.
		if(CALVILIO_GameView.nGameoverScrollType==2){
			setScrollValInTab(370,-128,0.6f);
			Lb_Friends.SetActive(false);Lb_TopChase.SetActive(false);Lb_Caught.SetActive(true);
			CaughtListScroll.SetActive(true);if(Chs_FInviteBtn.activeInHierarchy)Chs_FInviteBtn.SetActive(false);Chs_NoInternetTxt.enabled=false;Chs_RetryBtn.SetActive (false);Chs_LoadingTxt.enabled=false;Chs_FConnectBtn.SetActive ( false);Chs_FInviteBtn.SetActive ( false);
			if(Chs_FInviteBtn.activeInHierarchy)
				Chs_FInviteBtn.SetActive(false);
		}else if(CALVILIO_GameView.nGameoverScrollType==0){
			Lb_Friends.SetActive(true);Lb_TopChase.SetActive(false);Lb_Caught.SetActive(false);
			CaughtListScroll.SetActive(false);
			Chs_LB_Dots.enabled=false;
		}else if(CALVILIO_GameView.nGameoverScrollType==1){
			Lb_Friends.SetActive(false);Lb_TopChase.SetActive(true);Lb_Caught.SetActive(false);
			CaughtListScroll.SetActive(false);
			if(Chs_FInviteBtn.activeInHierarchy)
				Chs_FInviteBtn.SetActive(false);
		}

		// Whichever tab opened, all rows start hidden. On the next Update,
		// Alt_gameOverScrollDataSel shows and fills them once the state allows.
		Chs_LB_Dots.enabled=false;
		for(int i=0;i<4;i++)
        {
            Chs_LB_List[i].SetActive(false);
            Chs_LB_DotList[i].SetActive(false);
        }
        Chs_LB_DotList[4].SetActive(false);

		Chs_KeyCount.text=CALVILIO_Constants.nTotKeysCount+"";
		Chs_LifeCount.text=CALVILIO_GameView.pHero.pCalviLio_LifeCalc.getCurrentLifeCount()+"";
		Chs_WatchVideoCoinCnt.text=""+CALVILIO_Constants.nNoOfCollectedCoins;
		Chs_CoinCount.text=""+CALVILIO_Constants.nNoOfCollectedCoins;

		Chs_NoInternetTxt.enabled = false;

		scoreCalcTime = 0;
	}
	/// <summary>
	/// The per-frame order is score count-up, then caught-list scroll, then Escape handling, then a
	/// redraw of the panel and of the key, coin and life counts.
	/// </summary>
	void Update(){
		scoreCalcAnim ();
		if (isScrolling) {
			scrollTimer+=Time.deltaTime;
			// perc is the share of scrollDuration elapsed. For example, with src 370, dest -128
			// and duration 0.6, at 0.3 s perc is 0.5 and y is 370 + (-498 × 0.5) = 121.
			float perc=scrollTimer/scrollDuration;
			float tmpsrc = Mathf.Lerp(srcY,destY,perc);
			CaughtScrollRT.transform.localPosition = new Vector2 (CaughtScrollRT.transform.localPosition.x, tmpsrc);
			// Mathf.Lerp clamps perc at 1, so the frame that passes the duration lands exactly on
			// destY before the scroll stops.
			if(perc>1f){
				isScrolling=false;
				scrollTimer=0f;
			}
			
		}

		// Escape is ignored while an achievement alert shows. Otherwise it closes the first open
		// item in this order: the no-internet alert, then the rate-it alert. If neither is open,
		// it leaves the screen, going to screen mode 22 in a daily challenge and to the home
		// screen otherwise.
		if ((Input.GetKeyUp(KeyCode.Escape)) && !(CALVILIO_GameView.AchievementAlertCanvas.activeInHierarchy))
		{
			if (CALVILIO_GameView.NoInternetConnectionAlert.activeInHierarchy)
			{
				gameViewOBJ.HS_CloseNoInternetAlert();
			}
			else if(CALVILIO_GameView.RateItAlertCanvas.activeInHierarchy)
			{
				CALVILIO_GameView.RateItAlertCanvas.SetActive(false);
			}
			else if (CALVILIO_GameView.bDailyChallenge)
			{
				gameObject.SetActive(false);
				CALVILIO_GameView.homeScreenButtonEvents();
				CALVILIO_GameView.setScreenMode(22);
			}
			else
			{
				LevelUpHomeBtn();
			}	
		}
		// The panel is redrawn every frame, so leaderboard data that arrives later appears as soon
		// as the display state changes.
		draw_ChaseGameOverScreen();
		draw_KeyCoinLife_Datas ();
		Chs_KeyCount.text=CALVILIO_Constants.nTotKeysCount+"";
		Chs_LifeCount.text=CALVILIO_GameView.pHero.pCalviLio_LifeCalc.getCurrentLifeCount()+"";
		Chs_WatchVideoCoinCnt.text=""+CALVILIO_Constants.nNoOfCollectedCoins;
		Chs_CoinCount.text=""+CALVILIO_Constants.nNoOfCollectedCoins;
		// postFeedStory is called on every frame while canpostFeedStory stays true. This class
		// never clears that flag.
		if (CALVILIO_GameView.canpostFeedStory) {
			CALVILIO_GameView.postFeedStory (1, "0", CALVILIO_GameView.feedString);
		}
	}

	/// <summary>
	/// Chooses what the leaderboard area shows from nLeaderBoard_Chase_DispState. State 2, or the
	/// caught tab, fills the rows. State 1 shows no internet with the high score. State 3 shows
	/// connection failed with the high score. State 0 shows the loading text.
	/// </summary>
	void draw_ChaseGameOverScreen()
	{
		// The caught tab counts as state 2 here, so the status texts and the retry button never
		// cover the caught list.
		if ((CALVILIO_GameView.nLeaderBoard_Chase_DispState == 2) || CALVILIO_GameView.nGameoverScrollType == 2)
		{
			if (Chs_NoInternetTxt.enabled)
				Chs_NoInternetTxt.enabled = false;
			Chs_RetryBtn.SetActive(false);
			Chs_LoadingTxt.enabled = false;
			Alt_gameOverScrollDataSel();
		}
		else if (CALVILIO_GameView.nLeaderBoard_Chase_DispState == 1)
		{
			// With no internet, the stored chase high score appears in place of leaderboard rows.
			Chs_NoInternetTxt.text=CALVILIO_Constants.NoInternet;
			Chs_NoInternetTxt.enabled = true;
			Chs_LoadingTxt.enabled = false;
			if (Chs_FConnectBtn.activeInHierarchy)
				Chs_FConnectBtn.SetActive(false);
			if (Chs_FInviteBtn.activeInHierarchy)
				Chs_FInviteBtn.SetActive(false);
			draw_GameOverHighScore();
		}
		else if (CALVILIO_GameView.nLeaderBoard_Chase_DispState == 3)
		{
			if (Chs_LoadingTxt.enabled)
				Chs_LoadingTxt.enabled = false;
			if (Chs_FConnectBtn.activeInHierarchy)
				Chs_FConnectBtn.SetActive(false);
			if (Chs_FInviteBtn.activeInHierarchy)
				Chs_FInviteBtn.SetActive(false);
			// A failed connection uses the same layout as state 1, with a different message.
			Chs_NoInternetTxt.text=CALVILIO_Constants.ConnectionFailed;
			Chs_NoInternetTxt.enabled=true;
			draw_GameOverHighScore();
		}
		else if (CALVILIO_GameView.nLeaderBoard_Chase_DispState == 0)
		{
			if (Chs_FConnectBtn.activeInHierarchy)
				Chs_FConnectBtn.SetActive(false);
			if (Chs_FInviteBtn.activeInHierarchy)
				Chs_FInviteBtn.SetActive(false);
			Chs_NoInternetTxt.enabled = false;
			if (Chs_RetryBtn.activeInHierarchy)
				Chs_RetryBtn.SetActive(false);
			// Loading waits at most fLoadingTotTime seconds after fLoadingStrtTime, then falls to
			// state 3. For example, a start at 10 s with a total of 8 s switches on the first
			// frame after 18 s.
			Chs_LoadingTxt.text = CALVILIO_Constants.Loading;
			Chs_LoadingTxt.enabled = true;
			if ((Time.time - CALVILIO_GameView.fLoadingStrtTime) > CALVILIO_GameView.fLoadingTotTime)
				CALVILIO_GameView.nLeaderBoard_Chase_DispState = 3;
		}
		// Retry is offered only for states 1 and 3 on the friends or top chase tab. In every other
		// case it is hidden again each frame.
		if ((CALVILIO_GameView.nGameoverScrollType != 2) && (CALVILIO_GameView.nLeaderBoard_Chase_DispState == 1 || CALVILIO_GameView.nLeaderBoard_Chase_DispState == 3))
		{
			if (Chs_FConnectBtn.activeInHierarchy)
				Chs_FConnectBtn.SetActive(false);
			if (Chs_FInviteBtn.activeInHierarchy)
				Chs_FInviteBtn.SetActive(false);
			if (!Chs_RetryBtn.activeInHierarchy)
				Chs_RetryBtn.SetActive(true);
			Chs_RetryTxt.text=CALVILIO_Constants.Retry;
		}
		else
			Chs_RetryBtn.SetActive(false);
	}
	
	/// <summary>
	/// Shows the hero's stored chase high score, for the states that have no leaderboard rows.
	/// </summary>
	void draw_GameOverHighScore()
	{
		Chs_HighScrTxt.text = CALVILIO_Constants.HighScore;
		Chs_HighScrTxt.enabled = true;
		Chs_HighScrCntTxt.text = CALVILIO_GameView.pHero.nHigh_Score_Chase + "";
		Chs_HighScrCntTxt.enabled=true;
	}
	/// <summary>
	/// Fills the leaderboard rows for the current tab from CALVILIO_GameView's game-over score
	/// lists. Friends uses the Facebook list and user ID. Top chase uses the global list and the
	/// Facebook ID when logged in, or the device ID when not. The caught tab needs no work here.
	/// </summary>
	void Alt_gameOverScrollDataSel()
	{
		// myId stays null unless the Facebook login succeeded. The null and empty checks below
		// rely on that.
		string myId=null;
		if (CALVILIO_GameView.pFacebook.isFBLoginSucess())
		myId = CALVILIO_GameView.pFacebook.getMEUserID();
		// Cleared on every call and set again below only when the friends list has fewer entries
		// than the rows in use.
		CALVILIO_GameView.bDrawInvite_Chase = false;
		switch(CALVILIO_GameView.nGameoverScrollType) 
		{
			case 0:
			{
				
				if (CALVILIO_GameView.pFacebook.isFBLoginSucess())
				{
					Chs_FConnectBtn.SetActive(false);
					int cnt;
					bool premeinFriendList=false;
					
					// The dotted layout is chosen only when the player is in the friends
					// dictionary and the player's entry has a numeric Rank above 4. For example,
					// Rank "7" selects it and Rank "3" does not.
					if (CALVILIO_GameView.pFacebook.Chase_Friends != null && !(string.IsNullOrEmpty(myId) ))
					{
						if(CALVILIO_GameView.pFacebook.Chase_Friends.ContainsKey(myId )){
							for(int i=0;i<CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Fb.Count;i++){
								
								if(CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Fb.ElementAt(i).Id.Equals(myId ) && int.Parse(CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Fb.ElementAt(i).Rank)>4){
									premeinFriendList=true;
								}
							}
						}
					}
                    // The dotted layout fills five rows and shows the dots image. The plain layout
                    // fills four rows.
                    if (premeinFriendList) {
						cnt = 5;
                        Chs_LB_Dots.enabled = true;
                        for (int n = 0; n < 4; n++)
                        {
                            Chs_LB_List[n].SetActive(false);
                            Chs_LB_DotList[n].SetActive(true);
                        }
                        Chs_LB_DotList[4].SetActive(true);
					} else {
						cnt=4;
                        Chs_LB_Dots.enabled = false;
                        for (int n = 0; n < 4; n++)
                        {
                            Chs_LB_List[n].SetActive(true);
                            Chs_LB_DotList[n].SetActive(false);
                        }
                        Chs_LB_DotList[4].SetActive(false);
					}
					for (int i = 0; i < cnt; i++)
					{
						if (i < (CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Fb.Count))
						{
							// The player's own entry is renamed to the Me text in the stored list
							// itself, so the change persists on later frames.
							if (!(string.IsNullOrEmpty(myId)) && (CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Fb.ElementAt(i).Id.Equals(myId)))
								(CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Fb.ElementAt(i)).Name = (CALVILIO_Constants.Me);
							
							if (premeinFriendList)
							{
								// Dotted row index 2 is skipped, so its texts and colours are not
								// written from data in this pass.
								if (i == 2)
								{
									continue;
								}
								// A Sprite is created only when the row's texture has loaded and
								// differs from the one shown, as on the top chase tab.
								if ((CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Fb.ElementAt(i)).pTexture != null && (Chs_LB_DotListImage[i].sprite == null || Chs_LB_DotListImage[i].sprite.texture != (CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Fb.ElementAt(i)).pTexture))
								Chs_LB_DotListImage[i].sprite=Sprite.Create((CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Fb.ElementAt(i)).pTexture, new Rect(0, 0, CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Fb.ElementAt(i).pTexture.width, CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Fb.ElementAt(i).pTexture.height), Vector2.zero);
								Chs_LB_DotListRank[i].text = CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Fb.ElementAt(i).Rank;
								// The player's own row is painted yellow. Every other row is reset
								// to white, because rows are reused across frames and tabs.
								if (CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Fb.ElementAt(i).Id != null && myId != null && CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Fb.ElementAt(i).Id.Equals(myId))
								{
									Chs_LB_DotListRank[i].color = Color.yellow;
									Chs_LB_DotListName[i].color = Color.yellow;
									Chs_LB_DotListScore[i].color = Color.yellow;
								}
								else
								{
									Chs_LB_DotListRank[i].color = Color.white;
									Chs_LB_DotListName[i].color = Color.white;
									Chs_LB_DotListScore[i].color = Color.white;
								}
								// An entry without a name gets a placeholder from its row
								// position. For example, row 0 shows "Player_1".
								if (CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Fb.ElementAt(i).Name != null) 
								{
                                    Chs_LB_DotListName[i].text = CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Fb.ElementAt(i).Name;
								}
								else
								{
                                    Chs_LB_DotListName[i].text = "Player_" + (i + 1);
								}
								Chs_LB_DotListScore[i].text = CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Fb.ElementAt(i).Score;
							}
							else
							{
								if ((CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Fb.ElementAt(i)).pTexture != null && (Chs_LB_ListImage[i].sprite == null || Chs_LB_ListImage[i].sprite.texture != (CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Fb.ElementAt(i)).pTexture))
								Chs_LB_ListImage[i].sprite=Sprite.Create((CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Fb.ElementAt(i)).pTexture, new Rect(0, 0, CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Fb.ElementAt(i).pTexture.width, CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Fb.ElementAt(i).pTexture.height), Vector2.zero);
								Chs_LB_ListRank[i].text = CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Fb.ElementAt(i).Rank;
								if (CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Fb.ElementAt(i).Id != null && myId != null && CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Fb.ElementAt(i).Id.Equals(myId))
								{
									Chs_LB_ListRank[i].color = Color.yellow;
									Chs_LB_ListName[i].color = Color.yellow;
									Chs_LB_ListScore[i].color = Color.yellow;
								}
								else
								{
									Chs_LB_ListRank[i].color = Color.white;
									Chs_LB_ListName[i].color = Color.white;
									Chs_LB_ListScore[i].color = Color.white;
								}
								if (CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Fb.ElementAt(i).Name != null) 
								{
                                    Chs_LB_ListName[i].text = CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Fb.ElementAt(i).Name;
								}
								else
								{
                                    Chs_LB_ListName[i].text = "Player_" + (i + 1);
								}
								Chs_LB_ListScore[i].text = CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Fb.ElementAt(i).Score;
							}
						}
						else
						{
							// Reached when the list has fewer entries than rows in use. The invite
							// button then replaces the missing rows.
							CALVILIO_GameView.bDrawInvite_Chase = true;
						}
					}

					if((CALVILIO_GameView.bDrawInvite_Chase)){
                        Chs_LB_Dots.enabled = false;
                        // Only the rows past the end of the data are hidden. For example, with two
                        // entries, rows 2 and 3 are turned off and rows 0 and 1 stay visible.
                        for (int i = CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Fb.Count; i < 4; i++)
                        {
                            Chs_LB_List[i].SetActive(false);
                            Chs_LB_DotList[i].SetActive(false);
                        }
                        Chs_LB_DotList[4].SetActive(false);
                        Chs_FInviteBtn.SetActive(true);Chs_FInviteTxt.text=CALVILIO_Constants.Invite;
					}else{
						Chs_FInviteBtn.SetActive(false);
					}
				}
				else
				{
					// When not logged in, every row is hidden and only the connect button shows,
					// with the login prompt text stored on CALVILIO_GameView.
					Chs_LB_Dots.enabled = false;
					for (int i = 0; i < 4; i++)
					{
                        Chs_LB_List[i].SetActive(false);
                        Chs_LB_DotList[i].SetActive(false);
					}
					Chs_LB_DotList[4].SetActive(false);
					Chs_FConnectBtn.SetActive(true);
					Chs_LoginToContinue.text=CALVILIO_GameView.fbLogInTxt;
					Chs_FConnectTxt.text=CALVILIO_Constants.FbConnect;
					Chs_FCLife.SetActive(false);
				}
				break;
			}
			case 1:
			{
				if (Chs_FConnectBtn.activeInHierarchy)
					Chs_FConnectBtn.SetActive(false);
				if (Chs_FInviteBtn.activeInHierarchy)
					Chs_FInviteBtn.SetActive(false);
				// Rows are filled only once the top chase list exists. Until then the rows keep
				// the hidden state left by OnEnable or the tab buttons.
				if (CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Topchase != null)
				{
					bool meinTopRanged=false;
					int cnt;
					string myPref=null;
					
					// Global entries are matched by the Facebook ID when logged in and by the
					// device ID otherwise.
					if (CALVILIO_GameView.pFacebook.isFBLoginSucess())
					{
						myPref=myId;
					}else{
						myPref=CALVILIO_GameView.strDeviceID;
					}
					if (CALVILIO_GameView.pFacebook.Chase_Global != null && !(string.IsNullOrEmpty(myPref) ))
					{
						if(CALVILIO_GameView.pFacebook.Chase_Global.ContainsKey(myPref )){
							for(int i=0;i<CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Topchase.Count;i++){
								// The same rank-above-4 test as the friends tab, here against the
								// global dictionary and list.
								if(CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Topchase.ElementAt(i).Id.Equals(myPref ) && int.Parse(CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Topchase.ElementAt(i).Rank)>4){
									meinTopRanged=true;
								}
							}
						}
					}
					
					if (meinTopRanged)
					{
						Chs_LB_Dots.enabled = true;
						for (int i= 0; i < 4 ; i++)
						{
							Chs_LB_DotList[i].SetActive(true);
							Chs_LB_List[i].SetActive(false);
						}
						Chs_LB_DotList[4].SetActive(true);
						cnt = 5;
					}
					else
					{
						Chs_LB_Dots.enabled = false;
						for (int i = 0; i < 4; i++)
						{
							Chs_LB_List[i].SetActive(true);
							Chs_LB_DotList[i].SetActive(false);
						}
						Chs_LB_DotList[4].SetActive(false);
						cnt = 4;
					}
					for (int i = 0; i < cnt; i++)
					{
						if (i < (CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Topchase.Count))
						{
							if (!(string.IsNullOrEmpty(myPref)) && (CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Topchase.ElementAt(i).Id.Equals(myPref)))
							{
								CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Topchase.ElementAt(i).Name = (CALVILIO_Constants.Me);
								Chs_LB_DotListRank[i].color = Color.yellow;
							}
							if (meinTopRanged)
							{
								if (i == 2)
								{
									continue;
								}
								// Avatars are shown only when logged in. The dotted image is
								// disabled when not logged in. While a texture is still null, the
								// image keeps its previous sprite.
								if (CALVILIO_GameView.pFacebook.isFBLoginSucess())
								{
									if(!Chs_LB_DotListImage[i].enabled)Chs_LB_DotListImage[i].enabled=true;
									if (CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Topchase.ElementAt(i).pTexture == null)
									{
									}
									else{
									if (Chs_LB_DotListImage[i].sprite == null || Chs_LB_DotListImage[i].sprite.texture != (CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Topchase.ElementAt(i)).pTexture)
									Chs_LB_DotListImage[i].sprite=Sprite.Create((CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Topchase.ElementAt(i)).pTexture, new Rect(0, 0, CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Topchase.ElementAt(i).pTexture.width, CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Topchase.ElementAt(i).pTexture.height), Vector2.zero);
									}
								}
								else if(Chs_LB_DotListImage[i].enabled)
								{Chs_LB_DotListImage[i].enabled=false;
									
								}
								Chs_LB_DotListRank[i].text = CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Topchase.ElementAt(i).Rank;
								if (CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Topchase.ElementAt(i).Id != null && myPref != null && CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Topchase.ElementAt(i).Id.Equals(myPref))
								{
									Chs_LB_DotListRank[i].color = Color.yellow;
									Chs_LB_DotListName[i].color = Color.yellow;
									Chs_LB_DotListScore[i].color = Color.yellow;
								}
								else
								{
									Chs_LB_DotListRank[i].color = Color.white;
									Chs_LB_DotListName[i].color = Color.white;
									Chs_LB_DotListScore[i].color = Color.white;
								}
								if (CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Topchase.ElementAt(i).Name != null)
								{
                                    Chs_LB_DotListName[i].text = CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Topchase.ElementAt(i).Name;
								}
								else
								{
                                    Chs_LB_DotListName[i].text = "Player_" + (i + 1);
								}
								Chs_LB_DotListScore[i].text = CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Topchase.ElementAt(i).Score;
							}
							else
							{
								if (CALVILIO_GameView.pFacebook.isFBLoginSucess())
								{
									if (CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Topchase.ElementAt(i).pTexture == null)
									{
									}else{
                                        if (Chs_LB_ListImage[i].sprite == null || Chs_LB_ListImage[i].sprite.texture != (CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Topchase.ElementAt(i)).pTexture)
                                        Chs_LB_ListImage[i].sprite = Sprite.Create((CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Topchase.ElementAt(i)).pTexture, new Rect(0, 0, CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Topchase.ElementAt(i).pTexture.width, CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Topchase.ElementAt(i).pTexture.height), Vector2.zero);
									}
								}
								Chs_LB_ListRank[i].text = CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Topchase.ElementAt(i).Rank;
								if (CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Topchase.ElementAt(i).Id != null && myPref != null && CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Topchase.ElementAt(i).Id.Equals(myPref))
								{
									Chs_LB_ListRank[i].color = Color.yellow;
									Chs_LB_ListName[i].color = Color.yellow;
									Chs_LB_ListScore[i].color = Color.yellow;
								}
								else
								{
									Chs_LB_ListRank[i].color = Color.white;
									Chs_LB_ListName[i].color = Color.white;
									Chs_LB_ListScore[i].color = Color.white;
								}
								if (CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Topchase.ElementAt(i).Name != null)
								{
                                    Chs_LB_ListName[i].text = CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Topchase.ElementAt(i).Name;
								}
								else
								{
                                    Chs_LB_ListName[i].text = "Player_" + (i + 1);
								}
								Chs_LB_ListScore[i].text = CALVILIO_GameView.pCALVILIO_ScrollData_GameOver_Topchase.ElementAt(i).Score;

							}
						}
					}
				}
				break;
			}
			// The caught tab's content is static text, written in OnEnable and scrolled by Update.
			case 2:
				{
					break;
				}
		}
	}
	/// <summary>
	/// Switches to the friends tab. Pressing the tab that is already active returns at once, with
	/// no sound. The rows are hidden so that the next Update's Alt_gameOverScrollDataSel refills
	/// them for this tab.
	/// </summary>
	public void LB_friendsBtn(){
		if (CALVILIO_GameView.nGameoverScrollType == 0)
			return;
		CALVILIO_GameView.pHero.playSound(6,1f, false);
		Lb_Friends.SetActive(true);Lb_TopChase.SetActive(false);Lb_Caught.SetActive(false);
		CALVILIO_GameView.nGameoverScrollType = 0;
		CaughtListScroll.SetActive(false);
        Chs_LB_Dots.enabled = false;
        for (int i = 0; i < 4; i++)
        {
            Chs_LB_List[i].SetActive(false);
            Chs_LB_DotList[i].SetActive(false);
        }
        Chs_LB_DotList[4].SetActive(false);
    }
	/// <summary>
	/// Switches to the top chase tab the same way, also hiding the invite button, which belongs to
	/// the friends tab.
	/// </summary>
	public void LB_TopChaseBtn(){
		if (CALVILIO_GameView.nGameoverScrollType == 1)
			return;
		CALVILIO_GameView.pHero.playSound(6,1f, false);
		Lb_Friends.SetActive(false);Lb_TopChase.SetActive(true);Lb_Caught.SetActive(false);
		CALVILIO_GameView.nGameoverScrollType = 1;
		CaughtListScroll.SetActive(false);
        Chs_LB_Dots.enabled = false;
        for (int i = 0; i < 4; i++)
        {
            Chs_LB_List[i].SetActive(false);
            Chs_LB_DotList[i].SetActive(false);
        }
        Chs_LB_DotList[4].SetActive(false);
        if (Chs_FInviteBtn.activeInHierarchy)
			Chs_FInviteBtn.SetActive(false);
	}
	/// <summary>
	/// Switches to the caught tab, scrolling the list from y 370 to -118 over 0.6 s, and hides
	/// every status text and leaderboard button.
	/// </summary>
	public void LB_CaughtBtn(){
		if (CALVILIO_GameView.nGameoverScrollType == 2)
			return;
		setScrollValInTab(370,-118,0.6f);
		CALVILIO_GameView.pHero.playSound(6,1f, false);
		Chs_NoInternetTxt.enabled=false;Chs_RetryBtn.SetActive (false);Chs_LoadingTxt.enabled=false;Chs_FConnectBtn.SetActive ( false);Chs_FInviteBtn.SetActive ( false);
		Lb_Friends.SetActive(false);Lb_TopChase.SetActive(false);Lb_Caught.SetActive(true);
		CALVILIO_GameView.nGameoverScrollType = 2;
		CaughtListScroll.SetActive(true);
        Chs_LB_Dots.enabled = false;
        for (int i = 0; i < 4; i++)
        {
            Chs_LB_List[i].SetActive(false);
            Chs_LB_DotList[i].SetActive(false);
        }
        Chs_LB_DotList[4].SetActive(false);
        if (Chs_FInviteBtn.activeInHierarchy)
			Chs_FInviteBtn.SetActive(false);

	}
	/// <summary>
	/// Hides this screen and hands control to the home screen. Escape also uses this path outside
	/// daily challenges.
	/// </summary>
	public void LevelUpHomeBtn()
	{
		CALVILIO_GameView.pHero.playSound(6,1f, false);	
		gameObject.SetActive(false);	
		CALVILIO_GameView.homeScreenButtonEvents ();	
	}
	/// <summary>
	/// In a daily challenge, restarts the current challenge. Otherwise it restarts only if a life
	/// can be spent, the chase mode (0) has fewer than 5 attempts, or the mission mode (1) has a
	/// mission ID below 10. Failing all three, it shows the no-more-lives alert.
	/// </summary>
	public void LevelUpRetryBtn()
	{
		CALVILIO_GameView.pHero.playSound(6,1f, false);
		if(CALVILIO_GameView.bDailyChallenge){
			CALVILIO_GameView.pHero.bRestart = true;
			CALVILIO_GameView.mission_ButtonEvents (CALVILIO_GameView.nDailyChallengeCurIndex);
			gameObject.SetActive(false);
		}else{
			if(CALVILIO_GameView.canPlayGameUsingLife() || (CALVILIO_GameView.pHero.nGameMode == 0 && CALVILIO_GameView.pHero.nChaseTotAttemps < 5) || (CALVILIO_GameView.pHero.nGameMode == 1 && CALVILIO_GameView.pHero.nMissionID < 10)){
				if (CALVILIO_GameView.pHero.nGameMode == 0) {
					// A chase restart first selects new robbery scene data and then runs the chase
					// button events.
					CALVILIO_GameView.pHero.Chase_RobbScene_DataSel ();
					CALVILIO_GameView.Chase_ButtonEvents ();
				} else if (CALVILIO_GameView.pHero.nGameMode == 1) {
					CALVILIO_GameView.pHero.bRestart = true;
					CALVILIO_GameView.mission_ButtonEvents (CALVILIO_GameView.pHero.nMissionID);
				}
				gameObject.SetActive(false);
			}else{
				CALVILIO_GameView.NoMoLiveAlertScreen();
			}
		}
	}
	/// <summary>
	/// Plays a rewarded video when online and one is ready. If none is ready, it requests one and
	/// shows a toast. If offline, it shows the no-internet alert.
	/// </summary>
	public void WatchVideoBtnEvent()
	{
		CALVILIO_GameView.pHero.playSound (6, 1f, false);	
		CALVILIO_GameView.pHero.post_Analytics_Screen_Button_Datas ("CoinMultiplier", "RewardVideo", true);
		if(CALVILIO_GameView.pHero.isConnectedInternet())
		{
			if (CALVILIO_GameView.pAds.isRewardBasedVideoAvailable ()) {
				CALVILIO_GameView.pAds.adStartedTime = CALVILIO_GameView.currentTimeSecs ();
				CALVILIO_GameView.pAds.ShowRewardBasedVideo ();
				// Cleared as the video starts.
				CALVILIO_GameView.bRewardedVideoTimeUp = false;
			} else {
				CALVILIO_GameView.pAds.RequestRewardBasedVideo ();
				CALVILIO_GameView.Start_Toast (CALVILIO_Constants.NoVideoAvailable);
			}
		}else{
			CALVILIO_GameView.HS_ShowNoInternetAlert();
		}
		// The hand-animation flag goes from 0 to 1 on the first press and is saved to preferences.
		// Later presses leave it unchanged.
		if (CALVILIO_GameView.pHero.nCoinWatchVideoHandAnim == 0) {
			CALVILIO_GameView.pHero.nCoinWatchVideoHandAnim = 1;
			CALVILIO_Preference.getInstance ()._Set (CALVILIO_Constants.playerPref_CoinWatchvideo_HandAnim, CALVILIO_GameView.pHero.nCoinWatchVideoHandAnim);
		}
	}
	/// <summary>
	/// Refreshes the Facebook list if needed and asks for scores again with display argument 0.
	/// </summary>
	public void HS_LBRetry()
	{
		CALVILIO_GameView.pHero.playSound (6, 1f, false);	
		gameViewOBJ.refreshFBListIfneeded();
		int tmpDisp = 0;
		gameViewOBJ.getScoreFromInternet(tmpDisp);
	}
	/// <summary>
	/// Starts a Facebook login with CALVILIO_GameView's completion callbacks. Offline, it shows the
	/// no-internet alert. The analytics event is posted in both cases.
	/// </summary>
	public void FB_ConnectionBtn()
	{
		CALVILIO_GameView.pHero.playSound (6, 1f, false);	
		if(CALVILIO_GameView.pHero.isConnectedInternet())
		{
			CALVILIO_GameView.pFacebook.FBLogin (new System.Action (gameViewOBJ.FBLoginCompleted), new System.Action (gameViewOBJ.FBLoginFailed));
			CALVILIO_GameView.pHero.bCanShowAdOnForeGround=false;
			// On these screen modes, both leaderboard states are set to 0 and the loading clock
			// restarts. This screen then shows Loading, and after fLoadingTotTime it falls to the
			// connection-failed state if no result arrives.
			if(CALVILIO_GameView.nScreenMode==0 || CALVILIO_GameView.nScreenMode==12 || CALVILIO_GameView.nScreenMode==5 || CALVILIO_GameView.nScreenMode==10){
				CALVILIO_GameView.nLeaderBoard_Chase_DispState = CALVILIO_GameView.nLeaderBoard_Mission_DispState = 0;
				CALVILIO_GameView.fLoadingStrtTime = Time.time;
			}
		}else{
			CALVILIO_GameView.HS_ShowNoInternetAlert();
		}
		CALVILIO_GameView.pHero.post_Analytics_Screen_Button_Datas ("HomeScreen", "FConnect", true);
	}
	/// <summary>
	/// Sends an app invite only when friend-list permission is held. Otherwise it flags
	/// bInviteReLogin and logs in again.
	/// </summary>
	public void FB_InviteBtn()
	{
		CALVILIO_GameView.pHero.playSound (6, 1f, false);	
		if(CALVILIO_GameView.pHero.isConnectedInternet())
		{
			if(CALVILIO_GameView.pFacebook.HaveFrndListPermission){
				CALVILIO_GameView.pHero.bCanShowAdOnForeGround=false;
				CALVILIO_GameView.pFacebook.inviteAppRequest(CALVILIO_Constants.AllShare
				                                        , CALVILIO_GameView.shareMsg +" "+ CALVILIO_GameView.shareURL
				                                        ,"Data"
				                                        ,new Action<string>(gameViewOBJ.AppInviteSucess)
				                                        ,new Action<string>(gameViewOBJ.AppInviteFailed)
				                                        
				                                        );
			}else{
				CALVILIO_GameView.bInviteReLogin = true;
				CALVILIO_GameView.pHero.bCanShowAdOnForeGround=false;
				CALVILIO_GameView.pFacebook.FBLogin(new System.Action (gameViewOBJ.FBLoginCompleted), new System.Action (gameViewOBJ.FBLoginFailed));
			}
		}else{
			CALVILIO_GameView.HS_ShowNoInternetAlert();
		}
	}
	/// <summary>
	/// Runs every frame. It shows the plain coin count while bCoinWatchVideoEnable is true, and
	/// otherwise shows an eased count driven by pAnim_NoSpin from fCoinWatchVideoPrevVal to the
	/// collected total.
	/// </summary>
	private void draw_KeyCoinLife_Datas(){
		if(CALVILIO_GameView.bCoinWatchVideoEnable){
			Chs_WatchVideoCoinCnt.text=""+CALVILIO_Constants.nNoOfCollectedCoins;
			Chs_WatchVideoCoinCntImg.SetActive(true);Chs_CoinCntImg.SetActive(false);
		}else{
			Chs_CoinCount.text=""+(int)CALVILIO_GameView.pAnim_NoSpin.easeFunctions(CALVILIO_GameView.fCoinWatchVideoPrevVal, CALVILIO_Constants.nNoOfCollectedCoins, 1f,0);
			if(CALVILIO_GameView.bCoinWatchVideo_Sound && CALVILIO_GameView.pHero.nSound==0){
				// While the coin sound flag is set, clip 16 is started looping on the hero's
				// second audio source if it is silent. Once the easing animation reports finished,
				// the clip is stopped and the flag cleared, so it plays only once per rise.
				if(!CALVILIO_GameView.pHero._AudioSource2.isPlaying){
					CALVILIO_GameView.pHero._AudioSource2.clip=CALVILIO_GameView.pHero._AudioClips[16];
					CALVILIO_GameView.pHero._AudioSource2.loop=true;
					CALVILIO_GameView.pHero._AudioSource2.Play();
					CALVILIO_GameView.pHero._AudioSource2.transform.position =CALVILIO_GameView.pHero.player.transform.position;
				}else if(CALVILIO_GameView.pAnim_NoSpin.isAnimFinished() && CALVILIO_GameView.pHero._AudioSource2.isPlaying){
					CALVILIO_GameView.pHero._AudioSource2.Stop();
					CALVILIO_GameView.bCoinWatchVideo_Sound=false;
				}
			}
			Chs_WatchVideoCoinCntImg.SetActive(false);Chs_CoinCntImg.SetActive(true);
		}
	}
	/// <summary>
	/// Starts a caught-list scroll from src to dest over duration seconds. Update advances it from
	/// the next frame, and a new call restarts the timer from zero.
	/// </summary>
	public static void setScrollValInTab(float src,float dest,float duration){
		isScrolling=true;
		scrollTimer=0f;srcY=src;
		destY=dest;
		scrollDuration=duration;
	}
	
	/// <summary>
	/// Counts the displayed score up from 0 to the current score over one second. Sound 38 is
	/// played on each frame of the count.
	/// </summary>
	public void scoreCalcAnim()
	{
		// Once a second has passed, the exact score is written and nothing else runs until
		// OnEnable resets the timer.
		if(scoreCalcTime>=1f){
			scoreCalcTime =1f;
			Chs_ScoreNumber.text =CALVILIO_GameView.pHero.nScore_Current+"";
			return;
		}
		CALVILIO_GameView.pHero.playSound (38,1f,false);
		scoreCalcTime+=Time.deltaTime;
		// Lerp of 0 to the score by the elapsed seconds. For example, a score of 500 at 0.25 s
		// shows 125, and the int cast truncates fractions.
		int s=(int)Mathf.Lerp(0,CALVILIO_GameView.pHero.nScore_Current,scoreCalcTime);
		Chs_ScoreNumber.text =s+"";
	}
}
