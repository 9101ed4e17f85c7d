using System;
using System.Xml.XPath;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using UnityEngine.Analytics;
using Firebase.RemoteConfig;

public class HomeScreenManager : MonoBehaviour
{
    // new badge 
    GameObject MoreGamesNew;
    GameObject ChaseBtnNew;
    GameObject MailBoxBGImage;              
    GameObject FBLogged;                    
    GameObject FBNotLogged;                 
    GameObject FBInviteHeartImg;            
    Text MailBoxCount;                      
    Text ChaseBtnNewText;                   
    Text MoreGamesNewText;                  

    static GameObject LeaderBoardAnimOBJ;           
    static GameObject LeaderBoardTint;                              
    static GameObject ExitAlert;                                    
    static Text ExitAlertOk;                                        
    static Text ExitAlertCancel;                                    
    static Text ExitAlertDesc;
    static CALVILIO_GameView gameViewObj;
    bool canShowLuckyWheelCount;
    Animation ExitAlertAnim;

    static GameObject DailyChallengeBtn, MissionBtn, ChaseBtn, MultiplayerBtn;
    static Text keyCount, coinCount, lifeCount, luckyWheelCount;
    static Text dailychallengeText, missionText, chaseText, shopText,menuText, MultiplayerTxt;
    static GameObject LuckyWheenAnimImg;
    static RectTransform heartTransform,luckyWheelTransform,animWheelTransform;       // animation transform values
    static float luckyWheelAnimTimer;
    static bool bLuckyWheelAnim;    // to enable lucky wheel btn animation from HomeScreenManager.cs
    int DisableFOV = 80;
    static GameObject MoreGamesBtn, AllShareBtn, AchievementBtn, LuckyWheelBtn, FreeLivesBtn, LuckyWheelCount;
    static GameObject HandTapObjDailyChal, HandTapObjMission, HandTapObjChase, HandTapObjLuckyWheel, UnlockToast;
    static GameObject HandTapObjMultiPlayer;
    static Image UnlockToastImg;
    static Text UnlockToastText;
    static float UnlockToastTime;
    static GameObject ChaseUnlockedAlert;
    static Text ChaseUnlockedTitleText, ChaseUnlockedPlayText;
    static GameObject UpdateAlert;
    static Text UpdateAlertText;
    static Text UpdateAlertBtnText;

    static double AnimStartTime;
    GameObject Go_MultiPlayerUnlocked, Go_DailyChallengeUnlocked;
    bool bCanMpUnlock,bCanDcUnlock;
    Text MpUnlockAlertTitleTxt, DcUnlockAlertTitleTxt,MpUnlockPlay,DcUnlockPlay;
    GameObject MpBtnNew,DcBtnNew;
    Text MpBtnNewText, DcBtnNewText;
    void Awake()
    {
        /// set it first
        canShowLuckyWheelCount = false;

        // new badge 
        MoreGamesNew = this.transform.Find("MoreGames").transform.Find("MoreGamesNewIMG").gameObject;
        MoreGamesNewText = MoreGamesNew.GetComponentInChildren<Text>();

        ChaseBtnNew = this.transform.Find("ChaseBtn").transform.Find("ChaseNewIMG").gameObject;
        ChaseBtnNewText = ChaseBtnNew.GetComponentInChildren<Text>();

        MpBtnNew = this.transform.Find("MultiPlayerBtn").transform.Find("MpNewIMG").gameObject;
        MpBtnNewText = MpBtnNew.GetComponentInChildren<Text>();
        
        DcBtnNew = this.transform.Find("DailyChallengeBtn").transform.Find("DcNewIMG").gameObject;
        DcBtnNewText = DcBtnNew.GetComponentInChildren<Text>();

        MailBoxBGImage = this.transform.Find("mailbox").transform.Find("MailBoxBGImage").gameObject;
        MailBoxCount = MailBoxBGImage.transform.Find("MailBoxCount").GetComponent<Text>();

        FBLogged = this.transform.Find("FB_Icon_Logged").gameObject;
        FBNotLogged = this.transform.Find("FB_Icon_NotLogged").gameObject;
        FBInviteHeartImg = FBLogged.transform.Find("HeartImg").gameObject;

        FBInviteHeartImg.SetActive(false);

        LeaderBoardAnimOBJ = transform.Find("LeaderBoardAnimObj").gameObject;                   // FB & Gplus
        LeaderBoardAnimOBJ.SetActive(false);
        LeaderBoardTint = transform.Find("LeaderBoardTint").gameObject;
        LeaderBoardTint.SetActive(false);

        gameViewObj = GameObject.FindGameObjectWithTag("Player").GetComponent<CALVILIO_GameView>();

        //HomeScreen - Update Canvas

        UpdateAlert = transform.Find("UpdateAlert").gameObject;
        UpdateAlertText = UpdateAlert.transform.Find("UpdateBg").transform.Find("TitleTxt").GetComponent<Text>();      // text
        UpdateAlertBtnText = UpdateAlert.transform.Find("UpdateBg").transform.Find("OkBtn").GetComponentInChildren<Text>();     // ok text
        UpdateAlert.SetActive(false);
        //exit
        ExitAlert = transform.Find("ExitAlert").gameObject;
        ExitAlertDesc = ExitAlert.transform.Find("Text").GetComponent<Text>();
        ExitAlertOk = ExitAlert.transform.Find("Ok").GetComponentInChildren<Text>();
        ExitAlertCancel = ExitAlert.transform.Find("Cancel").GetComponentInChildren<Text>();
        ExitAlert.SetActive(false);
        ExitAlertAnim = ExitAlert.GetComponent<Animation>();

        DailyChallengeBtn = transform.Find("DailyChallengeBtn").gameObject;
        MultiplayerBtn = transform.Find("MultiPlayerBtn").gameObject;
        MissionBtn = transform.Find("Missions").gameObject;
        ChaseBtn = transform.Find("ChaseBtn").gameObject;

        MoreGamesBtn = transform.Find("MoreGames").gameObject;
        AllShareBtn = transform.Find("AllShare").gameObject;
        AchievementBtn = transform.Find("Achievement").gameObject;
        LuckyWheelBtn = transform.Find("LuckyWheel_Icon").gameObject;
        LuckyWheelCount = transform.Find("LuckyWheelCnt").gameObject;
        FreeLivesBtn = transform.Find("WatchVideo").gameObject;

        keyCount = transform.Find("HS_KeyCount").GetComponent<Text>();
        coinCount = transform.Find("HS_CoinCount").GetComponent<Text>();
        lifeCount = transform.Find("LifeIcon").transform.Find("LifeCount").GetComponent<Text>();
        luckyWheelCount = LuckyWheelCount.GetComponent<Text>();

        // Language
        dailychallengeText = DailyChallengeBtn.GetComponentInChildren<Text>();
        MultiplayerTxt = MultiplayerBtn.GetComponentInChildren<Text>();
        missionText = MissionBtn.GetComponentInChildren<Text>();
        chaseText = ChaseBtn.GetComponentInChildren<Text>();
        shopText = transform.Find("Shop_Icon").GetComponentInChildren<Text>();
        menuText = transform.Find("menu_Icon").GetComponentInChildren<Text>();
                
        heartTransform = transform.Find("LifeIcon").GetComponent<RectTransform>();
        luckyWheelTransform = transform.Find("LuckyWheel_Icon").GetComponent<RectTransform>();
        // for wheel animation
        LuckyWheenAnimImg = transform.Find("LuckyWheenAnimImg").gameObject;
        animWheelTransform = LuckyWheenAnimImg.GetComponent<RectTransform>();
        LuckyWheenAnimImg.SetActive(false);

        // hand anim new
        HandTapObjDailyChal = transform.Find("HandTapAnimationDailyChal").gameObject;
        HandTapObjMission = transform.Find("HandTapAnimationMission").gameObject;
        HandTapObjChase = transform.Find("HandTapAnimationChase").gameObject;
        HandTapObjLuckyWheel = transform.Find("HandTapAnimationLuckyWheel").gameObject;
        HandTapObjMultiPlayer = transform.Find("HandTapAnimationMultiPlayer").gameObject;

        // Unlock toast
        UnlockToast = transform.Find("UnlockToast").gameObject;
        UnlockToastImg = UnlockToast.GetComponentInChildren<Image>();
        UnlockToastText = UnlockToast.GetComponentInChildren<Text>();
        UnlockToast.SetActive(false);
        // chase unlock alert
        ChaseUnlockedAlert = transform.Find("ChaseUnlockedAlert").gameObject;
        ChaseUnlockedTitleText = ChaseUnlockedAlert.transform.Find("Title").GetComponent<Text>();
        ChaseUnlockedPlayText = ChaseUnlockedAlert.transform.Find("PlayBtn").transform.Find("PlayTxt").GetComponent<Text>();

        ChaseUnlockedAlert.SetActive(false);

        Go_MultiPlayerUnlocked = this.transform.Find("MultiPlayerUnlockedAlert").gameObject;
        Go_MultiPlayerUnlocked.SetActive(false);
        Go_DailyChallengeUnlocked = this.transform.Find("DailyChallengeUnlockedAlert").gameObject;
        Go_DailyChallengeUnlocked.SetActive(false);

        MpUnlockAlertTitleTxt = this.transform.Find("MultiPlayerUnlockedAlert").transform.Find("Title").GetComponent<Text>();
        DcUnlockAlertTitleTxt = this.transform.Find("DailyChallengeUnlockedAlert").transform.Find("Title").GetComponent<Text>();
        MpUnlockPlay = this.transform.Find("MultiPlayerUnlockedAlert").transform.Find("PlayBtn").transform.Find("PlayTxt").GetComponent<Text>();
        DcUnlockPlay = this.transform.Find("DailyChallengeUnlockedAlert").transform.Find("PlayBtn").transform.Find("PlayTxt").GetComponent<Text>();
    }

