/*
 * Builds and maintains a looping level map in Unity. The constructor reads path points and turn
 * angles from a text resource, opens a local SQLite table of per-level star counts and reads the
 * unlocked level from preferences. placeLevelObjects1 spawns one inactive button per path segment.
 * As the camera's traveled distance changes, processPlaceObjectsDetails turns it into a lap count
 * and a segment index, then activates, renumbers or hides the buttons near the camera. Touches go
 * through mapButtonEventChecking, which stores the chosen level and reports it through a callback,
 * while insertLevelStarData records results and advances the unlock point; the button list, the
 * scratch material array and the unlocked count are shared by most methods.
 */
using System.Collections.Generic;
using System.IO;
using System;
using System.Globalization;
using UnityEngine;
using SQLite4Unity3d;
using System.Linq;

public class MapAPI
{
    /// <summary>
    /// Name of the database file, looked up in the persistent data folder and copied there from the
    /// packaged assets when absent.
    /// </summary>
    public static string sDBName = "scmapleveldata.db";
    private SQLiteConnection sqlliteConn;


    /// <summary>
    /// Preference key for the level number last chosen or next to play; getCurrentClickedBtnPosIdx
    /// reads it with a default of 0.
    /// </summary>
    public static string kCurrentCameraPosIndex = "kcurrentcameraposindex";
    /// <summary>
    /// Preference key for the highest unlocked level number; it reads as 1 when unset and is raised
    /// only through levUnlockPoints.
    /// </summary>
    public static string kUNLOCKLEVELPOINT = "unlocklevelpointkey";


    /// <summary>
    /// Scale a button had before a press or pulse, kept so the button can be restored or scaled
    /// from a fixed base.
    /// </summary>
    Vector3 localScaleVect = Vector3.zero;

    /// <summary>
    /// Length of one full lap along the path; the traveled distance is divided by it for the lap
    /// count and taken modulo it for the position within the lap.
    /// </summary>
    public double fCameraTravesTotalDistance = 284.76171875;
    /// <summary>
    /// Camera's total traveled distance along the path, possibly spanning several laps; nothing in
    /// this class assigns it.
    /// </summary>
    public double fCameraTravesDistance;
    public int idx = 1;
    /// <summary>
    /// Travel direction; processPlaceObjectsDetails acts only on exactly 1 (forward) or -1
    /// (backward), and any other value changes nothing there.
    /// </summary>
    public float direction = 1.0f;
    public int nCurrentClickedBtnPosIdx = 0;
    /// <summary>
    /// Set when a valid press begins on a button, so the release branch runs only for presses that
    /// started on one.
    /// </summary>
    public bool bButtonClick = false;
    /// <summary>
    /// Level number parsed from the name of the last released button.
    /// </summary>
    public int nClickedBtnId = 0;

    /// <summary>
    /// Cached highest unlocked level number; level n is shown as playable only when n is at most
    /// this value.
    /// </summary>
    public int nBtnUnlockedCnt = 0;

    // Gameobject  list containg all the buttons over the map for the levels
    private List<GameObject> gameobject_Btn;
    /// <summary>
    /// Raw tokens from the map point file, in groups of four: x, y, z and a rotation angle.
    /// </summary>
    private List<string> vectPos;
    /// <summary>
    /// Previous position used for each button's sideways offset; during placement it holds the last
    /// placed button position rather than a path point.
    /// </summary>
    Vector3 prevPosVect;

    //Map Level button Btn Image
    public CALVILIO_File fileObj;

    /// <summary>
    /// Button hit when a press began; the release must hit this same object for the click to count.
    /// </summary>
    GameObject clickedGameObj;

    Material BtnAnimMaterial;
    Material BtnMaterial;
    Material BtnLockMaterial;
    Material BtnLockBaseMaterial;
    Material GoldStarMaterial;
    Material currBtnMaterial;


    Material BringBackMaterial;
    Material BottleMaterial;
    Material JumpingSlideMaterial;
    Material CollectionMaterial;
    Material ChaseMaterial;
    Material WordSearchMaterial;
    Material BallMaterial;
    Material DefaultMaterial;

    /// <summary>
    /// Scratch copy of a renderer's materials, shared by several methods; slot 0 takes the
    /// mission-type or lock material and slot 1 the base material.
    /// </summary>
    Material[] mats;
    /// <summary>
    /// Materials of the pressed button before the glow swap, written back on release.
    /// </summary>
    Material[] tmpMats;


    //Middle point vector,rot angle
    public List<Vector3> listVectorPos;
    /// <summary>
    /// Rotation angle read for each path point, used as the spawn yaw of the button placed at the
    /// same index.
    /// </summary>
    public List<float> rotationAngleForPoints;

    public float[] charValues;
    /// <summary>
    /// Left offset for the first digit of a level label, indexed by the digit value 0 to 9.
    /// </summary>
    public float[] charFrontSpace;
    /// <summary>
    /// Width of each digit, indexed by digit value; consecutive digits are separated by a gap plus
    /// half of each neighbor's width.
    /// </summary>
    public float[] charSize;

