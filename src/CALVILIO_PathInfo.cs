/*
 * Builds a per-path model of the waypoint network from SWS.WaypointManager.Paths and uses it to
 * control which street and junction objects are visible, to set up traversal state on a chosen
 * path, and to load static obstacle details from already-read file lines. The constructor reads
 * every registered path once, copying widths, name-encoded metadata, lengths and waypoint
 * coordinates into fixed arrays, then fills the forward and reverse neighbour tables. Paths must
 * be registered before construction, because both the constructor and a field initializer size
 * their work by Paths.Count. Load_StreetReferences must run before any of the street show or hide
 * methods, since they dereference the arrays it fills. Path indices throughout are positions in
 * the enumeration order of Paths, the same order PathInit uses through ElementAt.
 */
using System.Globalization;
using UnityEngine;


using System.Collections.Generic;

using System.Linq;

using DG.Tweening;



public partial class CALVILIO_PathInfo

{



    public CALVILIO_Objects pObj;



    private CALVILIO_PatternDataLoading pCALVILIO_PatternDataLoading;



    public SWS.PathManager pathContainer;

    public Transform[] waypoints;



    public int nGameStrtPath, nGameStrtPoint;

    public float fGameStrtDist;



    public int currentPathIndex;

    public int currentPoint;

    public int nStartPoint;

    public int noOfTargetReached;

    public bool bTargetReached;

    public bool bTotalTarReached;

    public bool bTraverseReverse;



    public Vector3 _prevPos;

    public Vector3 _curPos;

    public Vector3 _nextPos;

    public Vector3 _nextToTarPos;



    public Vector3 _prevPathEndPos;

    public Vector3 _prevPath_BeforeEndPos;

    public bool bTravRevFrPrevPath;



    public float animPointX;

    public float animPointY;

    public float animPointZ;



    //For Speed View Details

    public float MinSpeed;

    public float BaseSpeed;

    public float prevBaseSpeed;

    public float SpeedAccelerationFactor;

    public float EnergyDeAcceleratorFactorPerSecond;

    public float prevSpeedProportion;

    public float EnergyReductionValue;

    public float EnergyIncreasingTotValue;

    public float EnergyDecMinVal;

    public float EnergyDecMaxVal;



    public float fMinPathIdx;

    public float fMinPathCurPntIdx;

    public float fDistFrmStrtPnt;

    public float fTotDistTraveled;



    public Vector3 posFrFndngRot;

    public Vector3 prevPosFrFndngRot;

    public bool bMovingFinishdInPath;



    public float fCenterOffset;



    //Power Increase Speed Values

    public bool bIncraseSpeed_SplPower;

    public double dIncreaseSpdStrtTime;

    public double dIncreaseSpdTotTime;

    public float dEnergyIncreasingStrtTime;

    public float dEnergyIncValWhenNotVisibleToHero;

    public bool bEnergyMeterChangesinBezier;

    public float fTimeForEnergyMeterChanges;



    //for adjacent paths in Junction

    public int[,,] nAdjPaths_Frwd;

    public int[,,] nAdjPaths_Rev;



    List<int> didntPlacedBottleList = new List<int>();

    List<int> didntPlacedBallList = new List<int>();

    List<int> didntPlacedHealthList = new List<int>();



    //stremet

    public GameObject[] pStreets;

    /// <summary>
    /// Indexed [street, 0 or 1] for the two joints at a street's ends; one joint object is shared
    /// by every street whose number appears in its name, so hiding it for one street hides it for
    /// all.
    /// </summary>
    public GameObject[,] pStreetJoints;



    //To Store Path Details

    public float[,,] pointPos = new float[50, 100, 3];

    public int[] pointCount = new int[50];



    public float[] pathWidth = new float[50];

    public float[] pathLength = new float[50];



    public int[] pathLocation = new int[50];

    public int[] path_Shape_Type = new int[50];



    public int prevPathIndex = -1;

    public int[,] prevPathID_LastPointID = new int[1, 2];

    public int[,] prevPathID_BeforeLastPointID = new int[1, 2];



    public List<int> nAdjpathToCurPath = new List<int>();



    public float speed = 3.5f;

