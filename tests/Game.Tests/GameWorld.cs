using System;
using System.IO;
using UnityEngine;

// The shared start for the tests: a fresh world with the main scene's roots (player/Program.cs), the scene
// content CALVILIO_Hero.Start reads (30 SWS paths, Terrian's streets and joints, the lucky wheel) and the canvas
// prefabs carrying their scripts, run for some frames. Scene objects are placeholders: blank children and
// engine components answer where the code looks them up.
public static class GameWorld
{
	static readonly (string prefab, Type[] scripts)[] canvasScripts = {
		("CanvasPrefabs/HomeScreenCanvas", new[] { typeof(HomeScreenManager) }),
		("CanvasPrefabs/MenuScreenCanvas", new[] { typeof(MenuScreenManager), typeof(CALVILIO_CollectionAnim) }),
		("CanvasPrefabs/ShopScreenCanvas", new[] { typeof(ShopScreenManager), typeof(CALVILIO_CollectionAnim) }),
		("CanvasPrefabs/MissionEndCanvas", new[] { typeof(MissionEndManager) }),
		("CanvasPrefabs/ChaseEndCanvas", new[] { typeof(ChaseEndManager) }),
		("CanvasPrefabs/SaveMeAlertCanvas", new[] { typeof(SaveMeScript) }),
		("CanvasPrefabs/RateItAlertCanvas", new[] { typeof(RateItAlert) }),
		("CanvasPrefabs/ToastCanvas", new[] { typeof(ToastScript) }),
		("CanvasPrefabs/AskFriendsCanvas", new[] { typeof(AskFriendsCanvasScript) }),
		("CanvasPrefabs/MissionInfoCanvas", new[] { typeof(MissionInfoScript) }),
		("CanvasPrefabs/PauseAlertCanvas", new[] { typeof(PauseAlertScript) }),
		("CanvasPrefabs/EditNickNameCanvas", new[] { typeof(NickNameScreenManager) }),
		("CanvasPrefabs/StartUpAlertCanvas", new[] { typeof(StartUpAlerts) }),
		("CanvasPrefabs/CountDownCanvas", new[] { typeof(CountDownAnimation) }),
		("CanvasPrefabs/PickupAnimCanvas", new[] { typeof(PickupAnimScript) }),
		("CanvasPrefabs/ChaseTapToContinue", new[] { typeof(ChaseTapToContinue) }),
		("CanvasPrefabs/CanMultiPlayerGameQuit", new[] { typeof(CanMultiPlayerGameQuitScript) }),
		("CanvasPrefabs/MultiPlayerConnectionLost", new[] { typeof(MP_ConnectioLost) }),
		("MP_CanvasPrefabs/MP_Canvas", new[] { typeof(MP_LeaderboardCanvasScript), typeof(CALVILIO_CollectionAnim) }),
		("MP_CanvasPrefabs/MP_Gameover_Canvas", new[] { typeof(MP_GameOverCanvasScript), typeof(CALVILIO_CollectionAnim) }),
		("MP_CanvasPrefabs/MP_ExitAlert", new[] { typeof(MP_ExitAlert) }),
	};

	static readonly string[] joints = { "Joint_00_01_07", "Joint_00_06_07_22", "Joint_01_03_20", "Joint_02_03_14_29",
		"Joint_02_13_15_29", "Joint_04_09_21_27", "Joint_04_17_19", "Joint_05_08_21_26", "Joint_05_18_20", "Joint_06_16_24",
		"Joint_08_09_23_25", "Joint_10_11_12", "Joint_10_11_17", "Joint_12_18_24", "Joint_13_14_22", "Joint_15_16_19", "Joint_25_26_27" };