    void OnEnable()
    {
        IsThereAnyAlertToDisplay();

        // Language
        ChaseBtnNewText.text = DcBtnNewText.text = MpBtnNewText.text = CALVILIO_Constants.New;
        MpUnlockAlertTitleTxt.text = CALVILIO_Constants.MultiPlayerGameUnlocked;
        DcUnlockAlertTitleTxt.text = CALVILIO_Constants.DailyChallengesUnlocked;
        MpUnlockPlay.text = DcUnlockPlay.text = CALVILIO_Constants.Play;
        
        AnimStartTime = Time.time;
        Hide8Buttons(false);

        if (CALVILIO_GameView.pHero.nChaseNewBadge == 0 && !ChaseBtnNew.activeInHierarchy && !MpBtnNew.activeInHierarchy && !DcBtnNew.activeInHierarchy)
        {
            ChaseBtnNewText.text = CALVILIO_Constants.New;
            ChaseBtnNew.SetActive(true);
        }
        else if (CALVILIO_GameView.pHero.nMpNewBadge == 0 && !ChaseBtnNew.activeInHierarchy && !MpBtnNew.activeInHierarchy && !DcBtnNew.activeInHierarchy)
        {
            MpBtnNewText.text = CALVILIO_Constants.New;
            MpBtnNew.SetActive(true);
        }
        else if (CALVILIO_GameView.pHero.nDcNewBadge == 0 && !ChaseBtnNew.activeInHierarchy && !MpBtnNew.activeInHierarchy && !DcBtnNew.activeInHierarchy)
        {
            DcBtnNewText.text = CALVILIO_Constants.New;
            DcBtnNew.SetActive(true);
        }
        else
        {
            ChaseBtnNew.SetActive(false);
            MpBtnNew.SetActive(false);
            DcBtnNew.SetActive(false);
        }

        if (CALVILIO_GameView.bNewBadgeInMoreGames && !MoreGamesNew.activeInHierarchy && !ChaseBtnNew.activeInHierarchy && !MpBtnNew.activeInHierarchy && !DcBtnNew.activeInHierarchy)
        {
            MoreGamesNewText.text = CALVILIO_Constants.New;
            MoreGamesNew.SetActive(true);
        }
        else if (MoreGamesNew.activeInHierarchy)
        {
            MoreGamesNew.SetActive(false);
        }
        if (CALVILIO_GameView.pFacebook.isFBLoginSucess() && CALVILIO_GameView.listAskSend.Count > 0)
        {
            MailBoxBGImage.SetActive(true);
            MailBoxCount.text = CALVILIO_GameView.listAskSend.Count.ToString();
        }
        else if (MailBoxBGImage.activeInHierarchy)
        {
            MailBoxBGImage.SetActive(false);
        }

        keyCount.text = CALVILIO_Constants.nTotKeysCount.ToString();
        coinCount.text = CALVILIO_Constants.nTotNoOfCoins.ToString();
        lifeCount.text = CALVILIO_GameView.pHero.pCalviLio_LifeCalc.getCurrentLifeCount().ToString();

        // Language
        dailychallengeText.text = CALVILIO_Constants.ChallengesHomeScreenLableAlone;
        MultiplayerTxt.text = CALVILIO_Constants.MultiPlayer;
        missionText.text = CALVILIO_Constants.HomeScreen_MissionLableName;
        chaseText.text = CALVILIO_Constants.HomeScreen_ChaseLableName;
        shopText.text = CALVILIO_Constants.HS_Shop_Name;
        menuText.text = CALVILIO_Constants.HS_Menu_Name;

        if (UnlockToast.activeInHierarchy)
        {
            UnlockToast.SetActive(false);
        }
        UnlockToastTime = Time.time;

        if (CALVILIO_GameView.pHero.nChaseUnlockAlert == 0 && CALVILIO_GameView.pHero.nTutorial == 1)
        {
            LeaderBoardTint.SetActive(true);
            ChaseUnlockedTitleText.text = CALVILIO_Constants.ChaseUnlock;
            ChaseUnlockedPlayText.text = CALVILIO_Constants.Play;
            ChaseUnlockedAlert.SetActive(true);
            CALVILIO_GameView.pHero.nChaseUnlockAlert = 1;
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_ChaseUnlockAlert, CALVILIO_GameView.pHero.nChaseUnlockAlert);
        }
        else if (CALVILIO_GameView.pHero.bCanShowMpUnlockAlert)
        {
            LeaderBoardTint.SetActive(true);
            Go_MultiPlayerUnlocked.SetActive(true);
        }
        else if (CALVILIO_GameView.pHero.bCanShowDcUnlockAlert)
        {
            LeaderBoardTint.SetActive(true);
            Go_DailyChallengeUnlocked.SetActive(true);
        }
        else
        {
            LeaderBoardTint.SetActive(false);
            ChaseUnlockedAlert.SetActive(false);
            Go_DailyChallengeUnlocked.SetActive(false);
            Go_MultiPlayerUnlocked.SetActive(false);
        }
        luckyWheelCount.enabled = false;

        Invoke("EnableLuckyWheelNo", 1);

        if (HandTapObjDailyChal.activeInHierarchy)
        {
            HandTapObjDailyChal.SetActive(false);
        }

        if (HandTapObjMission.activeInHierarchy)
        {
            HandTapObjMission.SetActive(false);
        }

        if (HandTapObjChase.activeInHierarchy)
        {
            HandTapObjChase.SetActive(false);
        }

        if (HandTapObjLuckyWheel.activeInHierarchy)
        {
            HandTapObjLuckyWheel.SetActive(false);
        }