    /// <summary>
    /// Loads all materials by resource path, parses the point file into positions and angles, opens
    /// the database and caches the unlocked level.
    /// </summary>
    public MapAPI()
    {
        BtnMaterial = Resources.Load<Material>("Objects/Map/base_mbtn");
        BtnLockBaseMaterial = Resources.Load<Material>("Objects/Map/locked_base_mbtn");
        currBtnMaterial = Resources.Load<Material>("Objects/Map/base_current_mbtn");

        BtnAnimMaterial = Resources.Load<Material>("Objects/Map/base_mbtn_Glow");

        BringBackMaterial = Resources.Load<Material>("Objects/Map/bringback_mbtn");
        BottleMaterial = Resources.Load<Material>("Objects/Map/challenge_bottle_mbtn");
        JumpingSlideMaterial = Resources.Load<Material>("Objects/Map/challenge_jumpingslide_mbtn");
        CollectionMaterial = Resources.Load<Material>("Objects/Map/collection_mbtn");
        WordSearchMaterial = Resources.Load<Material>("Objects/Map/wordsearch_mbtn");
        DefaultMaterial = Resources.Load<Material>("Objects/Map/default_mbtn");
        BallMaterial = Resources.Load<Material>("Objects/Map/ball_mbtn");

        BtnLockMaterial = Resources.Load<Material>("Objects/Map/locked_mbtn");
        ChaseMaterial = Resources.Load<Material>("Objects/Map/chase_mbtn");
        GoldStarMaterial = Resources.Load<Material>("Objects/Num/Materials/Star");


        gameobject_Btn = new List<GameObject>();
        rotationAngleForPoints = new List<float>();
        fileObj = new CALVILIO_File();

        // The file must hold a multiple of four tokens, or the grouped parse below reads past the
        // end and throws; a token not in invariant number format throws a FormatException.
        vectPos = fileObj.readFile("Info/MapPoint");
        // Prev vector of middle point
        prevPosVect = new Vector3(float.Parse(vectPos[0], CultureInfo.InvariantCulture), float.Parse(vectPos[1], CultureInfo.InvariantCulture) + 0.02f, float.Parse(vectPos[2], CultureInfo.InvariantCulture));

        listVectorPos = new List<Vector3>(); //list containg middle point of spline
        // Each group of four becomes one point and one angle, so a file of 804 tokens yields 201
        // points and, once placed, 200 buttons.
        for (int i = 0; i < vectPos.Count; i = i + 4)
        {
            listVectorPos.Add(new Vector3(float.Parse(vectPos[i], CultureInfo.InvariantCulture), float.Parse(vectPos[i + 1], CultureInfo.InvariantCulture) + 0.02f, float.Parse(vectPos[i + 2], CultureInfo.InvariantCulture)));
            rotationAngleForPoints.Add(float.Parse(vectPos[i + 3], CultureInfo.InvariantCulture));
        }


        // The connection must exist before the table creation and every star query; CreateTable
        // runs on each construction so the table is there before any read.
        DBSettings(sDBName);
        sqlliteConn.CreateTable<SQL_LevelStarCount>();
        nBtnUnlockedCnt = getUnlockedLevel();



        charValues=new float[] { 0.045f, 0.03f, 0.04f, 0.04f, 0.04f, 0.04f, 0.045f, 0.035f, 0.045f, 0.045f };
         charFrontSpace = new float[] { 0.03f, 0.02f, 0.03f, 0.03f, 0.03f, 0.04f, 0.035f, 0.03f, 0.04f, 0.035f };
         charSize = new float[] { 0.0812f, 0.0547f, 0.0745f, 0.0780f, 0.0773f, 0.0703f, 0.0755f, 0.0615f, 0.0812f, 0.0758f};

    }

    /// <summary>
    /// Ensures a writable copy of the database exists, then opens it. The jar:file path with
    /// "!/assets/" reads from inside an Android package, so the copy step serves Android builds.
    /// </summary>
    private void DBSettings(string DatabaseName)
    {
        string filepath = string.Format("{0}/{1}", Application.persistentDataPath, DatabaseName);
        if (!File.Exists(filepath))
        {
            Debug.Log("Database not in Persistent path ");
            WWW loadDB = new WWW("jar:file://" + Application.dataPath + "!/assets/" + DatabaseName);
            // Spins until the WWW request finishes, blocking the calling thread; the bytes are
            // written only after that.
            while (!loadDB.isDone) { }
            File.WriteAllBytes(filepath, loadDB.bytes);
            Debug.Log("Database written");
        }
        var dbpath = filepath;

        // Create lets SQLite make a new file when none exists at the path.
        sqlliteConn = new SQLiteConnection(dbpath, SQLite4Unity3d.SQLiteOpenFlags.ReadWrite | SQLite4Unity3d.SQLiteOpenFlags.Create);
    }


    /// <summary>
    /// Reads the stored unlock point on each call instead of the cached nBtnUnlockedCnt, so it
    /// reflects writes made since the cache was last refreshed.
    /// </summary>
    public int getUnlockedLevel()
    {
        return CALVILIO_Preference.getInstance()._Get<int>(kUNLOCKLEVELPOINT, 1);
    }

    /// <summary>
    /// Scans every row and returns the star count of the first row with a matching LevelID, or 0
    /// when the level has no row, which shows no stars.
    /// </summary>
    private int getLevelStarDetails(int _levelId)
    {
        var s = sqlliteConn.Table<SQL_LevelStarCount>();
        foreach (SQL_LevelStarCount i in s)
        {
            if (i.LevelID == _levelId)
            {
                return i.LevelStarCount;
            }
        }
        return 0;
    }

    /// <summary>
    /// Also caches the stored value in nCurrentClickedBtnPosIdx; returns 0 when nothing has been
    /// stored.
    /// </summary>
    public int getCurrentClickedBtnPosIdx()
    {
        nCurrentClickedBtnPosIdx= CALVILIO_Preference.getInstance()._Get<int>(kCurrentCameraPosIndex, 0);
        return nCurrentClickedBtnPosIdx;
    }

    private void setClickedPoint(int ClickedBtnId)
    {
        CALVILIO_Preference.getInstance()._Set<int>(kCurrentCameraPosIndex, ClickedBtnId);
    }


    /// <summary>
    /// Called after a level is finished. Finishing the newest unlocked level or a later one moves
    /// the unlock point to the next level, while replaying an older one leaves it alone; both paths
    /// store the following level as the clicked point. Example: with 5 unlocked, finishing 5 stores
    /// unlock 6 and point 6, and finishing 3 keeps unlock 5 and stores point 4.
    /// </summary>
    public void levUnlockPoints(int _cmpltLevelPoint)
    {
        if (_cmpltLevelPoint >= getUnlockedLevel())
        {
            CALVILIO_Preference.getInstance()._Set<int>(kUNLOCKLEVELPOINT, (_cmpltLevelPoint + 1));
            setClickedPoint(_cmpltLevelPoint + 1);
        }
        else
        {
            setClickedPoint(_cmpltLevelPoint + 1);
        }


    }