    public float setSpeed = 3.5f;

    public float PrevSpeed = 3.5f;

    public float MaxSpeed = 3.5f;

    public float PrevMaxSpeed = 3.5f;



    public float fMinAngle = 9999f;



    public List<int> nAdjPIDs = new List<int>();



    public float fDeviceWidth = 320;

    public float fDeviceHeight = 480;

    public float fTotalOffsetDeviation = 0.4f;



    /// <summary>
    /// Twenty slots, but the constructor fills only 0 to 16, so slots 17 to 19 stay null; each
    /// filled entry holds ten '~'-separated values.
    /// </summary>
    public string[] AnimationCurvesSpeed = new string[20];



    //Wai Energy Levels

    public int[] EnergyLevelsArr = new int[5];

    public int[] EnergyPickingProbArr = new int[5];

    public float nEnergyMeter = 1;

    public float nEnergyMeterPrev = 1;

    public float nEnergyMeterNext = 1;



    //item placing

    public float[] collItemPlacdTimeInPath = new float[SWS.WaypointManager.Paths.Count];



    //WAY TO PLACEMENT ITEMS

    int[,] nPatternPlacementDetails = new int[5, 8];

    private int nPatternPlacedCount;





    public CALVILIO_PathInfo()

    {

        pObj = new CALVILIO_Objects();



        pCALVILIO_PatternDataLoading = new CALVILIO_PatternDataLoading();



        // Each loop position p becomes the path index for every per-path array, so later lookups
        // by index depend on Paths keeping the same enumeration order.
        for (int p = 0; p < SWS.WaypointManager.Paths.Count; p++)

        {

            var keyPair = SWS.WaypointManager.Paths.ElementAt(p);

            var pathObje = keyPair.Value;



            string pathN = keyPair.Key;



            // Field 2 of the path name is parsed with the invariant culture so a '.' decimal
            // separator works on any device locale; fields 3 and 4 are plain integers.
            pathWidth[p] = float.Parse(getCurPathIdx_Width(pathN, 2), CultureInfo.InvariantCulture);

            pathLocation[p] = int.Parse(getCurPathIdx_Width(pathN, 3));

            path_Shape_Type[p] = int.Parse(getCurPathIdx_Width(pathN, 4));



            pointCount[p] = pathObje.waypoints.Length;

            pathLength[p] = TotPathDistance(pathObje.waypoints, pathObje.waypoints.Length);



            // Flattens waypoint positions into pointPos so later code can read coordinates without
            // touching the Transforms.
            for (int k = 0; k < pointCount[p]; k++)

            {

                Vector3 curPos = pathObje.waypoints[k].position;

                pointPos[p, k, 0] = curPos.x;

                pointPos[p, k, 1] = curPos.y;

                pointPos[p, k, 2] = curPos.z;

            }

        }



        // Entries 14 and 15 are the only ones with values other than 1; all the rest hold ten 1s.
        AnimationCurvesSpeed[0] = "1~1~1~1~1~1~1~1~1~1";

        AnimationCurvesSpeed[1] = "1~1~1~1~1~1~1~1~1~1";

        AnimationCurvesSpeed[2] = "1~1~1~1~1~1~1~1~1~1";

        AnimationCurvesSpeed[3] = "1~1~1~1~1~1~1~1~1~1";

        AnimationCurvesSpeed[4] = "1~1~1~1~1~1~1~1~1~1";

        AnimationCurvesSpeed[5] = "1~1~1~1~1~1~1~1~1~1";

        AnimationCurvesSpeed[6] = "1~1~1~1~1~1~1~1~1~1";

        AnimationCurvesSpeed[7] = "1~1~1~1~1~1~1~1~1~1";

        AnimationCurvesSpeed[8] = "1~1~1~1~1~1~1~1~1~1";

        AnimationCurvesSpeed[9] = "1~1~1~1~1~1~1~1~1~1";

        AnimationCurvesSpeed[10] = "1~1~1~1~1~1~1~1~1~1";

        AnimationCurvesSpeed[11] = "1~1~1~1~1~1~1~1~1~1";

        AnimationCurvesSpeed[12] = "1~1~1~1~1~1~1~1~1~1";

        AnimationCurvesSpeed[13] = "1~1~1~1~1~1~1~1~1~1";

        AnimationCurvesSpeed[14] = "1~1~0.9~0.85~0.8~0.8~0.9~1~1~1";

        AnimationCurvesSpeed[15] = "1~0.8~0.85~0.85~0.9~0.9~0.95~1~1~1";

        AnimationCurvesSpeed[16] = "1~1~1~1~1~1~1~1~1~1";



        // Runs last because the neighbour lookups depend on the per-path data filled above.
        store_AdjPaths_Det();

    }