	// Starts the game on a fresh world (new PlayerPrefs folder unless one is given) and runs the frames; returns the
	// Player-tagged object (CALVILIO_Hero and the CALVILIO_GameView it added).
	public static GameObject Start(int frames = 10, string dataPath = null)
	{
		Empty(dataPath);
		foreach (var (prefab, scripts) in canvasScripts)
			foreach (Type script in scripts)
				Resources.Load<GameObject>(prefab).AddComponent(script);
		// Prefabs saved active (the shop canvas hides itself in Awake; the companion models): kept under an inactive
		// holder, so only their clones are in the scene.
		GameObject assets = Blank("Prefabs");
		foreach (string path in new[] { "CanvasPrefabs/ShopScreenCanvas", "HeroMaterials/Hero_0", "HeroMaterials/Girl" })
		{
			Resources.Load<GameObject>(path).transform.SetParent(assets.transform);
			Resources.Load<GameObject>(path).SetActive(true);
		}
		// Inspector arrays of sprites (missing art: blank entries).
		var info = Resources.Load<GameObject>("CanvasPrefabs/MissionInfoCanvas").GetComponent<MissionInfoScript>();
		info.AiFaceImg = new Sprite[10];
		info.CollecttionImage = new Sprite[10];
		// The multiplayer game canvas's player labels, one per racer of a room of eight.
		Transform labels = Resources.Load<GameObject>("MP_CanvasPrefabs/MP_Game_Canvas").transform.Find("playerlist");
		for (int i = 0; i < 8; i++) labels.Find("Player" + i);

		GameObject terrian = Blank("Terrian"), wheel = Blank("Wheel");
		for (int i = 0; i < 30; i++)
		{
			if (i != 28) terrian.transform.Find("street_" + i.ToString("00"));
			GameObject path = new GameObject("Path_" + i + "_6_0_0");
			var manager = path.AddComponent<SWS.PathManager>();
			manager.waypoints = new Transform[10];
			for (int k = 0; k < 10; k++)
			{
				manager.waypoints[k] = new GameObject("Waypoint " + k).transform;
				manager.waypoints[k].SetParent(path.transform);
				// path 25 starts at the robbery scene, where the robber snatches the bag (the hero starts 1 further on,
				// before the tutorials' first objects), and ends at the joint of 25, 26 and 27, where 26 turns left and 27 right
				manager.waypoints[k].localPosition = i == 25 ? new Vector3(1f, 0f, k == 1 ? -68f : -69f + k * 20f) : i == 26 ? new Vector3(-2f - k * 20f, 0f, 113f)
					: i == 27 ? new Vector3(4f + k * 20f, 0f, 113f) : new Vector3(i * 100f, 0f, k * 20f);
			}
		}
		foreach (string joint in joints) terrian.transform.Find(joint);
		wheel.AddComponent<CALVILIO_LuckyWheel>();
		wheel.AddComponent<CALVILIO_CollectionAnim>(); // the wheel's reward animation (CALVILIO_LuckyWheel.Awake fetches it)
		Program.LoadMainScene();
		var hero = GameObject.FindGameObjectWithTag("Player").GetComponent<CALVILIO_Hero>();
		hero.heroFaceSprites = new Sprite[13];
		hero.enemyFaceSprite = new Sprite[10];
		hero.CanvasBringBack = new Sprite[7];
		hero.CanvasCollectionImg = new Sprite[10];
		terrian.SetActive(true);
		wheel.SetActive(true);
		Engine.Run(frames);
		return GameObject.FindGameObjectWithTag("Player");
	}

	// A mission's run, started as the player starts it: the mission info, then its tap.
	public static void StartRun(int mission)
	{
		CALVILIO_GameView.mission_ButtonEvents(mission);
		Engine.Run(60);
		CALVILIO_GameView.MissionInfoCanvas.GetComponent<MissionInfoScript>().HS_TapToContinue();
		Engine.Run(200);
	}

	// A fresh, empty world whose PlayerPrefs and databases live in the given folder (a new temporary one by default).
	public static void Empty(string dataPath = null)
	{
		Engine.Reset();
		CALVILIO_AnimStatesCntrler.nHeroAnimState = 0; // as a new process has it: a run's end leaves its last state
		Application.persistentDataPath = dataPath ?? Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Application.persistentDataPath);
	}

	static GameObject Blank(string name)
	{
		GameObject go = new GameObject(name);
		go.isPlaceholder = true;
		go.SetActive(false);
		return go;
	}
}