    /// <summary>
    /// Spins the three star children of one button at different speeds, scaled by Time.deltaTime so
    /// the turn rate per second does not depend on frame rate.
    /// </summary>
    public void updateRotationAngle()
    {
        if (nBtnUnlockedCnt > 0)
        {
            // Folds the unlocked level number over the button count minus one, steps back one and
            // clamps at 0. With 200 buttons and 5 unlocked: 5 % 199 = 5, minus 1 gives index 4,
            // the fifth button.
            int index = (nBtnUnlockedCnt % (gameobject_Btn.Count-1))-1;
            if (index < 0)
                index = 0;
            if (gameobject_Btn != null && gameobject_Btn.Count > 0)
            {
                var star1 = gameobject_Btn[index].transform.Find("star1");
                var star2 = gameobject_Btn[index].transform.Find("star2");
                var star3 = gameobject_Btn[index].transform.Find("star3");

                // Stars are children added during placement; buttons lacking any of the three are
                // skipped.
                if (star1 != null && star2 != null && star3 != null)
                {
                    star1.Rotate(0, Time.deltaTime * 80, 0);
                    star2.Rotate(0, Time.deltaTime * 30, 0);
                    star3.Rotate(0, Time.deltaTime * 50, 0);
                }
            }
        }
    }




    /// <summary>
    /// Locates the camera on the path and updates which buttons are active. Forward travel hides
    /// the button five behind and shows a window around the current one. Backward travel hides the
    /// one ten ahead and shows up to three behind. Near the end of the path, the first buttons are
    /// shown with the next lap's numbering so the map reads continuously across the lap boundary.
    /// </summary>
    public void processPlaceObjectsDetails()
    {

        int camturns = (int)(fCameraTravesDistance / fCameraTravesTotalDistance);
        // Guards the lap count for negative distances; a negative remainder then makes the first
        // segment match at once.
        if (camturns < 0)
            camturns = 0;
        // Example: at a distance of 2.5 laps, camturns is 2 and curdistance is half a lap.
        double curdistance = fCameraTravesDistance % fCameraTravesTotalDistance;
        double checkDist = 0;
        int ncurrIdx = 0;
        // Adds segment lengths until the running total reaches the remainder; if it never does,
        // ncurrIdx stays 0.
        for (int i = 0; i < (listVectorPos.Count - 1); ++i)
        {
            checkDist = checkDist + Vector3.Distance(listVectorPos[i], listVectorPos[i + 1]);
            if (checkDist >= curdistance)
            {
                ncurrIdx = i;
                break;
            }

        }
        int currentLevelNum = 0;
        // Level number at the current segment. With 201 path points, segment 10 on lap 1 is 10 + 1
        // + 1 * 200 = 211.
        currentLevelNum = ncurrIdx + 1 + (camturns * (listVectorPos.Count - 1));
        if (direction == 1.0f)
        {

            // Hides the button five segments back. At segment 5 with a level number above 200,
            // buttons 194 to 199 are also hidden, passing the previous lap.
            if (ncurrIdx > 4)
            {
                if (ncurrIdx == 5 && currentLevelNum > 200)
                {
                    for (int i = 194; i <= 199; i++)
                    {
                        btnObjectDeActived(i, (camturns - 1));
                    }
                }
                btnObjectDeActived(ncurrIdx - 5, camturns);
            }

            // Near the end of the path the first seven buttons are shown, normally numbered for
            // the next lap, and 196 to 199 stay on the current lap. While the start animation runs
            // and the clicked level equals camturns * (points - 1) + 3, both groups use one lap
            // lower.
            if (ncurrIdx >= 194)
            {

                for (int i = 0; i < 7; i++)
                {
                    if (MapLevelCamMove.bMapScreenStartAnim && nClickedBtnId == ((camturns * (listVectorPos.Count - 1)) + 3))
                    {
                        btnObjectActived(i, camturns);
                    }
                    else
                    {
                        // At the last segment the first buttons are renumbered for the next lap
                        // only while the start animation is running.
                        if(ncurrIdx != 199 || MapLevelCamMove.bMapScreenStartAnim == true)
                        {
                            btnObjectActived(i, (camturns + 1));
                        }
                    }
                    
                }


                for (int i = 196; i <= 199; ++i)
                {
                    if (MapLevelCamMove.bMapScreenStartAnim && nClickedBtnId == ((camturns * (listVectorPos.Count - 1)) + 3))
                    {
                        btnObjectActived(i, (camturns - 1));
                    }
                    else
                    {
                        btnObjectActived(i, (camturns));
                    }
                }

            }
            else if (ncurrIdx < 194)
            {
                // Shows a window from two segments behind to nine ahead, kept below index 200 and
                // skipping negative indices. Example: at segment 3, indices 1 to 12 are shown.
                for (int i = ncurrIdx - 2; i < 200 && i < (ncurrIdx + 10); i++)
                {
                    if (i >= 0)
                    {
                        btnObjectActived(i, (camturns));
                    }
                }
            }

        }
        else if (direction == -1.0f)
        {
            // Backward travel hides the button ten segments ahead; at exactly segment 190, buttons
            // 0 to 9 are hidden instead.
            if (ncurrIdx < 190)
            {
                btnObjectDeActived(ncurrIdx + 10, camturns);
            }
            else if (ncurrIdx == 190)
            {
                for (int i = 0; i < 10; i++)
                {
                    btnObjectDeActived(i, (camturns + 1));
                }

            }



            // At the first segment with a level number of at least 5, the tail buttons 196 to 199
            // are shown with the previous lap's numbering; otherwise the current button and up to
            // two before it are shown.
            if (ncurrIdx == 0 && currentLevelNum >= 5)
            {
                for (int i = 196; i <= 199; i++)
                {
                    btnObjectActived(i, (camturns - 1));
                }

            }
            else if (ncurrIdx < 198)
            {
                for (int i = ncurrIdx; (i >= 0 && i > (ncurrIdx - 3)); i--)
                {
                    btnObjectActived(i, camturns);
                }
            }

        }
    }