    /// <summary>
    /// Asks findPathBasedInput for each path, each of three sides and both directions, and keeps
    /// only element 0 of each result; with N paths this makes 6N calls.
    /// </summary>
    void store_AdjPaths_Det()

    {

        int[] nCurDetails = new int[6];



        nAdjPaths_Frwd = new int[SWS.WaypointManager.Paths.Count, 3, 1];

        nAdjPaths_Rev = new int[SWS.WaypointManager.Paths.Count, 3, 1];



        for (int i = 0; i < SWS.WaypointManager.Paths.Count; i++)

        {

            for (int right0left1 = 0; right0left1 < 3; right0left1++)

            {

                nCurDetails = findPathBasedInput(i, false, right0left1);

                nAdjPaths_Frwd[i, right0left1, 0] = nCurDetails[0];



                nCurDetails = findPathBasedInput(i, true, right0left1);

                nAdjPaths_Rev[i, right0left1, 0] = nCurDetails[0];

            }

        }

    }



    /// <summary>
    /// Plain table lookup with no bounds check: pathIdx must be below Paths.Count and side must be
    /// 0, 1 or 2.
    /// </summary>
    public int getAdjPathID(int pathIdx, bool travRev, int side)

    {

        int key_Path = -1;

        if (travRev == false)

        {

            key_Path = nAdjPaths_Frwd[pathIdx, side, 0];

        }

        else

        {

            key_Path = nAdjPaths_Rev[pathIdx, side, 0];

        }

        return key_Path;

    }



    /// <summary>
    /// Resolves street and joint objects by scene path, then hides everything and shows the opening
    /// streets.
    /// </summary>
    public void Load_StreetReferences()

