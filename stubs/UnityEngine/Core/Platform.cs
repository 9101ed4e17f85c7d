// Plain stand-in for Unity's engine core platform side (Application, Time, Screen, Input, Debug, LayerMask,
// QualitySettings, RenderSettings, Handheld, SystemInfo), used to build and run the game's scripts on .NET.
// The driver (start program or test) sets Input through the public setters; Debug.Logs keeps every message.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsPlayer = 2, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum SystemLanguage { English = 10 }

	public static class Application
	{
		static string dataDir = Path.Combine(Path.GetTempPath(), "unity-standin-data");

		// The folder PlayerPrefs and the game's saves live in; set by the start program or a test.
		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(dataDir); return dataDir; }
			set { dataDir = value; PlayerPrefs.cache = null; }
		}
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
		public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }
		public static string version { get { return "1.0.0"; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		// No network here; the driver or a test may say the device is online.
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.NotReachable;
		public static SystemLanguage systemLanguage { get; } = SystemLanguage.English;
		public static int targetFrameRate { get; set; } = -1;

		// The last URL the game opened (for the driver and tests).
		public static string lastOpenedURL;
		public static void OpenURL(string url) { lastOpenedURL = url; }
		public static void Quit() { }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; } = Engine.FrameTime;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get { return time; } }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get; } = 1080;
		public static int height { get; } = 1920;
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return "0123456789abcdef0123456789abcdef01234567"; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { Space = 32, Escape = 27, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276 }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	// Set by the driver. keysUp, mouseButtonsDown and mouseButtonsUp hold for one frame: Engine.Step clears them at
	// the end of the frame; touches, held mouse buttons, mouse position and acceleration stay as set.
	public static class Input
	{
		public static Touch[] touches { get; set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool multiTouchEnabled { get; set; } = true;
		public static Vector3 mousePosition { get; set; }
		public static Vector3 acceleration { get; set; }
		public static readonly HashSet<int> mouseButtonsHeld = new HashSet<int>(), mouseButtonsDown = new HashSet<int>(), mouseButtonsUp = new HashSet<int>();
		public static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		public static bool GetMouseButton(int button) { return mouseButtonsHeld.Contains(button); }
		public static bool GetMouseButtonDown(int button) { return mouseButtonsDown.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return mouseButtonsUp.Contains(button); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

		internal static void EndFrame() { mouseButtonsDown.Clear(); mouseButtonsUp.Clear(); keysUp.Clear(); }
		internal static void Reset()
		{
			EndFrame();
			mouseButtonsHeld.Clear();
			touches = new Touch[0]; mousePosition = Vector3.zero; acceleration = Vector3.zero; multiTouchEnabled = true;
		}
	}

	public static class Debug
	{
		// Every message logged, prefixed "Log: ", "Error: " or "Exception: "; Echo also prints them.
		public static readonly List<string> Logs = new List<string>();
		public static bool Echo;

		static void Add(string line)
		{
			Logs.Add(line);
			if (Echo) Console.WriteLine(line);
		}
		public static void Log(object message) { Add("Log: " + message); }
		public static void LogError(object message) { Add("Error: " + message); }
		public static void LogException(Exception exception)
		{
			string where = "";
			if (exception.StackTrace != null)
				foreach (string l in exception.StackTrace.Split('\n'))
					if (where.Length == 0 || where.Split('\n').Length < 4) where += "\n" + l.TrimEnd();
			Add("Exception: " + exception.GetType().Name + ": " + exception.Message + where);
		}
	}

	public struct LayerMask
	{
		static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };

		// Built-in layers by Unity's numbers; the project's own layers get 8, 9, ... in the order they are first asked.
		public static int NameToLayer(string layerName)
		{
			int i = names.IndexOf(layerName);
			if (layerName.Length == 0) return -1;
			if (i >= 0) return i;
			names.Add(layerName);
			return names.Count - 1;
		}
	}

	public enum FogMode { Linear = 1 }

	public sealed class RenderSettings : Object
	{
		public static bool fog { get; set; }
		public static Color fogColor { get; set; }
		public static float fogDensity { get; set; }
		public static float fogStartDistance { get; set; }
		public static float fogEndDistance { get; set; }
		public static FogMode fogMode { get; set; }
	}

	public sealed class QualitySettings : Object
	{
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { }
	}

	public static class Handheld
	{
		public static void StartActivityIndicator() { }
		public static void StopActivityIndicator() { }
	}
}