    /// <summary>
    /// Removes the LevelID label from the button ten positions before the given ID, wrapping IDs
    /// below 10 to the end of the list. With 200 buttons, ID 3 becomes 203 and the label on index
    /// 193 is removed; ID 9 also removes the label on the last button.
    /// </summary>
    private void destroyLevelID(int _currentID)
    {
        if (_currentID < 10)
        {
            if (_currentID == 9)
            {
                var delObj2 = gameobject_Btn[gameobject_Btn.Count - 1].transform.Find("LevelID");
                if (delObj2 != null)
                {
                    GameObject.Destroy(delObj2.gameObject);
                }
            }

            _currentID = (gameobject_Btn.Count) + (_currentID);

        }

        var delObj = gameobject_Btn[_currentID - 10].transform.Find("LevelID");
        if (delObj != null)
        {
            GameObject.Destroy(delObj.gameObject);
        }

    }

    /// <summary>
    /// Hides one button: its stars go inactive and it gets the lock material before the object
    /// itself is deactivated. The star children added in placeLevelObjects1 must exist, since Find
    /// returns null for a missing child.
    /// </summary>
    private void btnObjectDeActived(int currIdx, int indx)
    {
        var star1 = gameobject_Btn[currIdx].transform.Find("star1");
        var star2 = gameobject_Btn[currIdx].transform.Find("star2");
        var star3 = gameobject_Btn[currIdx].transform.Find("star3");

        star1.gameObject.SetActive(false);
        star2.gameObject.SetActive(false);
        star3.gameObject.SetActive(false);

        gameobject_Btn[currIdx].GetComponent<Renderer>().material = BtnLockMaterial;

        gameobject_Btn[currIdx].SetActive(false);
    }

