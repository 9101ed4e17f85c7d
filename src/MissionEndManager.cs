/*
 * Runs the end-of-mission panel. It shows the score count-up and star reveal or the failed text,
 * the key, coin and life counters, and a small friends or world leaderboard, and it passes its
 * buttons on to CALVILIO_GameView. Awake looks up every child widget by name and stores it in a
 * static field. OnEnable resets the panel and lays it out for the current screen mode, and Update
 * redraws it every frame. The leaderboard follows the shared value
 * CALVILIO_GameView.nLeaderBoard_Mission_DispState: states 1 and 3 show an error text with a retry
 * button, state 0 shows a loading text that turns into 3 once fLoadingTotTime has passed, and
 * state 2 fills the rows through Alt_missionCompletedScrollDataSel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Awake finds each child by its exact name with transform.Find, which returns null on a miss, so
/// renaming or removing a child in the scene makes Awake throw when it reads .gameObject or calls
/// GetComponent. Every field is static, so the references come from whichever instance ran Awake
/// last.
/// </summary>
public class MissionEndManager : MonoBehaviour {

	/// <summary>
	/// The two tab headers. OnEnable, MsnFriendsTab and MsnWorldTab keep exactly one of them
	/// active.
	/// </summary>
	public static GameObject Lb_MsnFriends;
	public static GameObject Lb_MsnWorld;

	/// <summary>
	/// The F_ texts sit under the friends header and the W_ texts under the world header. OnEnable
	/// gives both pairs the same two constant strings, so the labels read the same whichever header
	/// is active.
	/// </summary>
	public static Text F_MsnFriendsTxt;
	public static Text F_MsnWorldTxt;
	public static Text W_MsnFriendsTxt;
	public static Text W_MsnWorldTxt;

	/// <summary>
	/// At most one of these two coin counters is active at a time. OnEnable and
	/// draw_KeyCoinLife_Datas choose between them using CALVILIO_GameView.bCoinWatchVideoEnable.
	/// </summary>
	public static GameObject Msn_WatchVideoCoinCntImg;
	public static GameObject Msn_CoinCntImg;

	public static Text Msn_KeyCount;
	public static Text Msn_CoinCount;
	public static Text Msn_WatchVideoCoinCnt;
	public static Text Msn_LifeCount;

	//for fb leaderboard List

	public static GameObject[] Msn_LB_List;
	/// <summary>
	/// Plain layout: four rows, where row i is the child "List{i+1}" and its parts are
	/// "Image{i+1}", "Name{i+1}", "Rank{i+1}" and "Score{i+1}". This layout is used when the
	/// player's own entry is within the top nLBListCount ranks or is missing.
	/// </summary>
	public static Image[] Msn_LB_ListImage;
	public static Text[] Msn_LB_ListName;
	public static Text[] Msn_LB_ListScore;
	public static Text[] Msn_LB_ListRank;

	/// <summary>
	/// Dotted layout: five rows, used when the player's own rank is below nLBListCount. Slot index
	/// 2 is never filled in this layout; the Msn_LB_Dots image is shown in its place.
	/// </summary>
	public static GameObject[] Msn_LB_DotList;
	public static Image[] Msn_LB_DotListImage;
	public static Text[] Msn_LB_DotListName;
	public static Text[] Msn_LB_DotListScore;
	public static Text[] Msn_LB_DotListRank;

	/// <summary>
	/// Enabled only while the dotted layout is in use. Every path that hides the rows also disables
	/// it.
	/// </summary>
	public static Image Msn_LB_Dots;



	/// <summary>
	/// The failed text and the mission score number are never shown together. OnEnable enables the
	/// score number in screen mode 10 and the failed text in every other mode.
	/// </summary>
	public static Text Msn_MissionFailed;
	public static Text Msn_MissionScoreNumber;
	public static Text Msn_TotalScore;
	public static Text Msn_TotalScoreTxt;

	/// <summary>
	/// Star1 to Star3 are revealed one after another by playOneStar. Update uses their Animation
	/// components to block Escape while any of them is playing.
	/// </summary>
	public static GameObject Star1,Star2,Star3;
	public static Animation Star1Anim,Star2Anim,Star3Anim;
	public static GameObject GreyThreeStars;

	public static GameObject Msn_SkipBtn;
	public static Text SkipBtnTxt;
	public static Image Msn_HomeBtn;
	public static Image Msn_RetryBtn;
	public static Image Msn_NextBtn;
	
	/// <summary>
	/// OnEnable rewrites the anchors of these two buttons, depending on whether the Next button is
	/// shown.
	/// </summary>
	public static RectTransform Msn_RetryBtnPosition;
	public static RectTransform Msn_HomeBtnPosition;

	/// <summary>
	/// Msn_FCLife and Msn_FILife are the LifeIcon children of the connect and invite buttons. They
	/// are switched off each time those buttons are shown.
	/// </summary>
	public static GameObject Msn_FConnectBtn;
	public static GameObject Msn_FInviteBtn;
	public static GameObject Msn_FCLife;
	public static GameObject Msn_FILife;
	public static GameObject MsnLB_RetryBtn;
	public static Text Msn_FConnectTxt;
	public static Text Msn_FInviteTxt;
	public static Text MsnLB_RetryTxt;

	public static Text Msn_NoInternetTxt;
	public static Text Msn_LoadingTxt;
	public static Text Msn_LoginToContinue;

	public static bool showCoinIcon = true;

	/// <summary>
	/// This instance reference is needed for the instance methods getScoreFromInternet,
	/// refreshFBListIfneeded and the login and invite callbacks. Everything else is reached through
	/// static members of CALVILIO_GameView.
	/// </summary>
	public static CALVILIO_GameView gameViewOBJ;

	void Awake()
	{
		// This requires an object tagged Player that carries CALVILIO_GameView. Otherwise it
		// throws in Awake.
		gameViewOBJ = GameObject.FindGameObjectWithTag("Player").GetComponent<CALVILIO_GameView>();
		
		// The friends header starts active, which matches the friends scroll type that OnEnable
		// forces on every enable.
		Lb_MsnFriends = transform.Find("LB_Frnds").gameObject;
		Lb_MsnWorld = transform.Find("LB_World").gameObject;

		F_MsnFriendsTxt = Lb_MsnFriends.transform.Find("F_FriendsTxt").GetComponent<Text>();
		F_MsnWorldTxt = Lb_MsnFriends.transform.Find("F_WorldTxt").GetComponent<Text>();

		W_MsnFriendsTxt = Lb_MsnWorld.transform.Find("W_FriendsTxt").GetComponent<Text>();
		W_MsnWorldTxt = Lb_MsnWorld.transform.Find("W_WorldTxt").GetComponent<Text>();

		Lb_MsnFriends.SetActive(true);
		Lb_MsnWorld.SetActive(false);

		Msn_KeyCount = transform.Find("KeyCnt").transform.Find("KeyTxt").GetComponent<Text>();
		Msn_LifeCount = transform.Find("LifeCnt").transform.Find("LifeTxt").GetComponent<Text>();
		
		Msn_WatchVideoCoinCntImg = transform.Find("CoinCntWatchVideo").gameObject;
		Msn_CoinCntImg = transform.Find("CoinCnt").gameObject;
		Msn_WatchVideoCoinCnt = Msn_WatchVideoCoinCntImg.transform.Find("CoinTextWatchVideo").GetComponent<Text>();
		Msn_CoinCount = Msn_CoinCntImg.transform.Find("CoinText").GetComponent<Text>();
		
		// Both coin counters start hidden. OnEnable decides which one to show.
		Msn_WatchVideoCoinCntImg.SetActive(false);
		Msn_CoinCntImg.SetActive(false);

		// The arrays hold 4 plain rows and 5 dotted rows. Elsewhere, loops bounded by
		// pHero.nLBListCount and indexes of nLBDotListCount-1 read these arrays, so those counts
		// must stay at most 4 and 5 or an IndexOutOfRangeException follows.
		Msn_LB_List = new GameObject[4];
		Msn_LB_ListImage = new Image[4];
		Msn_LB_ListName = new Text[4];
		Msn_LB_ListRank = new Text[4];
		Msn_LB_ListScore = new Text[4];

		for(int i=0;i<4;i++)
		{
			Msn_LB_List[i] = transform.Find("List"+(i+1)).gameObject;
			Msn_LB_ListImage[i] = Msn_LB_List[i].transform.Find("Image"+(i+1)).GetComponent<Image>();
			Msn_LB_ListName[i] = Msn_LB_List[i].transform.Find("Name"+(i+1)).GetComponent<Text>();
			Msn_LB_ListRank[i] = Msn_LB_List[i].transform.Find("Rank"+(i+1)).GetComponent<Text>();
			Msn_LB_ListScore[i] = Msn_LB_List[i].transform.Find("Score"+(i+1)).GetComponent<Text>();
			Msn_LB_List[i].SetActive(false);
		}

		Msn_LB_DotList = new GameObject[5];
		Msn_LB_DotListImage = new Image[5];
		Msn_LB_DotListName = new Text[5];
		Msn_LB_DotListRank = new Text[5];
		Msn_LB_DotListScore = new Text[5];

		for(int i=0;i<5;i++)
		{
			Msn_LB_DotList[i] = transform.Find("DotList"+(i+1)).gameObject;
			Msn_LB_DotListImage[i] = Msn_LB_DotList[i].transform.Find("DImage"+(i+1)).GetComponent<Image>();
			Msn_LB_DotListName[i] = Msn_LB_DotList[i].transform.Find("DName"+(i+1)).GetComponent<Text>();
			Msn_LB_DotListRank[i] = Msn_LB_DotList[i].transform.Find("DRank"+(i+1)).GetComponent<Text>();
			Msn_LB_DotListScore[i] = Msn_LB_DotList[i].transform.Find("DScore"+(i+1)).GetComponent<Text>();
			Msn_LB_DotList[i].SetActive(false);
		}
		
		// The dots image is switched with its enabled flag, never with SetActive, and is turned on
		// only by the dotted layout.
		Msn_LB_Dots = transform.Find("DotimageInList").GetComponent<Image>();
		Msn_LB_Dots.enabled = false;

		Msn_MissionFailed = transform.Find("MissionFailed").GetComponent<Text>();
		Msn_MissionScoreNumber = transform.Find("ScoreMissionCompleted").GetComponent<Text>();
		Msn_TotalScore = transform.Find("TotalScoreTxt").GetComponent<Text>();
		Msn_TotalScoreTxt = transform.Find("TotalScoreCountTxt").GetComponent<Text>();

		GreyThreeStars = transform.Find("GreyStars").gameObject;
		Star1 = transform.Find("Star1").gameObject;
		Star1Anim = Star1.GetComponent<Animation>();

		Star2 = transform.Find("Star2").gameObject;
		Star2Anim = Star2.GetComponent<Animation>();

		Star3 = transform.Find("Star3").gameObject;
		Star3Anim = Star3.GetComponent<Animation>();

		// The grey star background and all three stars start hidden. OnEnable shows the grey stars
		// only in screen mode 10, and the star chain reveals the coloured ones.
		GreyThreeStars.SetActive(false);
		Star1.SetActive(false);
		Star2.SetActive(false);
		Star3.SetActive(false);
		
		Msn_MissionFailed.enabled = false;
		Msn_MissionScoreNumber.enabled = false;

		// The skip button starts hidden. OnEnable shows it only when the retry conditions at its
		// check hold.
		Msn_SkipBtn = transform.Find("SkipBtn").gameObject;
		SkipBtnTxt = Msn_SkipBtn.transform.Find("Skip").GetComponent<Text>();

		// The Image references double as the source of the RectTransforms that OnEnable moves.
		// Msn_NextBtn is shown and hidden through its Image's enabled flag only.
		Msn_HomeBtn = transform.Find("Home").GetComponent<Image>();
		Msn_RetryBtn = transform.Find("Retry").GetComponent<Image>();
		Msn_RetryBtnPosition = Msn_RetryBtn.GetComponent<RectTransform>();
		Msn_HomeBtnPosition = Msn_HomeBtn.GetComponent<RectTransform>();

		Msn_NextBtn = transform.Find("NextMsn").GetComponent<Image>();
		
		Msn_FConnectBtn = transform.Find("FConnectBtn").gameObject;
		Msn_FInviteBtn = transform.Find("FInviteBtn").gameObject;
		Msn_FCLife = Msn_FConnectBtn.transform.Find("LifeIcon").gameObject;
		Msn_FILife = Msn_FInviteBtn.transform.Find("LifeIcon").gameObject;
		MsnLB_RetryBtn = transform.Find("RetryBtn").gameObject;
		
		// The login prompt and the connect label are children of the connect button, so they
		// appear only while that button is active.
		Msn_LoginToContinue = Msn_FConnectBtn.transform.Find("LoginToContinue").GetComponent<Text>();
		Msn_FConnectTxt = Msn_FConnectBtn.transform.Find("FConnectTxt").GetComponent<Text>();
		Msn_FInviteTxt = Msn_FInviteBtn.transform.Find("FInviteTxt").GetComponent<Text>();
		MsnLB_RetryTxt = MsnLB_RetryBtn.transform.Find("retryTxt").GetComponent<Text>();
		
		Msn_NoInternetTxt = transform.Find("Connection").GetComponent<Text>();
		Msn_LoadingTxt = transform.Find("Loading").GetComponent<Text>();
		
		Msn_FConnectBtn.SetActive(false);
		Msn_FInviteBtn.SetActive(false);
		MsnLB_RetryBtn.SetActive(false);

		Msn_LoadingTxt.enabled = false;
		// The connection text's GameObject is made active here and only its Text component is
		// disabled. Later code toggles just the enabled flag and rewrites the text.
		Msn_NoInternetTxt.gameObject.SetActive(true);
		Msn_NoInternetTxt.enabled = false;
		Msn_SkipBtn.SetActive(false);

		Msn_NextBtn.enabled = false;
	}

	/// <summary>
	/// Runs on each activation. When pHero or strDeviceID is null it returns before touching any
	/// widget, so the panel keeps whatever layout it had before.
	/// </summary>
	void OnEnable()
	{
		if(CALVILIO_GameView.pHero == null || CALVILIO_GameView.strDeviceID == null)
			return;

		// Restarts the score count-up, so scoreCalcAnim counts from 0 each time the panel opens.
		scoreCalcTime = 0;

		// Setting the scroll type to 0 here means the test just below always takes the friends
		// branch: bFBLBglobal is cleared, every row and the dots are hidden, and the friends
		// header is shown.
		CALVILIO_GameView.nMC_ScrollType = 0;

		if(CALVILIO_GameView.nMC_ScrollType == 0)
		{
			CALVILIO_GameView.bFBLBglobal = false;
			Msn_LB_Dots.enabled = false;
			for(int i=0;i<4;i++)
			{
				Msn_LB_List[i].SetActive(false);
				Msn_LB_DotList[i].SetActive(false);
			}
			Msn_LB_DotList[4].SetActive(false);
			Lb_MsnFriends.SetActive(true);
			Lb_MsnWorld.SetActive(false);
		}
		else
		{
			CALVILIO_GameView.bFBLBglobal = true;
			if(Msn_FInviteBtn.activeInHierarchy) Msn_FInviteBtn.SetActive(false);
			if(Msn_FConnectBtn.activeInHierarchy) Msn_FConnectBtn.SetActive(false);
			Msn_LB_Dots.enabled = false;
			for(int i=0;i<4;i++)
			{
				Msn_LB_List[i].SetActive(false);
				Msn_LB_DotList[i].SetActive(false);
			}
			Msn_LB_DotList[4].SetActive(false);
			Lb_MsnFriends.SetActive(false);
			Lb_MsnWorld.SetActive(true);
		}

		// In game mode 1 on screen mode 5, when the mission's nLevelStarCount is not -1, both coin
		// counters are hidden and bCoinWatchVideoEnable is cleared. draw_KeyCoinLife_Datas repeats
		// the same test every frame.
		if(CALVILIO_GameView.pHero.nGameMode == 1 && CALVILIO_GameView.nScreenMode == 5 && CALVILIO_GameView.pHero.pMissionData.nLevelStarCount != -1)
		{
			Msn_CoinCntImg.SetActive(false);
			Msn_WatchVideoCoinCntImg.SetActive(false);
			CALVILIO_GameView.bCoinWatchVideoEnable = false;
		}
		else
		{
			Msn_CoinCntImg.SetActive(true);
		}

		// Offline always means state 1, the error state. Online after an earlier state 1, the
		// state drops to 0 and a new score request starts. For example, a panel first opened
		// offline and reopened after reconnecting goes from 1 to 0 and shows the loading text.
		if(!CALVILIO_GameView.pHero.isConnectedInternet())
		{
			CALVILIO_GameView.nLeaderBoard_Mission_DispState = 1;
		}
		else if(CALVILIO_GameView.nLeaderBoard_Mission_DispState == 1)
		{
			CALVILIO_GameView.nLeaderBoard_Mission_DispState = 0;
			gameViewOBJ.getScoreFromInternet(1);
		}
		
		// Plays environment sound 14 with the arguments given. Nothing else in this class uses
		// them.
		CALVILIO_GameView.pHero.playEnvironmentSound(14, 1,Vector3.zero, 0.6f,false,true,0,0);
		
		// All three stars are hidden before any reveal starts, so a panel reopened mid-reveal
		// never keeps stars from the previous run.
		Star1.SetActive(false);
		Star2.SetActive(false);
		Star3.SetActive(false);
		
		// In screen mode 10, the board is switched to loading and fLoadingStrtTime is stamped when
		// the device's Mission_Global entry exists, the mission total is above 0, the stored
		// userScore is at most that total, and the device is online. For example, a stored score
		// of 1200 with a total of 1500 switches it, and an equal score does too.
		if(CALVILIO_GameView.nScreenMode == 10)
		{
			if(CALVILIO_GameView.pFacebook.Mission_Global != null && CALVILIO_GameView.pFacebook.Mission_Global.ContainsKey(CALVILIO_GameView.strDeviceID))
			{
				if(CALVILIO_GameView.pHero.nTotScore_Mission > 0 && CALVILIO_GameView.pFacebook.Mission_Global[CALVILIO_GameView.strDeviceID].userScore <= CALVILIO_GameView.pHero.nTotScore_Mission && CALVILIO_GameView.pHero.isConnectedInternet())
				{
					CALVILIO_GameView.nLeaderBoard_Mission_DispState = 0;
					CALVILIO_GameView.fLoadingStrtTime = Time.time;
				}
			}

			// Starts the star chain only with at least one star. playOneStar schedules the others.
			if(CALVILIO_GameView.pHero.nStar_Current > 0)
			{
				playOneStar();
			}
		}
		
		for(int i=0;i<4;i++)
		{
			Msn_LB_List[i].SetActive(false);
			Msn_LB_DotList[i].SetActive(false);
		}
		Msn_LB_DotList[4].SetActive(false);

		// Sets the canvas camera only once, when none is set yet and the GUI camera exists.
		// planeDistance only has an effect when the canvas renders in Screen Space - Camera mode.
		if(GetComponent<Canvas>().worldCamera == null && CALVILIO_GameView.pOnGUI_3dObj_Camera != null)
			GetComponent<Canvas>().worldCamera = CALVILIO_GameView.pOnGUI_3dObj_Camera.GetComponent<Camera>();
		
		GetComponent<Canvas>().planeDistance = 1;
		
		if(CALVILIO_GameView.nScreenMode == 10)
		{
			GreyThreeStars.SetActive(true);
			Msn_MissionFailed.enabled = false;
			Msn_MissionScoreNumber.enabled = true;
		}
		else
		{
			GreyThreeStars.SetActive(false);
			
			// English uses this inline string with its newline and tabs. Other languages take
			// CALVILIO_Constants.MissionFailed.
			if(CALVILIO_GameView.bIsEnglishLanguage)
				Msn_MissionFailed.text = "Mission\n\t\tFailed";
			else
				Msn_MissionFailed.text = CALVILIO_Constants.MissionFailed;
			
			Msn_MissionScoreNumber.enabled = false;
			Msn_MissionFailed.enabled = true;
		}
		
		// Next is shown in screen mode 10 or when the mission's nLevelStarCount is not -1, and
		// then Retry and Home take the two fixed anchors. Otherwise Retry moves to Next's anchor
		// and Home drops to the anchor Retry had. Setting anchoredPosition to zero puts each
		// button exactly on its anchor point.
		if((CALVILIO_GameView.nScreenMode == 10) || (CALVILIO_GameView.pHero.pMissionData.nLevelStarCount != -1))
		{
			Msn_NextBtn.enabled = true;
			Msn_RetryBtnPosition.anchorMin = new Vector2(0.08437501f,0.05766668f);
			Msn_RetryBtnPosition.anchorMax = new Vector2(0.08437501f,0.05766668f);
			Msn_RetryBtnPosition.anchoredPosition = Vector2.zero;
			
			Msn_HomeBtnPosition.anchorMin = new Vector2(0.08437501f,0.1536667f);
			Msn_HomeBtnPosition.anchorMax = new Vector2(0.08437501f,0.1536667f);
			Msn_HomeBtnPosition.anchoredPosition = Vector2.zero;
		}
		else
		{
			Msn_NextBtn.enabled = false;
			
			Msn_RetryBtnPosition.anchorMin = Msn_NextBtn.GetComponent<RectTransform>().anchorMin;
			Msn_RetryBtnPosition.anchorMax = Msn_NextBtn.GetComponent<RectTransform>().anchorMax;
			Msn_RetryBtnPosition.anchoredPosition = Vector2.zero;
			
			Msn_HomeBtnPosition.anchorMin = new Vector2(0.08437501f,0.05766668f);
			Msn_HomeBtnPosition.anchorMax = new Vector2(0.08437501f,0.05766668f);
			Msn_HomeBtnPosition.anchoredPosition = Vector2.zero;
		}
		
		F_MsnFriendsTxt.text = CALVILIO_Constants.Friends;
		F_MsnWorldTxt.text = CALVILIO_Constants.World;
		W_MsnFriendsTxt.text = CALVILIO_Constants.Friends;
		W_MsnWorldTxt.text = CALVILIO_Constants.World;

		// Skip is offered only outside screen mode 10, in game mode 1, with mission data present,
		// at or past the unlocked level, and after at least 4 retries. For example, nMissionID 6
		// with unlocked level 7 gives 7 >= 7, and with nRetryCount 4 the button shows.
		if(CALVILIO_GameView.nScreenMode != 10 && CALVILIO_GameView.pHero.nGameMode == 1 && CALVILIO_GameView.pHero.pMissionData != null && (CALVILIO_GameView.pHero.nMissionID + 1) >= CALVILIO_GameView.pMapObj.getUnlockedLevel() && CALVILIO_GameView.pHero.pMissionData.nRetryCount >= 4)
		{
			Msn_SkipBtn.SetActive(true);
		}
		else
		{
			Msn_SkipBtn.SetActive(false);
		}
		
		// The connect button and its texts are cleared on every enable.
		// Alt_missionCompletedScrollDataSel is the only code here that shows them again.
		Msn_FConnectBtn.SetActive(false);
		Msn_FConnectTxt.enabled = false;
		Msn_LoginToContinue.enabled = false;
		
		Msn_KeyCount.text = CALVILIO_Constants.nTotKeysCount.ToString();
		Msn_LifeCount.text = CALVILIO_GameView.pHero.pCalviLio_LifeCalc.getCurrentLifeCount().ToString();
		Msn_WatchVideoCoinCnt.text = CALVILIO_Constants.nNoOfCollectedCoins.ToString();
		Msn_CoinCount.text = CALVILIO_Constants.nNoOfCollectedCoins.ToString();

		// Online, on the friends tab and not logged in, the display state is skipped and the rows
		// are built directly, which brings up the connect button. The early return skips the total
		// score, the retry button and the coin counter below; Update sets the first of these on
		// the next frame.
		if(CALVILIO_GameView.pFacebook.isFBLoginSucess() == false && CALVILIO_GameView.nMC_ScrollType == 0 && CALVILIO_GameView.pHero.isConnectedInternet() == true)
		{
			Msn_NoInternetTxt.enabled = false;
			if(Msn_LoadingTxt.enabled) Msn_LoadingTxt.enabled = false;
			if(MsnLB_RetryBtn.activeInHierarchy) MsnLB_RetryBtn.SetActive(false);
			if(MsnLB_RetryBtn.activeInHierarchy) MsnLB_RetryBtn.SetActive(false);
			if(Msn_FInviteBtn.activeInHierarchy) Msn_FInviteBtn.SetActive(false);
			
			Alt_missionCompletedScrollDataSel();
			
			return;
		}
		else if(CALVILIO_GameView.nLeaderBoard_Mission_DispState == 1)
		{
			Msn_NoInternetTxt.text = CALVILIO_Constants.NoInternet;
			if(Msn_NoInternetTxt.enabled == false) Msn_NoInternetTxt.enabled = true;

			if(Msn_LoadingTxt.enabled) Msn_LoadingTxt.enabled = false;
			if(Msn_LoginToContinue.enabled) Msn_LoginToContinue.enabled = false;
			if(Msn_FConnectBtn.activeInHierarchy) Msn_FConnectBtn.SetActive(false);
			if(Msn_FConnectTxt.enabled) Msn_FConnectTxt.enabled = false;
			if(Msn_FInviteBtn.activeInHierarchy) Msn_FInviteBtn.SetActive(false);
			// Rows are hidden only when row 1 of either list is active. The loop uses nLBListCount
			// as its bound and then hides dotted row nLBDotListCount-1.
			if(Msn_LB_List[1].activeInHierarchy || Msn_LB_DotList[1].activeInHierarchy)
			{
				for(int i=0;i<CALVILIO_GameView.pHero.nLBListCount;i++)
				{
					Msn_LB_List[i].SetActive(false);
					Msn_LB_DotList[i].SetActive(false);
				}
				Msn_LB_DotList[CALVILIO_GameView.pHero.nLBDotListCount-1].SetActive(false);
			}
		}
		else if(CALVILIO_GameView.nLeaderBoard_Mission_DispState == 3) //time out
		{
			// Matches the state 1 branch but shows ConnectionFailed and also hides the retry
			// button, which the check after this chain shows again.
			Msn_NoInternetTxt.text = CALVILIO_Constants.ConnectionFailed;
			if(Msn_NoInternetTxt.enabled == false) Msn_NoInternetTxt.enabled = true;

			if(Msn_LoadingTxt.enabled) Msn_LoadingTxt.enabled = false;
			if(Msn_LoginToContinue.enabled) Msn_LoginToContinue.enabled = false;
			if(Msn_FConnectBtn.activeInHierarchy) Msn_FConnectBtn.SetActive(false);
			if(Msn_FConnectTxt.enabled) Msn_FConnectTxt.enabled = false;
			if(MsnLB_RetryBtn.activeInHierarchy) MsnLB_RetryBtn.SetActive(false);
			if(Msn_FInviteBtn.activeInHierarchy) Msn_FInviteBtn.SetActive(false);
			if(Msn_LB_List[1].activeInHierarchy || Msn_LB_DotList[1].activeInHierarchy)
			{
				for(int i=0;i<CALVILIO_GameView.pHero.nLBListCount;i++)
				{
					Msn_LB_List[i].SetActive(false);
					Msn_LB_DotList[i].SetActive(false);
				}
				Msn_LB_DotList[CALVILIO_GameView.pHero.nLBDotListCount-1].SetActive(false);
			}
		}
		else if(CALVILIO_GameView.nLeaderBoard_Mission_DispState == 0)
		{
			// In state 0 the loading text is shown. If fLoadingStrtTime is 10.0, fLoadingTotTime
			// is 8 and Time.time is 18.5, then 8.5 > 8 moves the state to 3, and the check after
			// this chain shows the retry button in this same call.
			if(Msn_LB_List[1].activeInHierarchy || Msn_LB_DotList[1].activeInHierarchy)
			{
				for(int i=0;i<CALVILIO_GameView.pHero.nLBListCount;i++)
				{
					Msn_LB_List[i].SetActive(false);
					Msn_LB_DotList[i].SetActive(false);
				}
				Msn_LB_DotList[CALVILIO_GameView.pHero.nLBDotListCount-1].SetActive(false);
			}
			if(Msn_FInviteBtn.activeInHierarchy) Msn_FInviteBtn.SetActive(false);
			if(Msn_NoInternetTxt.enabled) Msn_NoInternetTxt.enabled = false;

			Msn_LoadingTxt.text = CALVILIO_Constants.Loading;
			if(Msn_LoadingTxt.enabled == false) Msn_LoadingTxt.enabled = true;
			if(Msn_LoginToContinue.enabled) Msn_LoginToContinue.enabled = false;
			if(Msn_FConnectBtn.activeInHierarchy) Msn_FConnectBtn.SetActive(false);
			if(Msn_FConnectTxt.enabled) Msn_FConnectTxt.enabled = false;
			if(MsnLB_RetryBtn.activeInHierarchy) MsnLB_RetryBtn.SetActive(false);
			
			if( (Time.time - CALVILIO_GameView.fLoadingStrtTime) > CALVILIO_GameView.fLoadingTotTime )
			{
				CALVILIO_GameView.nLeaderBoard_Mission_DispState = 3;
			}
			
			if(Msn_LB_Dots.enabled) 
				Msn_LB_Dots.enabled = false;
		}
		else if(CALVILIO_GameView.nLeaderBoard_Mission_DispState == 2)
		{
			// State 2 has data ready, so the status texts and the retry and invite buttons are
			// cleared before the rows are filled.
			Msn_NoInternetTxt.enabled = false;
			if(Msn_LoadingTxt.enabled) Msn_LoadingTxt.enabled = false;
			if(MsnLB_RetryBtn.activeInHierarchy) MsnLB_RetryBtn.SetActive(false);
			if(MsnLB_RetryBtn.activeInHierarchy) MsnLB_RetryBtn.SetActive(false);
			if(Msn_FInviteBtn.activeInHierarchy) Msn_FInviteBtn.SetActive(false);
			
			Alt_missionCompletedScrollDataSel();
		}
		
		// The total score label and value are also rewritten every frame in Update.
		Msn_TotalScore.enabled = true;
		Msn_TotalScore.text = CALVILIO_Constants.TotalScore;
		Msn_TotalScoreTxt.enabled = true;
		Msn_TotalScoreTxt.text = CALVILIO_GameView.pHero.nTotScore_Mission.ToString();
		
		// States 1 and 3 both end with the retry button shown, the error text enabled and the
		// loading text disabled, whatever the branches above did.
		if(CALVILIO_GameView.nLeaderBoard_Mission_DispState == 1 || CALVILIO_GameView.nLeaderBoard_Mission_DispState == 3)
		{
			MsnLB_RetryBtn.SetActive(true);
			MsnLB_RetryTxt.text = CALVILIO_Constants.Retry;

			Msn_NoInternetTxt.enabled = true;
			Msn_LoadingTxt.enabled = false;
		}

		// Shows the watch-video coin counter while bCoinWatchVideoEnable is set, otherwise the
		// plain counter.
		if(CALVILIO_GameView.bCoinWatchVideoEnable)
		{
			Msn_WatchVideoCoinCntImg.SetActive(true);
			Msn_CoinCntImg.SetActive(false);
		}
		else
		{
			Msn_WatchVideoCoinCntImg.SetActive(false);
			Msn_CoinCntImg.SetActive(true);
		}
	}

	/// <summary>
	/// Cancels pending Invoke calls so a star reveal cannot continue on a closed panel. Together
	/// with OnEnable hiding the stars, each opening begins a fresh reveal.
	/// </summary>
	void OnDisable()
	{
		if(IsInvoking("playTwoStar"))
			CancelInvoke("playTwoStar");
		
		if(IsInvoking("playThreeStar"))
			CancelInvoke("playThreeStar");

		if(IsInvoking("PlayCoinSound"))
			CancelInvoke("PlayCoinSound");
	}
	
	/// <summary>
	/// Each step reveals its star and schedules the next one after 0.4 s only if nStar_Current is
	/// high enough. With 3 stars, star 1 appears on enable, star 2 at 0.4 s and star 3 at 0.8 s.
	/// With 1 star, nothing is scheduled.
	/// </summary>
	void playOneStar()
	{
		Star1.SetActive(true);
		Star1Anim.Play();
		
		if(CALVILIO_GameView.pHero.nStar_Current > 1)
		{
			Invoke("playTwoStar",0.4f);
		}
	}
	
	void playTwoStar()
	{
		Star2.SetActive(true);
		Star2Anim.Play();
		
		if(CALVILIO_GameView.pHero.nStar_Current > 2)
		{
			Invoke("playThreeStar",0.4f);
		}
	}
	
	void playThreeStar()
	{
		Star3.SetActive(true);
		Star3Anim.Play();
	}

	/// <summary>
	/// Rewrites the total score every frame, which also covers the OnEnable path that returned
	/// before setting it.
	/// </summary>
	void Update () {

		Msn_TotalScore.enabled = true;
		Msn_TotalScore.text = CALVILIO_Constants.TotalScore;
		Msn_TotalScoreTxt.enabled = true;
		Msn_TotalScoreTxt.text = CALVILIO_GameView.pHero.nTotScore_Mission.ToString();

		// Escape is acted on only while the achievement alert is closed and no star animation is
		// playing. The no-internet alert is closed first, then the rate-it alert, and only when
		// neither is open does the panel itself close.
		if(Input.GetKeyUp(KeyCode.Escape) && CALVILIO_GameView.AchievementAlertCanvas.activeInHierarchy == false
			&& (Star1Anim.isPlaying == false && Star2Anim.isPlaying == false && Star3Anim.isPlaying == false) 
		  ) 
		{
			if(CALVILIO_GameView.NoInternetConnectionAlert.activeInHierarchy == true)
			{
				gameViewOBJ.HS_CloseNoInternetAlert();
			}
			else if(CALVILIO_GameView.RateItAlertCanvas.activeInHierarchy == true)
			{
				CALVILIO_GameView.RateItAlertCanvas.SetActive(false);
			}
			else
			{
				// In a daily challenge this goes to the static homeScreenButtonEvents below.
				// Otherwise three hero flags are cleared and the map screen mode is set. The panel
				// deactivates after either path, which runs OnDisable.
				if(CALVILIO_GameView.bDailyChallenge)
				{
					homeScreenButtonEvents();
				}
				else
				{
					CALVILIO_Hero.bStrtButton = false;
					CALVILIO_Hero.bPauseButton = false;
					CALVILIO_Hero.bRobbingSceneFinished = false;
					CALVILIO_GameView.setScreenMode(Constants.GAMEVIEW_MAP);
				}
				this.gameObject.SetActive(false);
			}
		}
		
		// The leaderboard is redrawn first, then the coin display, then the count-up, which runs
		// only in screen mode 10, and finally the raw counters.
		draw_MissionGameOverScreen();
		
		draw_KeyCoinLife_Datas();

		if(CALVILIO_GameView.nScreenMode == 10)
			scoreCalcAnim();
		
		Msn_KeyCount.text = CALVILIO_Constants.nTotKeysCount.ToString();
		Msn_LifeCount.text = CALVILIO_GameView.pHero.pCalviLio_LifeCalc.getCurrentLifeCount().ToString();
		Msn_WatchVideoCoinCnt.text = CALVILIO_Constants.nNoOfCollectedCoins.ToString();
		Msn_CoinCount.text = CALVILIO_Constants.nNoOfCollectedCoins.ToString();
		
		// While canpostFeedStory stays set, postFeedStory is called on every frame with the
		// 1-based mission number, nMissionID+1, as a string.
		if(CALVILIO_GameView.canpostFeedStory)
		{
			CALVILIO_GameView.postFeedStory(0,(CALVILIO_GameView.pHero.nMissionID+1).ToString(),"0");
		}
	}

	/// <summary>
	/// This static version switches to screen mode 22, swaps the home canvas for the daily
	/// challenge canvas, clears bDailyChallenge and runs the hero's scene setup. It is separate
	/// from CALVILIO_GameView.homeScreenButtonEvents, which MsnHomeBtn calls.
	/// </summary>
	public static void homeScreenButtonEvents()
	{
		CALVILIO_GameView.setScreenMode(22);
		CALVILIO_GameView.HomeScreenCanvas.SetActive(false);
		CALVILIO_GameView.DailyChallengeScreenCanvas.SetActive(true);
		CALVILIO_GameView.pHero.ReducingPlayerAlphaWhileUsingUseKey(true);
		CALVILIO_GameView.pHero.Chase_RobbScene_DataSel();
		CALVILIO_GameView.bDailyChallenge = false;
		CALVILIO_GameView.pHero.PlayerObj.ShowGiven_Streets(25,false,false);
	}

	/// <summary>
	/// Per-frame version of OnEnable's state chain. It hides rows with the fixed bounds 4 and index
	/// 4 instead of the hero's counts. Unlike OnEnable's state 2 branch, its state 2 branch leaves
	/// the invite button to Alt_missionCompletedScrollDataSel.
	/// </summary>
	void draw_MissionGameOverScreen()
	{
		if(CALVILIO_GameView.nLeaderBoard_Mission_DispState == 1)
		{
			Msn_NoInternetTxt.text = CALVILIO_Constants.NoInternet;
			if(Msn_NoInternetTxt.enabled == false) Msn_NoInternetTxt.enabled = true;
			
			if(Msn_LoadingTxt.enabled == true) Msn_LoadingTxt.enabled = false;
			if(Msn_LoginToContinue.enabled) Msn_LoginToContinue.enabled = false;
			if(Msn_FConnectBtn.activeInHierarchy) Msn_FConnectBtn.SetActive(false);
			if(Msn_FConnectTxt.enabled) Msn_FConnectTxt.enabled = false;
			if(Msn_LB_List[1].activeInHierarchy || Msn_LB_DotList[1].activeInHierarchy)
			{
				for(int i=0;i<4;i++)
				{
					Msn_LB_List[i].SetActive(false);
					Msn_LB_DotList[i].SetActive(false);
				}
				Msn_LB_DotList[4].SetActive(false);
			}
		}
		else if(CALVILIO_GameView.nLeaderBoard_Mission_DispState == 3) //time out
		{
			Msn_NoInternetTxt.text = CALVILIO_Constants.ConnectionFailed;
			if(Msn_NoInternetTxt.enabled == false) Msn_NoInternetTxt.enabled = true;
			
			if(Msn_LoadingTxt.enabled == true) Msn_LoadingTxt.enabled = false;
			if(Msn_LoginToContinue.enabled) Msn_LoginToContinue.enabled = false;
			if(Msn_FConnectBtn.activeInHierarchy) Msn_FConnectBtn.SetActive(false);
			if(Msn_FConnectTxt.enabled) Msn_FConnectTxt.enabled = false;
			if(MsnLB_RetryBtn.activeInHierarchy) MsnLB_RetryBtn.SetActive(false);
			if(Msn_LB_List[1].activeInHierarchy || Msn_LB_DotList[1].activeInHierarchy)
			{
				for(int i=0;i<4;i++)
				{
					Msn_LB_List[i].SetActive(false);
					Msn_LB_DotList[i].SetActive(false);
				}
				Msn_LB_DotList[4].SetActive(false);
			}
		}
		else if(CALVILIO_GameView.nLeaderBoard_Mission_DispState == 0)
		{
			if(Msn_NoInternetTxt.enabled) Msn_NoInternetTxt.enabled = false;
			Msn_LoadingTxt.text = CALVILIO_Constants.Loading;
			if(Msn_LoadingTxt.enabled == false) Msn_LoadingTxt.enabled = true;

			if(Msn_LoginToContinue.enabled) Msn_LoginToContinue.enabled = false;
			if(Msn_FConnectBtn.activeInHierarchy) Msn_FConnectBtn.SetActive(false);
			if(Msn_FConnectTxt.enabled) Msn_FConnectTxt.enabled = false;
			if(MsnLB_RetryBtn.activeInHierarchy) MsnLB_RetryBtn.SetActive(false);
			
			// This is the same timeout as in OnEnable, checked every frame, so a request that
			// never answers moves the board to state 3 once fLoadingTotTime seconds have passed
			// since fLoadingStrtTime.
			if( (Time.time - CALVILIO_GameView.fLoadingStrtTime) > CALVILIO_GameView.fLoadingTotTime )
			{
				CALVILIO_GameView.nLeaderBoard_Mission_DispState = 3;
			}
			
			if(Msn_LB_Dots.enabled) Msn_LB_Dots.enabled = false;
			if(Msn_LB_List[1].activeInHierarchy || Msn_LB_DotList[1].activeInHierarchy)
			{
				for(int i=0;i<4;i++)
				{
					Msn_LB_List[i].SetActive(false);
					Msn_LB_DotList[i].SetActive(false);
				}
				Msn_LB_DotList[4].SetActive(false);
			}
		}
		else if(CALVILIO_GameView.nLeaderBoard_Mission_DispState == 2)
		{
			Msn_NoInternetTxt.enabled = false;
			if(Msn_LoadingTxt.enabled) Msn_LoadingTxt.enabled = false;
			if(MsnLB_RetryBtn.activeInHierarchy) MsnLB_RetryBtn.SetActive(false);
			if(MsnLB_RetryBtn.activeInHierarchy) MsnLB_RetryBtn.SetActive(false);
			
			Alt_missionCompletedScrollDataSel();
		}
		
		// Runs after the chain, so a timeout set in state 0 above shows the retry button in this
		// same frame.
		if(CALVILIO_GameView.nLeaderBoard_Mission_DispState == 1 || CALVILIO_GameView.nLeaderBoard_Mission_DispState == 3)
		{
			MsnLB_RetryBtn.SetActive(true);
			MsnLB_RetryTxt.text = CALVILIO_Constants.Retry;
			
			Msn_NoInternetTxt.enabled = true;
			Msn_LoadingTxt.enabled = false;
		}
	}

	/// <summary>
	/// Fills the visible rows from the friends or global scroll data, chosen by nMC_ScrollType.
	/// temp holds the logged-in user ID, or null when not logged in. bDrawInvite_Mission is cleared
	/// first and set again only if a row slot runs past the data.
	/// </summary>
	public void Alt_missionCompletedScrollDataSel()
	{
		string temp = null;
		if(CALVILIO_GameView.pFacebook.isFBLoginSucess())
			temp = CALVILIO_GameView.pFacebook.getMEUserID();

		CALVILIO_GameView.bDrawInvite_Mission = false;
		int count;

		Color scoreTxtColor = Color.white;


		// Only the GT_MODE_FRIENDS and GT_MODE_GLOBAL constants are handled. Any other scroll type
		// leaves the rows unchanged.
		switch(CALVILIO_GameView.nMC_ScrollType)
		{
			case Constants.GT_MODE_FRIENDS:
				if(CALVILIO_GameView.pFacebook.isFBLoginSucess())
				{
					if(CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbFriends != null)
					{
						// consistOfMe becomes true only when the user's ID is a key of
						// Mission_Friends and the matching data row has a rank above nLBListCount.
						// Rank must parse as an int, or int.Parse throws. For example, with
						// nLBListCount 4 and the user at rank "9", the dotted layout is used.
						bool consistOfMe = false;
						if(CALVILIO_GameView.pFacebook.Mission_Friends != null&& !string.IsNullOrEmpty(temp))
						{
							if(CALVILIO_GameView.pFacebook.Mission_Friends.ContainsKey(temp))
							{
								for (int i = 0; i < CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbFriends.Count; i++)
								{
									if(CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbFriends.ElementAt(i).Id.Equals(temp) && int.Parse(CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbFriends.ElementAt(i).Rank) > CALVILIO_GameView.pHero.nLBListCount)
									{
										consistOfMe = true;
									}
								}
							}
						}

						// The dotted layout turns on the dots, shows dotted rows up to the smaller
						// of the data count and nLBListCount, and always shows the last dotted
						// row.
						if(consistOfMe == true)
						{
							count = CALVILIO_GameView.pHero.nLBDotListCount;
							Msn_LB_Dots.enabled = true;
							for (int i=0;i < CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbFriends.Count && i < CALVILIO_GameView.pHero.nLBListCount;i++)
							{
								if(i < CALVILIO_GameView.pHero.nLBListCount)
									Msn_LB_List[i].SetActive(false);
								Msn_LB_DotList[i].SetActive(true);
							}
							Msn_LB_DotList[CALVILIO_GameView.pHero.nLBDotListCount-1].SetActive(true);
						}
						else
						{
							count = CALVILIO_GameView.pHero.nLBListCount;
							Msn_LB_Dots.enabled = false;
							for (int i=0;i < CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbFriends.Count && i < CALVILIO_GameView.pHero.nLBListCount;i++)
							{
								if(i < CALVILIO_GameView.pHero.nLBListCount)
									Msn_LB_List[i].SetActive(true);
								Msn_LB_DotList[i].SetActive(false);
							}
							Msn_LB_DotList[CALVILIO_GameView.pHero.nLBDotListCount-1].SetActive(false);
						}

						// Row slot i shows data element i. In the dotted layout slot 2 is skipped,
						// so with count 5 the slots 0, 1, 3 and 4 take elements 0, 1, 3 and 4 and
						// the dots sit in slot 2. A slot beyond the data count sets the invite
						// flag instead.
						for(int i=0;i<count;i++)
						{
							if(i < CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbFriends.Count)
							{
								if(consistOfMe == true)
								{
									if(i == 2)
									{
										continue;
									}
									else
									{
										// A new Sprite is created only when the texture changed,
										// so redrawing every frame does not build a new sprite
										// each time. Pivot Vector2.zero puts the pivot at the
										// bottom-left.
										if(CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbFriends.ElementAt(i).pTexture != null && (Msn_LB_DotListImage[i].sprite == null || Msn_LB_DotListImage[i].sprite.texture != CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbFriends.ElementAt(i).pTexture))
											Msn_LB_DotListImage[i].sprite = Sprite.Create (CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbFriends.ElementAt(i).pTexture, new Rect (0, 0, CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbFriends.ElementAt(i).pTexture.width, CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbFriends.ElementAt(i).pTexture.height),Vector2.zero);
										if(CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbFriends.ElementAt(i) != null && CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbFriends.ElementAt(i).Id.Equals(temp))
										{
											Msn_LB_DotListRank[i].color = Color.yellow;
											Msn_LB_DotListName[i].color = Color.yellow;
											Msn_LB_DotListScore[i].color = Color.yellow;

											// Writes CALVILIO_Constants.Me into the shared scroll
											// data entry, so the renamed entry persists for any
											// later reader of that list.
											CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbFriends.ElementAt(i).Name = CALVILIO_Constants.Me;
										}
										else
										{
											Msn_LB_DotListRank[i].color = Color.white;
											Msn_LB_DotListName[i].color = Color.white;
											Msn_LB_DotListScore[i].color = Color.white;
										}
										Msn_LB_DotListRank[i].text = CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbFriends.ElementAt(i).Rank.ToString();
										if(CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbFriends.ElementAt(i).Name != null)
											Msn_LB_DotListName[i].text = CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbFriends.ElementAt(i).Name.ToString();
										else
											Msn_LB_DotListName[i].text = "Player_"+(i+1);
										Msn_LB_DotListScore[i].text = CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbFriends.ElementAt(i).Score.ToString();
									}
								}
								else
								{
									if(CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbFriends.ElementAt(i).pTexture != null && (Msn_LB_ListImage[i].sprite == null || Msn_LB_ListImage[i].sprite.texture != CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbFriends.ElementAt(i).pTexture))
										Msn_LB_ListImage[i].sprite = Sprite.Create (CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbFriends.ElementAt(i).pTexture, new Rect (0, 0, CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbFriends.ElementAt(i).pTexture.width, CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbFriends.ElementAt(i).pTexture.height),Vector2.zero);
									if(CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbFriends.ElementAt(i) != null && CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbFriends.ElementAt(i).Id.Equals(temp))
									{
										Msn_LB_ListRank[i].color = Color.yellow;
										Msn_LB_ListName[i].color = Color.yellow;
										Msn_LB_ListScore[i].color = Color.yellow;

										CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbFriends.ElementAt(i).Name = CALVILIO_Constants.Me;
									}
									else
									{
										Msn_LB_ListRank[i].color = Color.white;
										Msn_LB_ListName[i].color = Color.white;
										Msn_LB_ListScore[i].color = Color.white;
									}
									Msn_LB_ListRank[i].text = CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbFriends.ElementAt(i).Rank.ToString();
									if(CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbFriends.ElementAt(i).Name != null)
										Msn_LB_ListName[i].text = CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbFriends.ElementAt(i).Name.ToString();
									else
										Msn_LB_ListName[i].text = "Player_"+(i+1);
									Msn_LB_ListScore[i].text = CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbFriends.ElementAt(i).Score.ToString();
								}
							}
							else
							{
								CALVILIO_GameView.bDrawInvite_Mission = true;
							}
						}
						
						// With fewer data entries than slots, the rows from the data count up to
						// index 3 and dotted row 4 are hidden and the invite button appears. For
						// example, with 2 friends, rows 2 and 3 are hidden.
						if(CALVILIO_GameView.bDrawInvite_Mission == true)
						{
							Msn_LB_Dots.enabled = false;
							for(int i=CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbFriends.Count;i < 4;i++)
							{
								Msn_LB_List[i].SetActive(false);
								Msn_LB_DotList[i].SetActive(false);
							}
							Msn_LB_DotList[4].SetActive(false);

							Msn_FConnectBtn.SetActive(false);
							Msn_FInviteBtn.SetActive(true);
							Msn_FInviteTxt.text = CALVILIO_Constants.Invite;
							Msn_FInviteTxt.enabled = true;
							Msn_FILife.SetActive(false);
						}
						else
						{
							Msn_FInviteBtn.SetActive(false);
						}
					}
					// Reached on every logged-in path, so the connect button is hidden there. The
					// branch below, for users not logged in, is the one that shows it with the
					// login prompt.
					Msn_FConnectBtn.SetActive(false);
				}
				else
				{
					Msn_LB_Dots.enabled = false;
					for(int i=0;i<4;i++)
					{
						Msn_LB_List[i].SetActive(false);
						Msn_LB_DotList[i].SetActive(false);
					}
					Msn_LB_DotList[4].SetActive(false);

					Msn_FConnectBtn.SetActive(true);
					Msn_FConnectTxt.text = CALVILIO_Constants.FbConnect;
					Msn_LoginToContinue.text = CALVILIO_GameView.fbLogInTxt;
					Msn_FConnectTxt.enabled = true;
					Msn_LoginToContinue.enabled = true;
					Msn_FCLife.SetActive(false);
				}
				break;

			case Constants.GT_MODE_GLOBAL:
				if(Msn_FConnectBtn.activeInHierarchy) Msn_FConnectBtn.SetActive(false);
				if(Msn_FInviteBtn.activeInHierarchy) Msn_FInviteBtn.SetActive(false);

				if(CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbGlobal != null)
				{
					bool consistOfMe = false;
					count = CALVILIO_GameView.pHero.nLBListCount;
					// The user's own row is matched by the logged-in user ID when logged in and by
					// the device ID otherwise, so a player who is not logged in can still be
					// highlighted on the world board.
					string tempGlobalKey = null;
					if(CALVILIO_GameView.pFacebook.isFBLoginSucess())
					{
						 tempGlobalKey = temp;
					}
					else
					{
						tempGlobalKey = CALVILIO_GameView.strDeviceID;
					}
					if(CALVILIO_GameView.pFacebook.Mission_Global != null && CALVILIO_GameView.pFacebook.Mission_Global.ContainsKey(tempGlobalKey))
					{
						for (int i = 0; i < CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbGlobal.Count; i++)
						{
							if(CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbGlobal.ElementAt(i).Id.Equals(tempGlobalKey) && int.Parse(CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbGlobal.ElementAt(i).Rank) > CALVILIO_GameView.pHero.nLBListCount)
							{
								consistOfMe = true;
							}
						}
					}
					// Same layout choice as the friends case. The loops here are bounded only by
					// nLBListCount, not by the data count, so rows beyond the data stay active.
					if(consistOfMe == true)
					{
						count = CALVILIO_GameView.pHero.nLBDotListCount;
						Msn_LB_Dots.enabled = true;
						for(int i=0;i < CALVILIO_GameView.pHero.nLBListCount;i++)
						{
							Msn_LB_List[i].SetActive(false);
							Msn_LB_DotList[i].SetActive(true);
						}
						Msn_LB_DotList[CALVILIO_GameView.pHero.nLBDotListCount-1].SetActive(true);
					}
					else
					{
						count = CALVILIO_GameView.pHero.nLBListCount;
						Msn_LB_Dots.enabled = false;
						for (int i=0;i < CALVILIO_GameView.pHero.nLBListCount;i++)
						{
							Msn_LB_List[i].SetActive(true);
							Msn_LB_DotList[i].SetActive(false);
						}
						Msn_LB_DotList[CALVILIO_GameView.pHero.nLBDotListCount-1].SetActive(false);
					}

					for(int i=0;i<count;i++)
					{
						if(i < CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbGlobal.Count)
						{
							if(consistOfMe == true)
							{
								if(i == 2)
								{
									continue;
								}
								else
								{
									// Avatars are enabled and set only while logged in. Otherwise
									// the image is disabled, and a missing texture leaves the old
									// sprite in place.
									if(CALVILIO_GameView.pFacebook.isFBLoginSucess())
									{
										if(Msn_LB_DotListImage[i].enabled == false) Msn_LB_DotListImage[i].enabled = true;
										if(CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbGlobal.ElementAt(i).pTexture == null)
										{}
										else if(Msn_LB_DotListImage[i].sprite == null || Msn_LB_DotListImage[i].sprite.texture != CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbGlobal.ElementAt(i).pTexture)
											Msn_LB_DotListImage[i].sprite = Sprite.Create (CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbGlobal.ElementAt(i).pTexture, new Rect (0, 0, CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbGlobal.ElementAt(i).pTexture.width, CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbGlobal.ElementAt(i).pTexture.height),Vector2.zero);
									}
									else
									{
										if(Msn_LB_DotListImage[i].enabled) Msn_LB_DotListImage[i].enabled = false;
									}
									
									if(CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbGlobal.ElementAt(i).Id.Equals(tempGlobalKey))
									{
										Msn_LB_DotListRank[i].color = Color.yellow;
										Msn_LB_DotListName[i].color = Color.yellow;
										Msn_LB_DotListScore[i].color = Color.yellow;

										CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbGlobal.ElementAt(i).Name = CALVILIO_Constants.Me;
									}
									else
									{
										Msn_LB_DotListRank[i].color = Color.white;
										Msn_LB_DotListName[i].color = Color.white;
										Msn_LB_DotListScore[i].color = Color.white;
									}
									Msn_LB_DotListRank[i].text = CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbGlobal.ElementAt(i).Rank.ToString();
									if(CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbGlobal.ElementAt(i).Name != null)
										Msn_LB_DotListName[i].text = CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbGlobal.ElementAt(i).Name.ToString();
									else
										Msn_LB_DotListName[i].text = "Player_"+(i+1);
									Msn_LB_DotListScore[i].text = CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbGlobal.ElementAt(i).Score.ToString();
								}
							}
							else
							{
								if(CALVILIO_GameView.pFacebook.isFBLoginSucess())
								{
									if(Msn_LB_ListImage[i].enabled == false) Msn_LB_ListImage[i].enabled = true;
									if(CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbGlobal.ElementAt(i).pTexture == null)
									{}
									else if(Msn_LB_ListImage[i].sprite == null || Msn_LB_ListImage[i].sprite.texture != CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbGlobal.ElementAt(i).pTexture)
										Msn_LB_ListImage[i].sprite = Sprite.Create (CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbGlobal.ElementAt(i).pTexture, new Rect (0, 0, CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbGlobal.ElementAt(i).pTexture.width, CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbGlobal.ElementAt(i).pTexture.height),Vector2.zero);
								}
								else
								{
									if(Msn_LB_ListImage[i].enabled) Msn_LB_ListImage[i].enabled = false;
								}
								
								if(CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbGlobal.ElementAt(i).Id.Equals(tempGlobalKey))
								{
									Msn_LB_ListRank[i].color = Color.yellow;
									Msn_LB_ListName[i].color = Color.yellow;
									Msn_LB_ListScore[i].color = Color.yellow;

									CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbGlobal.ElementAt(i).Name = CALVILIO_Constants.Me;
								}
								else
								{
									Msn_LB_ListRank[i].color = Color.white;
									Msn_LB_ListName[i].color = Color.white;
									Msn_LB_ListScore[i].color = Color.white;
								}
								Msn_LB_ListRank[i].text = CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbGlobal.ElementAt(i).Rank.ToString();
								if(CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbGlobal.ElementAt(i).Name != null)
									Msn_LB_ListName[i].text = CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbGlobal.ElementAt(i).Name.ToString();
								else
									Msn_LB_ListName[i].text = "Player_"+(i+1);
								Msn_LB_ListScore[i].text = CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbGlobal.ElementAt(i).Score.ToString();
							}
						}
					}
				}
				break;
		}
	}

	/// <summary>
	/// The watch-video counter shows the raw coin count. The plain counter shows an eased value
	/// from fCoinWatchVideoPrevVal toward nNoOfCollectedCoins, cast to int, which drops the
	/// fraction (for example 41.8 shows as 41).
	/// </summary>
	void draw_KeyCoinLife_Datas()
	{	
		if(CALVILIO_GameView.bCoinWatchVideoEnable)
		{
			Msn_WatchVideoCoinCnt.text = CALVILIO_Constants.nNoOfCollectedCoins.ToString();
			Msn_WatchVideoCoinCntImg.SetActive(true);
			Msn_CoinCntImg.SetActive(false);
		}
		else
		{
			Msn_CoinCount.text = ((int)CALVILIO_GameView.pAnim_NoSpin.easeFunctions(CALVILIO_GameView.fCoinWatchVideoPrevVal,CALVILIO_Constants.nNoOfCollectedCoins,CALVILIO_GameView.easeAmount,Constants.nTweenerFunction)).ToString();

			// While bCoinWatchVideo_Sound is set and nSound is 0, the looping coin clip starts if
			// it is silent and stops, clearing the flag, once the ease animation reports it has
			// finished.
			if(CALVILIO_GameView.bCoinWatchVideo_Sound && CALVILIO_GameView.pHero.nSound == 0)
			{
				if(CALVILIO_GameView.pHero._AudioSource2.isPlaying == false)
				{
					CALVILIO_GameView.pHero._AudioSource2.clip = CALVILIO_GameView.pHero._AudioClips[Constants.EVENTSFX_CONTINUOUSCOINS];
					CALVILIO_GameView.pHero._AudioSource2.loop = true;
					CALVILIO_GameView.pHero._AudioSource2.Play();
					CALVILIO_GameView.pHero._AudioSource2.transform.position = CALVILIO_GameView.pHero.player.transform.position;
				}
				else if(CALVILIO_GameView.pAnim_NoSpin.isAnimFinished() && CALVILIO_GameView.pHero._AudioSource2.isPlaying)
				{
					CALVILIO_GameView.pHero._AudioSource2.Stop();
					CALVILIO_GameView.bCoinWatchVideo_Sound = false;
				}				
			}

			Msn_WatchVideoCoinCntImg.SetActive(false);
			// Repeats OnEnable's hide test every frame, so in game mode 1 on screen mode 5 with
			// nLevelStarCount not -1 the plain counter stays hidden.
			if(CALVILIO_GameView.pHero.nGameMode == 1 && CALVILIO_GameView.nScreenMode == 5 && CALVILIO_GameView.pHero.pMissionData.nLevelStarCount != -1)
			{
				Msn_CoinCntImg.SetActive(false);
			}
			else
			{
				Msn_CoinCntImg.SetActive(true);
			}
		}
	}
	

	/// <summary>
	/// The panel deactivates before the shared home handler runs, so OnDisable cancels any pending
	/// star reveal first.
	/// </summary>
	public void MsnHomeBtn()
	{
		CALVILIO_GameView.pHero.playSound(6,1);
		this.gameObject.SetActive(false);
		CALVILIO_GameView.homeScreenButtonEvents();
	}

	public void MsnNextBtn()
	{
		CALVILIO_GameView.pHero.playSound(6,1);
		this.gameObject.SetActive(false);
		CALVILIO_GameView.Msn_NextBtnEvent();
	}

	/// <summary>
	/// Retry is allowed with a playable life, for any mission ID below 10, or in a daily challenge.
	/// Otherwise the no-more-lives alert opens. For example, nMissionID 9 retries without lives.
	/// </summary>
	public void MsnRetryBtn()
	{
		CALVILIO_GameView.pHero.playSound(6,1);
		if(CALVILIO_GameView.canPlayGameUsingLife() || (CALVILIO_GameView.pHero.nMissionID < 10) || CALVILIO_GameView.bDailyChallenge){
			// Starts the hero's music fade, repeating every 0.1 s, and restarts either the same
			// mission or the current daily challenge index.
			CALVILIO_GameView.pHero.InvokeRepeating("StopMusicWithFade",0,0.1f);
			CALVILIO_GameView.pHero.bRestart = true;
			if(!CALVILIO_GameView.bDailyChallenge)
				CALVILIO_GameView.mission_ButtonEvents(CALVILIO_GameView.pHero.nMissionID);
			else
				CALVILIO_GameView.mission_ButtonEvents(CALVILIO_GameView.nDailyChallengeCurIndex);
			this.gameObject.SetActive(false);
		}
		else
			CALVILIO_GameView.NoMoLiveAlertScreen();
	}

	/// <summary>
	/// Skip checks the next mission number, so nMissionID 9 gives 10, which is not below 10, and
	/// then a playable life is needed.
	/// </summary>
	public void MsnSkipBtn()
	{
		if(CALVILIO_GameView.canPlayGameUsingLife() || ((CALVILIO_GameView.pHero.nMissionID+1) < 10)){
			// Skipping costs 1000 coins: 1500 leaves 500, and the new total is saved to
			// preferences. With 900 coins only a toast appears. On success, -1 is recorded for the
			// next mission number before that mission starts.
			if (CALVILIO_Constants.nTotNoOfCoins >= 1000) {
				this.gameObject.SetActive(false);
				CALVILIO_Constants.nTotNoOfCoins -= 1000;
				CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_TotCoins,CALVILIO_Constants.nTotNoOfCoins);								
				CALVILIO_GameView.pMapObj.insertLevelStarData((CALVILIO_GameView.pHero.nMissionID+1),-1);
				CALVILIO_GameView.pHero.InvokeRepeating("StopMusicWithFade",0,0.1f);
				CALVILIO_GameView.mission_ButtonEvents((CALVILIO_GameView.pHero.nMissionID+1));
			}
			else{
				CALVILIO_GameView.Start_Toast(CALVILIO_Constants.NotEnoughCoins);
			}
		}
		else
			CALVILIO_GameView.NoMoLiveAlertScreen();
	}

	/// <summary>
	/// A click on the tab already shown returns early with no sound. Otherwise every row and the
	/// dots are hidden and the scroll type changes, so the next frame's draw refills the rows from
	/// the friends data.
	/// </summary>
	public void MsnFriendsTab()
	{
		if(CALVILIO_GameView.nMC_ScrollType == 0)
			return;

		CALVILIO_GameView.pHero.playSound(6,1);

		CALVILIO_GameView.bFBLBglobal = false;
		CALVILIO_GameView.nMC_ScrollType = 0;
		Msn_LB_Dots.enabled = false;
		for(int i=0;i<4;i++)
		{
			Msn_LB_List[i].SetActive(false);
			Msn_LB_DotList[i].SetActive(false);
		}
		Msn_LB_DotList[4].SetActive(false);
		Lb_MsnFriends.SetActive(true);
		Lb_MsnWorld.SetActive(false);
	}
	
	/// <summary>
	/// Mirror of MsnFriendsTab for the world board. It also hides the connect and invite buttons,
	/// which the global case never shows.
	/// </summary>
	public void MsnWorldTab()
	{
		if(CALVILIO_GameView.nMC_ScrollType == 1)
			return;
		CALVILIO_GameView.pHero.playSound(6,1);

		CALVILIO_GameView.bFBLBglobal = true;
		CALVILIO_GameView.nMC_ScrollType = 1;
		if(Msn_FInviteBtn.activeInHierarchy) Msn_FInviteBtn.SetActive(false);
		if(Msn_FConnectBtn.activeInHierarchy) Msn_FConnectBtn.SetActive(false);
		Msn_LB_Dots.enabled = false;
		for(int i=0;i<4;i++)
		{
			Msn_LB_List[i].SetActive(false);
			Msn_LB_DotList[i].SetActive(false);
		}
		Msn_LB_DotList[4].SetActive(false);
		Lb_MsnFriends.SetActive(false);
		Lb_MsnWorld.SetActive(true);
	}

	/// <summary>
	/// Does nothing while offline. When online it refreshes the list and requests scores with
	/// argument 1, the same call OnEnable makes.
	/// </summary>
	public void MsnLb_RetryBtn()
	{
		CALVILIO_GameView.pHero.playSound(6,1);
		if(CALVILIO_GameView.pHero.isConnectedInternet())
		{
			gameViewOBJ.refreshFBListIfneeded();
			int leaderBoard_Mission_DispState = 1;
			gameViewOBJ.getScoreFromInternet(leaderBoard_Mission_DispState);
		}
	}

	/// <summary>
	/// Starts login with gameViewOBJ's callbacks and clears bCanShowAdOnForeGround. In screen modes
	/// 0, 12, 5 and 10 it sets both the chase and the mission display states to 0 and stamps the
	/// loading start, so the boards show the loading text until data arrives or the timeout hits.
	/// </summary>
	public void FB_ConnectionBtn()
	{
		if(CALVILIO_GameView.pHero.isConnectedInternet())
		{
			CALVILIO_GameView.pFacebook.FBLogin(gameViewOBJ.FBLoginCompleted,gameViewOBJ.FBLoginFailed);
			CALVILIO_GameView.pHero.bCanShowAdOnForeGround = false;
			
			if(CALVILIO_GameView.nScreenMode == 0 || CALVILIO_GameView.nScreenMode == 12 
			   || CALVILIO_GameView.nScreenMode == 5 || CALVILIO_GameView.nScreenMode == 10)
			{
				CALVILIO_GameView.nLeaderBoard_Chase_DispState = CALVILIO_GameView.nLeaderBoard_Mission_DispState = 0;
				CALVILIO_GameView.fLoadingStrtTime = Time.time;
			}
		}
		else
		{
			CALVILIO_GameView.HS_ShowNoInternetAlert();
		}
		
		// Sent whether or not the device is online.
		CALVILIO_GameView.pHero.post_Analytics_Screen_Button_Datas("HomeScreen","FConnect",true);
	}
	
	/// <summary>
	/// With the friend-list permission it sends the invite request. Without it, bInviteReLogin is
	/// set and login starts again.
	/// </summary>
	public void FB_InviteBtn()
	{
		if(CALVILIO_GameView.pHero.isConnectedInternet())
		{
			if(CALVILIO_GameView.pFacebook.HaveFrndListPermission)
			{
				CALVILIO_GameView.pHero.bCanShowAdOnForeGround = false;
				CALVILIO_GameView.pFacebook.inviteAppRequest(CALVILIO_Constants.AllShare,(CALVILIO_GameView.shareMsg+ " "+ CALVILIO_GameView.shareURL),"Data",gameViewOBJ.AppInviteSucess,gameViewOBJ.AppInviteFailed);
			}
			else
			{
				CALVILIO_GameView.bInviteReLogin = true;
				CALVILIO_GameView.pHero.bCanShowAdOnForeGround = false;
				CALVILIO_GameView.pFacebook.FBLogin(gameViewOBJ.FBLoginCompleted,gameViewOBJ.FBLoginFailed);
			}
		}
		else
		{
			CALVILIO_GameView.HS_ShowNoInternetAlert();
		}
	}

	/// <summary>
	/// Analytics are posted before the connection check. With a video available, the start time is
	/// recorded and the video shown. Otherwise a new video is requested and a toast tells the
	/// player none is available.
	/// </summary>
	public void HS_WatchVideo()
	{
		CALVILIO_GameView.pHero.post_Analytics_Screen_Button_Datas("CoinMultiplier","RewardVideo",true);
		
		if(CALVILIO_GameView.pHero.isConnectedInternet())
		{
			if(CALVILIO_GameView.pAds.isRewardBasedVideoAvailable())
			{
				CALVILIO_GameView.pAds.adStartedTime = CALVILIO_GameView.currentTimeSecs();
				CALVILIO_GameView.pAds.ShowRewardBasedVideo();
				CALVILIO_GameView.bRewardedVideoTimeUp = false;

			}
			else
			{
				CALVILIO_GameView.pAds.RequestRewardBasedVideo();
				CALVILIO_GameView.Start_Toast(CALVILIO_Constants.NoVideoAvailable);
			}
		}
		else
		{
			CALVILIO_GameView.HS_ShowNoInternetAlert();
		}
		
		// The hand-animation flag goes from 0 to 1 and is saved on the first tap, whether or not a
		// video played.
		if(CALVILIO_GameView.pHero.nCoinWatchVideoHandAnim == 0)
		{
			CALVILIO_GameView.pHero.nCoinWatchVideoHandAnim = 1;
			CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_CoinWatchvideo_HandAnim,CALVILIO_GameView.pHero.nCoinWatchVideoHandAnim);
		}
	}

	/// <summary>
	/// Static, reset in OnEnable. It holds the seconds elapsed in the count-up, capped at 1.
	/// </summary>
	static float scoreCalcTime = 0;
	/// <summary>
	/// While under 1 s, it plays the woosh sound on every frame and shows Lerp(0, score, elapsed)
	/// truncated to an int. With nScore_Current 500, 0.5 s shows 250. After 1 s the exact score is
	/// shown.
	/// </summary>
	public void scoreCalcAnim()
	{
		if(scoreCalcTime < 1)
		{
			CALVILIO_GameView.pHero.playSound(Constants.EVENTSFX_WOOSHFLYING,1);
			scoreCalcTime += Time.deltaTime;
			int temp = (int)Mathf.Lerp(0, CALVILIO_GameView.pHero.nScore_Current, scoreCalcTime);
			Msn_MissionScoreNumber.text = "" + temp;
		}
		else
		{
			scoreCalcTime = 1;
			Msn_MissionScoreNumber.text = "" + CALVILIO_GameView.pHero.nScore_Current;
		}
	}
}