    {

        int noOfStreets = SWS.WaypointManager.Paths.Count;



        string strtXName = "Terrian/street_";



        pStreets = new GameObject[noOfStreets];



        int si;



        for (si = 0; si < noOfStreets; si++)

        {

            // Street names use two digits, so index 3 looks up "Terrian/street_03" and index 12
            // looks up "Terrian/street_12".
            if (si < 10)

                pStreets[si] = GameObject.Find(strtXName + "0" + si);

            else if (si == 28)

                pStreets[si] = new GameObject();

            else

                pStreets[si] = GameObject.Find(strtXName + si);

        }



        string jntName = "Terrian/";

        pStreetJoints = new GameObject[noOfStreets, 2];



        //First Index is path idx/street

        //SEccond index is joints in each path/street

        pStreetJoints[0, 0] = GameObject.Find(jntName + "Joint_00_06_07_22");

        // The joint table covers indices 0 to 29, so Paths.Count must be at least 30 or these
        // writes throw IndexOutOfRangeException.
        pStreetJoints[0, 1] = GameObject.Find(jntName + "Joint_00_01_07");



        pStreetJoints[1, 0] = GameObject.Find(jntName + "Joint_00_01_07");

        pStreetJoints[1, 1] = GameObject.Find(jntName + "Joint_01_03_20");



        pStreetJoints[2, 0] = GameObject.Find(jntName + "Joint_02_13_15_29");

        pStreetJoints[2, 1] = GameObject.Find(jntName + "Joint_02_03_14_29");



        pStreetJoints[3, 0] = GameObject.Find(jntName + "Joint_02_03_14_29");

        pStreetJoints[3, 1] = GameObject.Find(jntName + "Joint_01_03_20");



        pStreetJoints[4, 0] = GameObject.Find(jntName + "Joint_04_17_19");

        pStreetJoints[4, 1] = GameObject.Find(jntName + "Joint_04_09_21_27");



        pStreetJoints[5, 0] = GameObject.Find(jntName + "Joint_05_08_21_26");

        pStreetJoints[5, 1] = GameObject.Find(jntName + "Joint_05_18_20");



        pStreetJoints[6, 0] = GameObject.Find(jntName + "Joint_06_16_24");

        pStreetJoints[6, 1] = GameObject.Find(jntName + "Joint_00_06_07_22");



        pStreetJoints[7, 0] = GameObject.Find(jntName + "Joint_00_01_07");

        pStreetJoints[7, 1] = GameObject.Find(jntName + "Joint_00_06_07_22");



        pStreetJoints[8, 0] = GameObject.Find(jntName + "Joint_05_08_21_26");

        pStreetJoints[8, 1] = GameObject.Find(jntName + "Joint_08_09_23_25");



        pStreetJoints[9, 0] = GameObject.Find(jntName + "Joint_04_09_21_27");

        pStreetJoints[9, 1] = GameObject.Find(jntName + "Joint_08_09_23_25");



        pStreetJoints[10, 0] = GameObject.Find(jntName + "Joint_10_11_17");

        pStreetJoints[10, 1] = GameObject.Find(jntName + "Joint_10_11_12");



        pStreetJoints[11, 0] = GameObject.Find(jntName + "Joint_10_11_12");

        pStreetJoints[11, 1] = GameObject.Find(jntName + "Joint_10_11_17");



        pStreetJoints[12, 0] = GameObject.Find(jntName + "Joint_12_18_24");

        pStreetJoints[12, 1] = GameObject.Find(jntName + "Joint_10_11_12");



        pStreetJoints[13, 0] = GameObject.Find(jntName + "Joint_13_14_22");

        pStreetJoints[13, 1] = GameObject.Find(jntName + "Joint_02_13_15_29");



        pStreetJoints[14, 0] = GameObject.Find(jntName + "Joint_02_03_14_29");

        pStreetJoints[14, 1] = GameObject.Find(jntName + "Joint_13_14_22");



        pStreetJoints[15, 0] = GameObject.Find(jntName + "Joint_15_16_19");

        pStreetJoints[15, 1] = GameObject.Find(jntName + "Joint_02_13_15_29");



        pStreetJoints[16, 0] = GameObject.Find(jntName + "Joint_15_16_19");

        pStreetJoints[16, 1] = GameObject.Find(jntName + "Joint_06_16_24");



        pStreetJoints[17, 0] = GameObject.Find(jntName + "Joint_04_17_19");

        pStreetJoints[17, 1] = GameObject.Find(jntName + "Joint_10_11_17");



        pStreetJoints[18, 0] = GameObject.Find(jntName + "Joint_05_18_20");

        pStreetJoints[18, 1] = GameObject.Find(jntName + "Joint_12_18_24");



        pStreetJoints[19, 0] = GameObject.Find(jntName + "Joint_04_17_19");

        pStreetJoints[19, 1] = GameObject.Find(jntName + "Joint_15_16_19");



        pStreetJoints[20, 0] = GameObject.Find(jntName + "Joint_01_03_20");

        pStreetJoints[20, 1] = GameObject.Find(jntName + "Joint_05_18_20");



        pStreetJoints[21, 0] = GameObject.Find(jntName + "Joint_05_08_21_26");

        pStreetJoints[21, 1] = GameObject.Find(jntName + "Joint_04_09_21_27");



        pStreetJoints[22, 0] = GameObject.Find(jntName + "Joint_00_06_07_22");

        pStreetJoints[22, 1] = GameObject.Find(jntName + "Joint_13_14_22");



        pStreetJoints[23, 0] = GameObject.Find(jntName + "Joint_08_09_23_25");

        pStreetJoints[23, 1] = GameObject.Find(jntName + "Joint_10_11_12");



        pStreetJoints[24, 0] = GameObject.Find(jntName + "Joint_06_16_24");

        pStreetJoints[24, 1] = GameObject.Find(jntName + "Joint_12_18_24");



        pStreetJoints[25, 0] = GameObject.Find(jntName + "Joint_08_09_23_25");

        pStreetJoints[25, 1] = GameObject.Find(jntName + "Joint_25_26_27");



        pStreetJoints[26, 0] = GameObject.Find(jntName + "Joint_05_08_21_26");

        pStreetJoints[26, 1] = GameObject.Find(jntName + "Joint_25_26_27");



        pStreetJoints[27, 0] = GameObject.Find(jntName + "Joint_04_09_21_27");

        pStreetJoints[27, 1] = GameObject.Find(jntName + "Joint_25_26_27");



        pStreetJoints[28, 0] = GameObject.Find(jntName + "Joint_25_26_27");

        pStreetJoints[28, 1] = GameObject.Find(jntName + "Joint_08_09_23_25");



        pStreetJoints[29, 0] = GameObject.Find(jntName + "Joint_02_13_15_29");

        pStreetJoints[29, 1] = GameObject.Find(jntName + "Joint_02_03_14_29");



        // Unity's GameObject.Find returns only active objects, so all lookups above must happen
        // before this hide; calling this method again after the streets are hidden would resolve
        // them to null.
        Disable_Enable_All_Streets(false);



        CameraStart_StreetSetup();

    }



