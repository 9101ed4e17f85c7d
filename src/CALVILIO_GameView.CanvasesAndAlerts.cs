/*
 * Builds the game's UI at start-up and runs its alert and purchase helpers.
 * InstantiateCanvasPrefabs loads each canvas prefab from Resources, makes a copy and names it, and
 * caches the Text, Image and RectTransform children it needs into fields. Most canvases then go
 * through cnvasEnable, and many are also registered with CanvasManager. Then they are hidden, so
 * the other screens work only through the cached references. The static alert methods later switch
 * some of these canvases on or off and keep static flags in step. The last methods read Firebase
 * Remote Config to fill the share texts and to pick a start-up offer by weighted chance, and they
 * start store purchases.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class CALVILIO_GameView : MonoBehaviour
{

	// CANVAS

	private void InstantiateCanvasPrefabs()
	{

		// Resources.Load returns null when no prefab sits at this path, and Instantiate then
		// throws, so every path below must match an asset under a Resources folder.
		GameCanvas = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/ChaseGameCanvas"));
		// Unity names an instantiated copy with a "(Clone)" suffix, and setting the name here
		// removes it. The same step follows every Instantiate below.
		GameCanvas.name = "ChaseGameCanvas";
		// Transform.Find searches only the direct children here, by exact name, and returns null
		// when none matches; GetComponent on that null throws. Each child name in these lookups
		// must therefore match the prefab's hierarchy.
		headingTxt = GameCanvas.transform.Find("HeadingText").GetComponent<Text>();
		scoreTxt = GameCanvas.transform.Find("ScoreNumber").GetComponent<Text>();
		nickNameTxt = GameCanvas.transform.Find("NickName").GetComponent<Text>();
		robberNameTxt = GameCanvas.transform.Find("RobberName").GetComponent<Text>();
		lifebarHeroTxt = GameCanvas.transform.Find("HeroLifePercent").GetComponent<Text>();
		lifebarRobberTxt = GameCanvas.transform.Find("EnemyLifePercent").GetComponent<Text>();
		// GetComponentInChildren returns the first Text found on MapDock or below it, and it skips
		// inactive objects by default, so this lookup has to run before the canvas is deactivated.
		distanceBetweenTxt = GameCanvas.transform.Find("MapDock").GetComponentInChildren<Text>();
		coinCount = GameCanvas.transform.Find("CoinCount").GetComponent<Text>();
		// The EnemyFace child is fetched twice, once as a RectTransform here for placement and
		// once below as an Image for its picture.
		EnemyFace = GameCanvas.transform.Find("EnemyFace").GetComponent<RectTransform>();
		heroLifeBar = GameCanvas.transform.Find("LifeBarHero").GetComponent<Image>();
		heroLifeRedBar = GameCanvas.transform.Find("LifeBarHeroRed").GetComponent<Image>();
		EnemyLifeRedBar = GameCanvas.transform.Find("LifeBarEnemyRed").GetComponent<Image>();
		EnemyLifeBar = GameCanvas.transform.Find("LifeBarEnemy").GetComponent<Image>();
		HeroFaceImg = GameCanvas.transform.Find("HeroFace").GetComponent<Image>();
		EnemyFaceImg = GameCanvas.transform.Find("EnemyFace").GetComponent<Image>();
		ChallengeImg = GameCanvas.transform.Find("ChallengeImage").GetComponent<Image>();
		ChaseTintImg = GameCanvas.transform.Find("TintImage").GetComponent<Image>();
		ChaseCoinImg = GameCanvas.transform.Find("CoinImage").GetComponent<Image>();
		ChallengeCountTxt = GameCanvas.transform.Find("ChallengeTargetText").GetComponent<Text>();

		// The canvas is deactivated only after every child reference above has been cached; the
		// cached fields stay valid while it is inactive.
		CanvasManager.addCanvas(GameCanvas);
		cnvasEnable(GameCanvas);
		GameCanvas.SetActive(false);

		CountDownCanvas = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/CountDownCanvas"));
		CountDownCanvas.name = "CountDownCanvas";
		// The digits 3, 2 and 1 are hidden one by one, so none of them shows when the countdown
		// canvas itself is later made active.
		GlowImg = CountDownCanvas.transform.Find("Glow").gameObject;
		count3 = CountDownCanvas.transform.Find("3").gameObject;
		count3.SetActive(false);
		count2 = CountDownCanvas.transform.Find("2").gameObject;
		count2.SetActive(false);
		count1 = CountDownCanvas.transform.Find("1").gameObject;
		count1.SetActive(false);
		CanvasManager.addCanvas(CountDownCanvas);
		cnvasEnable(CountDownCanvas);
		CountDownCanvas.SetActive(false);



		// The single, double and triple collection canvases follow one pattern: one count text and
		// one target image per collected item, and the double and triple ones add a tick image per
		// item.
		Msn_SingleCollection = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/SingleCollectionCanvas"));
		Msn_SingleCollection.name = "SingleCollectionCanvas";
		Single_CountVsTarget = Msn_SingleCollection.transform.Find("SC1_txt").GetComponent<Text>();
		Single_TargetImg = Msn_SingleCollection.transform.Find("SC1_img").GetComponent<Image>();
		CanvasManager.addCanvas(Msn_SingleCollection);
		cnvasEnable(Msn_SingleCollection);
        Msn_SingleCollection.SetActive(false);

        Msn_DoubleCollection = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/DoubleCollectionCanvas"));
		Msn_DoubleCollection.name = "DoubleCollectionCanvas";
		Double_CountVsTarget1 = Msn_DoubleCollection.transform.Find("DC1_txt").GetComponent<Text>();
		Double_TargetImg1 = Msn_DoubleCollection.transform.Find("DC1_img").GetComponent<Image>();
		Double_Tick1 = Msn_DoubleCollection.transform.Find("DC1_TickImg").GetComponent<Image>();
		Double_CountVsTarget2 = Msn_DoubleCollection.transform.Find("DC2_txt").GetComponent<Text>();
		Double_TargetImg2 = Msn_DoubleCollection.transform.Find("DC2_img").GetComponent<Image>();
		Double_Tick2 = Msn_DoubleCollection.transform.Find("DC2_TickImg").GetComponent<Image>();
		CanvasManager.addCanvas(Msn_DoubleCollection);
		cnvasEnable(Msn_DoubleCollection);
        Msn_DoubleCollection.SetActive(false);

        Msn_TripleCollection = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/TripleCollectionCanvas"));
		Msn_TripleCollection.name = "TripleCollectionCanvas";
		Triple_CountVsTarget1 = Msn_TripleCollection.transform.Find("TC1_txt").GetComponent<Text>();
		Triple_TargetImg1 = Msn_TripleCollection.transform.Find("TC1_img").GetComponent<Image>();
		Triple_Tick1 = Msn_TripleCollection.transform.Find("TC1_Tick").GetComponent<Image>();
		Triple_CountVsTarget2 = Msn_TripleCollection.transform.Find("TC2_txt").GetComponent<Text>();
		Triple_TargetImg2 = Msn_TripleCollection.transform.Find("TC2_img").GetComponent<Image>();
		Triple_Tick2 = Msn_TripleCollection.transform.Find("TC2_Tick").GetComponent<Image>();
		Triple_CountVsTarget3 = Msn_TripleCollection.transform.Find("TC3_txt").GetComponent<Text>();
		Triple_TargetImg3 = Msn_TripleCollection.transform.Find("TC3_img").GetComponent<Image>();
		Triple_Tick3 = Msn_TripleCollection.transform.Find("TC3_Tick").GetComponent<Image>();
		CanvasManager.addCanvas(Msn_TripleCollection);
		cnvasEnable(Msn_TripleCollection);
        Msn_TripleCollection.SetActive(false);

        BBCanvas = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/BringBackCanvas"));
		BBCanvas.name = "BringBackMissionCanvas";
		BB_Timer = BBCanvas.transform.Find("BB_Time").GetComponent<Text>();
		BB_HeroNameText = BBCanvas.transform.Find("BB_NickName").GetComponent<Text>();
		BB_MapDistance = BBCanvas.transform.Find("BB_MapDistanceText").GetComponent<Text>();
		BB_HeroLifePercent = BBCanvas.transform.Find("BB_HeroLifePercent").GetComponent<Text>();

		// BB_header through BB_Tick are Images; the next three lookups fetch RectTransforms of
		// children already fetched as Images, so their position can be changed apart from their
		// picture.
		BB_header = BBCanvas.transform.Find("BringbackHeader").GetComponent<Image>();
		BB_heroGreenBar = BBCanvas.transform.Find("BB_LifeBarHero").GetComponent<Image>();
		BB_heroRedBar = BBCanvas.transform.Find("BB_LifeBarHeroRed").GetComponent<Image>();
		BB_CollectionImg = BBCanvas.transform.Find("BB_Item").GetComponent<Image>();
		BB_MapDock = BBCanvas.transform.Find("BB_MapDock").GetComponent<Image>();
		BB_Arrow = BBCanvas.transform.Find("BB_Arrow").GetComponent<Image>();
		BB_HeroineFace = BBCanvas.transform.Find("BB_HeroineFace").GetComponent<Image>();
		BB_MapCollection = BBCanvas.transform.Find("BB_CollectionItem").GetComponent<Image>();
		BB_HeroFace = BBCanvas.transform.Find("BB_HeroFace").GetComponent<Image>();
		BB_Tick = BBCanvas.transform.Find("BB_TickMark").GetComponent<Image>();
		BB_ItemRect = BBCanvas.transform.Find("BB_CollectionItem").GetComponent<RectTransform>();
		BB_heroineFaceRect = BBCanvas.transform.Find("BB_HeroineFace").GetComponent<RectTransform>();
		BB_mapArrowRect = BBCanvas.transform.Find("BB_Arrow").GetComponent<RectTransform>();

		// The demo overlay is hidden by disabling its Image and Text components, not its objects,
		// so the objects stay active and the lookups from them on the next lines still find their
		// children.
		GreyLayForDemo = BBCanvas.transform.Find("GreyLay").GetComponent<Image>();
		ArrowPicForDemo = BBCanvas.transform.Find("ArrowPic").GetComponent<Image>();
		BringBackDemoBlue = BBCanvas.transform.Find("BringBackDemo").GetComponent<Image>();
		// SeeMap and TapToContinue are nested one level down, so they are found from their parent
		// images, not from the canvas root.
		SeeMaptxt = BringBackDemoBlue.transform.Find("SeeMap").GetComponent<Text>();
		BBDemo_TapToContinueTxt = GreyLayForDemo.transform.Find("TapToContinue").GetComponent<Text>();
		TalkCloud = BBCanvas.transform.Find("TalkCloud").GetComponent<Image>();
		TalkingTxt = TalkCloud.transform.Find("TalkTxt").GetComponent<Text>();
		GreyLayForDemo.enabled = false;
		BringBackDemoBlue.enabled = false;
		ArrowPicForDemo.enabled = false;
		SeeMaptxt.enabled = false;
		BBDemo_TapToContinueTxt.enabled = false;


		CanvasManager.addCanvas(BBCanvas);
		cnvasEnable(BBCanvas);
        BBCanvas.SetActive(false);

        ChallengeMsnCanvas = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/ChallengeMissionCanvas"));
		ChallengeMsnCanvas.name = "ChallengeMissionCanvas";
		ChallengeCoinCount = ChallengeMsnCanvas.transform.Find("CoinCount").GetComponent<Text>();
		ChallengeMsnCount = ChallengeMsnCanvas.transform.Find("ChallengeCount").GetComponent<Text>();
		ChallengeMsnTag = ChallengeMsnCanvas.transform.Find("ChallengeTag").GetComponent<Image>();
		ChallengeMsnImg = ChallengeMsnCanvas.transform.Find("ChallengeImg").GetComponent<Image>();
		ChallengeCoinTintImg = ChallengeMsnCanvas.transform.Find("TintImage").GetComponent<Image>();
		ChallengeCoinImage = ChallengeMsnCanvas.transform.Find("CoinImage").GetComponent<Image>();
		CanvasManager.addCanvas(ChallengeMsnCanvas);
		cnvasEnable(ChallengeMsnCanvas);
        ChallengeMsnCanvas.SetActive(false);

        WordFindingCanvas = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/WordFindingCanvas"));
		WordFindingCanvas.name = "WordFindingCanvas";
		// Only Char_0 to Char_3 are looked up and cached in this array, and each one is hidden.
		WordFindingPickupText = new GameObject[5];
		for (int i = 0; i < 4; i++)
		{
			WordFindingPickupText[i] = WordFindingCanvas.transform.Find("Char_" + i).gameObject;
			WordFindingPickupText[i].SetActive(false);
		}
		MP_WordFindingPickupText = new GameObject[5];
		for (int i = 0; i < 4; i++)
		{
			// These four Char_ objects come from the multiplayer manager's game canvas, so that
			// canvas must already exist when this runs; otherwise the lookup throws.
			MP_WordFindingPickupText[i] = pMultiplayerManager.MP_Game_canvas.transform.Find("Char_" + i).gameObject;
			MP_WordFindingPickupText[i].SetActive(false);
		}
		WF_Header = WordFindingCanvas.transform.Find("WF_Header").GetComponent<Image>();
		WF_LifeBarHero = WordFindingCanvas.transform.Find("WF_LifeBarHero").GetComponent<Image>();
		WF_LifeBarHeroRed = WordFindingCanvas.transform.Find("WF_LifeBarHeroRed").GetComponent<Image>();
		// The word docks and their words are children of WordDocksGroup, so they are found from
		// this object; the group's RectTransform is kept as well so the whole row can be moved.
		var wordDocksGroup = WordFindingCanvas.transform.Find("WordDocksGroup").gameObject;
		WordDocksParentRect = WordFindingCanvas.transform.Find("WordDocksGroup").GetComponent<RectTransform>();
		wd1 = wordDocksGroup.transform.Find("WordDock1").GetComponent<Image>();
		wd2 = wordDocksGroup.transform.Find("WordDock2").GetComponent<Image>();
		wd3 = wordDocksGroup.transform.Find("WordDock3").GetComponent<Image>();
		wd4 = wordDocksGroup.transform.Find("WordDock4").GetComponent<Image>();
		wd5 = wordDocksGroup.transform.Find("WordDock5").GetComponent<Image>();
		wd6 = wordDocksGroup.transform.Find("WordDock6").GetComponent<Image>();
		wd7 = wordDocksGroup.transform.Find("WordDock7").GetComponent<Image>();
		WF_HeroLifePercent = WordFindingCanvas.transform.Find("WF_HeroLifePercent").GetComponent<Text>();
		WF_NickName = WordFindingCanvas.transform.Find("WF_NickName").GetComponent<Text>();
		WF_Heading = WordFindingCanvas.transform.Find("WF_Heading").GetComponent<Text>();
		WF_TimeCount = WordFindingCanvas.transform.Find("WF_TimeCount").GetComponent<Text>();
		YellowWord1 = wordDocksGroup.transform.Find("Word1").GetComponent<Text>();
		YellowWord2 = wordDocksGroup.transform.Find("Word2").GetComponent<Text>();
		YellowWord3 = wordDocksGroup.transform.Find("Word3").GetComponent<Text>();
		YellowWord4 = wordDocksGroup.transform.Find("Word4").GetComponent<Text>();
		YellowWord5 = wordDocksGroup.transform.Find("Word5").GetComponent<Text>();
		YellowWord6 = wordDocksGroup.transform.Find("Word6").GetComponent<Text>();
		YellowWord7 = wordDocksGroup.transform.Find("Word7").GetComponent<Text>();
		// Both arrays keep dock order: index 0 holds WordDock1 and Word1, and index 6 holds
		// WordDock7 and Word7.
		WordDocks = new Image[7];
		YellowTextAry = new Text[7];
		WordDocks[6] = wd7;
		WordDocks[5] = wd6;
		WordDocks[4] = wd5;
		WordDocks[3] = wd4;
		WordDocks[2] = wd3;
		WordDocks[1] = wd2;
		WordDocks[0] = wd1;
		YellowTextAry[6] = YellowWord7;
		YellowTextAry[5] = YellowWord6;
		YellowTextAry[4] = YellowWord5;
		YellowTextAry[3] = YellowWord4;
		YellowTextAry[2] = YellowWord3;
		YellowTextAry[1] = YellowWord2;
		YellowTextAry[0] = YellowWord1;
		// All seven docks start hidden, and their words start grey and hidden.
		for (int i = 0; i < 7; i++)
		{
			WordDocks[i].enabled = false;
			YellowTextAry[i].color = Color.grey;
			YellowTextAry[i].enabled = false;
		}

		CanvasManager.addCanvas(WordFindingCanvas);
		cnvasEnable(WordFindingCanvas);
        WordFindingCanvas.SetActive(false);

        SplPowerShowingCanvas = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/OneSplPowerTimeCanvas"));
		SplPowerShowingCanvas.name = "SplPowerShowingCanvas";
		var parentSplPowerObj = SplPowerShowingCanvas.transform.Find("ParentObj").gameObject;
		SplPowerIcon1 = parentSplPowerObj.transform.Find("OneSplPowerIcon").GetComponent<Image>();
		// GetComponentInChildren also checks the icon's own object first, so the time text is the
		// first active Text on or under each icon.
		SplPowerTimeText1 = SplPowerIcon1.transform.GetComponentInChildren<Text>();
		SplPowerIcon2 = parentSplPowerObj.transform.Find("TwoSplPowerIcon").GetComponent<Image>();
		SplPowerTimeText2 = SplPowerIcon2.transform.GetComponentInChildren<Text>();
		SplPowerIcon3 = parentSplPowerObj.transform.Find("ThreeSplPowerIcon").GetComponent<Image>();
		SplPowerTimeText3 = SplPowerIcon3.transform.GetComponentInChildren<Text>();
		// The three icons are fetched again as RectTransforms so they can be moved or resized
		// apart from their Images.
		SplPowerIcon1Rect = parentSplPowerObj.transform.Find("OneSplPowerIcon").GetComponent<RectTransform>();
		SplPowerIcon2Rect = parentSplPowerObj.transform.Find("TwoSplPowerIcon").GetComponent<RectTransform>();
		SplPowerIcon3Rect = parentSplPowerObj.transform.Find("ThreeSplPowerIcon").GetComponent<RectTransform>();

		CanvasManager.addCanvas(SplPowerShowingCanvas);
		cnvasEnable(SplPowerShowingCanvas);
        SplPowerShowingCanvas.SetActive(false);

        PauseButtonCanvas = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/PauseButtonCanvas"));
		PauseButtonCanvas.name = "PauseButtonCanvas";
		PauseBtnInGameScreen = PauseButtonCanvas.transform.Find("PauseBtn").GetComponent<Button>();
		CanvasManager.addCanvas(PauseButtonCanvas);
		cnvasEnable(PauseButtonCanvas);
        PauseButtonCanvas.SetActive(false);

        MapScreenCanvas = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/MapScreenCanvas"));
		MapScreenCanvas.name = "MapScreenCanvas";
		// The map, menu and home canvases go through cnvasEnable but are not registered with
		// CanvasManager.
		cnvasEnable(MapScreenCanvas);
        MapScreenCanvas.SetActive(false);


        HandTapCanvas = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/HandTapAnimation"));
		HandTapCanvas.name = "HandTapCanvas";
		// The hand-tap canvas is registered with CanvasManager but does not go through
		// cnvasEnable.
		HandTapParent = HandTapCanvas.transform.Find("HandTapParent").GetComponent<RectTransform>();
		CanvasManager.addCanvas(HandTapCanvas);
		HandTapCanvas.SetActive(false);


		MenuScreenCanvas = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/MenuScreenCanvas"));
		MenuScreenCanvas.name = "MenuScreenCanvas";
		cnvasEnable(MenuScreenCanvas);
        MenuScreenCanvas.SetActive(false);


        HomeScreenCanvas = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/HomeScreenCanvas"));
		HomeScreenCanvas.name = "HomeScreenCanvas";
		cnvasEnable(HomeScreenCanvas);
        HomeScreenCanvas.SetActive(false);

        ShopScreenCanvas = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/ShopScreenCanvas"));
		ShopScreenCanvas.name = "ShopScreenCanvas";


		NoInternetConnectionAlert = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/NoInternetConnectionAlert"));
		NoInternetConnectionAlert.name = "NoInternetConnectionAlert";
		noInternetAnim = NoInternetConnectionAlert.transform.Find("MasterObj").GetComponent<Animation>();
		// The heading and description texts sit under MasterObj, and MasterObj also holds the
		// Animation used for this alert.
		noInternetAlert_Heading = NoInternetConnectionAlert.transform.Find("MasterObj").transform.Find("Heading1").GetComponent<Text>();
		noInternetAlert_Description = NoInternetConnectionAlert.transform.Find("MasterObj").transform.Find("Heading2").GetComponent<Text>();
		cnvasEnable(NoInternetConnectionAlert);
        NoInternetConnectionAlert.SetActive(false);

        AllShareAlert = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/AllShareCanvas"));
		AllShareAlert.name = "AllShareCanvas";
		cnvasEnable(AllShareAlert);
        AllShareAlert.SetActive(false);

        MoreGamesCanvas = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/MoreGamesCanvas"));
		MoreGamesCanvas.name = "MoreGamesCanvas";
		cnvasEnable(MoreGamesCanvas);
        MoreGamesCanvas.SetActive(false);

        SettingsCanvas = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/SettingsCanvas"));
		SettingsCanvas.name = "SettingsCanvas";
		// The settings, nickname, daily challenge and mission end canvases are only created, named
		// and hidden.
		SettingsCanvas.SetActive(false);

		EditNickNameCanvas = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/EditNickNameCanvas"));
		EditNickNameCanvas.name = "EditNickNameCanvas";
		EditNickNameCanvas.SetActive(false);

		LeaderBoardCanvasAlert = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/LeaderBoardCanvasAlert"));
		LeaderBoardCanvasAlert.name = "LeaderBoardCanvasAlert";
		cnvasEnable(LeaderBoardCanvasAlert);
        LeaderBoardCanvasAlert.SetActive(false);


        NoMoreLivesCanvas = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/NoMoreLivesCanvas"));
		NoMoreLivesCanvas.name = "NoMoreLivesCanvas";
		cnvasEnable(NoMoreLivesCanvas);
		NoMoreLivesCanvas.SetActive(false);

        DailyChallengeScreenCanvas = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/DailyChallengeScreenCanvas"));
		DailyChallengeScreenCanvas.name = "DailyChallengeScreenCanvas";
		DailyChallengeScreenCanvas.SetActive(false);


		StartupAlertCanvas = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/StartUpAlertCanvas"));
		StartupAlertCanvas.name = "StartupAlertCanvas";
		cnvasEnable(StartupAlertCanvas);
        StartupAlertCanvas.SetActive(false);


        AskFriendsCanvas = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/AskFriendsCanvas"));
		AskFriendsCanvas.name = "AskFriendsCanvas";
		cnvasEnable(AskFriendsCanvas);
		AskFriendsCanvas.SetActive(false);

        SendLifeCanvas = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/SendLifeCanvas"));
		SendLifeCanvas.name = "SendLifeCanvas";
		cnvasEnable(SendLifeCanvas);
        SendLifeCanvas.SetActive(false);

        MailBoxCanvas = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/MailBoxCanvas"));
		MailBoxCanvas.name = "MailBoxCanvas";
		cnvasEnable(MailBoxCanvas);
		MailBoxCanvas.SetActive(false);

        ToastCanvas = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/ToastCanvas"));
		ToastCanvas.name = "ToastCanvas";
		cnvasEnable(ToastCanvas);
        ToastCanvas.SetActive(false);
		// The toast text is looked up after its canvas was deactivated; Find and GetComponent
		// still work on inactive objects, unlike GetComponentInChildren above.
		Tst_Text = ToastCanvas.transform.Find("ToastBg").transform.Find("Tst_Txt").GetComponent<Text>();
		Tst_Text.enabled = false;


		AchievementAlertCanvas = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/AchievementAlertCanvas"));
		AchievementAlertCanvas.name = "AchievementAlertCanvas";
		// The title and description start disabled; start_AchievementAlert fills them and turns
		// them back on.
		A_DescriptionTxt = AchievementAlertCanvas.transform.Find("ParentObj").transform.Find("AchievementBg").transform.Find("A_Description").GetComponent<Text>();
		A_DescriptionTxt.enabled = false;
		AchievementTitleTxt = AchievementAlertCanvas.transform.Find("ParentObj").transform.Find("AchievementBg").transform.Find("AchievementTitle").GetComponent<Text>();
		AchievementTitleTxt.enabled = false;
		cnvasEnable(AchievementAlertCanvas);
        AchievementAlertCanvas.SetActive(false);

        PauseAlertCanvas = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/PauseAlertCanvas"));
		PauseAlertCanvas.name = "PauseAlertCanvas";
		cnvasEnable(PauseAlertCanvas);
        PauseAlertCanvas.SetActive(false);


        CanMultiPlayerGameQuitCanvas = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/CanMultiPlayerGameQuit"));
		CanMultiPlayerGameQuitCanvas.name = "CanMultiPlayerGameQuitCanvas";
		cnvasEnable(CanMultiPlayerGameQuitCanvas);
        CanMultiPlayerGameQuitCanvas.SetActive(false);

        MissionInfoCanvas = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/MissionInfoCanvas"));
		MissionInfoCanvas.name = "MissionInfoCanvas";
		cnvasEnable(MissionInfoCanvas);
        MissionInfoCanvas.SetActive(false);

        TutorialHandTapCanvas = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/TutorialHandTapCanvas"));
		TutorialHandTapCanvas.name = "TutorialHandTapCanvas";
		cnvasEnable(TutorialHandTapCanvas);
        TutorialHandTapCanvas.SetActive(false);

        RateItAlertCanvas = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/RateItAlertCanvas"));
		RateItAlertCanvas.name = "RateItAlertCanvas";
		cnvasEnable(RateItAlertCanvas);
		RateItAlertCanvas.SetActive(false);

		SaveMeAlertCanvas = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/SaveMeAlertCanvas"));
		SaveMeAlertCanvas.name = "SaveMeAlertCanvas";
		cnvasEnable(SaveMeAlertCanvas);
		SaveMeAlertCanvas.SetActive(false);

		MissionEndCanvas = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/MissionEndCanvas"));
		MissionEndCanvas.name = "MissionEndCanvas";
		MissionEndCanvas.SetActive(false);

        ChaseEndCanvas = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/ChaseEndCanvas"));
		ChaseEndCanvas.name = "ChaseEndCanvas";
		cnvasEnable(ChaseEndCanvas);
        ChaseEndCanvas.SetActive(false);

        ChaseTapToContinue = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/ChaseTapToContinue"));
		ChaseTapToContinue.name = "ChaseTapToContinue";
		cnvasEnable(ChaseTapToContinue);
		ChaseTapToContinue.SetActive(false);

		DistanceExceedCanvas = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/DistanceExceedCanvas"));
		DistanceExceedCanvas.name = "DistanceExceedCanvas";
		cnvasEnable(DistanceExceedCanvas);
		DistanceExceedCanvas.SetActive(false);

		PickupAnimCanvas = Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/PickupAnimCanvas"));
		PickupAnimCanvas.name = "PickupAnimCanvas";
		cnvasEnable(PickupAnimCanvas);
		PickupAnimCanvas.SetActive(false);

	}

	// CANVAS


	// ALERTS

	public static void HS_ShowNoInternetAlert()
	{
		// The flag is set before the canvas shows, so code reading bNoInternetAlert sees the alert
		// as open from this call on. The texts are filled again on every call, so they follow the
		// current CALVILIO_Constants values.
		bNoInternetAlert = true;
		noInternetAlert_Heading.text = CALVILIO_Constants.NoInternet;
		noInternetAlert_Description.text = CALVILIO_Constants.CheckConnection;
		NoInternetConnectionAlert.SetActive(true);
	}

	public void HS_CloseNoInternetAlert()
	{
		// Does the same work as the static MP_CloseNoInternetAlert, for callers that hold an
		// instance.
		MP_CloseNoInternetAlert();
	}

	public static void MP_CloseNoInternetAlert()
	{
		// Clears the flag and hides the alert. Calling it when the alert is already closed changes
		// nothing.
		bNoInternetAlert = false;
		NoInternetConnectionAlert.SetActive(false);
	}

	public static void start_AchievementAlert(string sDescription)
	{
		bAchievementAlert = true;
		// The description is also kept in completed_achievement, so it can still be read after the
		// alert closes.
		completed_achievement = sDescription;
		AchievementTitleTxt.text = CALVILIO_Constants.Achievement;
		A_DescriptionTxt.text = sDescription;
		AchievementTitleTxt.enabled = true;
		A_DescriptionTxt.enabled = true;
		// SetActive(true) on an object that is already active does nothing. Turning the canvas off
		// first makes Unity run OnDisable and then OnEnable on it again, so a second achievement
		// restarts the alert.
		if (AchievementAlertCanvas.activeInHierarchy)
			AchievementAlertCanvas.SetActive(false);
		AchievementAlertCanvas.SetActive(true);
	}

	/// <summary>
	/// A purchase adds its items on the store screen by counting them up from nFrom to nTo
	/// (type 0 lives, 1 keys, 2 coins); the store adds them when the count ends.
	/// </summary>
	public static void purchase_Items_Adding_Anim(int nType, int nFrom, int nTo)
	{
		// Any other nType matches no case and changes nothing. A second call with the same type
		// before the count ends replaces that type's start and end values.
		switch (nType)
		{
			case 0:
				nPurchaseWindow_Anim_Life_Src = nFrom;
				nPurchaseWindow_Anim_Life_Des = nTo;
				bPurchaseWindow_LifeAdd = true;
				break;
			case 1:
				nPurchaseWindow_Anim_Key_Src = nFrom;
				nPurchaseWindow_Anim_Key_Des = nTo;
				bPurchaseWindow_KeyAdd = true;
				break;
			case 2:
				nPurchaseWindow_Anim_Coin_Src = nFrom;
				nPurchaseWindow_Anim_Coin_Des = nTo;
				bPurchaseWindow_coinAdd = true;
				break;
		}
	}

	// The free tab's share texts in the current language, with the coins each share pays.
	public static void setFreeTabLanguageSwitching()
	{
		// Items 4, 5 and 6 of the free list carry the share descriptions. Each one is passed to
		// ReplaceWord with the placeholder "999" and the coin value from its remote config key.
		// The cast to int drops any fraction, so a value of 25.0 is passed as "25".
		CALVILIO_Constants.whatsAppText = ReplaceWord(pHero.pPurchaseItemsData_Free[4].ProductDescription, "999", ((int)Firebase.RemoteConfig.FirebaseRemoteConfig.GetValue("shop_whatsapp_coins").DoubleValue).ToString());
		CALVILIO_Constants.smsText = ReplaceWord(pHero.pPurchaseItemsData_Free[5].ProductDescription, "999", ((int)Firebase.RemoteConfig.FirebaseRemoteConfig.GetValue("shop_msg_coins").DoubleValue).ToString());
		CALVILIO_Constants.mailText = ReplaceWord(pHero.pPurchaseItemsData_Free[6].ProductDescription, "999", ((int)Firebase.RemoteConfig.FirebaseRemoteConfig.GetValue("shop_mail_coins").DoubleValue).ToString());
	}

	// Start-up offers show only online, and not over the update alert.
	public bool CanShowStartUpAlerts()
	{
		// Both checks must pass: a connection, and no game update alert open.
		return pHero.isConnectedInternet() && !bGameUpdateAlert;
	}

	/// <summary>
	/// Picks the start-up offer (a StartupAlertWin id) by the odds of its remote config key; the
	/// Facebook one only while not logged in.
	/// </summary>
	public int Select_startupAlertWinType()
	{
		// The enum names give both the remote config keys and the slots in odds, so each value of
		// StartupAlertWin must equal its position in the declaration order.
		string[] names = System.Enum.GetNames(typeof(StartupAlertWin));
		int[] odds = new int[names.Length];
		int nSum = 0;
		for (int i = 0; i < names.Length; i++)
		{
			// While Facebook login has succeeded, the FB slot keeps odds 0 and adds nothing to
			// nSum, so the walk below can never return it.
			if (i == (int)StartupAlertWin.FB && pFacebook.isFBLoginSucess())
				continue;
			// The key is "startupalert_" followed by the enum name, for example
			// "startupalert_Coin". A fractional value is cut to an int.
			odds[i] = (int)Firebase.RemoteConfig.FirebaseRemoteConfig.GetValue("startupalert_" + names[i]).DoubleValue;
			nSum += odds[i];
		}
		// Math.Max keeps the upper bound at least 1 when every odd is 0, so the random range is
		// never empty.
		int nRand = RandomValueGen(0, System.Math.Max(nSum, 1));
		// Walks the cumulative odds. For example, with odds 2, 0 and 5 and nRand 4: 4 is not below
		// 2, so nRand becomes 2; 2 is not below 0; 2 is below 5, so index 2 is returned. A slot
		// with odds 0 can never be picked.
		for (int i = 0; i < odds.Length; i++)
		{
			if (nRand < odds[i])
				return i;
			nRand -= odds[i];
		}
		// Reached when no slot took nRand, for example when all odds are 0 and nRand is 0; the
		// coin offer is the fallback.
		return (int)StartupAlertWin.Coin;
	}

	/// <summary>
	/// Buys item nIndex of a purchase list (0 the store, 1 the deals) from an alert; the store
	/// answers through the hero's purchase listener.
	/// </summary>
	public void checkAlertScreens_Purchase_for_GivenIDs(int nList, int nIndex)
	{
		// Any nList other than 0 selects the deals list. nIndex is not checked, so an index
		// outside the chosen list throws.
		CALVILIO_PurchaseItemsData item = (nList == 0) ? pHero.pPurchaseItemsData_Store[nIndex] : pHero.pPurchaseItemsData_Deals[nIndex];
		// Platform 1 uses the App Store product id, and any other value uses the Google Play one.
		pHero.StartPurchase(nGetCurrentPlatform() == 1 ? item.ProductID_IOSAppStore : item.ProductID_GooglePlayStore);
	}

}
