// The start: plays Unity's part for the game's main scene. It loads the scene's root objects as Unity would,
// runs the frame loop, and prints the log and the final screen mode.
//   dotnet run --project player -- [frames] [persistentDataPath]
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Program
{
	public static int Main (string[] args)
	{
		int frames = args.Length > 0 ? int.Parse (args [0]) : (int)Math.Round (5f / Time.deltaTime);
		string dataPath = args.Length > 1 ? args [1] : Path.Combine (AppContext.BaseDirectory, "PlayerData");
		Directory.CreateDirectory (dataPath);
		Application.persistentDataPath = dataPath;
		Debug.Echo = true;

		LoadMainScene ();
		Engine.Run (frames);

		Console.WriteLine ("frames: " + frames + ", screen mode: " + CALVILIO_GameView.nScreenMode);
		return 0;
	}

	// The main scene's roots: created inactive, then woken together, as a scene load runs every Awake before any Start.
	public static void LoadMainScene ()
	{
		GameObject major = new GameObject ("MajorComponent");
		major.tag = "Player";
		GameObject cam = new GameObject ("Main Camera");
		cam.tag = "MainCamera";
		GameObject events = new GameObject ("EventSystem");
		GameObject[] roots = { major, cam, events };
		foreach (GameObject root in roots)
			root.SetActive (false);
		major.AddComponent<CALVILIO_Hero> ();
		cam.AddComponent<Camera> ();
		cam.AddComponent<CALVILIO_CamControl> ();
		events.AddComponent<EventSystem> ();
		foreach (GameObject root in roots)
			root.SetActive (true);
	}
}