    /// <summary>
    /// Hides every street and joint, then shows the given street, its two joints and any special
    /// cases, and, when requested, the straight-ahead neighbour for the travel direction.
    /// </summary>
    public void ShowGiven_Streets(int pathid, bool rev, bool bStratightNeeded = true)

    {

        Disable_Enable_All_Streets(false);



        pStreets[pathid].SetActive(true);

        pStreetJoints[pathid, 0].SetActive(true);

        pStreetJoints[pathid, 1].SetActive(true);



        // Joint [22, 1] is Joint_13_14_22; it is shown when travelling path 7 or path 6 in
        // reverse, or path 0 forward.
        if ((pathid == 7 && rev != false) || (pathid == 6 && rev != false) || (pathid == 0 && rev == false))

        {

            pStreetJoints[22, 1].SetActive(true);

        }



        // Travelling path 26 in reverse also shows street 25.
        if (pathid == 26)

        {

            if (rev == true)

            {

                pStreets[25].SetActive(true);

            }

        }



        //0th Index gives current Street

        //1st Index is stright adjacent Street

        //2nd Index is side adjacent street



        if (bStratightNeeded == true)

        {

            int curID_st = -1;

            curID_st = getAdjPathID(pathid, rev, 0);



            // -1 from the table means no straight-ahead neighbour, so nothing more is shown.
            if (curID_st != -1)

            {

                pStreets[curID_st].SetActive(true);



                //For Cycle

                if (curID_st == 23 && pathid == 25)

                {

                    pStreets[10].SetActive(true);

                    pStreetJoints[23, 1].SetActive(true);

                }

                else if (curID_st == 23 && pathid == 10)

                {

                    pStreets[25].SetActive(true);

                    pStreetJoints[23, 0].SetActive(true);

                }

            }



        }

    }



    /// <summary>
    /// Shows the side neighbours on top of what is already visible without hiding anything, so it
    /// belongs after ShowGiven_Streets, which would otherwise hide them again.
    /// </summary>
    public void Show_AdjStreets(int pathid, bool rev)

    {

        int curID_st = -1;

        for (int dir = 1; dir < 3; dir++)

        {

            curID_st = getAdjPathID(pathid, rev, dir);



            if (curID_st != -1)

            {

                pStreets[curID_st].SetActive(true);

            }

        }

    }



    /// <summary>
    /// Every entry is dereferenced, so each street and joint slot must hold a non-null object.
    /// </summary>
    public void Disable_Enable_All_Streets(bool flag)

    {

        for (int si = 0; si < pStreets.Length; si++)

        {

            pStreets[si].SetActive(flag);

        }



        for (int si = 0; si < pStreetJoints.GetLength(0); si++)

        {

            for (int si1 = 0; si1 < pStreetJoints.GetLength(1); si1++)

            {

                pStreetJoints[si, si1].SetActive(flag);

            }

        }

    }



    /// <summary>
    /// Joint [25, 1] is Joint_25_26_27, the junction shared by the three streets shown here.
    /// </summary>
    public void CameraStart_StreetSetup()