        if (HandTapObjMultiPlayer.activeInHierarchy)
        {
            HandTapObjMultiPlayer.SetActive(false);
        }
    }

    void OnDisable()
    {
        CancelInvoke();
        canShowLuckyWheelCount = false;
        

        if (UnlockToast.activeInHierarchy)
        {
            UnlockToast.SetActive(false);
        }
        UnlockToastTime = Time.time;

        // need to clear all variables during the disable
        if (bLuckyWheelAnim)
        {
            LuckyWheenAnimImg.SetActive(false);
            bLuckyWheelAnim = false;
            luckyWheelAnimTimer = 0.0f;
        }

        ChaseBtnNew.SetActive(false);
        MpBtnNew.SetActive(false);
        DcBtnNew.SetActive(false);
    }

    void Start()
    {
        if (gameViewObj.CanShowStartUpAlerts())
        {
            if (CALVILIO_Preference.getInstance()._Get(CALVILIO_Constants.playerPref_GSignInOnGameFirstOpen, 0) == 0)
            {
                if (CALVILIO_GameView.pHero.isConnectedInternet())
                    CALVILIO_GameView.pLeaderBoard.LeaderAchivLoginOnStart();

                CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_GSignInOnGameFirstOpen, 1);
                if (CALVILIO_Preference.getInstance()._Get(CALVILIO_Constants.GDPR_String, 0) == 0)
                    if (CALVILIO_GameView.pAds.php_canShowGDPR > 0)
                    {
                        int nstartUpAlertWinID = gameViewObj.Select_startupAlertWinType();
                        StartUpAlerts.ChooseAlert(nstartUpAlertWinID);
                        CALVILIO_GameView.StartupAlertCanvas.SetActive(true);
                        CALVILIO_GameView.nAlertWin = nstartUpAlertWinID;
                        CALVILIO_GameView.pHero.post_Analytics_Popup(Enum.GetNames(typeof(StartupAlertWin)).GetValue(nstartUpAlertWinID).ToString());
                    }
            }
            else
            {
                if (!CALVILIO_GameView.bIsShowGPluseLoginAlert && CALVILIO_Preference.getInstance()._Get(CALVILIO_Constants.playerPref_GSignInOnGameFirstOpen, 0) == 1)
                {
                    int nstartUpAlertWinID = gameViewObj.Select_startupAlertWinType();
                    StartUpAlerts.ChooseAlert(nstartUpAlertWinID);
                    CALVILIO_GameView.StartupAlertCanvas.SetActive(true);
                    CALVILIO_GameView.nAlertWin = nstartUpAlertWinID;
                    CALVILIO_GameView.pHero.post_Analytics_Popup(Enum.GetNames(typeof(StartupAlertWin)).GetValue(nstartUpAlertWinID).ToString());
                }
            }
        }
       
        // check for version check
        checkVersionUpdate();
    }

    void Update()
    {
        keyCount.text = CALVILIO_Constants.nTotKeysCount.ToString();
        coinCount.text = CALVILIO_Constants.nTotNoOfCoins.ToString();
        lifeCount.text = CALVILIO_GameView.pHero.pCalviLio_LifeCalc.getCurrentLifeCount().ToString();

        // Language
        dailychallengeText.text = CALVILIO_Constants.ChallengesHomeScreenLableAlone;
        MultiplayerTxt.text = CALVILIO_Constants.MultiPlayer;
        missionText.text = CALVILIO_Constants.HomeScreen_MissionLableName;
        chaseText.text = CALVILIO_Constants.HomeScreen_ChaseLableName;
        shopText.text = CALVILIO_Constants.HS_Shop_Name;
        menuText.text = CALVILIO_Constants.HS_Menu_Name;

        ChaseBtnNewText.text = DcBtnNewText.text = MpBtnNewText.text = CALVILIO_Constants.New;
        

        if (Input.GetKeyUp(KeyCode.Escape) && !CALVILIO_GameView.AllShareAlert.activeInHierarchy && !CALVILIO_GameView.SettingsCanvas.activeInHierarchy
            && !CALVILIO_GameView.EditNickNameCanvas.activeInHierarchy && !CALVILIO_GameView.LeaderBoardCanvasAlert.activeInHierarchy
            && !CALVILIO_GameView.NoMoreLivesCanvas.activeInHierarchy && !CALVILIO_GameView.StartupAlertCanvas.activeInHierarchy && !CALVILIO_GameView.AskFriendsCanvas.activeInHierarchy && !CALVILIO_GameView.SendLifeCanvas.activeInHierarchy
            && !CALVILIO_GameView.MailBoxCanvas.activeInHierarchy && !CALVILIO_GameView.AllShareAlert.activeInHierarchy && !CALVILIO_GameView.AchievementAlertCanvas.activeInHierarchy && CALVILIO_GameView.nScreenMode != 22)
        {
            if (ChaseUnlockedAlert.activeInHierarchy)
            {
                HS_ChaseUnlockedClose();
            }
            else if (Go_MultiPlayerUnlocked.activeInHierarchy)
            {
                HS_MpUnlockedClose();
            }
            else if (Go_DailyChallengeUnlocked.activeInHierarchy)
            {
                HS_DcUnlockedClose();
            }
            else if (CALVILIO_GameView.NoInternetConnectionAlert.activeInHierarchy)
            {
                gameViewObj.HS_CloseNoInternetAlert();
            }
            else if (LeaderBoardAnimOBJ.activeInHierarchy)
            {
                HS_LeaderBoardClose(false);
            }
            else if (CALVILIO_GameView.MoreGamesCanvas.activeInHierarchy)
            {
                MoreGamesClose(false);
            }
            else if (ExitAlert.activeInHierarchy && !ExitAlertAnim.isPlaying)
            {
                HS_ExitAlert_Cancel(false);
            }
            else if (UpdateAlert.activeInHierarchy)
            {
                HS_UpdateAlertClose(false);
            }
            else
            {
                HS_ExitAlert();
            }
        }

        if (CALVILIO_GameView.pHero.nLuckyWheel_SpinCount > 0 && canShowLuckyWheelCount)
        {
            luckyWheelCount.text = CALVILIO_GameView.pHero.nLuckyWheel_SpinCount.ToString();
            if (!luckyWheelCount.isActiveAndEnabled)
            {
                luckyWheelCount.enabled = true;
            }
        }
        else if (luckyWheelCount.isActiveAndEnabled)
        {
            luckyWheelCount.enabled = false;
        }


        if (CALVILIO_GameView.pFacebook.isFBLoginSucess() && CALVILIO_GameView.listAskSend.Count > 0)
        {
            MailBoxBGImage.SetActive(true);
            MailBoxCount.text = CALVILIO_GameView.listAskSend.Count.ToString();
        }
        else if (MailBoxBGImage.activeInHierarchy)
        {
            MailBoxBGImage.SetActive(false);
        }

        if (CALVILIO_GameView.pHero.nChaseNewBadge == 0 && !ChaseBtnNew.activeInHierarchy)
        {
            ChaseBtnNewText.text = CALVILIO_Constants.New;
            ChaseBtnNew.SetActive(true);
        }
        else if (CALVILIO_GameView.pHero.nChaseNewBadge == 1 && ChaseBtnNew.activeInHierarchy)
        {
            ChaseBtnNew.SetActive(false);
        }

        if (CALVILIO_GameView.bNewBadgeInMoreGames && !MoreGamesNew.activeInHierarchy && !ChaseBtnNew.activeInHierarchy && !MpBtnNew.activeInHierarchy && !DcBtnNew.activeInHierarchy)
        {
            MoreGamesNewText.text = CALVILIO_Constants.New;
            MoreGamesNew.SetActive(true);
        }
        else if (!CALVILIO_GameView.bNewBadgeInMoreGames && MoreGamesNew.activeInHierarchy)
        {
            MoreGamesNew.SetActive(false);
        }

        if (bLuckyWheelAnim && LuckyWheelBtn.activeInHierarchy && !CALVILIO_GameView.NoInternetConnectionAlert.activeInHierarchy && !CALVILIO_GameView.MoreGamesCanvas.activeInHierarchy && !LeaderBoardAnimOBJ.activeInHierarchy && !CALVILIO_GameView.StartupAlertCanvas.activeInHierarchy)
        {
            // transform animation 
            luckyWheelAnimTimer += Time.deltaTime;
            // calculating the bezier curve t factor for animation
            var bezierAnimTValue = luckyWheelAnimTimer / 1.0f;

            animWheelTransform.anchorMin = CALVILIO_EaseFunction.getBezierCurve(heartTransform.anchorMin, new Vector2(0.330375f, 0.6021667f), luckyWheelTransform.anchorMin, bezierAnimTValue);
            animWheelTransform.anchorMax = CALVILIO_EaseFunction.getBezierCurve(heartTransform.anchorMax, new Vector2(0.330375f, 0.6021667f), luckyWheelTransform.anchorMax, bezierAnimTValue);
            animWheelTransform.anchoredPosition = CALVILIO_EaseFunction.getBezierCurve(heartTransform.anchoredPosition, new Vector2(0f, 0f), luckyWheelTransform.anchoredPosition, bezierAnimTValue);
            animWheelTransform.localPosition = CALVILIO_EaseFunction.getBezierCurve(heartTransform.localPosition, new Vector2(0f, 0f), luckyWheelTransform.localPosition, bezierAnimTValue);

            //apply scale to lucky wheel
            Vector3 scale_ = CALVILIO_EaseFunction.getBezierCurve(new Vector3(0.5f, 0.5f), new Vector3(0.8f, 0.8f), new Vector3(1f, 1f), bezierAnimTValue);
            animWheelTransform.localScale = new Vector3(scale_.x, scale_.y, 1.0f);

            if (bezierAnimTValue >= 1.0f)
            {
                LuckyWheenAnimImg.SetActive(false);
                bLuckyWheelAnim = false;

                luckyWheelAnimTimer = 0.0f;
            }
        }

        if (((Time.time - AnimStartTime) > 5.0f) && !CALVILIO_GameView.EditNickNameCanvas.activeInHierarchy && !CALVILIO_GameView.StartupAlertCanvas.activeInHierarchy && !CALVILIO_GameView.SettingsCanvas.activeInHierarchy && !CALVILIO_GameView.NoMoreLivesCanvas.activeInHierarchy
            && !CALVILIO_GameView.AskFriendsCanvas.activeInHierarchy && !CALVILIO_GameView.SendLifeCanvas.activeInHierarchy && !CALVILIO_GameView.NoInternetConnectionAlert.activeInHierarchy
            && !CALVILIO_GameView.MailBoxCanvas.activeInHierarchy)
        {
            /// HandTapObjDailyChal

            if (CALVILIO_GameView.pHero.nMissionNewBadge == 0)
            {
                if (HandTapObjDailyChal.activeInHierarchy)
                {
                    HandTapObjDailyChal.SetActive(false);
                }

                if (!HandTapObjMission.activeInHierarchy)
                {
                    HandTapObjMission.SetActive(true);
                }

                if (HandTapObjChase.activeInHierarchy)
                {
                    HandTapObjChase.SetActive(false);
                }

                if (HandTapObjLuckyWheel.activeInHierarchy)
                {
                    HandTapObjLuckyWheel.SetActive(false);
                }

                if (!HandTapObjMultiPlayer.activeInHierarchy)
                {
                    HandTapObjMultiPlayer.SetActive(false);
                }
            }
           
            else if (CALVILIO_GameView.pHero.nChaseNewBadge == 0 && CALVILIO_GameView.pHero.nMissionNewBadge == 1)
            {
                if (HandTapObjDailyChal.activeInHierarchy)
                {
                    HandTapObjDailyChal.SetActive(false);
                }

                if (HandTapObjMission.activeInHierarchy)
                {
                    HandTapObjMission.SetActive(false);
                }

                if (!HandTapObjChase.activeInHierarchy)
                {
                    HandTapObjChase.SetActive(true);
                }

                if (HandTapObjLuckyWheel.activeInHierarchy)
                {
                    HandTapObjLuckyWheel.SetActive(false);
                }

                if (!HandTapObjMultiPlayer.activeInHierarchy)
                {
                    HandTapObjMultiPlayer.SetActive(false);
                }
            }
            else if (MpBtnNew.activeInHierarchy)
            {
                if (HandTapObjDailyChal.activeInHierarchy)
                {
                    HandTapObjDailyChal.SetActive(false);
                }

                if (HandTapObjMission.activeInHierarchy)
                {
                    HandTapObjMission.SetActive(false);
                }

                if (HandTapObjChase.activeInHierarchy)
                {
                    HandTapObjChase.SetActive(false);
                }

                if (!HandTapObjLuckyWheel.activeInHierarchy)
                {
                    HandTapObjLuckyWheel.SetActive(false);
                }

                if (!HandTapObjMultiPlayer.activeInHierarchy)
                {
                    HandTapObjMultiPlayer.SetActive(true);
                }
            }
            else if (DcBtnNew.activeInHierarchy)
            {
                if (!HandTapObjDailyChal.activeInHierarchy)
                {
                    HandTapObjDailyChal.SetActive(true);
                }

                if (HandTapObjMission.activeInHierarchy)
                {
                    HandTapObjMission.SetActive(false);
                }

                if (HandTapObjChase.activeInHierarchy)
                {
                    HandTapObjChase.SetActive(false);
                }

                if (!HandTapObjLuckyWheel.activeInHierarchy)
                {
                    HandTapObjLuckyWheel.SetActive(false);
                }

                if (!HandTapObjMultiPlayer.activeInHierarchy)
                {
                    HandTapObjMultiPlayer.SetActive(false);
                }
            }
            else if (CALVILIO_GameView.pHero.nChaseNewBadge == 1 && CALVILIO_GameView.pHero.nMissionNewBadge == 1 && CALVILIO_GameView.pHero.nLuckyWheelHandAnim == 0 && !bLuckyWheelAnim)
            {
                if (HandTapObjDailyChal.activeInHierarchy)
                {
                    HandTapObjDailyChal.SetActive(false);
                }

                if (HandTapObjMission.activeInHierarchy)
                {
                    HandTapObjMission.SetActive(false);
                }

                if (HandTapObjChase.activeInHierarchy)
                {
                    HandTapObjChase.SetActive(false);
                }

                if (!HandTapObjLuckyWheel.activeInHierarchy)
                {
                    HandTapObjLuckyWheel.SetActive(true);
                }

                if (!HandTapObjMultiPlayer.activeInHierarchy)
                {
                    HandTapObjMultiPlayer.SetActive(false);
                }
            }
            
        }
        else//force disabled during any popup
        {
            if (HandTapObjDailyChal.activeInHierarchy)
            {
                HandTapObjDailyChal.SetActive(false);
            }

            if (HandTapObjMission.activeInHierarchy)
            {
                HandTapObjMission.SetActive(false);
            }

            if (HandTapObjChase.activeInHierarchy)
            {
                HandTapObjChase.SetActive(false);
            }

            if (HandTapObjLuckyWheel.activeInHierarchy)
            {
                HandTapObjLuckyWheel.SetActive(false);
            }

            if (HandTapObjMultiPlayer.activeInHierarchy)
            {
                HandTapObjMultiPlayer.SetActive(false);
            }
        }

        // Unlock Toast Popup
        if (UnlockToast.activeInHierarchy)
        {
            UnlockToastTime += Time.deltaTime;
            float fadeinRatio = UnlockToastTime / 1.0f; //time till the toast start to fade

            if (fadeinRatio > 1.0f)
            {
                //FadeOut
                float fadeoutRatio = UnlockToastTime / 3.0f;           // normal fade duration
                float imageLerpValue = Mathf.Lerp(1.07f, 0.0f, fadeoutRatio);   // 3.0f --- toast duration
                UnlockToastImg.color = new Color(UnlockToastImg.color.r, UnlockToastImg.color.g, UnlockToastImg.color.b, imageLerpValue);
                UnlockToastText.color = new Color(UnlockToastText.color.r, UnlockToastText.color.g, UnlockToastText.color.b, imageLerpValue);
                if (fadeinRatio >= 3.0f)
                {
                    UnlockToastTime = 0;
                    UnlockToast.SetActive(false);
                    return;
                }
            }
            else
            {
                //normal - full color without fade
                UnlockToastImg.color = new Color(UnlockToastImg.color.r, UnlockToastImg.color.g, UnlockToastImg.color.b, 0.75f);
                UnlockToastText.color = new Color(UnlockToastText.color.r, UnlockToastText.color.g, UnlockToastText.color.b, 1);
            }
        }
    }

    /// Multiplayer button event
    public void HS_MultiplayerBtnEvent()
    {
        CALVILIO_GameView.pHero.playSound((int)eSoundID.SID_ClickingSound, 1.0f, false);

        if (CALVILIO_GameView.nMp_ButtonState == 1)
        {
            if (CALVILIO_GameView.pMapObj.getUnlockedLevel() > 7)
            {
                CALVILIO_GameView.MultiplayerButtonEvent();
                if (gameObject.activeInHierarchy)
                {
                    gameObject.SetActive(false);
                }
                CALVILIO_GameView.pHero.bCanShowMpUnlockAlert = false;
                CALVILIO_GameView.pHero.nMpUnlockAlert = 0;
                CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_MultiPlayerLockAlert, CALVILIO_GameView.pHero.nMpUnlockAlert);
                CALVILIO_Preference.getInstance()._SaveAll();

                if (CALVILIO_GameView.pHero.nMpNewBadge == 0)
                {
                    CALVILIO_GameView.pHero.nMpNewBadge = 1;
                    CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_MultiPlayerNewbadge, CALVILIO_GameView.pHero.nMpNewBadge);
                    CALVILIO_Preference.getInstance()._SaveAll();
                }
            }
            else
            {
                UnlockToastText.text = CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.Complete99MissionToPlayMP, "99", " 7 ");

                UnlockToastTime = 0.0f;
                UnlockToast.SetActive(true);
            }
        }
        else
        {
            CALVILIO_GameView.Start_Toast("Sorry! Under Maintenance");
        }

    }

    public static void StartLuckyWheelAnim()
    {
        bLuckyWheelAnim = true;
        LuckyWheenAnimImg.SetActive(true);
    }

    void checkVersionUpdate()
    {
        float updateinterval_ = 604800; //7 days
        if (CALVILIO_GameView.pHero.isConnectedInternet())
        {
            if (CALVILIO_GameView.nGetCurrentPlatform() == 0)
            {
                Coroutiner.StartCoroutine(CALVILIO_GameView.pHero.get_GameVersion_fromPHP(new WWW("https://versions.example/apps/unity/calvilio_unity_gamever.php?src=streetchaser_an")));        // android
            }
            else if (CALVILIO_GameView.nGetCurrentPlatform() == 1)
            {
                Coroutiner.StartCoroutine(CALVILIO_GameView.pHero.get_GameVersion_fromPHP(new WWW("https://versions.example/apps/unity/calvilio_unity_gamever.php?src=streetchaser_ios")));           // ios
            }
        }
        string[] arr = Application.version.Split('.');       // 1.2.32 or 1.2.32_iOS

        var phoneBuild = int.Parse(arr[0]);
        var phoneReleaseCandidate = int.Parse(arr[1]);
        var phonePatch = int.Parse(arr[2].Split('_')[0]);

        string[] arr2 = CALVILIO_Preference.getInstance()._Get(CALVILIO_Constants.playerPref_Game_Version_Php, Application.version).Split('.');    // 1.2.32 or 1.2.32_iOS

        var phpBuild = int.Parse(arr2[0]);
        var phpReleaseCandidate = int.Parse(arr2[1]);
        var phpPatch = int.Parse(arr2[2].Split('_')[0]);

        if ((phpBuild > phoneBuild) || (phpBuild == phoneBuild && phpReleaseCandidate > phoneReleaseCandidate) || (phpBuild == phoneBuild && phpReleaseCandidate == phoneReleaseCandidate && phpPatch > phonePatch))
        {
            if ((CALVILIO_GameView.currentTimeSecs() - CALVILIO_Preference.getInstance()._Get(CALVILIO_Constants.playerPref_Game_Updatae_LastShownTime, 0.0f)) > updateinterval_ && !CALVILIO_GameView.StartupAlertCanvas.activeInHierarchy && !CALVILIO_GameView.bSorry)
            {
                UpdateAlertBtnText.text = CALVILIO_Constants.Update;
                UpdateAlertText.text = CALVILIO_Constants.NewVersion;

                LeaderBoardTint.SetActive(true);
                UpdateAlert.SetActive(true);

                CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_Game_Updatae_LastShownTime, CALVILIO_GameView.currentTimeSecs());
            }
        }
    }


    /////////////////
    //  Public     //
    /////////////////

    /// AddKey btn event
    public void HS_KeyAdd()
    {
        CALVILIO_GameView.pHero.playSound((int)eSoundID.SID_ClickingSound, 1.0f, false);

        ShopScreenManager.setScrollValInTab(570.0f, 322.5917f, 0.6f);
        ShopScreenManager.SetCurrentTab((int)ShopTabProperites.Featured);
        CALVILIO_GameView.setScreenMode((int)eGameMode.SHOP);
        gameObject.SetActive(false);
        CALVILIO_GameView.ShopScreenCanvas.SetActive(true);

        CALVILIO_GameView.pHero.post_Analytics_Screen_Button_Datas("HomeScreen", "AddKey", true);
    }

    /// AddCoin btn event
    public void HS_CoinAdd()
    {
        CALVILIO_GameView.pHero.playSound((int)eSoundID.SID_ClickingSound, 1.0f, false);

        ShopScreenManager.setScrollValInTab(570.0f, 0f, 0.6f);
        ShopScreenManager.SetCurrentTab((int)ShopTabProperites.Featured);
        CALVILIO_GameView.setScreenMode((int)eGameMode.SHOP);
        gameObject.SetActive(false);
        CALVILIO_GameView.ShopScreenCanvas.SetActive(true);

        CALVILIO_GameView.pHero.post_Analytics_Screen_Button_Datas("HomeScreen", "AddCoin", true);
    }

    /// Setting btn event
    public void HS_SettingsBtn()
    {
        CALVILIO_GameView.pHero.playSound((int)eSoundID.SID_ClickingSound, 1.0f, false);
        Hide8Buttons(true);
        CALVILIO_GameView.SettingsCanvas.SetActive(true);

    }

    /// FreeLives btn event
    public void HS_FreeLives()
    {
        CALVILIO_GameView.pHero.playSound((int)eSoundID.SID_ClickingSound, 1.0f, false);

        ShopScreenManager.SetCurrentTab((int)ShopTabProperites.FreeLives);
        ShopScreenManager.setScrollValInTab(30f, 0.0f, 0.6f, (int)ShopTabProperites.FreeLives);
        CALVILIO_GameView.setScreenMode((int)eGameMode.SHOP);
        gameObject.SetActive(false);
        CALVILIO_GameView.ShopScreenCanvas.SetActive(true);

        CALVILIO_GameView.pHero.post_Analytics_Screen_Button_Datas("HomeScreen", "FreeLives", true);
        CALVILIO_GameView.setFreeTabLanguageSwitching();
    }

    /// AddLife  btn event
    public void HS_AddLife()
    {
        CALVILIO_GameView.pHero.playSound((int)eSoundID.SID_ClickingSound, 1.0f, false);

        CALVILIO_GameView.NoMoreLivesCanvas.SetActive(true);

        CALVILIO_GameView.pHero.post_Analytics_Screen_Button_Datas("HomeScreen", "AddLife", true);
        CALVILIO_GameView.pHero.post_Analytics_Popup("NoMoreLives");
    }

    /// AllShare btn event 
    public void HS_AllShare()
    {
        CALVILIO_GameView.pHero.playSound((int)eSoundID.SID_ClickingSound, 1.0f, false);
        CALVILIO_GameView.AllShareAlert.SetActive(true);
    }

    /// More games btn event 
    public void HS_MoreGames()
    {
        CALVILIO_GameView.pHero.playSound((int)eSoundID.SID_ClickingSound, 1.0f, false);

        if (CALVILIO_GameView.pHero.isConnectedInternet())
        {
            CALVILIO_GameView.bHS_moregames = true;
            string url = "https://www.google.com/";
            Coroutiner.StartCoroutine(CALVILIO_GameView.pMoregame.LoadUrl(url));
            CALVILIO_GameView.MoreGamesCanvas.SetActive(true);


            if (CALVILIO_GameView.bNewBadgeInMoreGames && CALVILIO_GameView.nScreenMode == 0)//homescreen
            {
                CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_NewBadgeMoreGamesHomeScreen_Time, CALVILIO_GameView.currentTimeSecs());
                CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_isNewBadgeMoreGamesHomeScreenShown, 1/*USED OPPOSITE HERE*/);
                CALVILIO_Preference.getInstance()._SaveAll();
                CALVILIO_GameView.bNewBadgeInMoreGames = false;
            }
        }
        else
        {
            CALVILIO_GameView.HS_ShowNoInternetAlert();
        }

        CALVILIO_GameView.pHero.post_Analytics_Screen_Button_Datas("HomeScreen", "MoreGames", true);
    }

    /// Achievements btn event 
    public void HS_Achievement()
    {
        CALVILIO_GameView.pHero.playSound((int)eSoundID.SID_ClickingSound, 1.0f, false);

        if (CALVILIO_GameView.pLeaderBoard == null)
        {
            CALVILIO_GameView.pLeaderBoard = new CALVILIO_LeaderboardAchievements();
        }

        if (CALVILIO_GameView.pLeaderBoard.isLogInSucess())
        {
            CALVILIO_GameView.pLeaderBoard.OnShowAchievements();
        }
        else
        {
            if (CALVILIO_GameView.pHero.isConnectedInternet())
            {
                CALVILIO_GameView.pHero.bCanShowAdOnForeGround = false;
                CALVILIO_GameView.pLeaderBoard.LeaderAchivLogin();
                CALVILIO_GameView.pLeaderBoard.OnShowAchievements();
            }
            else
            {
                CALVILIO_GameView.HS_ShowNoInternetAlert();
            }
        }
    }

    /// ShopBtn  btn event  right side btn event
    public void HS_ShopBtn()
    {
        ShopScreenManager.setScrollValInTab(570.0f, 0f, 0.6f);
        ShopScreenManager.SetCurrentTab((int)ShopTabProperites.Featured);
        CALVILIO_GameView.pHero.playSound((int)eSoundID.SID_ClickingSound, 1.0f, false);
        gameObject.SetActive(false);
        CALVILIO_GameView.setScreenMode((int)eGameMode.SHOP);
        CALVILIO_GameView.ShopScreenCanvas.SetActive(true);
    }

    /// MenuBtn btn event  right side btn event
    public void HS_MenuBtn()
    {
        CALVILIO_GameView.pHero.playSound((int)eSoundID.SID_ClickingSound, 1.0f, false);

        CALVILIO_GameView.selected_character = CALVILIO_GameView.playing_character;
        CALVILIO_GameView.centre_character = CALVILIO_GameView.selected_character;

        for (int i = 0; i < CALVILIO_GameView.array_size; i++)
        {
            CALVILIO_GameView.characters_List[i].transform.localScale = new Vector3(1.085f, 1.085f, 1.085f);
        }

        CALVILIO_GameView.bLeaderBoardbtnClick = false;
        CALVILIO_GameView.setScreenMode((int)eGameMode.MENU);
        CALVILIO_GameView.MenuScreenCanvas.SetActive(true);
        gameObject.SetActive(false);
    }

    /// LeaderBoard btn event
    public void HS_LeaderBoard()
    {
        CALVILIO_GameView.pHero.playSound((int)eSoundID.SID_ClickingSound, 1.0f, false);

        LeaderBoardAnimOBJ.SetActive(true);                     // GPLUS AND FB        
        LeaderBoardTint.SetActive(true);                        // GPLUS AND FB - tint
    }

    /// LeaderBoard btn event
    public void HS_LeaderBoardClose(bool sound = true)
    {
        if (!LeaderBoardAnimOBJ.activeInHierarchy)
            return;

        if (sound)
            CALVILIO_GameView.pHero.playSound((int)eSoundID.SID_ClickingSound, 1.0f, false);

        LeaderBoardAnimOBJ.GetComponent<Animation>().Play("BobbleReverseEffect");                //-----Google-and-Facebook-----
        Invoke("ForceCloseLeaderBoard", 1.0f);
    }

    private void ForceCloseLeaderBoard()
    {
        LeaderBoardAnimOBJ.SetActive(false);                     //-----Google-and-Facebook-----
        LeaderBoardTint.SetActive(false);                        //-----Google-and-Facebook-----
    }

    /// Google LeaderBoard btn event
    public void HS_GoogleLeaderBoard()
    {
        CALVILIO_GameView.pHero.playSound((int)eSoundID.SID_ClickingSound, 1.0f, false);

        CALVILIO_GameView.bleaderboardHSbtnClick = false;
        CALVILIO_GameView.bLeaderBoardbtnClick = false;

        if (CALVILIO_GameView.pLeaderBoard == null)
        {
            CALVILIO_GameView.pLeaderBoard = new CALVILIO_LeaderboardAchievements();
        }

        if (CALVILIO_GameView.pLeaderBoard.isLogInSucess())
        {
            CALVILIO_GameView.pLeaderBoard.OnShowLeaderBoard();
        }
        else
        {
            if (CALVILIO_GameView.pHero.isConnectedInternet())
            {
                CALVILIO_GameView.pHero.bCanShowAdOnForeGround = false;
                CALVILIO_GameView.pLeaderBoard.LeaderAchivLogin();
                CALVILIO_GameView.pLeaderBoard.OnShowLeaderBoard();
            }
            else
            {
                CALVILIO_GameView.HS_ShowNoInternetAlert();
            }
        }
    }

    /// fb Leaderboard btn event 
    public void HS_FBLeaderboardBtn()
    {
        CALVILIO_GameView.pHero.playSound((int)eSoundID.SID_ClickingSound, 1.0f, false);

        gameViewObj.getScoreFromInternet((int)ePlayMode.FB);    // Rank Fix
        CALVILIO_GameView.LeaderBoardCanvasAlert.SetActive(true);
    }

    /// fb btn event 
    public void HS_FaceBookBtn()
    {
        CALVILIO_GameView.pHero.playSound((int)eSoundID.SID_ClickingSound, 1.0f, false);

        if (CALVILIO_GameView.pHero.isConnectedInternet())
        {

            if (!CALVILIO_GameView.pFacebook.isFBLoginSucess())
            {
                CALVILIO_GameView.pFacebook.FBLogin(gameViewObj.FBLoginCompleted, gameViewObj.FBLoginFailed);
            }
            else
            {
                if (CALVILIO_GameView.pFacebook.HaveFrndListPermission)
                {
                    // invite FB for sucess 
                    CALVILIO_GameView.pFacebook.inviteAppRequest(CALVILIO_Constants.AllShare, CALVILIO_GameView.shareMsg
                        + " " + CALVILIO_GameView.shareURL, "Data", gameViewObj.AppInviteSucess, gameViewObj.AppInviteFailed);
                }
                else
                {
                    CALVILIO_GameView.bInviteReLogin = true;                                                     // mailbox - gift rejected fix
                    CALVILIO_GameView.pFacebook.FBLogin(gameViewObj.FBLoginCompleted, gameViewObj.FBLoginFailed);
                }
            }

            CALVILIO_GameView.pHero.bCanShowAdOnForeGround = false;
        }
        else
        {
            CALVILIO_GameView.HS_ShowNoInternetAlert();
        }
    }

    /// Daily Challenge btn event 
    public void HS_dailyCHallenge()
    {
        CALVILIO_GameView.pHero.playSound((int)eSoundID.SID_ClickingSound, 1.0f, false);

        if (CALVILIO_GameView.pHero.bCanPlayDailyChallenges())
        {
            CALVILIO_GameView.setScreenMode((int)eGameMode.DAILY_CHALLENGES);
            CALVILIO_GameView.pHero.pBezierAnimation.Clear();
            CALVILIO_GameView.DailyChallengeScreenCanvas.SetActive(true);
            CALVILIO_GameView.HomeScreenCanvas.SetActive(false);

            // Hand Anim
            CALVILIO_GameView.pHero.nDailyChalleng_HandAnim = 1;
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_DailyChallenge_HandAnim, CALVILIO_GameView.pHero.nDailyChalleng_HandAnim);
            CALVILIO_Preference.getInstance()._SaveAll();
            CALVILIO_GameView.pHero.nDcNewBadge = 1;
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_DailyChallengeNewbadge, CALVILIO_GameView.pHero.nDcNewBadge);
            CALVILIO_Preference.getInstance()._SaveAll();
            CALVILIO_GameView.pHero.bCanShowDcUnlockAlert = false;
            CALVILIO_GameView.pHero.nDcUnlockAlert = 0;
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_DailyChallengeUnlockAlert, CALVILIO_GameView.pHero.nDcUnlockAlert);
            CALVILIO_Preference.getInstance()._SaveAll();
        }
        else
        {
            UnlockToastText.text = CALVILIO_Constants.Complete10Mission;

            UnlockToastTime = 0.0f;
            UnlockToast.SetActive(true);
        }
    }

    /// Missions btn event
    public void HS_Missions()
    {
        CALVILIO_GameView.pHero.playSound((int)eSoundID.SID_ClickingSound, 1.0f, false);

        if (CALVILIO_Preference.getInstance()._Get(CALVILIO_GameView.kNickNameAvailable, 0) == 0 && !PlayerPrefs.HasKey(CALVILIO_GameView.kGetNickName))
        {
            CALVILIO_GameView.EditNickNameCanvas.SetActive(true);
            CALVILIO_GameView.pHero.post_Analytics_Screen_Button_Datas("NickNameOpen", string.Empty, false);
        }
        else
        {
            CALVILIO_GameView.HomeScreenCanvas.SetActive(false);

            CALVILIO_GameView.pHero.nGameMode = (int)ePlayMode.MISSION;
            CALVILIO_GameView.setScreenMode((int)eGameMode.MISSION);
        }

        // tutorial Purpose
        // Tutorial Hand Anim Finger
        if(CALVILIO_GameView.pMapObj != null)
        if(CALVILIO_GameView.pMapObj.listVectorPos.Count >= 2)
        {
            Vector2 pos = (Vector2)CALVILIO_GameView.pMapObj.listVectorPos[1];//2nd pos
            var pos2 = (Vector2)Camera.main.WorldToViewportPoint(pos);
            CALVILIO_GameView.HandTapParent.anchorMin = pos2;
            CALVILIO_GameView.HandTapParent.anchorMax = pos2;
        }
    }

    /// Chase btn event 
    public void HS_ChaseBtn()
    {
        CALVILIO_GameView.pHero.playSound((int)eSoundID.SID_ClickingSound, 1.0f, false);

        if (CALVILIO_GameView.pHero.nTutorial == 1)
        {
            if (CALVILIO_GameView.canPlayGameUsingLife() || CALVILIO_GameView.pHero.nChaseTotAttemps < 5)
            {
                gameObject.SetActive(false);

                CALVILIO_GameView.Chase_ButtonEvents();
            }
            else
            {
                CALVILIO_GameView.NoMoLiveAlertScreen();
            }
        }
        else
        {
            UnlockToastText.text = CALVILIO_Constants.Complete5Levels;
            UnlockToastTime = 0.0f;
            UnlockToast.SetActive(true);
        }
    }
    /// More games btn event  
    public void MoreGamesClose(bool sound = true)
    {
        if (sound)
            CALVILIO_GameView.pHero.playSound((int)eSoundID.SID_ClickingSound, 1.0f, false);
        CALVILIO_GameView.pMoregame.OnClose();
        CALVILIO_GameView.bHS_moregames = false;// so that the go back button func will work well after this call
        CALVILIO_GameView.MoreGamesCanvas.SetActive(false);
    }

    public void HS_ExitAlert()
    {
#if !UNITY_EDITOR && UNITY_ANDROID
        if (FirebaseRemoteConfig.GetValue("back_method").DoubleValue == 0)
        {
            AndroidJavaClass activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = activityClass.GetStatic<AndroidJavaObject>("currentActivity");
            activity.Call<bool>("moveTaskToBack", true);
        }
        else
        {
            if (!ExitAlert.activeInHierarchy && FirebaseRemoteConfig.GetValue("back_method").DoubleValue > 0)
            {
                ExitAlertDesc.text = CALVILIO_Constants.AreYouLeave;
                ExitAlertOk.text = CALVILIO_Constants.OK;
                ExitAlertCancel.text = CALVILIO_Constants.Cancel;
                LeaderBoardTint.SetActive(true);
                ExitAlert.SetActive(true);
            }
            else
            {
                if (CALVILIO_GameView.bExitAlert)
                {
                    HS_ExitAlert_Cancel(false);
                }
            }
        }
#endif
    }

    public void HS_ExitAlert_OK()
    {
#if !UNITY_EDITOR && UNITY_ANDROID
        if (FirebaseRemoteConfig.GetValue("back_method").DoubleValue == 0)
        {
            AndroidJavaClass activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = activityClass.GetStatic<AndroidJavaObject>("currentActivity");
            activity.Call<bool>("moveTaskToBack", true);

            ExitAlert.SetActive(false);
        }
        else if (FirebaseRemoteConfig.GetValue("back_method").DoubleValue == 1)
        {
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
        else if (FirebaseRemoteConfig.GetValue("back_method").DoubleValue == 2)
        {
            AndroidJavaClass activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = activityClass.GetStatic<AndroidJavaObject>("currentActivity");
            activity.Call<bool>("moveTaskToBack", true);
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
#endif
    }

    public void HS_ExitAlert_Cancel(bool sound = true)
    {
        if (sound)
            CALVILIO_GameView.pHero.playSound((int)eSoundID.SID_ClickingSound, 1.0f, false);

        ExitAlert.GetComponent<Animation>().Play("AlertDisappearToBottom");
        Invoke("CloseExitAlert", 1.0f);
    }

    public void CloseExitAlert()
    {
        LeaderBoardTint.SetActive(false);
        ExitAlert.SetActive(false);
    }

    public static void Hide3Buttons(bool isHidden)//for expanding srolling part
    {
        MultiplayerBtn.SetActive(!isHidden);
        MissionBtn.SetActive(!isHidden);
        ChaseBtn.SetActive(!isHidden);

        AnimStartTime = Time.time;
    }

    public static void Hide8Buttons(bool isHidden)//for expanding srolling part
    {
        MultiplayerBtn.SetActive(!isHidden);
        MissionBtn.SetActive(!isHidden);
        ChaseBtn.SetActive(!isHidden);

        MoreGamesBtn.SetActive(!isHidden);
        AllShareBtn.SetActive(!isHidden);
        AchievementBtn.SetActive(!isHidden);

        LuckyWheelBtn.SetActive(!isHidden);
        LuckyWheelCount.SetActive(!isHidden);

        FreeLivesBtn.SetActive(!isHidden);

        AnimStartTime = Time.time;
    }

    public void HS_LuckyWheel()
    {
        CALVILIO_GameView.pHero.playSound((int)eSoundID.SID_ClickingSound, 1.0f, false);
        gameObject.SetActive(false);

        CALVILIO_LuckyWheel.setLuckyWheelActive(true);
        CALVILIO_GameView.LuckyWheel_Setup(true);

        CALVILIO_GameView.pHero.post_Analytics_Screen_Button_Datas("LuckyWheel", string.Empty, false);


    }
    public void HS_ChaseUnlockedClose()
    {
        LeaderBoardTint.SetActive(false);
        ChaseUnlockedAlert.SetActive(false);
    }

    public void HS_ChaseUnlockedPlay()
    {
        CALVILIO_GameView.pHero.playSound((int)eSoundID.SID_ClickingSound, 1.0f, false);
        LeaderBoardTint.SetActive(false);
        ChaseUnlockedAlert.SetActive(false);
        CALVILIO_GameView.pHero.nChaseUnlockAlert = 1;
        CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_ChaseUnlockAlert, CALVILIO_GameView.pHero.nChaseUnlockAlert);
    }

    public void HS_MpUnlockedClose()
    {
        CALVILIO_GameView.pHero.playSound((int)eSoundID.SID_ClickingSound, 1.0f, false);
        LeaderBoardTint.SetActive(false);
        Go_MultiPlayerUnlocked.SetActive(false);
        CALVILIO_GameView.pHero.nMpUnlockAlert = 0;
        CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_MultiPlayerLockAlert, CALVILIO_GameView.pHero.nMpUnlockAlert);
        CALVILIO_GameView.pHero.bCanShowMpUnlockAlert = false;
    }

    public void HS_DcUnlockedClose()
    {
        CALVILIO_GameView.pHero.playSound((int)eSoundID.SID_ClickingSound, 1.0f, false);
        LeaderBoardTint.SetActive(false);
        Go_DailyChallengeUnlocked.SetActive(false);
        CALVILIO_GameView.pHero.bCanShowDcUnlockAlert = false;
        CALVILIO_GameView.pHero.nDcUnlockAlert = 0;
        CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_DailyChallengeUnlockAlert, CALVILIO_GameView.pHero.nDcUnlockAlert);
        CALVILIO_Preference.getInstance()._SaveAll();
    }

    // Update Popup

    public void HS_Update()
    {
        CALVILIO_GameView.pHero.playSound((int)eSoundID.SID_ClickingSound, 1.0f, false);
        CALVILIO_GameView.pHero.bCanShowAdOnForeGround = false;
        Application.OpenURL("market://details?id=com.catch.robber");
    }


    public void HS_UpdateAlertClose(bool sound = true)
    {
        if (sound)
            CALVILIO_GameView.pHero.playSound((int)eSoundID.SID_ClickingSound, 1.0f, false);

        UpdateAlert.transform.Find("UpdateBg").GetComponent<Animation>().Play("AlertDisappearToRight");
        Invoke("UpdateAlertClose", 1.0f);
    }

    public void UpdateAlertClose()
    {
        LeaderBoardTint.SetActive(false);
        UpdateAlert.SetActive(false);
    }

    /// SendLifeBtn  btn event
    public void HS_SendLifeBtn()
    {
        CALVILIO_GameView.pHero.playSound((int)eSoundID.SID_ClickingSound, 1.0f, false);
        gameViewObj.refreshFBListIfneeded();
        if (CALVILIO_GameView.pHero.isConnectedInternet())
        {
            Hide8Buttons(true);
            CALVILIO_GameView.SendLifeCanvas.SetActive(true);
            if (CALVILIO_GameView.pFacebook.isFBLoginSucess())
            {
                CALVILIO_GameView.listSendLife.Clear();
                foreach (var item in CALVILIO_GameView.fbList)
                {
                    if (!item.Value.userName.Equals("Me"))
                    {
                        MailBoxAskSendInfo info_ = new MailBoxAskSendInfo();
                        info_.userID = item.Key;
                        info_.bCheckbox = false;

                        CALVILIO_GameView.listSendLife.Add(info_);
                    }
                }
            }
        }
        else
        {
            CALVILIO_GameView.HS_ShowNoInternetAlert();
        }
    }

    /// MailBoxBtn  btn event
    public void HS_MailBoxBtn()
    {
        CALVILIO_GameView.pHero.playSound((int)eSoundID.SID_ClickingSound, 1.0f, false);
        gameViewObj.refreshFBListIfneeded();
        if (CALVILIO_GameView.pHero.isConnectedInternet())
        {
            if (CALVILIO_GameView.pFacebook.isFBLoginSucess())
            {
                if (CALVILIO_GameView.pFacebook.isFBLoginSucess() && !CALVILIO_GameView.bProcessDeleteAppReqCall)
                {
                    CALVILIO_GameView.dMailBoxisLoading = true;
                    CALVILIO_GameView.pFacebook.ProcessAppRequest(CALVILIO_GameView.ProcessAppRequestComplete);
                }
            }

            Hide8Buttons(true);
            CALVILIO_GameView.processAppReqDataHandling(true);
            CALVILIO_GameView.MailBoxCanvas.SetActive(true);
        }
        else
        {
            CALVILIO_GameView.HS_ShowNoInternetAlert();
        }
    }

    void EnableLuckyWheelNo()
    {
        if (CALVILIO_GameView.pHero.nLuckyWheel_SpinCount > 0)
        {
            luckyWheelCount.text = CALVILIO_GameView.pHero.nLuckyWheel_SpinCount.ToString();
            luckyWheelCount.enabled = true;
            canShowLuckyWheelCount = true;
        }
        else
        {
            luckyWheelCount.enabled = false;
        }
    }

    void IsThereAnyAlertToDisplay()
    {
        if (CALVILIO_GameView.pHero.nTutorial == 0 && CALVILIO_GameView.pHero.nMissionID == CALVILIO_GameView.pHero.nTutorialLevelCount - 1 && !CALVILIO_GameView.bDailyChallenge && !CALVILIO_GameView.bInappAlert && !CALVILIO_GameView.bGameUpdateAlert)
        {
            Debug.Log("called here  one tym");
            CALVILIO_GameView.pHero.nTutorial = 1;
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_Tutorial, CALVILIO_GameView.pHero.nTutorial);
            CALVILIO_GameView.fChaseLockAlert_StartTime = Time.time;
            CALVILIO_GameView.pHero.nChaseUnlockAlert = 0;
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_ChaseUnlockAlert, CALVILIO_GameView.pHero.nChaseUnlockAlert);
            CALVILIO_GameView.pHero.nChaseNewBadge = 0;
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_chaseNewBadge, CALVILIO_GameView.pHero.nChaseNewBadge);
            CALVILIO_Preference.getInstance()._SaveAll();
        }
        else if (CALVILIO_GameView.pHero.nMpUnlockAlert == 1 && CALVILIO_GameView.pMapObj.getUnlockedLevel() > 7 && !CALVILIO_GameView.bInappAlert && !CALVILIO_GameView.bGameUpdateAlert)
        {
            CALVILIO_GameView.pHero.nMpNewBadge = 0;
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_MultiPlayerNewbadge, CALVILIO_GameView.pHero.nMpNewBadge);
            CALVILIO_Preference.getInstance()._SaveAll();
            CALVILIO_GameView.pHero.bCanShowMpUnlockAlert = true;
        }
        else if (CALVILIO_GameView.pHero.nDcUnlockAlert == 1 && CALVILIO_GameView.pMapObj.getUnlockedLevel() > 10 && !CALVILIO_GameView.bInappAlert && !CALVILIO_GameView.bGameUpdateAlert && !CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_DailyChallengeDatas_New))
        {
            CALVILIO_GameView.pHero.nDcNewBadge = 0;
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_DailyChallengeNewbadge, CALVILIO_GameView.pHero.nDcNewBadge);
            CALVILIO_Preference.getInstance()._SaveAll();
            CALVILIO_GameView.pHero.bCanShowDcUnlockAlert = true;
        }
    }
}
