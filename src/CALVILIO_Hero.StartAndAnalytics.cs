/*
 * Sets up the hero controller's runtime state when the scene starts, and reports gameplay,
 * purchase and multiplayer events to analytics. Start builds the helper objects, loads the coin
 * textures, picks the camera field of view from the screen's aspect ratio, creates two audio
 * sources, runs the data-loading and instantiation routines one after another, and starts a
 * repeating music call. loadPredefinedMissionLevelInfo fills fixed two-column level tables and
 * then chains into the multiplayer table. Two file-writing routines build a weighted,
 * non-repeating sequence of level indices and write a readable summary of such a sequence under
 * Assets/Resources/Info. Every analytics method first checks the shared bAnalyticsDisabled flag
 * and returns early when it is set; otherwise it sends the event to Unity Analytics, Firebase
 * Analytics, or both.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using System.IO;
using Firebase.Analytics;
using Facebook.Unity;
using DG.Tweening;
using UnityEngine.Analytics;

public partial class CALVILIO_Hero : MonoBehaviour, CALVILIO_PurchaseFlowListner
{
    /// <summary>
    /// Unity calls Start once, before the first frame update. The steps run strictly in sequence,
    /// and some depend on earlier ones. For example, the camera control is fetched before
    /// MultiLanguageDataSel and its own _Start run.
    /// </summary>
    void Start()
    {
        sysRandom = new System.Random();
        // Holds the thirteen indices 0 to 12, each exactly once, in a fixed non-sorted order.
        Character_DisplayOrder = new int[]{0, 6, 11, 1, 5, 2, 7, 10, 12, 8, 9, 3, 4};
        // Resources.Load returns null when no asset exists at the path, and the cast keeps that
        // null. A missing texture therefore shows up later, wherever the texture is used, not
        // here.
        CoinYellow = (Texture)Resources.Load(CALVILIO_Constants.Path_ObjTextures + "Coin", typeof(Texture));
        CoinOrange_2X = (Texture)Resources.Load(CALVILIO_Constants.Path_ObjTextures + "Coin_2x", typeof(Texture));
        CoinBlue_3X = (Texture)Resources.Load(CALVILIO_Constants.Path_ObjTextures + "Coin_3x", typeof(Texture));
        fLastFPSTick = Time.time;
        PlayerObj = new CALVILIO_PathInfo();
        AccObj = new CALVILIO_AcceleroMeter();
        TchObj = new CALVILIO_TouchHandler();
        fileDatas = new CALVILIO_FileReading();

        // Built from two numeric constants plus the two PlayerPrefs key names for the current life
        // count and the time a life was last added.
        pCalviLio_LifeCalc = new CALVILIO_LifeCalc(25, 3, CALVILIO_Constants.playerPref_currentLifeCount, CALVILIO_Constants.playerPref_LifeLastAddedTime);
        pCALVILIO_LevGenerator = new CALVILIO_LevelGenerator();
        pCalvilioSavelevelData = new CALVILIO_saveLevelData();
        pSaveDC_Datas = new CALVILIO_SaveDailyChallengesDatas();
        pMissionData = new CALVILIO_Missions();
        PlayerObj.Load_StreetReferences();

        loadPredefinedMissionLevelInfo();

        // FindGameObjectWithTag returns null when no object carries the MainCamera tag. In that
        // case the GetComponent call throws, and the rest of Start does not run.
        pCalvilioCamControl = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CALVILIO_CamControl>();

        MultiLanguageDataSel();
        pCalvilioCamControl._Start();

        /// Change Camera FOV for old Devices to fit Actual Displaying .
        _MainCam = GameObject.FindGameObjectWithTag("MainCamera");
        // This starting value of 80 is always replaced by one of the three branches below.
        _MainCam.GetComponent<Camera>().fieldOfView = 80;
        // The screen width divided by the screen height. It is below 1 in portrait: 1080x1920
        // gives 0.5625, and 768x1024 gives 0.75.
        float f1 = (float)((float)Screen.width / (float)Screen.height);
        // Worked cases: 1080x2160 gives 0.5, so the field of view is 92. 768x1024 gives 0.75,
        // which falls in the open range (0.7, 0.8), so it is 76. 1080x1920 gives 0.5625, which
        // matches neither test and keeps 80.
        if (f1 <= 0.55f)
        {
            _MainCam.GetComponent<Camera>().fieldOfView = 92;
        }
        else if (f1 < 0.8f && f1 > 0.7f)
        {
            _MainCam.GetComponent<Camera>().fieldOfView = 76;
        }
        else
        {
            _MainCam.GetComponent<Camera>().fieldOfView = 80;
        }
        /// Change Camera FOV for old Devices to fit Actual Displaying .

        _LuckywheelCam = GameObject.Find("Luckywheel");


        pLegrangeInterPolation_Hero = new CALVILIO_LagrangeInterPolation();
        // The twelve values alternate between two falling sequences, 0.1 down to 0 and 0.95 down
        // to 0. How addReferenceValues pairs them is decided inside that method.
        pLegrangeInterPolation_Hero.addReferenceValues(new float[] { 0.1f, 0.95f, 0.08f, 0.8f, 0.06f, 0.5f,
                                                        0.04f, 0.3f, 0.02f, 0.1f, 0, 0 });

        pLegrangeInterPolation_AI = new CALVILIO_LagrangeInterPolation();
        // Same layout as the hero table: the values alternate between 1 down to 0 and 1 down to
        // 0.6.
        pLegrangeInterPolation_AI.addReferenceValues(new float[] { 1f, 1f, 0.75f, 0.97f, 0.5f, 0.9f,
                                                        0.25f, 0.75f, 0.1f, 0.65f, 0, 0.6f });

        CALVILIO_ObjPlacing.objInstantiating();
        CALVILIO_MovingObjPlacing.MovingObjInstantiating();
        splPowers_Instantiation();
        PlayerObj.SelectStaticObjectsDetailsFromFile();

        // AddComponent already returns the new AudioSource, so the GetComponent on the next lines
        // fetches that same component. Only the first source is set to loop; the second keeps
        // Unity's defaults.
        _AudioSourceGameObject = new GameObject("AudioSource_1");
        _AudioSourceGameObject.AddComponent<AudioSource>();
        _AudioSource = _AudioSourceGameObject.GetComponent<AudioSource>();
        _AudioSource.loop = true;

        _AudioSource5GameObject = new GameObject("AudioSource_5");
        _AudioSource5GameObject.AddComponent<AudioSource>();
        _AudioSource5 = _AudioSource5GameObject.GetComponent<AudioSource>();


        Surprise_CharInstantiation();
        HeroDataSelection();

        HeroCharInstantiation();
        AIPlayerDataSelfrmFile();
        Load_ZoneDatas();
        getSavedDatas();
        PurchaseItemsDataSelectionFromFile();

        INAPP_Init();
        loadAudios();
        Game_Notification();
        bCanAdd_Spin();
        bStrtButton = false;
        // With multi-touch off, Unity reports only a single touch to the input code.
        Input.multiTouchEnabled = false;
        // Integer division truncates at every step, left to right. For 640x960: (2*11)/2 +
        // (2*11)/2 = 22. For 1080x1920: (3*11)/2 + (4*11)/2 = 16 + 22 = 38.
        nPixelFrTouchCalc = (Screen.width / 320) * 11 / 2 + (Screen.height / 480) * 11 / 2;
        // This is a one-time reading of the accelerometer taken at startup, not a live value.
        Acceleration = Input.acceleration;
        PlayerObj.fDeviceWidth = Screen.width;
        PlayerObj.fDeviceHeight = Screen.height;
        nAIPlayerIndex = -1;
        bFpsBased3dModelUsage_FirstTime = true;
        b30FpsMode = false;
        MusicAudioSelector();
        // The target is looked up by its name string. Renaming PlayMusicWithFade breaks this
        // without a compile error. It first runs at once, then every 0.2 seconds.
        InvokeRepeating("PlayMusicWithFade", 0, 0.2f);
        bCanShowAdOnForeGround = true;
        // Stores the getMissionModeInfo method in the delegate field, so callers reach it through
        // pGetMissionInfo.
        pGetMissionInfo = getMissionModeInfo;
        bDontShowAdOnAppPause = true;
        // The call has no parameters, so "GameStart" itself becomes the event name. It runs before
        // bAnalyticsDisabled is set to false a few lines below, so whether it is sent depends on
        // the flag's value at this point.
        post_Analytics_Screen_Button_Datas("GameStart", string.Empty, false);

        bAutoMaticModefrTesting = false;
        bTestingTeamPurpose = false;
        bAnalyticsDisabled = false;
        bFpsTest = false;
        bAIMode = false;
        nLastLoadedLevel = 0;

        pMP_GameCanvasData = new MP_GameCanvasData();
    }
    void loadPredefinedMissionLevelInfo()
    {
        // There are 35 rows of two values each. The first five rows hold -1 in both columns.
        nPreDefinedMissionLevelInfo = new int[35, 2];
        nPreDefinedMissionLevelInfo[0, 0] = -1; nPreDefinedMissionLevelInfo[0, 1] = -1;
        nPreDefinedMissionLevelInfo[1, 0] = -1; nPreDefinedMissionLevelInfo[1, 1] = -1;
        nPreDefinedMissionLevelInfo[2, 0] = -1; nPreDefinedMissionLevelInfo[2, 1] = -1;
        nPreDefinedMissionLevelInfo[3, 0] = -1; nPreDefinedMissionLevelInfo[3, 1] = -1;
        nPreDefinedMissionLevelInfo[4, 0] = -1; nPreDefinedMissionLevelInfo[4, 1] = -1;

        // Across rows 5 to 34, the first column takes values 0 to 5 and the second takes 0 to 4.
        // Each of those 30 combinations appears exactly once.
        nPreDefinedMissionLevelInfo[5, 0] = 1; nPreDefinedMissionLevelInfo[5, 1] = 0;
        nPreDefinedMissionLevelInfo[6, 0] = 2; nPreDefinedMissionLevelInfo[6, 1] = 3;
        nPreDefinedMissionLevelInfo[7, 0] = 1; nPreDefinedMissionLevelInfo[7, 1] = 2;
        nPreDefinedMissionLevelInfo[8, 0] = 0; nPreDefinedMissionLevelInfo[8, 1] = 2;
        nPreDefinedMissionLevelInfo[9, 0] = 1; nPreDefinedMissionLevelInfo[9, 1] = 4;

        nPreDefinedMissionLevelInfo[10, 0] = 3; nPreDefinedMissionLevelInfo[10, 1] = 0;
        nPreDefinedMissionLevelInfo[11, 0] = 3; nPreDefinedMissionLevelInfo[11, 1] = 1;
        nPreDefinedMissionLevelInfo[12, 0] = 5; nPreDefinedMissionLevelInfo[12, 1] = 0;
        nPreDefinedMissionLevelInfo[13, 0] = 4; nPreDefinedMissionLevelInfo[13, 1] = 0;
        nPreDefinedMissionLevelInfo[14, 0] = 4; nPreDefinedMissionLevelInfo[14, 1] = 1;

        nPreDefinedMissionLevelInfo[15, 0] = 0; nPreDefinedMissionLevelInfo[15, 1] = 0;
        nPreDefinedMissionLevelInfo[16, 0] = 2; nPreDefinedMissionLevelInfo[16, 1] = 1;
        nPreDefinedMissionLevelInfo[17, 0] = 3; nPreDefinedMissionLevelInfo[17, 1] = 2;
        nPreDefinedMissionLevelInfo[18, 0] = 1; nPreDefinedMissionLevelInfo[18, 1] = 1;
        nPreDefinedMissionLevelInfo[19, 0] = 5; nPreDefinedMissionLevelInfo[19, 1] = 1;

        nPreDefinedMissionLevelInfo[20, 0] = 4; nPreDefinedMissionLevelInfo[20, 1] = 2;
        nPreDefinedMissionLevelInfo[21, 0] = 2; nPreDefinedMissionLevelInfo[21, 1] = 4;
        nPreDefinedMissionLevelInfo[22, 0] = 0; nPreDefinedMissionLevelInfo[22, 1] = 4;
        nPreDefinedMissionLevelInfo[23, 0] = 3; nPreDefinedMissionLevelInfo[23, 1] = 3;
        nPreDefinedMissionLevelInfo[24, 0] = 5; nPreDefinedMissionLevelInfo[24, 1] = 2;

        nPreDefinedMissionLevelInfo[25, 0] = 2; nPreDefinedMissionLevelInfo[25, 1] = 2;
        nPreDefinedMissionLevelInfo[26, 0] = 0; nPreDefinedMissionLevelInfo[26, 1] = 1;
        nPreDefinedMissionLevelInfo[27, 0] = 4; nPreDefinedMissionLevelInfo[27, 1] = 3;
        nPreDefinedMissionLevelInfo[28, 0] = 5; nPreDefinedMissionLevelInfo[28, 1] = 3;
        nPreDefinedMissionLevelInfo[29, 0] = 2; nPreDefinedMissionLevelInfo[29, 1] = 0;

        nPreDefinedMissionLevelInfo[30, 0] = 0; nPreDefinedMissionLevelInfo[30, 1] = 3;
        nPreDefinedMissionLevelInfo[31, 0] = 4; nPreDefinedMissionLevelInfo[31, 1] = 4;
        nPreDefinedMissionLevelInfo[32, 0] = 1; nPreDefinedMissionLevelInfo[32, 1] = 3;
        nPreDefinedMissionLevelInfo[33, 0] = 3; nPreDefinedMissionLevelInfo[33, 1] = 4;
        nPreDefinedMissionLevelInfo[34, 0] = 5; nPreDefinedMissionLevelInfo[34, 1] = 4;


        // Five fixed rows for the daily challenge, in the same two-column form.
        nPreDefinedLevelInfo_DailyChallenge = new int[5, 2];
        nPreDefinedLevelInfo_DailyChallenge[0, 0] = 1; nPreDefinedLevelInfo_DailyChallenge[0, 1] = 0;
        nPreDefinedLevelInfo_DailyChallenge[1, 0] = 3; nPreDefinedLevelInfo_DailyChallenge[1, 1] = 1;
        nPreDefinedLevelInfo_DailyChallenge[2, 0] = 1; nPreDefinedLevelInfo_DailyChallenge[2, 1] = 4;
        nPreDefinedLevelInfo_DailyChallenge[3, 0] = 0; nPreDefinedLevelInfo_DailyChallenge[3, 1] = 1;
        nPreDefinedLevelInfo_DailyChallenge[4, 0] = 2; nPreDefinedLevelInfo_DailyChallenge[4, 1] = 4;

        // Running this call here means the multiplayer table is always filled together with the
        // mission table.
        loadPredefinedMultiplayerLevelInfo();
    }

    void loadPredefinedMultiplayerLevelInfo()
    {
        // Thirty-five rows whose first column uses only 0, 1, 3 and 6 and whose second uses 0 to
        // 4. Rows 5 to 9 repeat rows 0 to 4.
        nPreDefinedMultiplayerLevelInfo = new int[35, 2];

        nPreDefinedMultiplayerLevelInfo[0, 0] = 1; nPreDefinedMultiplayerLevelInfo[0, 1] = 0;
        nPreDefinedMultiplayerLevelInfo[1, 0] = 6; nPreDefinedMultiplayerLevelInfo[1, 1] = 3;
        nPreDefinedMultiplayerLevelInfo[2, 0] = 1; nPreDefinedMultiplayerLevelInfo[2, 1] = 2;
        nPreDefinedMultiplayerLevelInfo[3, 0] = 0; nPreDefinedMultiplayerLevelInfo[3, 1] = 2;
        nPreDefinedMultiplayerLevelInfo[4, 0] = 1; nPreDefinedMultiplayerLevelInfo[4, 1] = 4;

        nPreDefinedMultiplayerLevelInfo[5, 0] = 1; nPreDefinedMultiplayerLevelInfo[5, 1] = 0;
        nPreDefinedMultiplayerLevelInfo[6, 0] = 6; nPreDefinedMultiplayerLevelInfo[6, 1] = 3;
        nPreDefinedMultiplayerLevelInfo[7, 0] = 1; nPreDefinedMultiplayerLevelInfo[7, 1] = 2;
        nPreDefinedMultiplayerLevelInfo[8, 0] = 0; nPreDefinedMultiplayerLevelInfo[8, 1] = 2;
        nPreDefinedMultiplayerLevelInfo[9, 0] = 1; nPreDefinedMultiplayerLevelInfo[9, 1] = 4;

        nPreDefinedMultiplayerLevelInfo[10, 0] = 3; nPreDefinedMultiplayerLevelInfo[10, 1] = 0;
        nPreDefinedMultiplayerLevelInfo[11, 0] = 3; nPreDefinedMultiplayerLevelInfo[11, 1] = 1;
        nPreDefinedMultiplayerLevelInfo[12, 0] = 0; nPreDefinedMultiplayerLevelInfo[12, 1] = 0;
        nPreDefinedMultiplayerLevelInfo[13, 0] = 1; nPreDefinedMultiplayerLevelInfo[13, 1] = 2;
        nPreDefinedMultiplayerLevelInfo[14, 0] = 1; nPreDefinedMultiplayerLevelInfo[14, 1] = 2;

        nPreDefinedMultiplayerLevelInfo[15, 0] = 0; nPreDefinedMultiplayerLevelInfo[15, 1] = 0;
        nPreDefinedMultiplayerLevelInfo[16, 0] = 6; nPreDefinedMultiplayerLevelInfo[16, 1] = 4;
        nPreDefinedMultiplayerLevelInfo[17, 0] = 3; nPreDefinedMultiplayerLevelInfo[17, 1] = 2;
        nPreDefinedMultiplayerLevelInfo[18, 0] = 1; nPreDefinedMultiplayerLevelInfo[18, 1] = 1;
        nPreDefinedMultiplayerLevelInfo[19, 0] = 0; nPreDefinedMultiplayerLevelInfo[19, 1] = 1;

        nPreDefinedMultiplayerLevelInfo[20, 0] = 1; nPreDefinedMultiplayerLevelInfo[20, 1] = 2;
        nPreDefinedMultiplayerLevelInfo[21, 0] = 6; nPreDefinedMultiplayerLevelInfo[21, 1] = 4;
        nPreDefinedMultiplayerLevelInfo[22, 0] = 0; nPreDefinedMultiplayerLevelInfo[22, 1] = 4;
        nPreDefinedMultiplayerLevelInfo[23, 0] = 3; nPreDefinedMultiplayerLevelInfo[23, 1] = 3;
        nPreDefinedMultiplayerLevelInfo[24, 0] = 0; nPreDefinedMultiplayerLevelInfo[24, 1] = 2;

        nPreDefinedMultiplayerLevelInfo[25, 0] = 6; nPreDefinedMultiplayerLevelInfo[25, 1] = 3;
        nPreDefinedMultiplayerLevelInfo[26, 0] = 0; nPreDefinedMultiplayerLevelInfo[26, 1] = 1;
        nPreDefinedMultiplayerLevelInfo[27, 0] = 1; nPreDefinedMultiplayerLevelInfo[27, 1] = 3;
        nPreDefinedMultiplayerLevelInfo[28, 0] = 0; nPreDefinedMultiplayerLevelInfo[28, 1] = 3;
        nPreDefinedMultiplayerLevelInfo[29, 0] = 6; nPreDefinedMultiplayerLevelInfo[29, 1] = 4;

        nPreDefinedMultiplayerLevelInfo[30, 0] = 0; nPreDefinedMultiplayerLevelInfo[30, 1] = 3;
        nPreDefinedMultiplayerLevelInfo[31, 0] = 1; nPreDefinedMultiplayerLevelInfo[31, 1] = 4;
        nPreDefinedMultiplayerLevelInfo[32, 0] = 1; nPreDefinedMultiplayerLevelInfo[32, 1] = 3;
        nPreDefinedMultiplayerLevelInfo[33, 0] = 3; nPreDefinedMultiplayerLevelInfo[33, 1] = 4;
        nPreDefinedMultiplayerLevelInfo[34, 0] = 0; nPreDefinedMultiplayerLevelInfo[34, 1] = 4;
    }

    void select_LevelGenerationDatas()
    {
        // There are thirty weights, five for each value of (index / 5). They sum to exactly 3975,
        // the modulus used for nRandNum below.
        int[] nArr_P = new int[] { 100, 75, 50, 50, 100, 200, 250, 150, 175, 250, 225, 125, 250, 150, 150,
                                    100, 125, 150, 200, 200, 75, 100, 125, 150, 150, 25, 50, 50, 100, 75, };

        int nSelectedCnt = 0;
        // Each accepted slot stores three values: column 0 is the derived mode, column 1 the
        // robber index, and column 2 the weight index that the file is built from.
        int nTotalSlotArrSize = 2000;
        // This is a new unseeded Random, separate from the seeded multiplayer generator used on
        // the next lines.
        System.Random randPossibility = new System.Random();
        int[,] nSelectedDatas = new int[nTotalSlotArrSize, 3];

        while (nSelectedCnt < nTotalSlotArrSize)
        {
            bool bRepeatFound = false;
            int nSum = 0;
            int nRand_Lev = CALVILIO_GameView.RandomValueGen_Obj(0, nArr_P.Length, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_Hero, "sysRandomWithSeed_Hero");
            // Next() is never negative, and the three remainders add up to at most 11044, so the
            // sum cannot overflow. After % 3975, nRandNum lies in 0 to 3974.
            int nRandNum = (randPossibility.Next() % 89 + randPossibility.Next() % 991 + randPossibility.Next() % 9967) % 3975;
            // This is a cumulative weighted pick. The running sum reaches 3975, which is above any
            // nRandNum, so an index is always found. Example: nRandNum 120 passes 100 at index 0,
            // reaches 175 at index 1, and picks 1. Because the test is >=, index 0 covers the 101
            // values 0 to 100.
            for (int i = 0; i < nArr_P.Length; i++)
            {
                nSum = nSum + nArr_P[i];
                if (nSum >= nRandNum)
                {
                    nRand_Lev = i;
                    break;
                }
            }

            // For indices 0 to 29, index / 5 is already 0 to 5, so % 6 leaves it unchanged.
            // Example: index 17 gives mode 3 and robber 2.
            int nSlelected_ModType = (nRand_Lev / 5) % 6;
            int nSelcted_RobberIdx = nRand_Lev % 5;


            // From the fifth slot on, a pick is rejected when its mode equals the mode of both
            // previous slots. No mode can then appear three times in a row.
            if (nSelectedCnt > 3)
            {

                int nPrev_ModType1 = nSelectedDatas[nSelectedCnt - 1, 0];
                int nPrev_ModType2 = nSelectedDatas[nSelectedCnt - 2, 0];

                if ((nSlelected_ModType == nPrev_ModType1) && (nSlelected_ModType == nPrev_ModType2))
                {
                    bRepeatFound = true;
                }
            }

            // The pair-repeat search looks back over at most the last ten accepted slots.
            int nForStart = 0;
            if (nSelectedCnt > 10)
            {
                nForStart = nSelectedCnt - 10;
            }
            // At most ten of the thirty mode and robber pairs are blocked at any time, so some
            // pick can always be accepted and the loop keeps progressing.
            for (int Iter = nSelectedCnt - 1; Iter >= nForStart; Iter--)
            {
                if (nSlelected_ModType == nSelectedDatas[Iter, 0] && nSelcted_RobberIdx == nSelectedDatas[Iter, 1])
                {
                    bRepeatFound = true;
                    break;
                }
            }
            // Only accepted picks advance nSelectedCnt. A rejected pick simply draws again, so the
            // loop repeats until all 2000 slots are filled.
            if (!bRepeatFound)
            {
                nSelectedDatas[nSelectedCnt, 0] = nSlelected_ModType;
                nSelectedDatas[nSelectedCnt, 1] = nSelcted_RobberIdx;

                nSelectedDatas[nSelectedCnt, 2] = nRand_Lev;

                nSelectedCnt++;
            }
        }

        // Builds a text of the form {i0,i1,...,i1999} from the weight-index column only.
        string strData = "{";
        for (int Iter = 0; Iter < nSelectedDatas.GetLength(0); Iter++)
        {
            if (Iter != nSelectedDatas.GetLength(0) - 1)
            {
                strData = strData + (nSelectedDatas[Iter, 2]).ToString() + ",";
            }
            else
            {
                strData = strData + (nSelectedDatas[Iter, 2]).ToString() + "}";
            }
        }

        // The relative path resolves against the process's working directory. WriteAllText
        // replaces any earlier file content.
        File.WriteAllText("Assets/Resources/" + "Info/" + "GeneratedLevels" + ".txt", strData);
    }
    void write_GeneratedDatasInfo()
    {
        // Tallies how many times each mode and robber pair has been written so far, six modes by
        // five robbers.
        int[,] nTotal_CountData = new int[6, 5];
        // Starts at 35, the row count of the predefined mission table. The lookup index nCnt minus
        // that length therefore always equals Iter, and output numbering continues after the
        // predefined rows.
        int nCnt = 35;
        string strFileName = "Assets/Resources/" + "Info/" + "GeneratedLevelInfo" + ".txt";
        for (int Iter = 0; Iter < GeneratedLevelDatas.Length; Iter++)
        {
            string strLine = string.Empty;

            // Same mapping as in select_LevelGenerationDatas. For example, a stored value of 17
            // gives mode 3 ("Word") and robber 2.
            int nMode = (GeneratedLevelDatas[Iter] / 5) % 6;
            int nRobberIdx = GeneratedLevelDatas[Iter] % 5;

            switch (nMode)
            {
                case 0:
                    // Each line reads: level number, stored value, mode name, robber index, and
                    // the earlier count for that pair. The post-increment writes 0 for a pair's
                    // first occurrence. Example: 35,17,Word,2,0.
                    strLine = (nCnt).ToString() + "," + (GeneratedLevelDatas[nCnt - nPreDefinedMissionLevelInfo.GetLength(0)]).ToString() + ",Collection," + nRobberIdx.ToString()
                        + "," + (nTotal_CountData[0, nRobberIdx]++);
                    break;
                case 1:
                    strLine = (nCnt).ToString() + "," + (GeneratedLevelDatas[nCnt - nPreDefinedMissionLevelInfo.GetLength(0)]).ToString() + ",Challenge," + nRobberIdx.ToString()
                        + "," + (nTotal_CountData[1, nRobberIdx]++);
                    break;
                case 2:
                    strLine = (nCnt).ToString() + "," + (GeneratedLevelDatas[nCnt - nPreDefinedMissionLevelInfo.GetLength(0)]).ToString() + ",Catch," + nRobberIdx.ToString()
                        + "," + (nTotal_CountData[2, nRobberIdx]++);
                    break;
                case 3:
                    strLine = (nCnt).ToString() + "," + (GeneratedLevelDatas[nCnt - nPreDefinedMissionLevelInfo.GetLength(0)]).ToString() + ",Word," + nRobberIdx.ToString()
                        + "," + (nTotal_CountData[3, nRobberIdx]++);
                    break;
                case 4:
                    strLine = (nCnt).ToString() + "," + (GeneratedLevelDatas[nCnt - nPreDefinedMissionLevelInfo.GetLength(0)]).ToString() + ",BB," + nRobberIdx.ToString()
                        + "," + (nTotal_CountData[4, nRobberIdx]++);
                    break;
                case 5:
                    strLine = (nCnt).ToString() + "," + (GeneratedLevelDatas[nCnt - nPreDefinedMissionLevelInfo.GetLength(0)]).ToString() + ",MultiColl," + nRobberIdx.ToString()
                        + "," + (nTotal_CountData[5, nRobberIdx]++);
                    break;
                // Only a negative stored value reaches this case, because C# % keeps the sign; the
                // line is then left empty.
                default:
                    break;
            }

            nCnt++;

            // The first iteration creates or replaces the file. Each later iteration reads the
            // whole file back and rewrites it with one more line.
            if (Iter == 0)
            {
                File.WriteAllText(strFileName, strLine);
            }
            else
            {
                string contents = File.ReadAllText(strFileName);
                contents = contents + "\n" + strLine;
                File.WriteAllText(strFileName, contents);
            }
        }
    }
    #region multiplayer ANALYTICS
    /// <summary>
    /// The string overload of this name logs the "MP_Purchase" event to both Unity Analytics and
    /// Firebase under the same keys. The numeric overload below logs a different event.
    /// </summary>
    public void post_Analytics_MP_Missions(string coinInfo, string noMoreCoin)
    {
        if (bAnalyticsDisabled)
        {
            return;
        }

        Analytics.CustomEvent("MP_Purchase", new Dictionary<string, object>{
        { "CoinPurchase_", coinInfo},
        { "NoMoreCoin_", noMoreCoin}
        });
        // Firebase Parameter accepts string, long or double values. Here both values are strings.
        Parameter[] MP_Mission = {
        new Parameter("CoinPurchase_", coinInfo),
        new Parameter("NoMoreCoin_",noMoreCoin )
        };
        FirebaseAnalytics.LogEvent("MP_Purchase", MP_Mission);
    }
    /// <summary>
    /// Logs "MP_Mission". Stage and level are joined as text, for example stage 2 and level 5 give
    /// "2_5". The minutes go through Firebase's double overload, and the coin count is cast to long
    /// to use the integer overload.
    /// </summary>
    public void post_Analytics_MP_Missions(int nStageNo, int nLevelNo, double nMins, int nCoinSpent)
    {
        if (bAnalyticsDisabled)
        {
            return;
        }
        Analytics.CustomEvent("MP_Mission", new Dictionary<string, object>{
        { "Stage_", (nStageNo + "_" + nLevelNo) },
        { "Mins_", nMins },
        { "Coin_", nCoinSpent }
        });
        Parameter[] MP_Mission = {
        new Parameter("Stage_", (nStageNo + "_" + nLevelNo)),
        new Parameter("Mins_",nMins ),
        new Parameter("Coin_", (long)nCoinSpent)
        };
        FirebaseAnalytics.LogEvent("MP_Mission", MP_Mission);

    }
    /// <summary>
    /// Sent to Firebase only. The integer arguments are cast to long so that Firebase records them
    /// as numbers rather than text.
    /// </summary>
    public void post_Analytics_MP_RoomJoining(string Region, string PlayerLeague, int JoiningLeague, int PingSpeed, string ClientType)
    {
        if (bAnalyticsDisabled)
        {
            return;
        }

        Parameter[] MP_Mission = {
        new Parameter("mp_join_region", (Region)),
        new Parameter("mp_ping_speed", (long)PingSpeed),
        new Parameter("mp_client_type", ClientType),
        new Parameter("mp_player_league", (PlayerLeague)),
        new Parameter("mp_joined_league", (long)(JoiningLeague)),
        };
        FirebaseAnalytics.LogEvent("Mp_Joining_Details", MP_Mission);

    }
    /// <summary>
    /// Sent to Firebase only, under "Mp_Room_Details"; the room length is cast to long.
    /// </summary>
    public void post_Analytics_MP_Room_Creation(string RoomLevel, string region, int RoomLength)
    {
        if (bAnalyticsDisabled)
        {
            return;
        }

        Parameter[] MP_Mission = {
             new Parameter("mp_room_level", (RoomLevel)),
        new Parameter("mp_room_region",(region)),
        new Parameter("mp_room_length",(long)RoomLength)
        };
        FirebaseAnalytics.LogEvent("Mp_Room_Details", MP_Mission);

    }
    /// <summary>
    /// Sent to Firebase only, with the disconnect cause passed through unchanged as a single string
    /// parameter.
    /// </summary>
    public void post_Analytics_MP_DisconnectingCause(string DisconnectCause)
    {
        if (bAnalyticsDisabled)
        {
            return;
        }

        Parameter[] MP_Mission = {
        new Parameter("mp_disconnect_cause",(DisconnectCause)),
        };
        FirebaseAnalytics.LogEvent("Mp_disconnect", MP_Mission);
    }
    /// <summary>
    /// Sent to Firebase only. nPlayers is recorded as "mp_room_length", and playerInRoom as
    /// "mp_current_room_length".
    /// </summary>
    public void post_Analytics_MP_GameOver(int Spent, int Reward, int Pos, int nPlayers, int playerInRoom, int CoinsWon)
    {
        if (bAnalyticsDisabled)
        {
            return;
        }

        Parameter[] MP_Mission = {
        new Parameter("mp_position", (long)(Pos)),
        new Parameter("mp_spentcoin",(long)Spent),
         new Parameter("mp_coinwon", (long)CoinsWon),
        new Parameter("mp_reward",(long)(Reward)),
        new Parameter("mp_room_length",(long)(nPlayers)),
        new Parameter("mp_current_room_length",(long)(playerInRoom)),
        };
        FirebaseAnalytics.LogEvent("Mp_Gameover", MP_Mission);
    }
    /// <summary>
    /// Logs a fixed "clicked" value under "Mp_Button" each time it is called, without any
    /// arguments.
    /// </summary>
    public void post_Analytics_MP_Button()
    {
        if (bAnalyticsDisabled)
        {
            return;
        }

        Parameter[] MP_Mission = {
        new Parameter("mp_button",("clicked")),
        };
        FirebaseAnalytics.LogEvent("Mp_Button", MP_Mission);


    }
    #endregion

    #region ANALYTICS
    /// <summary>
    /// With parameters, screen and button go into one shared "Buttons" event on both services.
    /// </summary>
    public void post_Analytics_Screen_Button_Datas(string screenName, string buttonName, bool bHasParameters = true)
    {
        if (bAnalyticsDisabled)
        {
            return;
        }

        if (bHasParameters)
        {
            Analytics.CustomEvent("Buttons", new Dictionary<string, object>{
            { "ScreenName", screenName},
            { "But_Name", buttonName}
                });

            Parameter[] ScreenButton = {
            new Parameter("ScreenName", screenName),
            new Parameter("But_Name", buttonName )
            };
            FirebaseAnalytics.LogEvent("Buttons", ScreenButton);
        }
        else
        {
            // Without parameters, the screen name itself is the event name and buttonName is
            // ignored. Start uses this form for "GameStart".
            Analytics.CustomEvent(screenName);
            FirebaseAnalytics.LogEvent(screenName);
        }
    }

    /// <summary>
    /// The screen is identified here by an int, not a name. Unity receives it boxed, and Firebase
    /// receives it as a long.
    /// </summary>
    void post_Analytics_Purchase(int screenName, string PurchaseItemName, int PurchaseStatus)
    {
        if (bAnalyticsDisabled)
        {
            return;
        }

        Analytics.CustomEvent("Purchase", new Dictionary<string, object>{
        { "ScreenName", screenName},
        { "PurchaseObjName", PurchaseItemName},
        { "PurchaseStatus", PurchaseStatus},
        });

        Parameter[] PurchaseStatus2 = {
        new Parameter("ScreenName", (long)screenName),
        new Parameter("PurchaseObjName", PurchaseItemName ),
        new Parameter("PurchaseStatus", (long)PurchaseStatus),
        };
        FirebaseAnalytics.LogEvent("Purchase", PurchaseStatus2);
    }

    /// <summary>
    /// The robber index is sent shifted by one, so index 0 is reported as 1.
    /// </summary>
    void post_Analytics_EndlessRun(int RobberIdx)
    {
        if (bAnalyticsDisabled)
        {
            return;
        }

        Analytics.CustomEvent("EndlessRun", new Dictionary<string, object>{
        { "Robber_", (RobberIdx+1)}
        });
        Parameter[] EndlessRun = {
        new Parameter("Robber_", (long)(RobberIdx+1))};
        FirebaseAnalytics.LogEvent("EndlessRun", EndlessRun);
    }

    /// <summary>
    /// Records level, mission type and attempt count under "Mission" on both services.
    /// </summary>
    void post_Analytics_Missions(int levelID, string missionName, int attempts)
    {
        if (bAnalyticsDisabled)
        {
            return;
        }

        Analytics.CustomEvent("Mission", new Dictionary<string, object>{
        { "Lev_", levelID},
        { "MissionType", missionName},
        { "Attempts", attempts},
        });
        Parameter[] Mission = {
        new Parameter("Lev_", (long)levelID ),
        new Parameter("MissionType", missionName),
        new Parameter("Attempts", (long)attempts),
        };
        FirebaseAnalytics.LogEvent("Mission", Mission);
    }

    /// <summary>
    /// Logs "Popup" to both services, with the popup's name under the key "Name".
    /// </summary>
    public void post_Analytics_Popup(string popupName)
    {
        if (bAnalyticsDisabled)
        {
            return;
        }

        Analytics.CustomEvent("Popup", new Dictionary<string, object>{
        { "Name", popupName}
        });
        Parameter[] Mission = {
        new Parameter("Name", popupName)
        };
        FirebaseAnalytics.LogEvent("Popup", Mission);
    }

    /// <summary>
    /// The caller chooses both parameter names. The event is sent to Firebase only, and it shares
    /// the "Popup" name with post_Analytics_Popup.
    /// </summary>
    public void post_Analytics_PopupWithDetails(string paraName1, string val1, string paraName2, string val2)
    {
        if (bAnalyticsDisabled)
        {
            return;
        }

        Parameter[] Mission = {
        new Parameter(paraName1, val1),
        new Parameter(paraName2, val2),
        };
        FirebaseAnalytics.LogEvent("Popup", Mission);

    }

    /// <summary>
    /// Logs "RateIt" to both services, with the window name under the key "Name".
    /// </summary>
    public void post_Analytics_RateIt(string windowName)
    {
        if (bAnalyticsDisabled)
        {
            return;
        }

        Analytics.CustomEvent("RateIt", new Dictionary<string, object>{
        { "Name", windowName}
        });
        Parameter[] Mission = {
        new Parameter("Name", windowName)
        };
        FirebaseAnalytics.LogEvent("RateIt", Mission);

    }

    /// <summary>
    /// Records the frame rate and graphics mode together under "Performance", as integers on both
    /// services.
    /// </summary>
    void post_Analytics_Performance(int fps, int Gmode)
    {
        if (bAnalyticsDisabled)
        {
            return;
        }

        Analytics.CustomEvent("Performance", new Dictionary<string, object>{
        { "fps", fps},
        { "Graphics", Gmode}
        });
        Parameter[] Mission = {
        new Parameter("fps", (long)fps),
        new Parameter("Graphics", (long)Gmode)
        };
        FirebaseAnalytics.LogEvent("Performance", Mission);
    }
    #endregion
}