    {

        pStreets[25].SetActive(true);

        pStreets[26].SetActive(true);

        pStreets[27].SetActive(true);

        pStreetJoints[25, 1].SetActive(true);

    }



    /// <summary>
    /// Binds the path at enumeration position pathID, resets progress and target flags, and picks a
    /// travel direction from the starting point's position along the path.
    /// </summary>
    public void PathInit(int pathID, int curPoint)

    {

        var keyPair = SWS.WaypointManager.Paths.ElementAt(pathID);



        SetPath(SWS.WaypointManager.Paths[keyPair.Key]);



        fDistFrmStrtPnt = 0;

        currentPoint = curPoint;

        nStartPoint = curPoint;                                  //for number rock Searching



        // Reads pathContainer.name right after SetPath, so the index comes from field 1 of
        // whatever name pathContainer holds at that point.
        currentPathIndex = int.Parse(getCurPathIdx_Width(pathContainer.name, 1));

        bTargetReached = false;

        bTotalTarReached = false;



        fMinAngle = 9999;

        // Integer halving chooses the direction; with 10 points, start 3 gives 3 < 5, so forward
        // with noOfTargetReached = 4, and start 7 gives reverse with 10 - 7 + 1 = 4.
        if (currentPoint < (pointCount[pathID] / 2))

        {

            bTraverseReverse = false;

            noOfTargetReached = currentPoint + 1;

        }

        else

        {

            bTraverseReverse = true;

            // This branch counts points using currentPathIndex, so it matches the pathID test only
            // when the name's index equals the path's enumeration position.
            noOfTargetReached = (pointCount[currentPathIndex] - currentPoint) + 1;

        }

    }



    /// <summary>
    /// Rebuilds the static object list from the first nobjLen lines of CALVILIO_FileReading.data,
    /// resolves a scene object for each entry, counts entries per path, and then writes the shared
    /// enabling values.
    /// </summary>
    public void SelectStaticObjectsDetailsFromFile()

