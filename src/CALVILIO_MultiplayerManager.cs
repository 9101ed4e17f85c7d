/*
 * Builds and drives the multiplayer race screen: the constructor instantiates the leaderboard,
 * game, game-over, exit-alert and connection-lost canvases from Resources and hides each one.
 * MP_setGroupData turns PhotonNetwork.PlayerList into the shared static
 * CALVILIO_MP_NetworkManager.players list and into one race group. StartMP_Game then resets the
 * match scores, seeds every random generator from the room creation time and lays out the rank
 * bars. createPlayerRaceGroupCanvas reads PlayerGroupList, so it draws only groups that
 * MP_setGroupData or testing have already filled. The timer and network manager are components
 * added to the Player-tagged object, and pTimerObj and pNetWorkMgrObj record whether they exist.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

using UnityEngine.UI;
using TMPro;
using Photon.Realtime;
using Firebase.Analytics;
using Photon.Pun;
using UnityEngine.Purchasing;
using UnityEngine.Analytics;

/// <summary>
/// Plain class, not a MonoBehaviour, so it is created with new and reaches the scene only through
/// the GameObjects it instantiates or finds.
/// </summary>
public class CALVILIO_MultiplayerManager 
{
	 public GameObject MP_CameraObj = null;
	// MultiPlayer Game Manager
	//Game state
	public static int nMp_CurrentState = 0;

	// Game Start Data
	public CALVILIO_MultiplayerData pMultiplyerData = null;

	//Game Camera Data
	public Vector3 mp_CamPos;

	public bool bMultiPlayerGameOver;

    /// <summary>
    /// Assigned by createMP_Manager and cleared by destroyMP_Manager; disconnect dereferences it,
    /// so it needs a prior createMP_Manager call.
    /// </summary>
    public CALVILIO_MP_NetworkManager pNetworkManager = null;
	public GameObject MP_Leaderboard_canvas;
	public GameObject MP_Game_canvas;
	public GameObject MP_Coin_canvas;
	public GameObject MP_GameOver_canvas;
    public GameObject MP_ExitAlert_canvas;
    public GameObject MP_ConnectionLost_canvas;
    public Text MP_testText;

    public List<CALVILIO_MP_PlayerDetails> PlayerRoomDetails = new List<CALVILIO_MP_PlayerDetails>();
    private int _nLevelNum = -1;

    /// <summary>
    /// Eight separate generators, all seeded with the same value in StartMP_Game, so clients that
    /// read the same room creation time get identical sequences per purpose, and draws made for one
    /// purpose never shift another purpose's sequence.
    /// </summary>
    public System.Random sysRandomWithSeed;
    public System.Random sysRandomWithSeed_WordObj;
    public System.Random sysRandomWithSeed_SplObj;
    public System.Random sysRandomWithSeed_ObjInfo;
    public System.Random sysRandomWithSeed_AI;
    public System.Random sysRandomWithSeed_AIPathSelection;
    public System.Random sysRandomWithSeed_AISurprise;
    public System.Random sysRandomWithSeed_Hero;
    /// <summary>
    /// Reset to 5000 by StartMP_Game and testing.
    /// </summary>
    public int nMP_EndlessScoreGap;
    public MP_LeaderboardCanvasScript pMP_LeaderboardScript = null;
    public MP_GameOverCanvasScript pMP_GameOverScript = null;

    /// <summary>
    /// MP_setGroupData and testing both rebuild this with exactly one group that holds every
    /// player.
    /// </summary>
    public List<MP_RaceGroups> PlayerGroupList = new List<MP_RaceGroups>();
    /// <summary>
    /// Refilled with eight entries, one for each rank bar Rank_1 to Rank_8 on the game canvas.
    /// </summary>
    public List<MP_PlayerGroupRank> GroupRankImage = new List<MP_PlayerGroupRank>();

    /// <summary>
    /// A non-null value marks that the CALVILIO_MP_Timer component has been added, so createTimer
    /// does not add it twice.
    /// </summary>
    public GameObject pTimerObj = null;
    /// <summary>
    /// Same guard role as pTimerObj, for the CALVILIO_MP_NetworkManager component.
    /// </summary>
    public GameObject pNetWorkMgrObj = null;

    // Game Over
    public bool bGameOverPlayBtnClick = false; // Game Over Play Btn Click

    //PlayerGroup Color for Ranking
    public Color Col_FirstColor;
    public Color Col_SecondColor;
    public Color Col_ThirdColor;
    public Color Col_DefaulrColor;
    /// <summary>
    /// createPlayerRaceGroupCanvas colours the local player's name label with Col_MeColor and every
    /// other label with Col_DefaulrColor.
    /// </summary>
    public Color Col_MeColor;

    public float fSizeDeltaY;
    public float fGameOverGapVal; // Different between Ranking Bar in Game Over


    /// <summary>
    /// createPlayerRaceGroupCanvas resets this to -30. StartMP_Game and testing place the rank bars
    /// at this value plus 15, which is -15.
    /// </summary>
    public int nBasePos = -30;


    // Exit Alert Delay to Undesired Animation
    public bool bGameOverDelay = false;
    public bool bGameDelayCallOnce = false;

    public bool bMP_GameFinish = false; 

    public bool bGameOverAnimFinished = false;

    public bool bMP_PlayBtnClicked = false;
    public bool bMP_GameOverPlayBtnClicked = false;

    public static bool bGameStartTimer = false;


    /// <summary>
    /// The constructor must run while a scene is loaded, because it instantiates canvas prefabs and
    /// searches the hierarchy. Each canvas is created once here and left inactive, and later code
    /// shows it with SetActive.
    /// </summary>
    public CALVILIO_MultiplayerManager()
    {
        bGameStartTimer = false;
        bMP_GameFinish = false;
        bGameDelayCallOnce = false;
        bMP_GameOverPlayBtnClicked = false;
        bMP_PlayBtnClicked = false;
        bGameOverAnimFinished = false;
        bGameOverDelay = false;
        nBasePos = -30;
        Col_FirstColor = new Color(1.0f, 1, 0f,1f);
        Col_SecondColor = new Color(0.7529412f, 0.7529412f, 0.7529412f,1f);
        Col_ThirdColor = new Color(1.0f, 0.65882355f, 0.35686275f,1f);
        Col_DefaulrColor = new Color(1, 1, 1,1);
        Col_MeColor = new Color(1, 1, 0,1);
        bGameOverPlayBtnClick = false;

        pMultiplyerData=new CALVILIO_MultiplayerData();
        pTimerObj = null;
        pNetWorkMgrObj = null;
        // Fixed multiplayer camera position; nothing in this class changes it.
        mp_CamPos = new Vector3(0.475f, 0.6f, -71.146f);

        MP_Leaderboard_canvas = UnityEngine.Object.Instantiate(Resources.Load("MP_CanvasPrefabs/MP_Canvas"), Vector3.zero, Quaternion.identity) as GameObject;
        MP_Leaderboard_canvas.name = "Multiplayer_Leaderboard";
        MP_Leaderboard_canvas.SetActive(false);
        // The script components are cached once here so that callers do not need to search the
        // canvas again.
        pMP_LeaderboardScript = MP_Leaderboard_canvas.GetComponent<MP_LeaderboardCanvasScript>();
        createGameCanvas();
        MP_GameOver_canvas = UnityEngine.Object.Instantiate(Resources.Load("MP_CanvasPrefabs/MP_Gameover_Canvas"), Vector3.zero, Quaternion.identity) as GameObject;
        MP_GameOver_canvas.name = "Multiplayer_GameOver_canvas";
        MP_GameOver_canvas.SetActive(false);
        pMP_GameOverScript = MP_GameOver_canvas.GetComponent<MP_GameOverCanvasScript>();
        // GameObject.Find only returns active objects, so this stays null if "MY_Interface" is
        // inactive or absent when the manager is constructed.
        MP_CameraObj = GameObject.Find("MY_Interface");
        MP_ExitAlert_canvas = UnityEngine.Object.Instantiate(Resources.Load("MP_CanvasPrefabs/MP_ExitAlert"), Vector3.zero, Quaternion.identity) as GameObject;
        MP_ExitAlert_canvas.name = "Multiplayer_ExitAlert";
        MP_ExitAlert_canvas.SetActive(false);
        MP_ConnectionLost_canvas = UnityEngine.Object.Instantiate(Resources.Load("CanvasPrefabs/MultiPlayerConnectionLost"), Vector3.zero, Quaternion.identity) as GameObject;
        MP_ConnectionLost_canvas.name = "MultiPlayerConnectionLost";
        MP_ConnectionLost_canvas.SetActive(false);
    }
    /// <summary>
    /// Exit alert animation done
    /// </summary>
    /// <returns></returns>
    public bool isExitAlertAnimFinished()
    {
        // Polls the Animation on the exit alert's MasterObj child. The method returns true as soon
        // as no clip is playing, including before any clip has been started.
        if (MP_ExitAlert_canvas.transform.Find("MasterObj").GetComponent<Animation>().isPlaying)
        {
            return false;
        }
        return true;
    }
    public void disconnect()
    {
        // Forwards to the network manager, so createMP_Manager must have run first.
        pNetworkManager.disconnect();
    }


    #region UI MANAGEMENT


    //REGION CREATING UI
    public void createGameCanvas()
    {
        // Called from the constructor. Each call instantiates a fresh copy and replaces the
        // reference, and destroyGameCanvas removes only the copy currently referenced.
        MP_Game_canvas = UnityEngine.Object.Instantiate(Resources.Load("MP_CanvasPrefabs/MP_Game_Canvas"), Vector3.zero, Quaternion.identity) as GameObject;
        MP_Game_canvas.name = "Multiplayer_GameScreen";
        MP_Game_canvas.SetActive(false);
       

    }
    //End Region

    //Region Enabling canvas
    public void setGameCanvas(bool _isEnable)
    {
        MP_Game_canvas.SetActive(_isEnable);
    }
    //Region DestroyCanvas
    public void destroyGameCanvas()
    {
        // Unity's Destroy takes effect at the end of the frame. The field is not cleared here, but
        // Unity's overloaded == makes it compare equal to null after destruction.
        if (MP_Game_canvas != null)
        {
            UnityEngine.Object.Destroy(MP_Game_canvas);

        }
    }

    #endregion        

    #region GameStart Implementation
//Region GameStart
public int MP_GameTimingVal()
{
    
     int[] nProbab = new int[3];
    string[] nCurProb = CALVILIO_GameView.sMP_GameTimeProb.Split(new char[] { '~' }); ;
    int nProbCnt;
    for (nProbCnt = 0; nProbCnt < nCurProb.Length; nProbCnt++)
    {
        nProbab[nProbCnt] = int.Parse(nCurProb[nProbCnt]);
    }
    int[] nArr = new int[3];
    string[] sTemp = CALVILIO_GameView.sMP_GameTime.Split(new char[] { '~' });
    // Coin fever mode reads its own list of durations; every other mode uses sMP_GameTime.
    if(CALVILIO_GameView.nMP_ModeGameType == CALVILIO_GameModeType.GM_COINFEVER)
    {
        sTemp = CALVILIO_GameView.sMP_Coin_GameTime.Split(new char[] { '~' });
    }else{
        sTemp = CALVILIO_GameView.sMP_GameTime.Split(new char[] { '~' });
    }
    int nModeCnt;
    for (nModeCnt = 0; nModeCnt < sTemp.Length; nModeCnt++)
    {
        nArr[nModeCnt] = int.Parse(sTemp[nModeCnt]);
    }
    int nRandVal = CALVILIO_GameView.RandomValueGen(0, 100);
    int nVal;
    if (nRandVal < nProbab[0])
        nVal = nArr[0];
    else if (nRandVal < (nProbab[0] + nProbab[1]))
        nVal = nArr[1];
    else
        nVal = nArr[2];
    return nVal;
}

/// <summary>
/// Start the game.
/// </summary>
public void StartMP_Game()
{
    // Per-match flags, scores and the all-players-complete flag are reset before any room data is
    // read.
    bMP_PlayBtnClicked = false;
    CALVILIO_MP_NetworkManager.bIsAllPlayerComplete = false;
    pMultiplyerData.MP_PlayerScore = 0;pMultiplyerData.nWordFindScore  = 0;
    // Clears five word-found flags, so bFindWordSuess must hold at least five entries.
    for (int i = 0; i < 5; i++)
    {
        pMultiplyerData.bFindWordSuess[i] = false;
    }
    pMultiplyerData.bMultiPlayerMode = true;
    // The level number and room creation time both come from the local Photon player's data.
    _nLevelNum = PhotonNetwork.LocalPlayer.getMPLevelData();
    pMultiplyerData.dRoomCreationTime = PhotonNetwork.LocalPlayer.getMPRoomCreationTime();
    // Every client that reads the same room creation time gets the same seed. The seed is the
    // value truncated to int, so fractional parts are dropped.
    sysRandomWithSeed = new System.Random((int)pMultiplyerData.dRoomCreationTime);
    sysRandomWithSeed_AI = new System.Random((int)pMultiplyerData.dRoomCreationTime);
    sysRandomWithSeed_AISurprise = new System.Random((int)pMultiplyerData.dRoomCreationTime); 
    sysRandomWithSeed_Hero = new System.Random((int)pMultiplyerData.dRoomCreationTime); 
    sysRandomWithSeed_AIPathSelection = new System.Random((int)pMultiplyerData.dRoomCreationTime);
    sysRandomWithSeed_ObjInfo = new System.Random((int)pMultiplyerData.dRoomCreationTime);
    sysRandomWithSeed_SplObj = new System.Random((int)pMultiplyerData.dRoomCreationTime);
    sysRandomWithSeed_WordObj = new System.Random((int)pMultiplyerData.dRoomCreationTime);
    
    // A level of -1 returns here: the generators are already reseeded, but no coin is deducted and
    // the game is not marked as started.
    if(_nLevelNum == -1)
    return;
    // A coin is deducted only after a valid level has been confirmed.
    CALVILIO_GameView.Decrease_Coin_SavePref();

     pMultiplyerData.MP_bGameStart = true;
    MP_Leaderboard_canvas.SetActive(false);
    CALVILIO_MP_CanvasManager.Canvas_Game_Clear();

    // Only the first rank bar is visible at the start; Rank_2 to Rank_8 are hidden.
    for (int i = 0; i < 8; i++)
    {
        if (i == 0)
            MP_Game_canvas.transform.Find("Image_Rank").transform.Find("Rank_" + 1).gameObject.SetActive(true);
        else
            MP_Game_canvas.transform.Find("Image_Rank").transform.Find("Rank_" + (i + 1)).gameObject.SetActive(false);
    }

    //Create Player GroupCanvas
    createPlayerRaceGroupCanvas();

    // Coin missions, and arcade coin-challenge missions, show the player total in the
    // Image_Position counter; every other mission shows it in the object head panel.
    if (CALVILIO_GameView.pHero.pMissionData.nMissionType == CALVILIO_MissionType.MT_COIN || (CALVILIO_GameView.pHero.nGameMode == CALVILIO_ModeType.MD_ARCADE && CALVILIO_GameView.pHero.pMissionData.nMissionType == CALVILIO_MissionType.CH_COIN))
    {
        MP_Game_canvas.transform.Find("Image_Position").transform.Find("Tot_Text").GetComponent<TextMeshProUGUI>().text = string.Empty + CALVILIO_MP_NetworkManager.players.Count;
    }
    else
    {
        CALVILIO_GameView.pHero.pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("OneObjParent").transform.Find("Tot_Text").GetComponent<TextMeshProUGUI>().text = string.Empty + CALVILIO_MP_NetworkManager.players.Count;
    }

    // The local variable hides the field: -30 + 15 = -15, and all eight bars are given this same
    // y.
    int nBasePos = this.nBasePos + 15;
    CALVILIO_GameView.MP_mission_ButtonEvents(_nLevelNum);
    for (int i = 1; i <= 8; i++)
    {
        if (i == 1)
        {
            MP_Game_canvas.transform.Find("Image_Rank").transform.Find("Rank_" + 1).transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, nBasePos, 0f);
        }
        else
        {
            MP_Game_canvas.transform.Find("Image_Rank").transform.Find("Rank_" + (i)).transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, nBasePos, 0f);
        }
    }
    MP_Game_canvas.transform.Find("Image_Rank").transform.Find("Rank_" + 1).gameObject.SetActive(true);
    // CH_COIN_SCORE missions show the first score as "0+". Adding the '+' char to a string appends
    // the character.
    if (CALVILIO_GameView.pHero.pMissionData.nMissionType != CALVILIO_MissionType.CH_COIN_SCORE)
    {
        MP_Game_canvas.transform.Find("Image_Rank").transform.Find("Rank_" + 1).transform.Find("score").GetComponent<TextMeshProUGUI>().text = string.Empty + 0;
    }
    else
    {
        MP_Game_canvas.transform.Find("Image_Rank").transform.Find("Rank_" + 1).transform.Find("score").GetComponent<TextMeshProUGUI>().text = "0" + '+';
    }
    nMP_EndlessScoreGap = 5000;
    bGameStartTimer = false;
}

/// <summary>
/// Rebuilds the shared player list in PhotonNetwork.PlayerList order. The player at position n gets
/// index, rank and local id n+1, and that id is written back to the Photon player. The names are
/// keyed by index in a new group, so the keys never repeat.
/// </summary>
public void MP_setGroupData()
{
    PlayerGroupList.Clear();
    MP_RaceGroups Player1Group = new MP_RaceGroups();
    Player1Group.vGroup_CurrPos = Vector3.zero;
    Player1Group.vGroup_NextPos = Vector3.zero;
    Player1Group.vGroup_PrevPos = Vector3.zero;
    Player1Group.nGroupRank = 1;
    Player1Group.nGroupScore = 0;
    Player1Group.nGroupChildDist = 10f;
    Player1Group.nGroupDist = -30;
    Player1Group.fGroupMaxDist = 100;
    Player1Group.fGroupMinDist = -100;
    Player1Group.bMoveAnim = false;
    Player1Group.nBasePos = 0;
    int nTemp = 0;
    if (CALVILIO_MP_NetworkManager.players.Count > 0)
    {
        // Cleared first so that a rebuild replaces the list instead of appending a second copy of
        // every player.
        CALVILIO_MP_NetworkManager.players.Clear();
    }
    foreach (Photon.Realtime.Player p in PhotonNetwork.PlayerList)
    {
        int _nScore = 0;
        bool _bIsPlaying = true;
        bool _bIsGameCompleted = false;
        bool _bScoreLimitReached = false;
        String _nPlayerName = (String)p.CustomProperties["name"];
        bool _isLocalPlayer = p.IsLocal;
        int _nPlayerID = p.ActorNumber;

        playerInfo _objPlayerInfo = new playerInfo();
        _objPlayerInfo.bChangeAnim = false;
        _objPlayerInfo.isLocalPlayer = _isLocalPlayer;
        _objPlayerInfo.nPlayerIndex = nTemp + 1;
        _objPlayerInfo.fMoveAnimTime = 0;
        _objPlayerInfo.fMoveAnimTotTime = 1;
        // Initial y is index times GapVal; createPlayerRaceGroupCanvas later overwrites it with
        // the label layout.
        _objPlayerInfo.Player_CurrPos.y = _objPlayerInfo.nPlayerIndex * CALVILIO_MP_NetworkManager.GapVal;
        _objPlayerInfo.Player_NextPos.y = _objPlayerInfo.nPlayerIndex * CALVILIO_MP_NetworkManager.GapVal;
        _objPlayerInfo.Player_PrevPos.y = _objPlayerInfo.nPlayerIndex * CALVILIO_MP_NetworkManager.GapVal;
        _objPlayerInfo.score = _nScore;
        _objPlayerInfo.nNextScore = _nScore;
        _objPlayerInfo.name = _nPlayerName;
        _objPlayerInfo.bIsPlaying = _bIsPlaying;
        _objPlayerInfo.bIsGameCompleted = _bIsGameCompleted;
        _objPlayerInfo.nPlayerRank = nTemp + 1;
        _objPlayerInfo.nPlayer_PreRank= _objPlayerInfo.nPlayerRank;
        _objPlayerInfo.nPlayerTempRank= _objPlayerInfo.nPlayerRank;
        _objPlayerInfo.PlayerID = _nPlayerID;
        _objPlayerInfo.localPlayerid = nTemp + 1;
        p.Set_MP_PlayerLocalId(_objPlayerInfo.localPlayerid);
        CALVILIO_MP_NetworkManager.players.Add(_objPlayerInfo);
        Player1Group.strPlayerName.Add(_objPlayerInfo.nPlayerIndex, _objPlayerInfo.name);
        nTemp++;
    }


    //Add to PlayerGroup List
    PlayerGroupList.Add(Player1Group);


    // Goes through CALVILIO_GameView.pMultiplayerManager rather than this, so it fills whichever
    // manager that static field points to.
    CALVILIO_GameView.pMultiplayerManager.GroupRankImage.Clear();
    // Eight entries, one for each rank bar, each starting at zero position and zero score with no
    // animation.
    for (int i = 0; i < 8; i++)
    {
        MP_PlayerGroupRank _objGrouopRank = new MP_PlayerGroupRank();
        _objGrouopRank.bMoveAnim = false;
        _objGrouopRank.bEnableBar = false;
        _objGrouopRank.bDisableBar = false;
        _objGrouopRank.bAfterAnim = false;
        _objGrouopRank.vRank_CurrPos = Vector3.zero;
        _objGrouopRank.vRank_PrevPos = Vector3.zero;
        _objGrouopRank.vRank_NextPos = Vector3.zero;
        _objGrouopRank.fMoveAnimTime = 0;
        _objGrouopRank.nScore = 0;
        CALVILIO_GameView.pMultiplayerManager.GroupRankImage.Add(_objGrouopRank);
    }


}

/// <summary>
/// Testing Purpose.
/// </summary>
public void testing()
{
    // Local variant of StartMP_Game. It destroys any timer and seeds from a new Guid's hash, so
    // each run differs and no other client shares the seed.
    destroyTimer();
    pMultiplyerData.MP_PlayerScore = 0;pMultiplyerData.nWordFindScore = 0;
    for (int i = 0; i < 5; i++)
    {
        pMultiplyerData.bFindWordSuess[i] = false;
    }
    pMultiplyerData.bMultiPlayerMode = true;
    System.Guid givenGuid = System.Guid.NewGuid();
    int nSeedVal = givenGuid.GetHashCode();
    sysRandomWithSeed = new System.Random(nSeedVal);
    sysRandomWithSeed_AI = new System.Random(nSeedVal);
    sysRandomWithSeed_AISurprise = new System.Random(nSeedVal); sysRandomWithSeed_Hero = new System.Random(nSeedVal); sysRandomWithSeed_AIPathSelection = new System.Random(nSeedVal);
    sysRandomWithSeed_ObjInfo = new System.Random(nSeedVal);
    sysRandomWithSeed_SplObj = new System.Random(nSeedVal);
    sysRandomWithSeed_WordObj = new System.Random(nSeedVal);


    // Records the start time before the level is chosen.
    CALVILIO_GameView.dGameStartTime = CALVILIO_GameView.currentTimeSecs();
    _nLevelNum = CALVILIO_GameView.MP_ModeProbData();
     _nLevelNum = CALVILIO_GameView.nLevelnum;
    if (_nLevelNum == -1)
        return;
    // Clears the score stored on the local Photon player.
    PhotonNetwork.LocalPlayer.Set_MP_PlayerScore(0);
    pMultiplyerData.MP_bGameStart = true;
    MP_Leaderboard_canvas.SetActive(false);
    // The shared list is emptied, then CALVILIO_GameView.testPlayers fills it before the group is
    // built from it.
    CALVILIO_MP_NetworkManager.players.Clear();
    CALVILIO_MP_CanvasManager.Canvas_Game_Clear();
    CALVILIO_GameView.testPlayers();

    //Setting Player Data
    PlayerGroupList.Clear();
    MP_RaceGroups Player1Group = new MP_RaceGroups();
    Player1Group.vGroup_CurrPos = Vector3.zero;
    Player1Group.vGroup_NextPos = Vector3.zero;
    Player1Group.vGroup_PrevPos = Vector3.zero;
    Player1Group.nGroupRank = 1;
    Player1Group.nGroupScore = 0;
    Player1Group.nGroupChildDist = 10f;
    Player1Group.nGroupDist = -30;
    Player1Group.fGroupMaxDist = 100;
    Player1Group.fGroupMinDist = -100;
    Player1Group.bMoveAnim = false;
    Player1Group.nBasePos = 0;
    // The group takes each player's index and name. Only as many bars as there are players are
    // toggled here, Rank_1 shown and the rest hidden; bars past that count keep their state.
    for (int i = 0; i < CALVILIO_MP_NetworkManager.players.Count; i++)
    {
        Player1Group.strPlayerName.Add(CALVILIO_MP_NetworkManager.players[i].nPlayerIndex, CALVILIO_MP_NetworkManager.players[i].name);
        if (i == 0)
            MP_Game_canvas.transform.Find("Image_Rank").transform.Find("Rank_" + 1).gameObject.SetActive(true);
        else
            MP_Game_canvas.transform.Find("Image_Rank").transform.Find("Rank_" + (i + 1)).gameObject.SetActive(false);
    }

    //Add to PlayerGroup List
    PlayerGroupList.Add(Player1Group);
    //Create Player GroupCanvas
    createPlayerRaceGroupCanvas();

    // Here the Image_Position counter is chosen for CH_COIN_SCORE missions or arcade CH_COIN
    // missions, and the object head counter for every other mission.
    if (CALVILIO_GameView.pHero.pMissionData.nMissionType == CALVILIO_MissionType.CH_COIN_SCORE || (CALVILIO_GameView.pHero.nGameMode == CALVILIO_ModeType.MD_ARCADE && CALVILIO_GameView.pHero.pMissionData.nMissionType == CALVILIO_MissionType.CH_COIN))
    {
        MP_Game_canvas.transform.Find("Image_Position").transform.Find("Tot_Text").GetComponent<TextMeshProUGUI>().text = string.Empty + CALVILIO_MP_NetworkManager.players.Count;
    }
    else
    {
        CALVILIO_GameView.pHero.pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("OneObjParent").transform.Find("Tot_Text").GetComponent<TextMeshProUGUI>().text = string.Empty + CALVILIO_MP_NetworkManager.players.Count;
    }

    int nBasePos = this.nBasePos + 15;
    //Reset canvas rank
    CALVILIO_GameView.pMultiplayerManager.GroupRankImage.Clear();
    for (int i = 0; i < 8; i++)
    {
        MP_PlayerGroupRank _objGrouopRank = new MP_PlayerGroupRank();
        _objGrouopRank.bMoveAnim = false;
        _objGrouopRank.bEnableBar = false;
        _objGrouopRank.bDisableBar = false;
        _objGrouopRank.bAfterAnim = false;
        _objGrouopRank.vRank_CurrPos = Vector3.zero;
        _objGrouopRank.vRank_PrevPos = Vector3.zero;
        _objGrouopRank.vRank_NextPos = Vector3.zero;
        _objGrouopRank.fMoveAnimTime = 0;
        _objGrouopRank.nScore = 0;
        CALVILIO_GameView.pMultiplayerManager.GroupRankImage.Add(_objGrouopRank);
    }
    CALVILIO_GameView.MP_mission_ButtonEvents(_nLevelNum);

    for (int i = 1; i <= 8; i++)
    {
        if (i == 1)
        {
            MP_Game_canvas.transform.Find("Image_Rank").transform.Find("Rank_" + 1).transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, nBasePos, 0f);
        }
        else
        {
            MP_Game_canvas.transform.Find("Image_Rank").transform.Find("Rank_" + (i)).transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, nBasePos, 0f);
        }
    }
    if (CALVILIO_GameView.pHero.pMissionData.nMissionType != CALVILIO_MissionType.CH_COIN_SCORE)
    {
        MP_Game_canvas.transform.Find("Image_Rank").transform.Find("Rank_" + 1).transform.Find("score").GetComponent<TextMeshProUGUI>().text = string.Empty + 0;
    }
    else
    {
        MP_Game_canvas.transform.Find("Image_Rank").transform.Find("Rank_" + 1).transform.Find("score").GetComponent<TextMeshProUGUI>().text = "0" + '+';
    }
    MP_Game_canvas.transform.Find("Image_Rank").transform.Find("Rank_" + 1).gameObject.SetActive(true);
    nMP_EndlessScoreGap = 5000;
}




/// <summary>
/// Create Player GroupCanvas
/// </summary>
public void createPlayerRaceGroupCanvas()
{
    nBasePos = -30;

    for (int j = 0; j < PlayerGroupList.Count; j++)
    {
        PlayerGroupList[j].vGroup_CurrPos.y = nBasePos;
        PlayerGroupList[j].vGroup_PrevPos.y = nBasePos;
        int nTemp = 0;
        foreach (KeyValuePair<int, String> kvp in PlayerGroupList[j].strPlayerName)
        {

            if (CALVILIO_MP_NetworkManager.players.Count > (kvp.Key - 1))
            {
                CALVILIO_MP_NetworkManager.players[kvp.Key - 1].Player_PrevPos.y = nBasePos + (nTemp * -10);
                CALVILIO_MP_NetworkManager.players[kvp.Key - 1].Player_CurrPos.y = CALVILIO_MP_NetworkManager.players[kvp.Key - 1].Player_PrevPos.y;
                CALVILIO_MP_NetworkManager.players[kvp.Key - 1].Player_NextPos.y = CALVILIO_MP_NetworkManager.players[kvp.Key - 1].Player_PrevPos.y;

                GameObject _obj = MP_Game_canvas.transform.Find("playerlist").transform.GetChild(nTemp).gameObject;
                _obj.transform.SetParent(MP_Game_canvas.transform.Find("playerlist"));
                _obj.name = string.Empty + kvp.Key;
                if (CALVILIO_MP_NetworkManager.players[kvp.Key - 1].isLocalPlayer)
                {
                    // The local player's label shows CALVILIO_Constants.str_YouName instead of the
                    // network name.
                    _obj.GetComponent<Text>().text = CALVILIO_Constants.str_YouName;
                }
                else
                {
                    _obj.GetComponent<Text>().text = string.Empty + kvp.Value;
                }
                // Anchored at the middle of the left edge, 70 units in, at the player's y.
                _obj.transform.GetComponent<RectTransform>().anchorMin = new Vector2(0, 0.5f);
                _obj.transform.GetComponent<RectTransform>().anchorMax = new Vector2(0, 0.5f);
                _obj.transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(70f, CALVILIO_MP_NetworkManager.players[kvp.Key - 1].Player_CurrPos.y, 0f);
                // A height of 10 matches the 10-unit spacing between labels.
                _obj.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(_obj.transform.GetComponent<RectTransform>().sizeDelta.x, 10f);
                
                _obj.transform.GetComponent<RectTransform>().localScale = Vector3.one;
                    if (CALVILIO_MP_NetworkManager.players[kvp.Key - 1].isLocalPlayer)
                    {
                        _obj.GetComponent<Text>().color = Col_MeColor;
                    }
                    else
                    {
                        _obj.GetComponent<Text>().color = Col_DefaulrColor;
                    }

                    _obj.SetActive(true);
                    nTemp++;
            }
        }
    }
}


/// <summary>
/// Registered in createMP_Manager as the network manager's callback. The handled values 0 to 7 each
/// break without action.
/// </summary>
public void photonNetworkManagerDelegate(int _nDelegateType)
{

        switch(_nDelegateType)
        {
            case 0:
            break;

            case 3:
            break;

            case 1:
            break;

            case 4:
            break;
            
            case 2:
            break;
            
            case 5:
            break;
            
            case 6:
            break;
            
            case 7:
            break;
        
        };
}

/// <summary>
/// Create MP Manager
/// </summary>
public void createMP_Manager()
{
    // The component is added to the Player-tagged object, but pNetworkManager is read from the
    // object named "MajorComponent". The two references match only when that object carries the
    // Player tag.
    if (pNetWorkMgrObj == null)
    {
        GameObject.FindGameObjectWithTag(CALVILIO_Constants.Tag_Player).AddComponent<CALVILIO_MP_NetworkManager>();
        pNetworkManager = GameObject.Find("MajorComponent").gameObject.GetComponent<CALVILIO_MP_NetworkManager>();
        pNetworkManager.setDelegate(photonNetworkManagerDelegate);
        pNetWorkMgrObj = GameObject.FindGameObjectWithTag(CALVILIO_Constants.Tag_Player).GetComponent<CALVILIO_MP_NetworkManager>().gameObject;
    }
}
/// <summary>
/// Destroy MP Manager
/// </summary>
public void destroyMP_Manager()
{
    if (pNetWorkMgrObj != null)
    {
        // Removes only the component; the tagged GameObject stays in the scene. Both references
        // are cleared so that createMP_Manager can add the component again.
        UnityEngine.Object.Destroy(GameObject.FindGameObjectWithTag(CALVILIO_Constants.Tag_Player).GetComponent<CALVILIO_MP_NetworkManager>());
        pNetWorkMgrObj = null;
        pNetworkManager = null;
    }
}
/// <summary>
/// Creating mp Timer
/// </summary>
public void createTimer()
{
    // Adds CALVILIO_MP_Timer to the Player-tagged object once, and stores that object to mark that
    // the timer exists.
    if (pTimerObj == null)
    {
        GameObject.FindGameObjectWithTag(CALVILIO_Constants.Tag_Player).AddComponent<CALVILIO_MP_Timer>();
        pTimerObj = GameObject.FindGameObjectWithTag(CALVILIO_Constants.Tag_Player).GetComponent<CALVILIO_MP_Timer>().gameObject;
    }
}
//Region Destroy Timer
public void destroyTimer()
{
    if (pTimerObj != null)
    {
        // Destroys only the timer component, at the end of the frame. Clearing pTimerObj lets
        // createTimer add a new timer later.
        UnityEngine.Object.Destroy(GameObject.FindGameObjectWithTag(CALVILIO_Constants.Tag_Player).GetComponent<CALVILIO_MP_Timer>());
        pTimerObj = null;
    }
}

#endregion        



}
