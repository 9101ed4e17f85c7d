/*
 * Builds and clears the rows of three multiplayer player lists: the in-game list, the room score
 * list and the game-over score list. Creating a row instantiates a prefab from Resources, parents
 * it under the in-game "playerlist" and fills its name and score texts. Each clear method walks a
 * list's children from last to first. The room and game-over rows are destroyed, but the in-game
 * rows are only deactivated.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Static entry points for building and clearing the multiplayer player lists; they reach the
/// canvases through CALVILIO_GameView.pMultiplayerManager, which must be set before any of them runs.
/// </summary>
public class CALVILIO_MP_CanvasManager : MonoBehaviour
{
    #region Constructor
    #endregion

    #region Variable
	/// <summary>
	/// Each Canvas_Game_CreatePlayer call overwrites this with the row it just created, so it holds
	/// the newest instance and not a prefab asset.
	/// </summary>
	public static GameObject playerNameEntryPrefab;
	
	public static bool bChangeAnim = false;
	private Vector3 Player_CurrPos =  new Vector3();
	private Vector3 OtherPlayer_CurrPos =  new Vector3();
	public static CALVILIO_Hero pHero = null;

    //test
    public bool bTestBool = false;
    #endregion

    // Use this for initialization
    void Start()
    {
        bTestBool = false;
    }

    // Update is called once per frame
    void Update()
    {
       
    }
	
	//for animation
	private static float test_fMoveAnimTime;
	private static float test_fMoveAnimTotTime = 5f;


	public static List<playerInfo> AryToListPlayer;

	public static GameObject playerScoreEntryPrefab;
	public static GameObject playerScoreEntryPrefab_GOver;
	public static GameObject PlayerEntryGO;


	public static float GapVal = -35;
	public static float nGapValMin = -12;
  

    public static void Canvas_Game_CreatePlayer(String name, bool IsLocal, int rank, int PlayerID, float Position)
    {
        // A fresh row is created on every call; the "as GameObject" cast yields null if the loaded
        // resource is not a GameObject.
        playerNameEntryPrefab = Instantiate(Resources.Load("MP_CanvasPrefabs/Player"), Vector3.zero, Quaternion.identity) as GameObject;
        playerNameEntryPrefab.transform.SetParent(CALVILIO_GameView.pMultiplayerManager.MP_Game_canvas.transform.Find("playerlist").transform);
        playerNameEntryPrefab.transform.localScale = Vector3.one;

        // Rows are named by zero-based rank, so rank 1 becomes "0" and rank 3 becomes "2".
        playerNameEntryPrefab.name = (rank - 1).ToString();

        RectTransform rectFace = playerNameEntryPrefab.GetComponent<RectTransform>();
        rectFace.offsetMin = Vector2.zero;
        rectFace.offsetMax = new Vector2(0, 20);
        // Only the vertical placement comes from the caller; x is fixed at 50 inside the parent
        // list.
        playerNameEntryPrefab.transform.localPosition = new Vector3(50, Position, 0);

        playerNameEntryPrefab.transform.Find("Name").GetComponent<Text>().text = name;
        // Every new row starts out showing a score of 0.
        playerNameEntryPrefab.transform.Find("Score").GetComponent<Text>().text = ""+0;

        // The local player's name is yellow so it stands out from the other players' white names.
        if (IsLocal)
            playerNameEntryPrefab.transform.Find("Name").GetComponent<Text>().color = Color.yellow;
        else
            playerNameEntryPrefab.transform.Find("Name").GetComponent<Text>().color = Color.white;

    }

    public static void Canvas_GameRoom_clear()
    {
        // This list is found by a scene-wide search by name, and GameObject.Find only returns
        // active objects.
        int length = GameObject.Find("playerscorelist").transform.childCount;

        if (length <= 0)
            return;

        // Destroy takes effect later in the frame, so the child count and indices stay stable
        // while the loop runs.
        for (int i = length - 1; i >= 0 ; i--)
        {
            Transform tChild = GameObject.Find("playerscorelist").transform.GetChild(i);
            Destroy(tChild.transform.gameObject);
        }

    }

    public static void Canvas_Game_Clear()
    {
        int length = CALVILIO_GameView.pMultiplayerManager.MP_Game_canvas.transform.Find("playerlist").transform.childCount;

        if (length <= 0)
            return;

        // Rows are deactivated rather than destroyed, so they stay under "playerlist" and still
        // count in childCount after this returns.
        for (int i = length - 1; i >= 0; i--)
        {
            GameObject obj = CALVILIO_GameView.pMultiplayerManager.MP_Game_canvas.transform.Find("playerlist").transform.GetChild(i).gameObject;
            if(obj != null)
                obj.SetActive(false);


        }
    }

    public static void Canvas_GameOver_Clear()
    {
        int length = CALVILIO_GameView.pMultiplayerManager.MP_GameOver_canvas.transform.Find("MasterObj").transform.
            Find("playerscorelist_Gameover").transform.childCount;

        if (length <= 0)
            return;

        // The rows are reached through the game-over canvas reference, and each one is destroyed
        // rather than hidden.
        for (int i = length - 1; i >= 0; i--)
        {
            GameObject obj = CALVILIO_GameView.pMultiplayerManager.MP_GameOver_canvas.transform.Find("MasterObj").transform.
                    Find("playerscorelist_Gameover").transform.GetChild(i).gameObject;
            if (obj != null)
                Destroy(obj);


        }
    }
	
	
	public static int topValue;
	public static int bottomvalue;
}