    {

        pObj.staticObj_TotalDetails.Clear();



        int numberRockType01 = 0, numberRockType02 = 0, type = 1; //static obj type



        string objName = "null";

        float speedMin = 0, speedMax = 0, objScaleX, objScaleY, objScaleZ;

        int ot = 100;

        float posy = 0;

        Vector3 setRot = Vector3.zero, setPos = Vector3.zero;

        bool withcoin = false;

        bool objEnalbed = true;

        float magnetLikeObjMaxDist = 0;

        float numobjRotAnglePerSecond = 0;



        for (int i = 0; i < CALVILIO_FileReading.nobjLen; i++)

        {

            string str = CALVILIO_FileReading.data[i];

            // Only lines starting with "0" are used; each one must split into at least 15 '~'
            // fields, since tmp[14] is read, while fields 12 and 13 are skipped.
            if (str.StartsWith("0"))

            {

                string[] tmp = str.Split('~');



                numberRockType01 = int.Parse(tmp[0]); //type of game ojects like time ,...



                numberRockType02 = int.Parse(tmp[1]);

                type = int.Parse(tmp[2]);

                objName = tmp[3];

                speedMin = float.Parse(tmp[4], CultureInfo.InvariantCulture);

                speedMax = float.Parse(tmp[5], CultureInfo.InvariantCulture);

                objScaleX = float.Parse(tmp[6], CultureInfo.InvariantCulture);

                objScaleY = float.Parse(tmp[7], CultureInfo.InvariantCulture);

                objScaleZ = float.Parse(tmp[8], CultureInfo.InvariantCulture);

                ot = int.Parse(tmp[9]);

                float numobjmoveSpeed = float.Parse(tmp[10], CultureInfo.InvariantCulture);

                posy = float.Parse(tmp[11], CultureInfo.InvariantCulture);

                // Position, rotation, coin, enabled and distance values are fixed here for every
                // entry and are not taken from the line.
                setPos = new Vector3(270, 90, 0);

                setRot = new Vector3(0, 0, 0);

                withcoin = false;

                objEnalbed = true;

                magnetLikeObjMaxDist = 0;

                numobjRotAnglePerSecond = float.Parse(tmp[14], CultureInfo.InvariantCulture);



                pObj.staticObj_TotalDetails.Add(new CALVILIO_ObjInfo(numberRockType01, ot, numobjmoveSpeed, posy, setRot, setPos, numberRockType02, type, objName, speedMin, speedMax, objScaleX, objScaleY, withcoin, magnetLikeObjMaxDist, numobjRotAnglePerSecond, objScaleZ, objEnalbed, (double)0.0));

            }

        }



        pObj.StaticGameObjectsArray = new GameObject[pObj.staticObj_TotalDetails.Count];



        for (int j = 0; j < pObj.staticObj_TotalDetails.Count; j++)

        {

            // Integer division puts IDs 300 to 399 in this branch; they are found under
            // Path_StaticObjString with Cap appended, and they get no audio setup.
            if (pObj.staticObj_TotalDetails[j].objID / 100 == 3)   //find number rocks

            {

                pObj.StaticGameObjectsArray[j] = GameObject.Find(CALVILIO_Constants.Path_StaticObjString + pObj.staticObj_TotalDetails[j].objName + CALVILIO_Constants.Cap);

            }

            else

            {

                pObj.StaticGameObjectsArray[j] = GameObject.Find(pObj.staticObj_TotalDetails[j].objName);



                // Adds an AudioSource only if none exists, so calling this method again reuses the
                // existing component.
                if (pObj.StaticGameObjectsArray[j].GetComponent<AudioSource>() == null)

                {

                    pObj.StaticGameObjectsArray[j].AddComponent<AudioSource>();

                }

                if (Resources.Load(CALVILIO_Constants.AudioClipsPath + "construction") != null)

                {

                    pObj.StaticGameObjectsArray[j].GetComponent<AudioSource>().clip = Resources.Load(CALVILIO_Constants.AudioClipsPath + "construction") as AudioClip;



                }

                else

                {

                    Debug.Log("No audio clips found in name Constrution sound ");

                }

                // Sets up fully 3D sound that fades linearly from 1 to 3 units and loops once
                // started, with nothing playing automatically on load.
                pObj.StaticGameObjectsArray[j].GetComponent<AudioSource>().volume = 0.2f;

                pObj.StaticGameObjectsArray[j].GetComponent<AudioSource>().spatialBlend = 1.0f;

                pObj.StaticGameObjectsArray[j].GetComponent<AudioSource>().rolloffMode = AudioRolloffMode.Linear;

                pObj.StaticGameObjectsArray[j].GetComponent<AudioSource>().minDistance = 1.0f;

                pObj.StaticGameObjectsArray[j].GetComponent<AudioSource>().maxDistance = 3.0f;

                pObj.StaticGameObjectsArray[j].GetComponent<AudioSource>().playOnAwake = false;

                pObj.StaticGameObjectsArray[j].GetComponent<AudioSource>().loop = true;

            }

        }



        // Counts entries per path by nPathId with a nested scan of paths times entries; entries
        // whose nPathId lies outside 0 to Paths.Count - 1 are not counted anywhere.
        pObj.nNoOfStaticObjInEachPath = new int[SWS.WaypointManager.Paths.Count];

        for (int pn = 0; pn < SWS.WaypointManager.Paths.Count; pn++)

        {

            int tmpCnt = 0;

            for (int i = 0; i < pObj.staticObj_TotalDetails.Count; i++)

            {

                if (pn == pObj.staticObj_TotalDetails[i].nPathId)

                {

                    tmpCnt++;

                }

            }

            pObj.nNoOfStaticObjInEachPath[pn] = tmpCnt;

        }





        // These shared static values are written after the counts and overwrite any earlier values
        // each time the method runs.
        CALVILIO_Constants.nValfrStaticObjEnablingInPath = 20;



        CALVILIO_Constants.nValArrForEachStaticObjEnableProbability[0] = 10;

        CALVILIO_Constants.nValArrForEachStaticObjEnableProbability[1] = 25;

        CALVILIO_Constants.nValArrForEachStaticObjEnableProbability[2] = 40;

    }



}
