// Stands in for Unity's static services: Time, Input (state the host sets), Screen, Application,
// Debug, SystemInfo, RenderSettings, JsonUtility and the platform enums.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		static float now, realStart = Environment.TickCount;
		public static float timeScale = 1f;
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get { return now; } }
		/// <summary>
		/// Unity's default fixed step is 0.02 seconds. Here it is one frame's time, since the loop
		/// calls FixedUpdate once a frame.
		/// </summary>
		public static float fixedDeltaTime = StandIn.Player.FrameTime;
		public static int frameCount { get { return StandIn.Player.frameCount; } }
		public static float realtimeSinceStartup { get; private set; }
		/// <summary>
		/// realtimeSinceStartup grows by each frame's fixed step, not by the wall clock as in
		/// Unity. As in Unity, it is not scaled by timeScale.
		/// </summary>
		internal static void Advance(float dt) { unscaledDeltaTime = dt; deltaTime = dt * timeScale; now += deltaTime; realtimeSinceStartup += dt; }
		internal static void Reset() { now = 0f; deltaTime = 0f; timeScale = 1f; realtimeSinceStartup = 0f; }
	}

	public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, A = 97, K = 107, P = 112, S = 115 }

	/// <summary>The host (the start or a test) sets what the player does; the game reads it during the frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		static readonly bool[] down = new bool[3], up = new bool[3], held = new bool[3];
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>(), keysHeld = new HashSet<KeyCode>();
		static readonly List<Action> nextFrame = new List<Action>();

		public static bool GetMouseButtonDown(int button) { return down[button]; }
		public static bool GetMouseButtonUp(int button) { return up[button]; }
		public static bool GetMouseButton(int button) { return held[button]; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
		/// <summary>
		/// This is always 0 here, so no touch ever arrives. On a device, Unity counts the fingers
		/// on the screen.
		/// </summary>
		public static int touchCount { get { return 0; } }

		// ---- for the host ----
		public static void PressMouse(Vector3 position) { mousePosition = position; nextFrame.Add(() => { down[0] = true; held[0] = true; }); }
		public static void ReleaseMouse(Vector3 position) { mousePosition = position; nextFrame.Add(() => { up[0] = true; held[0] = false; }); }
		public static void PressKey(KeyCode key) { nextFrame.Add(() => { keysDown.Add(key); keysHeld.Add(key); }); }
		public static void ReleaseKey(KeyCode key) { nextFrame.Add(() => { keysUp.Add(key); keysHeld.Remove(key); }); }

		internal static void BeginFrame()
		{
			if (nextFrame.Count == 0) return;
			Action a = nextFrame[0];
			nextFrame.RemoveAt(0);
			a();
		}

		internal static void EndFrame()
		{
			for (int i = 0; i < 3; i++) { down[i] = false; up[i] = false; }
			keysDown.Clear(); keysUp.Clear();
		}

		internal static void Reset() { EndFrame(); nextFrame.Clear(); held[0] = false; keysHeld.Clear(); mousePosition = Vector3.zero; }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum SystemLanguage { English = 10, Unknown = 42 }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static readonly List<string> openedUrls = new List<string>();
		public static bool quitCalled;
		public static int targetFrameRate = -1;
		public static bool isEditor { get { return false; } }
		/// <summary>
		/// The version is fixed here, while Unity returns the version set for the build.
		/// </summary>
		public static string version { get { return "1.0"; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		public static NetworkReachability internetReachability { get { return StandIn.Player.internetReachability; } }
		public static bool isPlaying { get { return true; } }

		public static string persistentDataPath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(p)) p = Path.Combine(Path.GetTempPath(), "pet-game-data");
				Directory.CreateDirectory(p);
				return p;
			}
		}

		public static string dataPath { get { return AppContext.BaseDirectory; } }

		public static void OpenURL(string url) { openedUrls.Add(url); Debug.Log("OpenURL " + url); }
		public static void Quit() { quitCalled = true; StandIn.Player.Quit(); }

		public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }
		public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
		public static int loadedLevel { get { return SceneManagement.SceneManager.GetActiveScene().buildIndex; } }
		public static string loadedLevelName { get { return SceneManagement.SceneManager.GetActiveScene().name; } }

		internal static void Reset() { openedUrls.Clear(); quitCalled = false; platform = RuntimePlatform.Android; }
	}

	public static class Debug
	{
		/// <summary>Stand-in only: where the log goes (the console by default; a test may silence it).</summary>
		public static TextWriter writer = Console.Out;
		public static void Log(object message) { writer.WriteLine(message); }
		public static void LogWarning(object message) { writer.WriteLine("Warning: " + message); }
		public static void LogError(object message) { writer.WriteLine("Error: " + message); }
		public static void LogException(Exception e) { writer.WriteLine("Exception: " + e); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class SystemInfo
	{
		public static string deviceName { get { return Environment.MachineName; } }
		/// <summary>
		/// These are fixed texts here, where Unity reports the device's model and an identifier for
		/// it.
		/// </summary>
		public static string deviceModel { get { return "stand-in"; } }
		public static string deviceUniqueIdentifier { get { return "stand-in"; } }
	}

	public static class RenderSettings { public static Color ambientLight = Color.gray; }

	public static class JsonUtility
	{
		/// <summary>
		/// Unity's JsonUtility takes public and [SerializeField] fields and no properties.
		/// System.Text.Json, as set up here, takes public fields and public properties and skips
		/// private fields.
		/// </summary>
		static readonly System.Text.Json.JsonSerializerOptions options = new System.Text.Json.JsonSerializerOptions { IncludeFields = true };
		public static T FromJson<T>(string json) { return System.Text.Json.JsonSerializer.Deserialize<T>(json, options); }
		public static string ToJson(object obj) { return System.Text.Json.JsonSerializer.Serialize(obj, obj.GetType(), options); }
	}
}