    /// <summary>
    /// Shows a button as level currIdx + 1 + indx * (points - 1) with an unlocked or locked look.
    /// It returns early when the button is already active under that level's name, so repeated
    /// per-frame calls do not rebuild labels or materials.
    /// </summary>
    private void btnObjectActived(int currIdx, int indx)
    {
        // Indices beyond listVectorPos.Count - 1 are ignored.
        if(currIdx > listVectorPos.Count-1)
        {
            return;
        }
        int currentLevelNum = currIdx + 1 + (indx * (listVectorPos.Count - 1));
        if(gameobject_Btn[currIdx].activeSelf && gameobject_Btn[currIdx].name.Equals(currentLevelNum + "_mbtn"))
        {
            return;
        }
        gameobject_Btn[currIdx].SetActive(true);

        // Renderer.materials returns an array copy, so edits to mats take effect only when
        // assigned back below; the button needs at least two material slots.
        mats = gameobject_Btn[currIdx].GetComponent<Renderer>().materials;
        float yaw = gameobject_Btn[currIdx].transform.eulerAngles.y;
        float roll = gameobject_Btn[currIdx].transform.eulerAngles.z;
        // Forces the x rotation to -90 while keeping the current yaw and roll.
        gameobject_Btn[currIdx].transform.rotation = Quaternion.Euler(new Vector3(-90, yaw, roll));

        // Unlocked levels are named "<level>_mbtn", the suffix the touch handler requires; the
        // label is rebuilt only when the name changed or the label is missing.
        if (currentLevelNum <= nBtnUnlockedCnt)
        {
            var delObj = gameobject_Btn[currIdx].transform.Find("LevelID");
            if (!gameobject_Btn[currIdx].name.Equals(currentLevelNum + "_mbtn") || delObj == null)
            {
                placeLevelNum(currIdx+1, currentLevelNum);
            }

            gameobject_Btn[currIdx].name = currentLevelNum + "_mbtn";

            // Levels before the unlock point get the normal base; the newest unlocked level gets
            // the current-level base.
            if (currentLevelNum < nBtnUnlockedCnt)
            {
                mats[1] = BtnMaterial;
            }
            else
            {
                mats[1] = currBtnMaterial;
            }

            // Picks the icon material from the mission type of the zero-based level index; type 1
            // and any type not listed use the default material.
            switch (CALVILIO_Hero.pGetMissionInfo(currentLevelNum - 1))
            {
                case 0:
                    mats[0] = CollectionMaterial;
                    break;
                case 2:
                    mats[0] = BringBackMaterial;
                    break;
                case 3:
                    mats[0] = WordSearchMaterial;
                    break;
                case 4:
                    mats[0] = ChaseMaterial;
                    break;
                case 5:
                    mats[0] = BallMaterial;
                    break;
                case 6:
                    mats[0] = BottleMaterial;
                    break;
                case 7:
                    mats[0] = JumpingSlideMaterial;
                    break;
                default:
                    mats[0] = DefaultMaterial;
                    break;
            }

            gameobject_Btn[currIdx].GetComponent<Renderer>().materials = mats;

            var star1 = gameobject_Btn[currIdx].transform.Find("star1");
            var star2 = gameobject_Btn[currIdx].transform.Find("star2");
            var star3 = gameobject_Btn[currIdx].transform.Find("star3");

            // Stored counts of 3, 2 and 1 show that many gold stars at fixed local positions; 0,
            // including a level with no row, hides all three.
            int _val = getLevelStarDetails(currentLevelNum);
            if (_val == 3)
            {
                star1.GetComponent<Renderer>().material = GoldStarMaterial;
                star2.GetComponent<Renderer>().material = GoldStarMaterial;
                star3.GetComponent<Renderer>().material = GoldStarMaterial;
                star1.transform.localPosition = new Vector3(0f, 0.0f, 0.0047f);
                star2.transform.localPosition = new Vector3(-0.00091f, 0.0f, 0.0043880f);
                star3.transform.localPosition = new Vector3(0.00091f, 0.0f, 0.0043880f);
                star1.transform.localRotation = Quaternion.Euler(new Vector3(90f, 0f, 0f));
                star2.transform.localRotation = Quaternion.Euler(new Vector3(90f, 0f, 0f));
                star3.transform.localRotation = Quaternion.Euler(new Vector3(90f, 0f, 0f));
                star1.gameObject.SetActive(true);
                star2.gameObject.SetActive(true);
                star3.gameObject.SetActive(true);
            }
            else if (_val == 2)
            {
                star1.GetComponent<Renderer>().material = GoldStarMaterial;
                star2.GetComponent<Renderer>().material = GoldStarMaterial;
                star1.transform.localPosition = new Vector3(0.00052f, 0.0f, 0.00471f);
                star2.transform.localPosition = new Vector3(-0.00052f, 0.0f, 0.00471f);
                star1.transform.localRotation = Quaternion.Euler(new Vector3(90f, 0f, 0f));
                star2.transform.localRotation = Quaternion.Euler(new Vector3(90f, 0f, 0f));
                star1.gameObject.SetActive(true);
                star2.gameObject.SetActive(true);
                star3.gameObject.SetActive(false);
            }
            else if (_val == 1)
            {
                star1.GetComponent<Renderer>().material = GoldStarMaterial;
                star1.transform.localPosition = new Vector3(0f, 0.0f, 0.0047f);
                star1.transform.localRotation = Quaternion.Euler(new Vector3(90f, 0f, 0f));
                star1.gameObject.SetActive(true);
                star2.gameObject.SetActive(false);
                star3.gameObject.SetActive(false);
            }
            else
            {
                star1.gameObject.SetActive(false);
                star2.gameObject.SetActive(false);
                star3.gameObject.SetActive(false);
            }
            
        }
        else
        {
            // Locked buttons get both lock materials and a generic name without the "_mbtn"
            // suffix, so touches on them are ignored; an existing label is hidden, not destroyed.
            mats[0] = BtnLockMaterial;
            mats[1] = BtnLockBaseMaterial;
            gameobject_Btn[currIdx].GetComponent<Renderer>().materials = mats;
            gameobject_Btn[currIdx].name = "map_level_btn";
            var delObj = gameobject_Btn[currIdx].transform.Find("LevelID");
            if (delObj != null)
            {
                delObj.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Rebuilds the digit label under a button. _index is one-based and wraps to 1 past the last
    /// path index. Any existing LevelID child is destroyed, a new empty parent is made, and one
    /// digit prefab per character is placed, each at a lower x than the one before.
    /// </summary>
    private void placeLevelNum(int _index, int _currentLevel)
    {
        if (_index > (listVectorPos.Count - 1))
        {
            _index = 1;
        }
        

        var delObj = gameobject_Btn[_index - 1].transform.Find("LevelID");
        if (delObj != null)
        {

            GameObject.Destroy(delObj.gameObject);
        }


        // A level of zero or below gets no label, leaving the button blank.
        if (_currentLevel > 0)
        {

            char[] tmpArray = mapPointGen(_currentLevel);
            var tmpParent = new GameObject();
            tmpParent.name = "LevelID";
            tmpParent.transform.parent = gameobject_Btn[_index - 1].transform;
            tmpParent.transform.localRotation = Quaternion.Euler(new Vector3(90f, 0f, 0f));
            tmpParent.transform.localPosition = new Vector3(0f, 0f, 0f);

            for (int i = 0; i < tmpArray.Length; i++)
            {
                GameObject flag = GameObject.Instantiate(Resources.Load("Objects/Num/" + tmpArray[i].ToString()),
                                      tmpParent.transform.position, Quaternion.identity) as GameObject;
                // Names such as "12_0" and "12_1" let each digit find the previous one through
                // Find.
                flag.name = _currentLevel + "_" + i;
                flag.transform.parent = tmpParent.transform;
                flag.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));

                if (tmpArray.Length == 1)
                    flag.transform.localPosition = new Vector3(0, -0.038f, -0.040f);
                // Two-digit example for level 12: the first digit sits at 0.082 -
                // charFrontSpace[1] = 0.062, and the second at 0.062 - 0.02 - 0.0547 / 2 - 0.0745
                // / 2 = -0.0226.
                if (tmpArray.Length == 2)    // double digits
                {
                    if (i == 0)
                    {
                        flag.transform.localPosition = new Vector3(0.082f - charFrontSpace[int.Parse(tmpArray[i].ToString())], -0.038f, -0.040f);
                    }

                    else
                    {
                        var prevChar = tmpParent.transform.Find(_currentLevel + "_" + (i - 1));
                        flag.transform.localPosition = new Vector3(prevChar.transform.localPosition.x - 0.02f - (charSize[int.Parse(tmpArray[(i - 1)].ToString())] / 2) - (charSize[int.Parse(tmpArray[i].ToString())] / 2), -0.038f, -0.040f);
                    }
                }
                else if (tmpArray.Length == 3) // triple digits
                {
                    if (i == 0)
                    {
                        flag.transform.localPosition = new Vector3(0.125f - (charFrontSpace[int.Parse(tmpArray[i].ToString())]), -0.038f, -0.040f);
                    }
                    else
                    {
                        var prevChar = tmpParent.transform.Find(_currentLevel + "_" + (i - 1));
                        flag.transform.localPosition = new Vector3(prevChar.transform.localPosition.x - (0.02f) - (charSize[int.Parse(tmpArray[(i - 1)].ToString())] / 2) - (charSize[int.Parse(tmpArray[i].ToString())] / 2), -0.038f, -0.040f);
                    }
                }
                else if (tmpArray.Length == 4)
                {
                    // Four-digit labels are scaled to 62, sit slightly higher and are packed with
                    // a smaller gap and reduced widths.
                    flag.transform.localScale = new Vector3(62f, 62f, 62f);
                    if (i == 0)
                    {
                        flag.transform.localPosition = new Vector3(0.140f - ((charFrontSpace[int.Parse(tmpArray[i].ToString())]) / 1.235f), -0.030f, -0.040f);
                    }

                    else
                    {
                        var prevChar = tmpParent.transform.Find(_currentLevel + "_" + (i - 1));
                        flag.transform.localPosition = new Vector3(prevChar.transform.localPosition.x - (0.005f) - (charSize[int.Parse(tmpArray[(i - 1)].ToString())] / 2.47f) - (charSize[int.Parse(tmpArray[i].ToString())] / 2), -0.030f, -0.040f);
                    }
                }

            }


            // The parent's position is set only after every digit has been placed relative to it.
            tmpParent.transform.localPosition = new Vector3(0, -0.00127f, 0.0007040f);
        }
    }

    /// <summary>
    /// Returns the part of a name before the first underscore.
    /// </summary>
    string splitLevelNum(string txt)
    {
        string sep = "_";
        string[] val = txt.Split(sep[0]);
        return val[0];
    }

    /// <summary>
    /// Same camera-to-level calculation as processPlaceObjectsDetails, returning only the level
    /// number at the camera's segment.
    /// </summary>
    int currentLevelId()
    {
        int camturns = (int)(fCameraTravesDistance / fCameraTravesTotalDistance);
        if (camturns < 0)
            camturns = 0;
        double curdistance = fCameraTravesDistance % fCameraTravesTotalDistance;
        double checkDist = 0;
        int ncurrIdx = 0;

        for (int i = 0; i < listVectorPos.Count - 1; ++i)
        {
            checkDist = checkDist + Vector3.Distance(listVectorPos[i], listVectorPos[i + 1]);

            if (checkDist >= curdistance)
            {
                ncurrIdx = i;
                break;
            }
        }

        return ncurrIdx + 1 + (camturns * (listVectorPos.Count - 1));
    }



    // Place Level Objects Only for Curr Loop ,not for all
    public void placeLevelObjects1()
    {
        // Spawns one button for each path point after the first, offset sideways from the path
        // alternately by -0.4 and +0.4 and turned to that point's stored angle. The button list
        // must be empty on entry, since index i - 1 is taken as the button just added. Buttons
        // start inactive with three inactive star children; processPlaceObjectsDetails activates
        // them.
        nBtnUnlockedCnt = getUnlockedLevel();
        for (int i = 1; i < listVectorPos.Count; i++)
        {
            if (i == 1)
            {
                prevPosVect = listVectorPos[0];
            }
            // The side direction runs from the previous button position to this path point, so
            // each offset depends on where the last button was placed.
            Vector3 vectoradd = crossVector(listVectorPos[i], prevPosVect);
            if (i % 2 == 0)  // change here to change the position of button loc
            {
                vectoradd = (listVectorPos[i]) + (vectoradd * (-0.4f));
            }
            else
            {
                vectoradd = (listVectorPos[i]) + (vectoradd * (0.4f));
            }

            var flag = GameObject.Instantiate(Resources.Load("Objects/Map/map_level_btn"),
                   vectoradd, Quaternion.Euler(0, rotationAngleForPoints[i], 0)) as GameObject;

            
            flag.SetActive(false);

            //For updating level num
            gameobject_Btn.Add(flag);

            var star1 = GameObject.Instantiate(Resources.Load("Objects/Num/Star"), Vector3.zero, Quaternion.identity) as GameObject;
            star1.name = "star1";
            star1.SetActive(false);
            star1.transform.parent = gameobject_Btn[i - 1].transform;

            var star2 = GameObject.Instantiate(Resources.Load("Objects/Num/Star"), Vector3.zero, Quaternion.identity) as GameObject;
            star2.name = "star2";
            star2.SetActive(false);
            star2.transform.parent = gameobject_Btn[i - 1].transform;

            var star3 = GameObject.Instantiate(Resources.Load("Objects/Num/Star"), Vector3.zero, Quaternion.identity) as GameObject;
            star3.name = "star3";
            star3.SetActive(false);
            star3.transform.parent = gameobject_Btn[i - 1].transform;

            // Update prevPost Vect so that during next loop ,height,direction can be got
            prevPosVect = vectoradd;
        }
    }



    /// <summary>
    /// Returns a horizontal unit vector perpendicular to the direction from _prev to _curr: a
    /// direction along +z gives +x, and coincident or vertically aligned points give zero.
    /// </summary>
    public Vector3 crossVector(Vector3 _curr, Vector3 _prev)
    {
        var front = new Vector3(_curr.x - _prev.x, _curr.y - _prev.y, _curr.z - _prev.z);
        front.Normalize();
        var side = Vector3.Cross(Vector3.up, front);
        return side;
    }

    /// <summary>
    /// Returns the negated, signed angle between the direction from prevpos to pos and forward.
    /// Direction +x gives an angle of 90 with a positive cross-product z, so it returns -90;
    /// direction -x returns 90.
    /// </summary>
    public float findRotation(Vector3 pos, Vector3 prevpos)
    {
        Vector3 dirVector;
        dirVector = new Vector3((pos.x - prevpos.x), (pos.y - prevpos.y), (pos.z - prevpos.z));
        dirVector.Normalize();
        float angle = Vector3.Angle(dirVector, Vector3.forward);

        Vector3 Angout = Vector3.Cross(dirVector, Vector3.up);
        if (Angout.z < 0)
        {
            angle = -angle;
        }
        return -angle;
    }

    public int getButtonClickedId()
    {
        return nClickedBtnId;
    }


    /// <summary>
    /// Folds the index into 0 to 199 and swaps the base slot to the glow material; a negative index
    /// stays negative under C# % and is skipped.
    /// </summary>
    public void setGlowAnim(int _buttonIndex)
    {
        _buttonIndex = _buttonIndex % 200;
        if (_buttonIndex >= 0)
        {
            mats = gameobject_Btn[_buttonIndex].GetComponent<Renderer>().materials;
            mats[1] = BtnAnimMaterial;
            gameobject_Btn[_buttonIndex].GetComponent<Renderer>().materials = mats;
        }
    }

    Vector3 tmpVectPosObj = Vector3.zero;
    float fScaleFact = 1.0f;

    /// <summary>
    /// Records the button's resting position and lifts it one unit only when it is the newest
    /// unlocked level, so animMapButton1 can drop it back. It also resets the pulse start flag, so
    /// it must run before animMapButton1.
    /// </summary>
    public void setObject(int _buttonIndex)
    {
        int temp = _buttonIndex;
        _buttonIndex = _buttonIndex % 200;
        if (_buttonIndex >= 0)
        {
            tmpVectPosObj = gameobject_Btn[_buttonIndex].transform.position;
            {
                if(getUnlockedLevel() == (temp + 1))
                {
                    gameobject_Btn[_buttonIndex].transform.position = gameobject_Btn[_buttonIndex].transform.position + Vector3.up;
                }
            }

        }
        bStartAnim = false;
    }


    int ntmp = 0;

    /// <summary>
    /// Per-frame animation for the newest unlocked button. While above its resting height it falls
    /// by a step that grows each frame through ntmp. Once at or below rest it snaps to rest and
    /// pulses its scale, growing for 12 steps and shrinking for 12. With a fixed step of 0.02, each
    /// step changes the factor by 0.017, peaking near 1.204.
    /// </summary>
    public void animMapButton1(int _buttonIndex)
    {
        int temp = _buttonIndex;
        _buttonIndex = _buttonIndex % 200;
        if (gameobject_Btn[_buttonIndex].transform.position.y > tmpVectPosObj.y)
        {
            if (getUnlockedLevel() == (temp + 1))
            {
                gameobject_Btn[_buttonIndex].transform.position = gameobject_Btn[_buttonIndex].transform.position + Vector3.down * (Time.deltaTime * 0.1f * (ntmp++));
            }
        }
        else
        {
            if (bStartAnim == false)
            {
                localScaleVect = gameobject_Btn[_buttonIndex].transform.localScale;
                fScaleFact = 1.0f;
                bStartAnim = true;
            }
            gameobject_Btn[_buttonIndex].transform.position = tmpVectPosObj;
            if(bCheckAnim == false)
            {
                fScaleFact = fScaleFact + (Time.fixedDeltaTime * 0.85f);
                nCnt++;
                if (nCnt == 12)
                {
                    bCheckAnim = true;
                }
            }
            else
            {
                fScaleFact = fScaleFact - (Time.fixedDeltaTime * 0.85f);
                nCnt--;
                if(nCnt == 0)
                {
                    bCheckAnim = false;
                }
            }
            gameobject_Btn[_buttonIndex].transform.localScale = localScaleVect * fScaleFact;
        }

    }

    /// <summary>
    /// Multiplies the button's current scale by 0.88, so repeated calls compound, and resets the
    /// drop-speed counter for the next drop.
    /// </summary>
    public void animMapButtonScale(int _buttonIndex)
    {
        _buttonIndex = _buttonIndex % 200;
        if (_buttonIndex >= 0)
        {
            gameobject_Btn[_buttonIndex].transform.localScale = gameobject_Btn[_buttonIndex].transform.localScale * 0.88f;
        }
        ntmp = 0;
    }

    bool bStartAnim = false;
    bool bCheckAnim = false;
    int nCnt = 0;

    /// <summary>
    /// Returns at once when all four achievement flags are already 1; otherwise adds up the stars
    /// of levels with ID 9 or lower and counts three-star levels.
    /// </summary>
    public void getStartAchivements()
    {
        if (CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_1", 0) == 1 &&
            CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_2", 0) == 1 &&
            CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_3", 0) == 1 &&
            CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_4", 0) == 1
            )
        {
            return;
        }
        int _cnt = 0;
        int star3Cnt = 0;
        var s = sqlliteConn.Table<SQL_LevelStarCount>();
        foreach (SQL_LevelStarCount i in s)
        {
            if (i.LevelID <= 9)
                _cnt = _cnt + i.LevelStarCount;
            if (i.LevelStarCount == 3)
            {
                star3Cnt++;
            }
        }
    }

    /// <summary>
    /// Records a level result and keeps the best one: a level without a row gets a new row, and an
    /// existing row is updated only when the new count is higher, so a stored 2 stays 2 after a new
    /// 1. The unlock point then advances through levUnlockPoints in every case.
    /// </summary>
    public void insertLevelStarData(int _levelId, int _starCnt)
    {
        bool _isAlreadyInserted = false;
        int _val = 0;
        var s = sqlliteConn.Table<SQL_LevelStarCount>();
        foreach (SQL_LevelStarCount i in s)
        {
            if (i.LevelID == _levelId)
            {
                _isAlreadyInserted = true;
                _val = i.LevelStarCount;
            }
        }
        if (_isAlreadyInserted == false)
        {
            // An insert failure is logged and ignored, and the unlock step below still runs.
            try
            {
                sqlliteConn.Insert(new SQL_LevelStarCount()
                {
                    
                    LevelID = _levelId,
                    LevelStarCount = _starCnt

                });
            }
            catch (SQLiteException e)
            {
                Debug.Log("Excep:" + e.Message);
            }
        }
        else
        {
            if (_val < _starCnt)
            {
                // Parameters bind in order: the new count, then the level ID.
                string query = "update SQL_LevelStarCount" + " set LevelStarCount = ?" +
                    " where LevelID = ?";

                sqlliteConn.Execute(query, _starCnt, _levelId);
            }

        }

        levUnlockPoints(_levelId);
    }

    /// <summary>
    /// Logs each row of the star table.
    /// </summary>
    void getInsertedValues()
    {
        var t = sqlliteConn.Table<SQL_LevelStarCount>();
        foreach (var i in t)
        {
            Debug.Log(i.ToString());
        }
    }


    /// <summary>
    /// Splits a level number into its decimal digits, e.g. 105 into '1', '0', '5'; each is later
    /// used as a digit prefab name and as an index into the width tables.
    /// </summary>
    public char[] mapPointGen(int _mapCurrPoint)
    {
        return _mapCurrPoint.ToString().ToCharArray();
    }

    /// <summary>
    /// "12_mbtn" gives "12"; a name without an underscore is returned whole.
    /// </summary>
    private string sepName(string _btnName)
    {
        return _btnName.Split(new[] { '_' })[0];
    }


    /// <summary>
    /// Handles one touch phase for the map buttons. Began takes an unlocked "_mbtn" button outside
    /// a small bottom-left area, makes it glow and shrinks it to 0.8. Ended restores its scale and
    /// materials and, if the release lands on the same button outside a bottom-right area, stores
    /// it as the clicked point and invokes the callback with its level number. The area checks read
    /// Input.mousePosition while the ray uses _pos.
    /// </summary>
    public void mapButtonEventChecking(Vector3 _pos, TouchPhase _phase, Action<int> buttonClickPoint)
    {
        RaycastHit hit = new RaycastHit();
        Vector2 _mousePos = Input.mousePosition;
        try
        {
            if (_phase == TouchPhase.Began)
            {
                if (Physics.Raycast(Camera.main.ScreenPointToRay(_pos), out hit))
                {

                    // A press is rejected only when x is at most ScaleX(50) and y is at most
                    // ScaleX(55); the level parsed from the name must not exceed the unlocked
                    // count.
                    if ((_mousePos.x > CALVILIO_UIcommonFunc.ScaleX(50f) || _mousePos.y > CALVILIO_UIcommonFunc.ScaleX(55f))
                        && hit.transform.name.EndsWith("_mbtn")
                        && int.Parse(sepName(hit.transform.name)) <= nBtnUnlockedCnt)
                    {
                        clickedGameObj = hit.transform.gameObject;

                        //Make the Material to Glow
                        tmpMats = clickedGameObj.GetComponent<Renderer>().materials;
                        mats = clickedGameObj.GetComponent<Renderer>().materials;
                        mats[1] = BtnAnimMaterial;
                        clickedGameObj.GetComponent<Renderer>().materials = mats;

                        // Decrease Scale Value of Scale for Simluating the Button Pushing
                        localScaleVect = hit.transform.localScale;
                        hit.transform.localScale = localScaleVect * 0.8f;
                        bButtonClick = true;
                    }
                }
            }
            else if (_phase == TouchPhase.Moved)
            {
                if (Physics.Raycast(Camera.main.ScreenPointToRay(_pos), out hit))
                {

                }
            }

            else if (_phase == TouchPhase.Ended && bButtonClick)
            {
                // Reset Button Scale to Default
                if (clickedGameObj != null)
                {
                    clickedGameObj.transform.localScale = localScaleVect;
                    clickedGameObj.GetComponent<Renderer>().materials = tmpMats;
                }

                // Check if Speaker Position is Not Touched
                if (Physics.Raycast(Camera.main.ScreenPointToRay(_pos), out hit))
                {
                    // A release is rejected only when x is at least ScaleX(260) and y is at most
                    // ScaleX(55).
                    if (_mousePos.x < CALVILIO_UIcommonFunc.ScaleX(260f) || _mousePos.y > CALVILIO_UIcommonFunc.ScaleX(55f))
                    {
                        if (hit.transform.name.EndsWith("_mbtn") && clickedGameObj == hit.transform.gameObject)
                        {
                            nClickedBtnId = int.Parse(sepName(hit.transform.name));
                            if (nClickedBtnId <= nBtnUnlockedCnt)
                            {
                                setClickedPoint(nClickedBtnId);
                                buttonClickPoint(nClickedBtnId);

                            }
                        }
                    }
                }
                // Cleared after every release that followed a valid press, whether or not the
                // click was accepted.
                bButtonClick = false;
            }
        }
        catch (FormatException e)
        {
            // A name whose prefix is not a number makes int.Parse throw and lands here, abandoning
            // that touch phase.
            Debug.Log("FormatException : " + e.Message);
        }
    }

    /// <summary>
    /// Destroys all buttons, starts a fresh list and refreshes the unlocked count, so
    /// placeLevelObjects1 can rebuild; Unity carries out Destroy at the end of the frame.
    /// </summary>
    public void destroyandReInitGameObj()
    {
        foreach (GameObject i in gameobject_Btn)
        {
            GameObject.Destroy(i);
        }
        gameobject_Btn.Clear();
        gameobject_Btn = new List<GameObject>();

        nBtnUnlockedCnt = getUnlockedLevel();
    }

    /// <summary>
    /// Destroys all buttons and empties the list without refreshing the unlocked count.
    /// </summary>
    public void destroyMapBtnObjs()
    {
        if (gameobject_Btn.Count > 0)
        {
            foreach (GameObject i in gameobject_Btn)
            {
                GameObject.Destroy(i);
            }
            gameobject_Btn.Clear();
        }
    }

    /// <summary>
    /// Removes every star row, then drops the table itself.
    /// </summary>
    public void deleteMapData()
    {
        sqlliteConn.DeleteAll<SQL_LevelStarCount>();
        sqlliteConn.DropTable<SQL_LevelStarCount>();
    }
}
