// Stands in for Unity's SceneManager: LoadScene / LoadSceneAsync by build index or name. Loading destroys
// every object not kept by DontDestroyOnLoad and runs the scene's registered builder (StandIn.Player).
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
		public bool isLoaded { get { return true; } }
	}

	public enum LoadSceneMode { Single, Additive }

	public static class SceneManager
	{
		static Scene active = new Scene { name = "", buildIndex = -1 };
		static int pending = -1;
		static AsyncOperation pendingOperation;

		public static Scene GetActiveScene() { return active; }
		public static int sceneCountInBuildSettings { get { return StandIn.Player.scenes.Count; } }

		static int IndexOf(string sceneName)
		{
			foreach (var pair in StandIn.Player.scenes)
				if (pair.Value.Key == sceneName) return pair.Key;
			Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
			return -1;
		}

		public static void LoadScene(int sceneBuildIndex) { pending = sceneBuildIndex; pendingOperation = null; }
		public static void LoadScene(string sceneName) { LoadScene(IndexOf(sceneName)); }
		/// <summary>
		/// The mode is ignored. An Additive load still destroys the current scene's objects, where
		/// Unity would keep them beside the new scene.
		/// </summary>
		public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { LoadScene(sceneBuildIndex); }

		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			var op = new AsyncOperation { progress0 = 0.9f };
			pending = sceneBuildIndex;
			pendingOperation = op;
			return op;
		}

		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(IndexOf(sceneName)); }

		// At the end of the frame: an async load waits for allowSceneActivation.
		internal static void DoPendingLoad()
		{
			if (pending < 0) return;
			if (pendingOperation != null && !pendingOperation.allowSceneActivation) return;
			int index = pending;
			AsyncOperation op = pendingOperation;
			pending = -1; pendingOperation = null;
			if (!StandIn.Player.scenes.ContainsKey(index)) { Debug.LogError("Scene " + index + " is not in the build"); return; }
			foreach (GameObject g in GameObject.all.ToArray())
				if (!g.destroyed && g.transform.parent == null && !g.keptOnLoad) g.DestroyNow();
			var entry = StandIn.Player.scenes[index];
			active = new Scene { name = entry.Key, buildIndex = index };
			Debug.Log("Loaded scene " + index + " " + entry.Key);
			StandIn.Player.Build(entry.Value);
			if (op != null) op.done = true;
		}

		internal static void Reset() { active = new Scene { name = "", buildIndex = -1 }; pending = -1; pendingOperation = null; }
	}
}
