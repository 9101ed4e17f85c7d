/*
 * Drives the multiplayer leaderboard canvas in Unity. Awake caches child UI objects and loads
 * league, level and reward points from CALVILIO_Preference into the shared multiplayer data.
 * OnEnable resets the league bar segments, places the on-GUI hero model to suit the screen's
 * aspect ratio and starts the league bar animation. Update handles Escape and then advances
 * several frame-driven animations, each gated by a flag (mostly static) that other methods set:
 * league bar, level green bar, level and league name slides, reward coin flight and floating
 * player status texts. setMP_CanvasData is the main refresh, while setMP_PlayCanvasData and the
 * MP_OnJoined methods switch to the waiting-for-players view. Because most state is static, it is
 * shared by every instance and survives disable and enable.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Stores;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using Photon.Pun;


/// <summary>
/// Every child lookup in this class uses transform.Find with a fixed child name, so renaming or
/// moving a child in the hierarchy makes the matching lookup return null and the next member access
/// throws.
/// </summary>
public class MP_LeaderboardCanvasScript : MonoBehaviour {

    /// <summary>
    /// UI references that Awake assigns from the hierarchy, overwriting anything set in the
    /// Inspector.
    /// </summary>
    public Text txtCharBtn;
    public Text txtBoostBtn;
    public TextMeshProUGUI txtLifeCount;
    public TextMeshProUGUI txtKeyCount;
    public TextMeshProUGUI txtCoinCount;
    public GameObject objCharBtn;
    public GameObject objBoostBtn;

    public static float fTextAnim;
    public static float fTextAnimGap;
    public static float fTextTotAnim;

    /// <summary>
    /// Elapsed seconds for drawLevFullProgress; reset to 0 when that animation ends.
    /// </summary>
    public static float fLevProgress ;
    /// <summary>
    /// Target fill of the green level bar: current points divided by total points plus 0.01, or 1
    /// after a level change; Awake starts it at 0.01.
    /// </summary>
    public static float fGreenProgress;
    /// <summary>
    /// Elapsed seconds for drawLevProgress; reset to 0 when that animation finishes.
    /// </summary>
    public static float fGreenProgressTime;

    public static bool bZoomAnim;
    public static bool bDisappear;

    /// <summary>
    /// Cleared each time setPlayerCanvasData spawns a status text.
    /// </summary>
    public static bool bCreatePlayerStatus;
    /// <summary>
    /// While true, Update calls drawLevFullProgress each frame; set through
    /// setLevelFullProgressAnim.
    /// </summary>
    public static bool bLevCountAnim;
    /// <summary>
    /// Parent object for the spawned status texts; Start captures its anchored position, which
    /// draw_MP_PlayerStatus uses as the base position of every text.
    /// </summary>
    public static GameObject playerStatus;
    public static Vector3 playerStatusPosition;
    public static RectTransform playerStatusAnc;
    /// <summary>
    /// childAnimData and GO_ChildObj run in parallel: entry i of the list animates the object in
    /// slot i of the array, and Start sizes the array at 25, which caps how many status texts can
    /// exist.
    /// </summary>
    public static List<ChildCanvasData> childAnimData = new List<ChildCanvasData>();
    public static GameObject[] GO_ChildObj = null;

    /// <summary>
    /// Hand hint over the play button; it is shown only when the stored preference value
    /// nplayBtnHandTap equals 1.
    /// </summary>
    public GameObject handTapAnimPlaybtn;
    public int nplayBtnHandTap;
    public bool bCanShowHandOnPlay;
    //Level
    public static float fRotationAngle;
    /// <summary>
    /// Assigned 1.5 in Awake; nothing else in this class reads it.
    /// </summary>
    public static float fRotationTotTime;
    /// <summary>
    /// Current fill value of the green level bar during drawLevProgress.
    /// </summary>
    public static float fLevelGreenProgress;
    /// <summary>
    /// Not assigned or read anywhere in this class.
    /// </summary>
    public static float fLevPointsTime;
    /// <summary>
    /// Holds an int despite its f prefix: the point count shown while drawLevProgress counts up.
    /// </summary>
    public static int fLevelPointCount;

    public static bool bLevelPointAnim;
    /// <summary>
    /// While true, Update calls drawLevelNameAnim; drawLevProgress sets it when the level has
    /// changed.
    /// </summary>
    public bool bLevelUpTextAnim;
    public bool bLeagueUpTextAnim;

    /// <summary>
    /// Seconds elapsed in the current phase of the level text slide, the league text slide and the
    /// reward coin flight, respectively.
    /// </summary>
    public static float nLevelAnimTime = 0;
    public static float nLeagueAnimTime=0;
    public static float nLeagueRewardCoinAnimTime = 0;

    /// <summary>
    /// The level text slide runs in two phases: bTextAnimOld moves the old text away, then
    /// bTextAnimNew brings in the new text. The first flag is static and the second is per
    /// instance.
    /// </summary>
    public static bool bTextAnimNew=false;
    public bool bTextAnimOld;

    /// <summary>
    /// Same two-phase pair for the league name slide driven by drawLeagueNameAnim.
    /// </summary>
    public static bool bLeagueTextAnimNew=false;
    public bool bLeagueTextAnimOld;


    //League
    public static bool bLeagueProgress;
    /// <summary>
    /// Set only through setLeagueFullProgressAnim; drawLeagueFullProgress clears it when it
    /// finishes.
    /// </summary>
    public static bool bLeagueFullProgress;
    public static GameObject LeagueImage { get; private set; }
    /// <summary>
    /// Elapsed seconds for drawLeagueProgress; setLeagueProgress(true) resets it to 0.
    /// </summary>
    static float fLeagueProgress;
    static float fLeagueFullProgressTime;
    static float fLeagueNameTime;
    static float fLeagueTotalProgress;
    static float fLeagueFullProgress;
    /// <summary>
    /// Target fill of the league bar. Each league is worth 0.11 of the bar, and the current
    /// league's levels fill part of the next 0.11. For example, league 2 at level 3 of 5 gives
    /// 2*0.11 + 0.11*(3/5) = 0.286. When multiplayer is finished, it is set to 1.
    /// </summary>
    public static float nProgressfillSize_Stage { get; set; }
    public float[] fLeagueImageVal ={ 0.11f, 0.22f, 0.33f, 0.445f, 0.555f, 0.67f, 0.78f, 0.892f, 1 };
    static float fLeagueNameAnimProgress;
    static float fLeagueProgressTime;
    /// <summary>
    /// Duration that drawLeagueProgress and drawLeagueFullProgress actually use, set to 2 by
    /// setLeagueProgress. Note the lowercase l: fLeagueProgressTime with a capital L is a separate
    /// field that Awake and OnEnable assign.
    /// </summary>
    public static float fleagueProgressTime;
    /// <summary>
    /// Duration in seconds (1.5, set in Awake) of both level bar animations.
    /// </summary>
    public static float fLevelProgressTime;
    public static int nRewardPoints_pref;

    public static int nLevelNo_pref;
    public static int nLeagueNo_pref;
    /// <summary>
    /// Holds one fill-animation entry per LeagueName enum value and is rebuilt in OnEnable.
    /// drawLeagueProgress indexes entries 0 through 8, so the enum must have at least nine names.
    /// </summary>
    public static List<MP_LeagueNameAnim> mLeagueNameObj=new List<MP_LeagueNameAnim>();

    /// <summary>
    /// End value of the point counter in drawLevProgress. After a level change it is the previous
    /// level's total; otherwise it is the current points.
    /// </summary>
    public static int nAnimCurrentRewardPoint;

    public bool bCancelBtn;

    /// <summary>
    /// False after Awake; setMP_CanvasData sets it true at the end of its first run.
    /// </summary>
    public static bool bLeaderBoardInitAnim;
    /// <summary>
    /// While true, Update calls drawLevProgress; set through setLevelProgressAnim.
    /// </summary>
    public static bool bPrgoressGreen { get; set; }
    /// <summary>
    /// Makes the level-up sound and the green bar animation play only on the first setMP_CanvasData
    /// that sees a level change after Start. Later calls only set the fill and texts.
    /// </summary>
    public bool bLevelUpOnceAnim;
    /// <summary>
    /// Anchored position of the CurrentLeague text, captured in Start. The level slide keeps its y
    /// value and the league slide keeps its x value.
    /// </summary>
    public static Vector3 LevelTextPos;

    /// <summary>
    /// Static, so every instance refers to the alert found by the most recent Awake.
    /// </summary>
    private static GameObject pNotEnoughAlert;

    /// <summary>
    /// Set to 1000 in Awake and readable by other code through the public getter.
    /// </summary>
    public static float waitTime { get; private set; }
    /// <summary>
    /// Hero model position and scale captured in Awake, so OnDisable can undo the move and rescale
    /// that OnEnable applies.
    /// </summary>
    private Vector3 ObjPos;
    private Vector3 ObjScale;

    //=============================================================================
    // Method   : Start()
    //=============================================================================
    void Start () {
        // Update ignores Escape while bGameStartTimer is true, so the flag is cleared whenever
        // this canvas starts, enables or disables.
        CALVILIO_MultiplayerManager.bGameStartTimer = false;
        bLevelUpOnceAnim = false;
        // playerStatus and the fields below are set here in Start. Unity runs Start after the
        // first OnEnable, so setPlayerCanvasData and draw_MP_PlayerStatus depend on Start having
        // run.
        playerStatus = transform.Find("PlayerStatus").gameObject;
        playerStatusPosition = playerStatus.transform.localPosition;
        playerStatusAnc = playerStatus.GetComponent<RectTransform>();
        // Overwrites the localPosition read two lines above; the anchored position is the value
        // actually used.
        playerStatusPosition = (Vector3)playerStatusAnc.anchoredPosition;
        // Allocated here, so setPlayerCanvasData, which reads GO_ChildObj.Length, must not run
        // before Start.
        GO_ChildObj = new GameObject[25];
        // Captured before any slide animation moves the text, so it records the resting position.
        LevelTextPos = (Vector3)transform.Find("Text").transform.Find("CurrentLeague").transform.GetComponent<RectTransform>().anchoredPosition;
    }

    //=============================================================================
    // Method   : Awake()
    //=============================================================================
    void Awake(){
        // Awake runs before OnEnable, which already uses pNotEnoughAlert, the button texts and
        // handTapAnimPlaybtn, so these lookups must stay in Awake.
        pNotEnoughAlert = transform.Find("NotEnoughAlert").gameObject;
        objCharBtn = transform.Find("Character_Btn").gameObject;
        objBoostBtn = transform.Find("Boost_Btn").gameObject;
        txtCharBtn = objCharBtn.transform.Find("Text").GetComponent<Text>();
        txtBoostBtn = objBoostBtn.transform.Find("Text").GetComponent<Text>();
        txtLifeCount = transform.Find("TopBar").transform.Find("Image_life").transform.Find("count").GetComponent<TextMeshProUGUI>();
        txtKeyCount = transform.Find("TopBar").transform.Find("Image_key").transform.Find("count").GetComponent<TextMeshProUGUI>();
        txtCoinCount = transform.Find("TopBar").transform.Find("Image_coin").transform.Find("count").GetComponent<TextMeshProUGUI>();

        // Only runs when the hero model array exists; the model shown is selected by
        // pHero.nHeroIndex.
        if (CALVILIO_GameView.pOnGui_3dObj_Hero!=null) { 
        ObjPos = CALVILIO_GameView.pOnGui_3dObj_Hero[CALVILIO_GameView.pHero.nHeroIndex].transform.position;
        ObjScale = CALVILIO_GameView.pOnGui_3dObj_Hero[CALVILIO_GameView.pHero.nHeroIndex].transform.localScale;
        }
        //Text Anim
        fTextAnim = 0;
        fTextAnimGap = 2.0f;
        fTextTotAnim = 1.0f;
        bZoomAnim = false;
        bDisappear = false;

        //LevelLine
        fLevProgress=0;
        fRotationAngle = 0;

        fGreenProgress = 0.01f;
        fGreenProgressTime = 0;

        fRotationTotTime = 1.5f;
        waitTime = 1000;
       

        //League
        fLeagueProgress = 0;
        fLeagueProgressTime = 2.0f;
        fLevelProgressTime = 1.5f;
        bCancelBtn = false;
        bLeaderBoardInitAnim = false;

        // Each _Get passes the current in-memory value as the default, so a key that is missing
        // from preferences leaves that value unchanged.
        CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague = CALVILIO_Preference.getInstance()._Get(CALVILIO_Constants.playerPref_MP_LeagueNum, CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague);
        CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLevel = CALVILIO_Preference.getInstance()._Get(CALVILIO_Constants.playerPref_MP_LevelNum, CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLevel);
        CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrRewardPoints = CALVILIO_Preference.getInstance()._Get(CALVILIO_Constants.playerPref_MP_Points, CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrRewardPoints);

        // nPrevLevel is captured once here. setMP_CanvasData later re-reads the stored level and
        // compares it with this value to detect a level-up.
        CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nPrevLevel = CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLevel;
        // The previous league comes from its own preference key, so league-up detection survives a
        // restart; setMP_CanvasData writes it back.
        CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nPrevLeague = CALVILIO_Preference.getInstance()._Get(CALVILIO_Constants.playerPref_MP_Prev_LeagueNum, CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nPrevLeague);

        // Computes the league bar target from the values just loaded, before OnEnable starts the
        // bar animation. The call goes through the manager's pMP_LeaderboardScript reference.
        CALVILIO_GameView.pMultiplayerManager.pMP_LeaderboardScript.MP_SetLeagueCanvasData();
       
     
        CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nMPAttempts = CALVILIO_Preference.getInstance()._Get(CALVILIO_Constants.playerPref_MPAttempts, CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nMPAttempts);
        handTapAnimPlaybtn = transform.Find("HandTapAnimationPlayBtn").gameObject;
        // On the first run the key does not exist, so the hint defaults to 1 (shown) and is saved
        // so later reads find it.
        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_MultiPlayerPlayBtnHandTapAnim))
        {
            nplayBtnHandTap = CALVILIO_Preference.getInstance()._Get(CALVILIO_Constants.playerPref_MultiPlayerPlayBtnHandTapAnim, 1);
        }
        else
        {
            nplayBtnHandTap = 1;
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_MultiPlayerPlayBtnHandTapAnim, nplayBtnHandTap);
        }
    }

    /// <summary>
    /// Puts the hero model back where Awake found it and hides it, undoing OnEnable's placement.
    /// </summary>
    private void OnDisable()
    {
        CALVILIO_MultiplayerManager.bGameStartTimer = false;
        if (CALVILIO_GameView.pOnGui_3dObj_Hero != null) { 
            CALVILIO_GameView.pOnGui_3dObj_Hero[CALVILIO_GameView.pHero.nHeroIndex].transform.localScale = ObjScale;
            CALVILIO_GameView.pOnGui_3dObj_Hero[CALVILIO_GameView.pHero.nHeroIndex].transform.position = ObjPos;
            CALVILIO_GameView.pOnGui_3dObj_Hero[CALVILIO_GameView.pHero.nHeroIndex].SetActive(false);
        }
    }
    void OnEnable()
    {
        CALVILIO_MultiplayerManager.bGameStartTimer = false;
       
        // The stored value 1 enables the hint; any other value hides it.
        if (nplayBtnHandTap == 1)
        {
            bCanShowHandOnPlay = true;
        }
        else
        {
            bCanShowHandOnPlay = false;
        }
        if (bCanShowHandOnPlay == true)
        {
            handTapAnimPlaybtn.SetActive(true);
        }
        else
        {

            handTapAnimPlaybtn.SetActive(false);
        }
        // Closes alerts left open when the canvas was last hidden.
        if (pNotEnoughAlert.activeInHierarchy)
        {
            pNotEnoughAlert.SetActive(false);
        }
        if (CALVILIO_GameView.NoInternetConnectionAlert.activeInHierarchy)
            CALVILIO_GameView.MP_CloseNoInternetAlert();

        
        // Assigns the capital-L field; the duration drawLeagueProgress actually uses is set by the
        // setLeagueProgress call at the end of this method.
        fLeagueProgressTime = 2.0f;

        // Rebuilds one animation entry per league and resets each bar segment to empty with a grey
        // label. MP_LeagueNameAnim then refills the segments of completed leagues.
        mLeagueNameObj.Clear();
        for (int i = 0; i < Enum.GetNames(typeof(LeagueName)).Length; i++)
        {
            MP_LeagueNameAnim nLeagueNameAnim = new MP_LeagueNameAnim();
            nLeagueNameAnim.fTime = 0;
            nLeagueNameAnim.fTotTime = 1;
            nLeagueNameAnim.fIncVal = 0;
            nLeagueNameAnim.bAnim = false;
            mLeagueNameObj.Add(nLeagueNameAnim);          

            // Segment objects are named League1, League2 and so on, one-based, while the list is
            // zero-based.
            transform.Find("Image_league").transform.Find("Image_Leaguebar").transform.Find("League"+(i+1)).transform.Find("img").GetComponent<Image>().fillAmount = 0;
            transform.Find("Image_league").transform.Find("Image_Leaguebar").transform.Find("League"+ (i+1)).transform.Find("Text_Level").GetComponent<TextMeshProUGUI>().color = Color.grey;
        }

        txtCharBtn.text = CALVILIO_Constants.Avatars;
        txtBoostBtn.text = CALVILIO_Constants.FreeLableName;

        transform.Find("Text_Time_Val").gameObject.SetActive(false);


        objCharBtn.GetComponent<Animation>().Play();
        objBoostBtn.GetComponent<Animation>().Play();

        transform.Find("AttemptCount").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nMPAttempts.ToString();

        transform.Find("StartUpTintBG").gameObject.SetActive(false);

        // Entry cost: below nMaxLeagueNumber the current league's cost from arr_LeagueCoin is
        // used; otherwise the last entry is used so the index stays in range. ReplaceWord receives
        // HundredToPlay, the token "99" and that cost.
        if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague < CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nMaxLeagueNumber)
            transform.Find("Pay_Coin").transform.Find("Count").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.HundredToPlay, "99", CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.arr_LeagueCoin[CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague].ToString());
        else
            transform.Find("Pay_Coin").transform.Find("Count").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.HundredToPlay, "99", CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.arr_LeagueCoin[(CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.arr_LeagueCoin.Length - 1)].ToString());
       
        if(CALVILIO_GameView.pOnGUI_3dObj_Camera != null)
        { 
            // Converts a screen point at 29% of the width and 61% of the height to world space
            // through the GUI camera; the hero model is placed relative to it.
            var screenPos = CALVILIO_GameView.pOnGUI_3dObj_Camera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width * 0.29f, Screen.height * 0.61f, 0));
            var size = 0.55f;
           var screenPos2 =new Vector3(screenPos.x, screenPos.y + 0.035f, -69.97f);
         
            // Width divided by height selects the model size. For example, 1080x1920 gives 0.5625,
            // which is at most 0.66, so the size is 0.45 and the model sits 0.035 above the point.
            // Ratios up to 0.75 use 0.5. Wider screens use 0.35 and place the model 0.035 below
            // the point.
            float factor = (float)Screen.width / (float)Screen.height;

            if (factor <= 0.66f)
            {

                size = 0.45f;

                screenPos2 = new Vector3(screenPos.x, screenPos.y + 0.035f, -69.97f);
            }
            else if (factor <= 0.75f)
            {
                size = 0.5f;

                screenPos2 = new Vector3(screenPos.x, screenPos.y + 0.035f, -69.97f);
            }
            else {
                
                size = 0.35f;

                screenPos2 = new Vector3(screenPos.x, screenPos.y - 0.035f, -69.97f);
            }

            CALVILIO_GameView.pOnGUI_3dObj_Camera.SetActive(true);
            // Resets the Animator's Isgameover flag and playback speed, then rotates the model 180
            // degrees about Y before showing it.
            CALVILIO_GameView.pOnGui_3dObj_Hero[CALVILIO_GameView.pHero.nHeroIndex].GetComponent<Animator>().SetBool("Isgameover", false);
            CALVILIO_GameView.pOnGui_3dObj_Hero[CALVILIO_GameView.pHero.nHeroIndex].GetComponent<Animator>().speed = 1;
            CALVILIO_GameView.pOnGui_3dObj_Hero[CALVILIO_GameView.pHero.nHeroIndex].transform.localScale = new Vector3(size, size, size);
          CALVILIO_GameView.pOnGui_3dObj_Hero[CALVILIO_GameView.pHero.nHeroIndex].transform.rotation = Quaternion.Euler(0, 180, 0);
        CALVILIO_GameView.pOnGui_3dObj_Hero[CALVILIO_GameView.pHero.nHeroIndex].transform.position = screenPos2;
            CALVILIO_GameView.pOnGui_3dObj_Hero[CALVILIO_GameView.pHero.nHeroIndex].SetActive(true);

        }

        // Top bar counters are refreshed here and again at the end of setMP_CanvasData.
        txtLifeCount.text = string.Empty + CALVILIO_GameView.pHero.pCalviLio_LifeCalc.getCurrentLifeCount();
        txtKeyCount.text = string.Empty + CALVILIO_Constants.nTotKeysCount;
        txtCoinCount.text = string.Empty + CALVILIO_Constants.nTotNoOfCoins;

        // Restarts the league bar from empty: fLeagueProgress goes to 0 and the duration to 2
        // seconds.
        setLeagueProgress(true);
    }

    //=============================================================================
    // Method   : Update()
    //=============================================================================
    void Update()
    {
        // Escape is handled only while the leaderboard canvas is active. It does nothing while the
        // alert animation plays or the game start timer runs. Otherwise it closes the topmost
        // layer in this order: connection lost, not-enough-coins alert, no-internet alert, and
        // finally the multiplayer back action.
        if (Input.GetKeyUp(KeyCode.Escape) == true && CALVILIO_GameView.pMultiplayerManager.MP_Leaderboard_canvas.activeInHierarchy)
        {
            if(CALVILIO_GameView.pMultiplayerManager.pMP_LeaderboardScript.isAnimPlaying() == true)
            {
                return;
            }
            if(CALVILIO_MultiplayerManager.bGameStartTimer)
            {
                return;
            }
            if(CALVILIO_GameView.pMultiplayerManager.MP_ConnectionLost_canvas.activeInHierarchy)
            {
                CALVILIO_GameView.pMultiplayerManager.MP_ConnectionLost_canvas.GetComponent<MP_ConnectioLost>().Quit();
            }
            else if (pNotEnoughAlert.gameObject.activeInHierarchy)
            {
                setNotEnough_Later();
            }
            else if (CALVILIO_GameView.NoInternetConnectionAlert.activeInHierarchy)
            {
                CALVILIO_GameView.MP_CloseNoInternetAlert();
            }
            else
            {  
                CALVILIO_GameView.MultiplayerBackButtonEvent();    
            }
        }

        // Each animation below advances once per frame while its flag is set and clears its own
        // flag when done.
        if(bLevelUpTextAnim==true)
        {
            drawLevelNameAnim();
        }
        if(bLeagueUpTextAnim==true)
        {
            drawLeagueNameAnim();
        }
        // The coin flight waits until the StageCoins object's own Animation has stopped playing,
        // then runs each frame while bLeagueUP is true.
        if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bLeagueUP && transform.Find("StageCoins").GetComponent<Animation>().isPlaying == false)
        {
            drawLeagueRewardCoinAnim();
        }

        // Called unconditionally; its loop does nothing when childAnimData is empty.
        draw_MP_PlayerStatus();

        if (bLevCountAnim)
        {
            drawLevFullProgress();
        }

        if (bPrgoressGreen)
        {
            drawLevProgress();
        }

        if(bLeagueProgress)
        {
            drawLeagueProgress();
        }

        // Advances the fill of any league segments that drawLeagueProgress has flagged.
        MP_LeagueNameAnim();

        // bCanShowHandOnPlay is public, so a change made elsewhere takes effect on the next frame.
        if(bCanShowHandOnPlay)
        {
            handTapAnimPlaybtn.SetActive(true);
        }
        else
        {
            handTapAnimPlaybtn.SetActive(false);
        }
    }
    //=============================================================================
    // Method   : MP_HomeBtnEvent
    //=============================================================================
    public void MP_HomeBtnEvent()
    {
        // Hooked to the home button; performs the same back action as Escape without Escape's
        // guards.
        CALVILIO_GameView.MultiplayerBackButtonEvent();
    }
    //=============================================================================
    // Method   : setLevelFullProgressAnim
    //=============================================================================
    public static void setLevelFullProgressAnim(bool bAnim)
    {
        bLevCountAnim = bAnim;
    }
    public static void setLevelProgressAnim(bool bAnim)
    {
        bPrgoressGreen = bAnim;
    }
    public static void setLeagueFullProgressAnim(bool bAnim)
    {
        bLeagueFullProgress = bAnim;
    }
    /// <summary>
    /// Starting the animation also resets its clock and duration; stopping it leaves both as they
    /// are.
    /// </summary>
    public static void setLeagueProgress(bool bAnim)
    {
        bLeagueProgress = bAnim;
        if(bAnim)
        {
            fLeagueProgress = 0;
            fleagueProgressTime = 2;
        }
    }
    /// <summary>
    /// Fills the league bar linearly from 0 to 1 over fleagueProgressTime. When finished it clears
    /// its own flag and starts drawLeagueProgress, which then eases the bar to the real target.
    /// </summary>
    public void drawLeagueFullProgress()
    {
        fLeagueFullProgressTime += Time.deltaTime;
        fLeagueFullProgress = CALVILIO_EaseFunction.Linear_ease(fLeagueFullProgressTime, 0, 1, fleagueProgressTime);

        transform.Find("Image_league").transform.Find("Image_Leaguebar").GetComponent<Image>().fillAmount = fLeagueFullProgress;

        if (fLeagueFullProgressTime > fleagueProgressTime)
        {
            fLeagueFullProgressTime = 0;
            fLeagueFullProgress = 0;
            setLeagueFullProgressAnim(false);
            setLeagueProgress(true);
        }
    }

    /// <summary>
    /// Eases the league bar from 0 to nProgressfillSize_Stage over fleagueProgressTime with
    /// Cubic_easeInOut. As the fill passes each 0.11 step, it flags that segment for
    /// MP_LeagueNameAnim. For example, a target of 0.286 flags entries 0 and 1 but not entry 2.
    /// </summary>
    public void drawLeagueProgress()
    {
        fLeagueProgress += Time.deltaTime;

        fLeagueTotalProgress = CALVILIO_EaseFunction.Cubic_easeInOut(fLeagueProgress, 0, nProgressfillSize_Stage, fleagueProgressTime);

        transform.Find("Image_league").transform.Find("Image_Leaguebar").GetComponent<Image>().fillAmount = fLeagueTotalProgress;

        // Each flag is raised only once per run; MP_LeagueNameAnim clears it again after that
        // segment finishes.
        if (fLeagueTotalProgress >= 0.11f && mLeagueNameObj[0].bAnim == false)
        {
            mLeagueNameObj[0].bAnim = true;
        }
        if (fLeagueTotalProgress >= 0.22f && mLeagueNameObj[1].bAnim == false)
        {
            mLeagueNameObj[1].bAnim = true;
        }
        if (fLeagueTotalProgress >= 0.33f && mLeagueNameObj[2].bAnim == false)
        {
            mLeagueNameObj[2].bAnim = true;
        }        
        if (fLeagueTotalProgress >= 0.44f && mLeagueNameObj[3].bAnim == false)
        {
            mLeagueNameObj[3].bAnim = true;
        }        
        if (fLeagueTotalProgress >= 0.55f && mLeagueNameObj[4].bAnim == false)
        {
            mLeagueNameObj[4].bAnim = true;
        }        
        if (fLeagueTotalProgress >= 0.66f && mLeagueNameObj[5].bAnim == false)
        {
            mLeagueNameObj[5].bAnim = true;
        }        
        if (fLeagueTotalProgress >= 0.77f && mLeagueNameObj[6].bAnim == false)
        {
            mLeagueNameObj[6].bAnim = true;
        }        
        if (fLeagueTotalProgress >= 0.88f && mLeagueNameObj[7].bAnim == false)
        {
            mLeagueNameObj[7].bAnim = true;
        }        
        if (fLeagueTotalProgress >= 0.99f && mLeagueNameObj[8].bAnim == false)
        {
            mLeagueNameObj[8].bAnim = true;
        }
        // On finishing, the fill is set exactly to the target, so the bar rests on
        // nProgressfillSize_Stage whatever the last eased frame produced.
        if (fLeagueProgress > fleagueProgressTime)
        {

            transform.Find("Image_league").transform.Find("Image_Leaguebar").GetComponent<Image>().fillAmount =nProgressfillSize_Stage;

            fLeagueProgress = 0;
            fleagueProgressTime = 2;
            setLeagueProgress(false);
        }
    }
    /// <summary>
    /// Fills the green bar linearly from 0 to 1 over fLevelProgressTime; fRotationAngle holds the
    /// fill value. It resets when done and leaves the bar at its last frame's fill.
    /// </summary>
    public void drawLevFullProgress()
    {
        fLevProgress += Time.deltaTime;
        fRotationAngle = CALVILIO_EaseFunction.Linear_ease(fLevProgress, 0, 1, fLevelProgressTime);
        
        transform.Find("Image_level").transform.Find("Image_Green").GetComponent<Image>().fillAmount = fRotationAngle;


        if (fLevProgress > fLevelProgressTime)
        {
            bLevCountAnim = false;
            fLevProgress = 0;
            fRotationAngle = 0;

        }
    }
    /// <summary>
    /// Animates the green bar and the point counter together. The fill uses Linear_ease from a 0.01
    /// start with fGreenProgress over fLevelProgressTime (1.5 s). The counter's tween is given 2.0
    /// s, but the block ends at 1.5 s, so the final numbers are written by the end block rather
    /// than by the tween.
    /// </summary>
    public void drawLevProgress()
    {
        fGreenProgressTime += Time.deltaTime;

        fLevelGreenProgress = CALVILIO_EaseFunction.Linear_ease( fGreenProgressTime,(0.01f),fGreenProgress, fLevelProgressTime);

        fLevelPointCount = (int)CALVILIO_EaseFunction.Linear_ease(fGreenProgressTime, 0, nAnimCurrentRewardPoint, 2.0f);

        transform.Find("Image_level").transform.Find("Image_Green").GetComponent<Image>().fillAmount = fLevelGreenProgress;
        transform.Find("Image_level").transform.Find("Text_currPoints").GetComponent<TextMeshProUGUI>().text = fLevelPointCount.ToString();

        if(fGreenProgressTime >= fLevelProgressTime)
        {
            // Shows the exact final fill and point texts, replacing the last interpolated frame.
            transform.Find("Image_level").transform.Find("Image_Green").GetComponent<Image>().fillAmount = fGreenProgress;
            transform.Find("Image_level").transform.Find("Text_currPoints").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrRewardPoints.ToString();
            transform.Find("Image_level").transform.Find("Text_TotPoints").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nTotalRewardPoints.ToString();
            fLevelGreenProgress = 0;

            fGreenProgressTime = 0;
            bPrgoressGreen = false;

            // Recomputes the target from the current points. For example, 30 of 120 points gives
            // 0.25 + 0.01 = 0.26; the extra 0.01 keeps a sliver visible at zero points.
            fGreenProgress = ((float)CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrRewardPoints / (float)CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nTotalRewardPoints) + 0.01f;
            transform.Find("Image_level").transform.Find("Image_Green").GetComponent<Image>().fillAmount = fGreenProgress;

            // After a level change the green bar is followed by the level name slide, starting
            // with its outgoing phase.
            if(CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLevel != CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nPrevLevel)
            {
                bLevelUpTextAnim = true;
                bTextAnimOld = true;
            }
        }
    }
    //=============================================================================
    // Method   : setPlayerCanvasData
    //=============================================================================
    public void setPlayerCanvasData(string status)
    {
        if (childAnimData.Count < GO_ChildObj.Length)
        {
            bCreatePlayerStatus = false;
            GO_ChildObj[(childAnimData.Count)] = Instantiate(Resources.Load("MP_CanvasPrefabs/Text_playerStatus", typeof(GameObject))) as GameObject;
            GO_ChildObj[(childAnimData.Count)].name = "childcanvas" + childAnimData.Count;
            GO_ChildObj[(childAnimData.Count)].transform.parent = playerStatus.transform;
            GO_ChildObj[(childAnimData.Count)].transform.position = playerStatus.transform.position;
            GO_ChildObj[(childAnimData.Count)].GetComponent<Text>().text = status;
            GO_ChildObj[(childAnimData.Count)].transform.localScale = new Vector3(0, 0, 0);
            ChildCanvasData data = new ChildCanvasData();
            data.fAnimStartTime = 0;
            data.fAnimTime = 1.0f;
            data.vCurrPos = playerStatusPosition;
            data.bChildAnim = true;
            data.bExtraAnim = false;
            data.vSrc = playerStatusPosition;
            data.vDst = new Vector3(0, 0, 0);
            data.vCenter = new Vector3(0, 0, 0);
            childAnimData.Add(data);
        }

        // The count comes from PhotonNetwork.PlayerList and is refreshed on every call, even when
        // no text is spawned.
        transform.Find("Image_TotPlayers").transform.Find("Text_curr_players").GetComponent<TextMeshProUGUI>().text = string.Empty+ (PhotonNetwork.PlayerList.Length);
    }
    //=============================================================================
    // Method   : setMP_CanvasData
    //=============================================================================
    public void setMP_CanvasData()
    {
        
        // Main refresh of the idle leaderboard. It reloads stored progress, detects a league-up,
        // computes point totals and bar targets, and picks which texts to show.
        CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nPrevLeague = CALVILIO_Preference.getInstance()._Get(CALVILIO_Constants.playerPref_MP_Prev_LeagueNum, CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nPrevLeague);


        // Both branches re-read the current league, level and points from preferences, so values
        // saved after a match appear here.
        if (bLeaderBoardInitAnim)
        {
            CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague = CALVILIO_Preference.getInstance()._Get(CALVILIO_Constants.playerPref_MP_LeagueNum, CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague);
            CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLevel = CALVILIO_Preference.getInstance()._Get(CALVILIO_Constants.playerPref_MP_LevelNum, CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLevel);
            CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrRewardPoints = CALVILIO_Preference.getInstance()._Get(CALVILIO_Constants.playerPref_MP_Points, CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrRewardPoints);
        }
        else
        {
            CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague = CALVILIO_Preference.getInstance()._Get(CALVILIO_Constants.playerPref_MP_LeagueNum, CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague);
            CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLevel = CALVILIO_Preference.getInstance()._Get(CALVILIO_Constants.playerPref_MP_LevelNum, CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLevel);
            CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrRewardPoints = CALVILIO_Preference.getInstance()._Get(CALVILIO_Constants.playerPref_MP_Points, CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrRewardPoints);
        }

        // A league-up is detected when the stored previous league differs from the current one and
        // is below nMaxLeagueNumber. The reward is twice the previous league's entry cost; for
        // example, a cost of 100 gives 200 coins. Setting bLeagueUP makes Update fly the coins via
        // drawLeagueRewardCoinAnim, which credits them.
        if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nPrevLeague != CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague && CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nPrevLeague < CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nMaxLeagueNumber)
        {
            transform.Find("StageCoins").gameObject.SetActive(true);
            transform.Find("StageUPText").gameObject.SetActive(true);
            transform.Find("StartUpTintBG").gameObject.SetActive(true);
            transform.Find("StageUPText").GetComponent<UnityEngine.UI.Text>().text = CALVILIO_Constants.StageUp;

            CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nReward_LeagueCompleted = (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.arr_LeagueCoin[CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nPrevLeague] * 2);
            transform.Find("StageCoins").GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
            // This anchor is the start point of the Bezier path in drawLeagueRewardCoinAnim; both
            // must stay equal for the flight to begin where the coins are shown.
            transform.Find("StageCoins").transform.GetComponent<RectTransform>().anchorMin = new Vector2(0.4804021f, 0.431f);
            transform.Find("StageCoins").transform.GetComponent<RectTransform>().anchorMax = new Vector2(0.4804021f, 0.431f);
            transform.Find("StageCoins").GetComponent<UnityEngine.UI.Text>().text = CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nReward_LeagueCompleted.ToString();
            nLeagueRewardCoinAnimTime = 0;
            CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bLeagueUP = true;
        }
        else
        {
            transform.Find("StageCoins").gameObject.SetActive(false);
            transform.Find("StageUPText").gameObject.SetActive(false);
            transform.Find("StartUpTintBG").gameObject.SetActive(false);
        }
        // Saving the current league as previous makes the league-up show only once; the next
        // refresh sees equal values and hides the stage coin UI.
        CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nPrevLeague = CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague;
        CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_MP_Prev_LeagueNum, CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nPrevLeague);


        bLeaderBoardInitAnim = true;



        // Restores the idle layout: play, avatar, boost and pay-coin shown, waiting-for-players
        // elements hidden.
        transform.Find("PLAY_Btn").gameObject.SetActive(true);

        objCharBtn.SetActive(true);
        objBoostBtn.SetActive(true);
        transform.Find("Image_TotPlayers").gameObject.SetActive(false);
        transform.Find("Text_Time").gameObject.SetActive(false);
        
        transform.Find("Loading_Img").gameObject.SetActive(false);
        transform.Find("Text_Time_Val").gameObject.SetActive(false);
        transform.Find("Pay_Coin").gameObject.SetActive(true);

        // Resets the status texts: array slots are nulled, the list is cleared and every child is
        // detached from playerStatus, so the next setPlayerCanvasData starts at slot 0.
        if (GO_ChildObj != null)
            Array.Clear(GO_ChildObj, 0, GO_ChildObj.Length);

        childAnimData.Clear();
        if (playerStatus != null)
        {
            playerStatus.transform.DetachChildren();
        }
        // A league index at or past the number of LeagueName names means every league is done, so
        // the bar target becomes full.
        if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague >= Enum.GetNames(typeof(LeagueName)).Length)
        {
            CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bFinishedMultiplayer = true;
            nProgressfillSize_Stage = 1;
        }
        if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bFinishedMultiplayer == false)
        {

            // Points needed for the current level are nLeagueInfoData column 1 plus the level
            // times column 2. For example, with 100 and 20 at level 3 that is 160. Column 0 is
            // used elsewhere as the league's level count.
            CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nTotalRewardPoints = CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nLeagueInfoData[CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague, 1] + (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLevel) * CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nLeagueInfoData[CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague, 2];

            // On a level change the previous level's total is computed with level minus 1 (100 +
            // 2*20 = 140 in the same example), the bar target is full, and the counter counts to
            // that old total.
            if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLevel != CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nPrevLevel)
            {
                CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nPrevRewardPoints = CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nLeagueInfoData[CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague, 1] + (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLevel - 1) * CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nLeagueInfoData[CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague, 2];
                fGreenProgress =1;
                // The first time, the level-up sound plays and the green bar starts, unless a
                // league-up is pending. In that case drawLeagueRewardCoinAnim starts the bar after
                // the coins land.
                if(bLevelUpOnceAnim==false)
                {
                    CALVILIO_GameView.pHero.playSound(3);
                    if (!CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bLeagueUP)
                    {
                        setLevelProgressAnim(true);
                    }
                }
                else
                {
                    // Later calls, for example after the canvas is re-enabled, skip the animation
                    // and show the new level's state directly.
                    transform.Find("Image_level").transform.Find("Image_Green").GetComponent<Image>().fillAmount = 0.01f;
                    transform.Find("Image_level").transform.Find("Text_currPoints").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrRewardPoints.ToString();
                    transform.Find("Image_level").transform.Find("Text_TotPoints").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nTotalRewardPoints.ToString();
                    transform.Find("Text").transform.Find("Text_level_No").GetComponent<TextMeshProUGUI>().text = CALVILIO_Constants.Level + " " + (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLevel + 1);
                  
                }
                nAnimCurrentRewardPoint = CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nPrevRewardPoints;
                bLevelUpOnceAnim = true;
            }
            else
            {
               
                // Same worked rule as drawLevProgress: 30 of 120 points gives a target fill of
                // 0.26.
                fGreenProgress = ((float)CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrRewardPoints / (float)CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nTotalRewardPoints) + 0.01f;
              
                transform.Find("Image_level").transform.Find("Text_TotPoints").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nTotalRewardPoints.ToString();

                // The level shown is one-based: stored level 0 shows Level 1 and stored level 4
                // shows Level 5.
                if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLevel == 0)
                {
                    transform.Find("Text").transform.Find("Text_level_No").GetComponent<TextMeshProUGUI>().text = CALVILIO_Constants.Level + " " + 1;
                }
                else
                {
                    transform.Find("Text").transform.Find("Text_level_No").GetComponent<TextMeshProUGUI>().text = CALVILIO_Constants.Level + " " + (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLevel + 1);
                }

               // While a league-up reward is pending, the green bar waits for the coin flight to
               // finish.
               if(!CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bLeagueUP)
                    setLevelProgressAnim(true);

                nAnimCurrentRewardPoint = CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrRewardPoints;
            }

            if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague < CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nMaxLeagueNumber)
            {
                transform.Find("Pay_Coin").transform.Find("Count").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.HundredToPlay, "99", CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.arr_LeagueCoin[CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague].ToString());
            }
            else
            {
                transform.Find("Pay_Coin").transform.Find("Count").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.HundredToPlay, "99", CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.arr_LeagueCoin[(CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.arr_LeagueCoin.Length - 1)].ToString());
            }
        }
          // Recomputes the league bar target from the league and level just reloaded.
          MP_SetLeagueCanvasData();

        // A negative target, which needs negative points, is shown as 0 points with the minimum
        // 0.01 fill.
        if (fGreenProgress < 0)
        {
            transform.Find("Image_level").transform.Find("Text_currPoints").GetComponent<TextMeshProUGUI>().text = string.Empty + 0;
            transform.Find("Image_level").transform.Find("Image_Green").GetComponent<Image>().fillAmount = 0.01f;
        }
        if (CALVILIO_GameView.nScreenMode == (int)ScreenMode.Multiplayer_Start)
        {
            transform.Find("Text_Time").GetComponent<Text>().text = CALVILIO_Constants.WaitingForPlayers;
        }
      
        // For leagues 1 through N-1, CurrentLeague shows the name at index nCurrLeague-1 and
        // Text_LeagueName shows the name at index nCurrLeague. League 0 shows the OnTrial text and
        // marks the first segment label yellow. A finished run keeps the last league name and
        // replaces the points display with gameWonThumps.
        if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague > 0 && CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague <= (Enum.GetNames(typeof(LeagueName)).Length - 1))
        {

            transform.Find("Text").transform.Find("CurrentLeague").GetComponent<UnityEngine.UI.Text>().text = CALVILIO_Constants.sLeagueName[CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague - 1];
            transform.Find("Text_LeagueName").GetComponent<TextMeshProUGUI>().text = CALVILIO_Constants.sLeagueName[CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague];
            // The level count from column 0 of nLeagueInfoData is wrapped in TextMeshPro rich text
            // tags, which make it white and bold.
            transform.Find("Text_League").GetComponent<TextMeshProUGUI>().text = CALVILIO_Constants.Complete + " <color=\"white\"><b> " + CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nLeagueInfoData[CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague, 0] + " </b></color> " + CALVILIO_Constants.LevelsFor;
        }
        else if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague == 0)
        {
            transform.Find("Text").transform.Find("CurrentLeague").GetComponent<UnityEngine.UI.Text>().text = CALVILIO_Constants.OnTrial;
            transform.Find("Text_LeagueName").GetComponent<TextMeshProUGUI>().text = CALVILIO_Constants.sLeagueName[CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague];
            transform.Find("Text_League").GetComponent<TextMeshProUGUI>().text = CALVILIO_Constants.Complete + " <color=\"white\"><b> " + CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nLeagueInfoData[CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague, 0] + " </b></color> " + CALVILIO_Constants.LevelsFor;
            transform.Find("Image_league").transform.Find("Image_Leaguebar").transform.Find("League" + 1).transform.Find("Text_Level").GetComponent<TextMeshProUGUI>().color = Color.yellow;
        }
        else if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bFinishedMultiplayer)
        {
            setLevelProgressAnim(false);

            transform.Find("Text").transform.Find("CurrentLeague").GetComponent<UnityEngine.UI.Text>().text = CALVILIO_Constants.sLeagueName[CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague-1];
            transform.Find("Text").transform.Find("Text_level_No").GetComponent<TextMeshProUGUI>().text = string.Empty;
            transform.Find("Text_LeagueName").GetComponent<TextMeshProUGUI>().text = string.Empty;
            transform.Find("Text_League").GetComponent<TextMeshProUGUI>().text = string.Empty;
            transform.Find("Image_level").transform.Find("Text_TotPoints").GetComponent<TextMeshProUGUI>().text = "-";
            transform.Find("Image_level").transform.Find("Text_currPoints").GetComponent<TextMeshProUGUI>().text = "-";
            transform.Find("Image_level").transform.Find("Image_Green").GetComponent<Image>().fillAmount = 0.01f;
            transform.Find("Image_level").transform.Find("centerline").gameObject.SetActive(false);
            transform.Find("Image_level").transform.Find("Text_TotPoints").gameObject.SetActive(false);
            transform.Find("Image_level").transform.Find("Text_currPoints").gameObject.SetActive(false);
            transform.Find("Image_level").transform.Find("gameWonThumps").gameObject.SetActive(true);
        }

        txtLifeCount.text = string.Empty + CALVILIO_GameView.pHero.pCalviLio_LifeCalc.getCurrentLifeCount();
        txtKeyCount.text = string.Empty + CALVILIO_Constants.nTotKeysCount;
        txtCoinCount.text = string.Empty + CALVILIO_Constants.nTotNoOfCoins;
    }
    //=============================================================================
    // Method   : setMP_PlayCanvasData()
    //=============================================================================
    public void setMP_PlayCanvasData(bool bAnim)
    {
        // true ^ bAnim equals !bAnim.
        transform.Find("PLAY_Btn").gameObject.SetActive(true ^ bAnim);

        transform.Find("Image_TotPlayers").gameObject.SetActive(bAnim);
        objCharBtn.SetActive(!bAnim);
        objBoostBtn.SetActive(!bAnim);
        transform.Find("Text_Time").gameObject.SetActive(bAnim);
        transform.Find("Loading_Img").gameObject.SetActive(bAnim);
        transform.Find("Text_Time_Val").gameObject.SetActive(!bAnim);
        transform.Find("Image_TotPlayers").transform.Find("Text_curr_players").GetComponent<TextMeshProUGUI>().text = string.Empty;
        transform.Find("Image_TotPlayers").transform.Find("justSlash").GetComponent<TextMeshProUGUI>().text = string.Empty;
        transform.Find("Image_TotPlayers").transform.Find("Text_tot_players").GetComponent<TextMeshProUGUI>().text = string.Empty;
        txtCoinCount.text = string.Empty + CALVILIO_Constants.nTotNoOfCoins;
        transform.Find("Text_Time").gameObject.SetActive(bAnim);
        transform.Find("Pay_Coin").gameObject.SetActive(!bAnim);
    }
    //=============================================================================
    // Method   : setMP_NotEnoughCoinAlert()
    //=============================================================================
    public void setMP_NotEnoughCoinAlert(int nCoin)
    {
        transform.Find("NotEnoughAlert").transform.Find("Heading").transform.GetComponent<Text>().text = CALVILIO_Constants.Need + "<color=\"yellow\"><b> " + nCoin + " </b></color> " + CALVILIO_Constants.Coins;
        transform.Find("NotEnoughAlert").transform.Find("Description").GetComponent<Text>().text = CALVILIO_Constants.GetMore + "?";

        transform.Find("NotEnoughAlert").transform.Find("LaterBtn").GetComponentInChildren<UnityEngine.UI.Text>().text = CALVILIO_Constants.Later;
        transform.Find("NotEnoughAlert").transform.Find("StoreBtn").GetComponentInChildren<UnityEngine.UI.Text>().text = CALVILIO_Constants.StoreLableName;
        transform.Find("NotEnoughAlert").gameObject.SetActive(true);
    }
    //=============================================================================
    // Method   : setNotEnough_Later()
    //=============================================================================
    public void setNotEnough_Later(bool sound=true)
    {
        if(sound)
        {
            CALVILIO_GameView.pHero.playSound(6);
        }
        pNotEnoughAlert.GetComponent<Animation>().Play("AlertDisappearToRight");

        // Invoke locates the method by its name string, so renaming CloseAlertAfterTime breaks
        // this call without a compile error.
        Invoke("CloseAlertAfterTime", 1);
    }
    public void CloseAlertAfterTime()
    {
        pNotEnoughAlert.SetActive(false);
    }
    public bool isAnimPlaying()
    {
        // Finds the alert by name rather than through the cached pNotEnoughAlert; both refer to
        // the NotEnoughAlert child.
        return transform.Find("NotEnoughAlert").gameObject.GetComponent<Animation>().isPlaying;
    }
    /// <summary>
    /// Moves the reward coins along getBezierCurve from the StageCoins start anchor to a fixed end
    /// anchor. Time advances at 0.8 per second, so the flight takes about 1.25 seconds. The
    /// anchored position is zeroed each frame so only the anchors move the object.
    /// </summary>
    public void drawLeagueRewardCoinAnim()
    {
            float nTextOldGoingPosX = 0;

            nLeagueRewardCoinAnimTime += (Time.deltaTime * 0.8f);

            Vector2 lastPoint = new Vector2(0.742598f, 0.983f);
            Vector2 tangentLastPoint = new Vector2(0.742598f, 0.983f);

            transform.Find("StageCoins").transform.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;

            transform.Find("StageCoins").transform.GetComponent<RectTransform>().anchorMin = CALVILIO_EaseFunction.getBezierCurve(new Vector2(0.4804021f, 0.431f), new Vector2(lastPoint.x, lastPoint.y), new Vector2(lastPoint.x, lastPoint.y), nLeagueRewardCoinAnimTime);
            transform.Find("StageCoins").transform.GetComponent<RectTransform>().anchorMax = CALVILIO_EaseFunction.getBezierCurve(new Vector2(0.4804021f, 0.431f), new Vector2(tangentLastPoint.x, tangentLastPoint.y), new Vector2(tangentLastPoint.x, tangentLastPoint.y), nLeagueRewardCoinAnimTime);


            // On arrival the stored coin total plus the reward is saved; for example, 500 stored
            // plus a 200 reward gives 700. Clearing bLeagueUP stops Update from calling this
            // method. The stage coin UI is reset to its start anchor and hidden, and the green
            // level bar starts unless multiplayer is finished.
            if (nLeagueRewardCoinAnimTime >= 1)
            {
                nLeagueRewardCoinAnimTime = 0;

                CALVILIO_Constants.nTotNoOfCoins = CALVILIO_Preference.getInstance()._Get(CALVILIO_Constants.playerPref_TotCoins, CALVILIO_Constants.nTotNoOfCoins) + CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nReward_LeagueCompleted;
                CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_TotCoins, CALVILIO_Constants.nTotNoOfCoins);

                CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bLeagueUP = false;


                transform.Find("StageCoins").gameObject.SetActive(false);
                transform.Find("StageCoins").GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
                transform.Find("StageCoins").transform.GetComponent<RectTransform>().anchorMin = new Vector2(0.4804021f, 0.431f);
                transform.Find("StageCoins").transform.GetComponent<RectTransform>().anchorMax = new Vector2(0.4804021f, 0.431f);
                transform.Find("StageUPText").gameObject.SetActive(false);
                transform.Find("StartUpTintBG").gameObject.SetActive(false);
                transform.Find("TopBar").transform.Find("Image_coin").transform.Find("count").GetComponent<TextMeshProUGUI>().text = CALVILIO_Constants.nTotNoOfCoins.ToString();

                if (!CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bFinishedMultiplayer)
                        setLevelProgressAnim(true);
            }
    }
    /// <summary>
    /// Queues two CALVILIO_BezierAnimation entries on pHero, a text and a coin image, that share
    /// the same start, mid and end points built from fixed coordinates scaled by ScaleX and ScaleY.
    /// It then credits the reward and clears bLeagueUP itself, so the flag-driven
    /// drawLeagueRewardCoinAnim does not run for that league-up.
    /// </summary>
    public void setStageUPcoinAnim ()
    {
        Vector3 _startpos = new Vector3(100.0f, 200);
        Vector3 position = new Vector3(251, 430);

        Debug.Log("src" + _startpos+"de"+ position);
        // For the start point, the y value is taken as ScaleY(480) minus the scaled y, and the end
        // point's y uses the same 480-minus form further down.
        Vector3 originalPos = new Vector3(CALVILIO_UIcommonFunc.ScaleX(_startpos.x),CALVILIO_UIcommonFunc.ScaleY(480) - CALVILIO_UIcommonFunc.ScaleY( _startpos.y), (_startpos.z));
        Vector3 center = new Vector3(originalPos.x, originalPos.y, 0);
        Vector3 pointer = new Vector3(CALVILIO_UIcommonFunc.ScaleX(position.x), CALVILIO_UIcommonFunc.ScaleY(position.y), 0);
        Vector3 mid = new Vector3(CALVILIO_UIcommonFunc.ScaleX(300), CALVILIO_UIcommonFunc.ScaleY(240), -10.0f);
        float nTextFontSizeStatic = 22;
        float nTextFontSizeAnim = 28;
        float nTextFontSizeZoom = 16;
        float nCoinSizeStatic = 22;
        float nCoinSizeAnim = 28;
        float nCoinSizeZoom = 16;
        float nCoinScale = CALVILIO_UIcommonFunc.ScaleX(18);

        Vector3 _position = position;
        _position.x = CALVILIO_UIcommonFunc.ScaleX(_position.x);
        _position.y = CALVILIO_UIcommonFunc.ScaleY(480.0f - _position.y);

        CALVILIO_GameView.pHero.pBezierAnimation.Add(new CALVILIO_BezierAnimation(
               center, mid, _position, 0.0f, 0.72f,
            nTextFontSizeStatic, nCoinSizeStatic, nTextFontSizeAnim, nCoinSizeAnim, nTextFontSizeZoom, nCoinSizeZoom,
             "\n 100", Color.white, nCoinScale));

        CALVILIO_GameView.pHero.pBezierAnimation.Add(new CALVILIO_BezierAnimation(
            center, mid, _position, 0.0f, 0.72f,
           nTextFontSizeStatic, nCoinSizeStatic, nTextFontSizeAnim, nCoinSizeAnim, nTextFontSizeZoom, nCoinSizeZoom,
           CALVILIO_GameView.pHero.Coin_Img, false));

        // Sets the element count to the queue length after both entries are added.
        CALVILIO_GameView.pHero.nBezierAnimUIelementCount = CALVILIO_GameView.pHero.pBezierAnimation.Count;

        CALVILIO_Constants.nTotNoOfCoins = CALVILIO_Preference.getInstance()._Get(CALVILIO_Constants.playerPref_TotCoins, CALVILIO_Constants.nTotNoOfCoins) + CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nReward_LeagueCompleted;
        CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_TotCoins, CALVILIO_Constants.nTotNoOfCoins);

        CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bLeagueUP = false;
    }
    /// <summary>
    /// Slides the level text horizontally in two 1-second phases. The old text moves with
    /// Back_easeInOut; then the text switches to the new level and moves with Back_easeOut. The
    /// vertical position stays at LevelTextPos.y. After the incoming phase ends, the league name
    /// slide starts if nCurrLeague differs from nPrevLeague at that moment.
    /// </summary>
    public void drawLevelNameAnim()
    {
        float nTextOldGoingPosX = 0;

        nLevelAnimTime += Time.deltaTime;

        if (bTextAnimOld)
        {
            nTextOldGoingPosX = CALVILIO_EaseFunction.Back_easeInOut(nLevelAnimTime, 0, 320f, 1.0f);
        }
        if (bTextAnimNew)
        {
            nTextOldGoingPosX = CALVILIO_EaseFunction.Back_easeOut(nLevelAnimTime, -120, 0, 1.0f);
        }

        transform.Find("Text").transform.Find("Text_level_No").transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(nTextOldGoingPosX, LevelTextPos.y);
        if(nLevelAnimTime >= 1)
        {
            // The incoming phase is checked before the outgoing one, so the phase that the
            // outgoing branch just enabled is not ended in the same frame.
            if(bTextAnimNew)
            {
                bTextAnimNew = false;
                bLevelUpTextAnim = false;

                if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague != CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nPrevLeague)
                {
                    bLeagueUpTextAnim = true;
                    bLeagueTextAnimOld = true;
                }
            }
            if(bTextAnimOld)
            {
                bTextAnimOld = false;
                bTextAnimNew = true;

                if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLevel == 0)
                {
                    transform.Find("Text").transform.Find("Text_level_No").GetComponent<TextMeshProUGUI>().text = CALVILIO_Constants.Level + " " + 1;
                }
                else
                {
                    transform.Find("Text").transform.Find("Text_level_No").GetComponent<TextMeshProUGUI>().text = CALVILIO_Constants.Level + " " + (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLevel + 1);
                }
            }
            // The timer restarts at every phase boundary, so each phase measures its own second.
            nLevelAnimTime = 0;
        }

    }
    /// <summary>
    /// Slides the league name vertically in two phases; the horizontal position stays at
    /// LevelTextPos.x. The outgoing curve is given 1.5 s but the phase ends at 1 s, so the text
    /// leaves partway through that curve. It then shows the league name at index nCurrLeague-1, or
    /// index 0 for league 0, and eases it back to its resting position.
    /// </summary>
    public void drawLeagueNameAnim()
    {
        float nTextOldGoingPosX = 0;

        nLeagueAnimTime += Time.deltaTime;

        if (bLeagueTextAnimOld)
        {
            nTextOldGoingPosX = CALVILIO_EaseFunction.Back_easeInOut(nLeagueAnimTime, 0, -400, 1.5f);
        }
        if (bLeagueTextAnimNew)
        {
            nTextOldGoingPosX = CALVILIO_EaseFunction.Back_easeOut(nLeagueAnimTime, 320.0f, 0, 1.0f);
        }

        transform.Find("Text").transform.Find("CurrentLeague").transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(LevelTextPos.x, nTextOldGoingPosX);
        if (nLeagueAnimTime >= 1)
        {
            // Same ordering as drawLevelNameAnim: ending the incoming phase first prevents the
            // newly enabled phase from ending on the same frame.
            if (bLeagueTextAnimNew)
            {
                bLeagueTextAnimNew = false;
                bLeagueUpTextAnim = false;
            }
            if (bLeagueTextAnimOld)
            {
                bLeagueTextAnimOld = false;
                bLeagueTextAnimNew = true;

                if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague == 0)
                {
                    transform.Find("Text").transform.Find("CurrentLeague").GetComponent<UnityEngine.UI.Text>().text = CALVILIO_Constants.sLeagueName[0];
                }
                else
                {
                    transform.Find("Text").transform.Find("CurrentLeague").GetComponent<UnityEngine.UI.Text>().text = CALVILIO_Constants.sLeagueName[CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague - 1];
                }
            }
            nLeagueAnimTime = 0;
        }
    }
    /// <summary>
    /// Shows the room as current/capacity; for example, 2 of 4 gives "2", "/", "4". Text_Time_Val
    /// is shown only when the room holds more than one player, and the loading image is hidden.
    /// </summary>
    public void MP_OnJoinedCanvasData(int nRoomLength, byte nRoomCurrentLength)
    {
        if (nRoomLength > 1)
        {
            transform.Find("Text_Time_Val").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("Text_Time_Val").gameObject.SetActive(false);
        }
        transform.Find("Loading_Img").gameObject.SetActive(false);
        transform.Find("Image_TotPlayers").gameObject.SetActive(true);

        transform.Find("Image_TotPlayers").transform.Find("Text_curr_players").GetComponent<TextMeshProUGUI>().text = string.Empty + nRoomCurrentLength;
        transform.Find("Image_TotPlayers").transform.Find("justSlash").GetComponent<TextMeshProUGUI>().text = "/";
        transform.Find("Image_TotPlayers").transform.Find("Text_tot_players").GetComponent<TextMeshProUGUI>().text = string.Empty + nRoomLength;
    }
    /// <summary>
    /// nAnim true hides Text_Time_Val and false shows it.
    /// </summary>
    public void MP_DisableWaitingForPlayers(bool nAnim)
    {
        transform.Find("Text_Time_Val").gameObject.SetActive(!nAnim);
    }
    /// <summary>
    /// Performs the same updates as MP_OnJoinedCanvasData.
    /// </summary>
    public void MP_OnJoinedCliendCanvasData(int nRoomLength, byte nRoomCurrentLength)
    {
        if (nRoomLength > 1)
        {
            transform.Find("Text_Time_Val").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("Text_Time_Val").gameObject.SetActive(false);
        }
        transform.Find("Loading_Img").gameObject.SetActive(false);
        transform.Find("Image_TotPlayers").gameObject.SetActive(true);

        transform.Find("Image_TotPlayers").transform.Find("Text_curr_players").GetComponent<TextMeshProUGUI>().text = string.Empty + nRoomCurrentLength;
        transform.Find("Image_TotPlayers").transform.Find("justSlash").GetComponent<TextMeshProUGUI>().text = "/";
        transform.Find("Image_TotPlayers").transform.Find("Text_tot_players").GetComponent<TextMeshProUGUI>().text = string.Empty + nRoomLength;
    }

    //=============================================================================
    // Method   : MP_SetLeagueCanvasData()
    //=============================================================================
    public void MP_SetLeagueCanvasData()
    {
        if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague < CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nMaxLeagueNumber)
        {
            nProgressfillSize_Stage = ((float)CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague * 0.11f) + (0.11f * ((float)CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLevel / CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nLeagueInfoData[CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague, 0]));
        }
    }
   

    /// <summary>
    /// Hides the waiting text once the room is full and shows it otherwise.
    /// </summary>
    public void MP_Set_CurrentPlayerCount(int nCurrentPlayersLength,int nRoomLength)
    {
        if (nCurrentPlayersLength == nRoomLength)
        {
            transform.Find("Text_Time").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("Text_Time").gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Animates only segments of completed leagues, those with an index below nCurrLeague. Each
    /// flagged segment fills with Cubic_easeInOut over fTotTime (1 s), then its label turns green.
    /// When the last completed segment finishes, the next league's label turns yellow.
    /// </summary>
    public void MP_LeagueNameAnim()
    {
        for(int nIndex=0;nIndex< CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague;nIndex++)
        {
            if(mLeagueNameObj[nIndex].bAnim==true)
            {
                if(mLeagueNameObj[nIndex].fTime<mLeagueNameObj[nIndex].fTotTime)
                {
                    mLeagueNameObj[nIndex].fTime += Time.deltaTime;
                    mLeagueNameObj[nIndex].fIncVal= CALVILIO_EaseFunction.Cubic_easeInOut(mLeagueNameObj[nIndex].fTime, 0, 1, mLeagueNameObj[nIndex].fTotTime);

                    transform.Find("Image_league").transform.Find("Image_Leaguebar").transform.Find("League" + (nIndex + 1)).transform.Find("img").GetComponent<Image>().fillAmount = mLeagueNameObj[nIndex].fIncVal;

                }
                else
                {
                    mLeagueNameObj[nIndex].bAnim = false;
                    mLeagueNameObj[nIndex].fTime = 0;

                    transform.Find("Image_league").transform.Find("Image_Leaguebar").transform.Find("League" + (nIndex + 1)).transform.Find("Text_Level").GetComponent<TextMeshProUGUI>().color = Color.green;

                    // With nine leagues and nCurrLeague 3, index 2 finishing marks League4 yellow
                    // because 4 < 9. With nCurrLeague 8, index 7 fails that test (9 is not below
                    // 9), and the else branch matches 9-2 = 7 and 8 = 9-1, so League9 turns
                    // yellow.
                    if (nIndex == CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague - 1 && (nIndex+2) < Enum.GetNames(typeof(LeagueName)).Length)
                    {
                        transform.Find("Image_league").transform.Find("Image_Leaguebar").transform.Find("League" + (nIndex  + 2)).transform.Find("Text_Level").GetComponent<TextMeshProUGUI>().color = Color.yellow;
                    }
                    else if((Enum.GetNames(typeof(LeagueName)).Length-2)==nIndex && CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague== Enum.GetNames(typeof(LeagueName)).Length-1)
                    {
                        transform.Find("Image_league").transform.Find("Image_Leaguebar").transform.Find("League" + (nIndex + 2)).transform.Find("Text_Level").GetComponent<TextMeshProUGUI>().color = Color.yellow;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Runs each status text through two 1-second phases. First it grows: x and y scale 0.75*t, so
    /// 0.375 at t = 0.5, with the position pinned to playerStatusPosition. Then it fades: alpha 1 -
    /// t while rising 10 units per second, so 0.5 alpha and +5 at t = 0.5. Afterwards it returns to
    /// the base position and stops.
    /// </summary>
    public void draw_MP_PlayerStatus()
    {
        for (int nIndex = 0; nIndex < childAnimData.Count; nIndex++)
        {
            if (childAnimData[nIndex].bChildAnim == true)
            {
                childAnimData[nIndex].fAnimStartTime += Time.deltaTime;
                GO_ChildObj[nIndex].transform.localPosition = new Vector3(playerStatusPosition.x, playerStatusPosition.y, playerStatusPosition.z);
                GO_ChildObj[nIndex].transform.localScale = new Vector3(0.75f * childAnimData[nIndex].fAnimStartTime, 0.75f * childAnimData[nIndex].fAnimStartTime, 0.75f);
                GO_ChildObj[nIndex].GetComponent<Text>().color = new Color(255, 255, 255, 1);
                if (childAnimData[nIndex].fAnimStartTime >= 1)
                {
                    childAnimData[nIndex].bChildAnim = false;
                    childAnimData[nIndex].fAnimStartTime = 0;

                    // The fade check follows in the same loop iteration, so fading starts on the
                    // frame the grow phase ends.
                    childAnimData[nIndex].bExtraAnim = true;
                }
            }
            if (childAnimData[nIndex].bExtraAnim == true)
            {
                childAnimData[nIndex].fAnimStartTime += Time.deltaTime;
                GO_ChildObj[nIndex].GetComponent<Text>().color = new Color(255, 255, 255, 1 - 1 * (childAnimData[nIndex].fAnimStartTime ));
                GO_ChildObj[nIndex].transform.localPosition = new Vector3(playerStatusPosition.x, (playerStatusPosition.y + 10 * (childAnimData[nIndex].fAnimStartTime)), 1.0f);
                if(childAnimData[nIndex].fAnimStartTime>=1)
                {
                    childAnimData[nIndex].bChildAnim = false;
                    childAnimData[nIndex].bExtraAnim = false;
                    childAnimData[nIndex].fAnimStartTime = 0;
                    GO_ChildObj[nIndex].transform.localPosition = (playerStatusPosition);
                }

            }
        }
    }
}
