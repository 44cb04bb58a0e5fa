// Stand-in only (Unity has no such class): the player loop that Unity runs. The start and the tests use it
// to register scene builders and prefabs, advance frames or seconds of game time, pause and resume the
// application, set the host's state (network), and reset everything between tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine.StandIn
{
	public static class Player
	{
		/// <summary>Game time of one frame, in seconds.</summary>
		public const float FrameTime = 1f / 30f;

		internal static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
		internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		static readonly List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		internal static readonly List<Action> endOfFrame = new List<Action>();

		/// <summary>Exceptions the game's code threw; Unity logs them and goes on, and so does this loop.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static int frameCount;
		internal static bool building;

		/// <summary>Runs a scene builder as Unity loads a scene: Awake and OnEnable come after every object exists.</summary>
		public static void Build(Action builder)
		{
			var before = new HashSet<GameObject>(GameObject.all);
			building = true;
			try { Guard(() => { builder(); return null; }); }
			finally { building = false; }
			foreach (GameObject g in GameObject.all.ToArray())
				if (!before.Contains(g) && !g.destroyed && g.transform.parent == null && g.activeInHierarchy) g.Activate();
		}

		/// <summary>Registers the builder of a scene: it creates that scene's objects.</summary>
		public static void RegisterScene(int buildIndex, string name, Action build) { scenes[buildIndex] = new KeyValuePair<string, Action>(name, build); }

		/// <summary>Registers what Resources.Load gives for a path (a prefab, in Unity's Resources folder).</summary>
		public static void RegisterResource(string path, Object asset) { prefabs[path] = asset; }

		/// <summary>Loads a scene now, as the player does at start.</summary>
		public static void Start(int buildIndex) { SceneManager.LoadScene(buildIndex); SceneManager.DoPendingLoad(); }

		public static void Frame()
		{
			frameCount++;
			Time.Advance(FrameTime);
			Input.BeginFrame();
			foreach (MonoBehaviour b in Live()) if (!b.started && b.isActiveAndEnabled) { b.started = true; b.Message("Start"); }
			// A behaviour enabled during this frame's updates gets its first Update in the next frame.
			MonoBehaviour[] running = Live().Where(b => b.started && b.isActiveAndEnabled).ToArray();
			foreach (MonoBehaviour b in running) if (b.isActiveAndEnabled) b.Message("FixedUpdate");
			foreach (MonoBehaviour b in running) if (b.isActiveAndEnabled) b.Message("Update");
			RunInvokes();
			RunCoroutines(false);
			foreach (MonoBehaviour b in Live()) if (b.started && b.isActiveAndEnabled) b.Message("LateUpdate");
			RunCoroutines(true);
			foreach (Action a in endOfFrame.ToArray()) { endOfFrame.Remove(a); a(); }
			DestroyDue();
			SceneManager.DoPendingLoad();
			Input.EndFrame();
		}

		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

		/// <summary>Runs the loop for so many seconds of real time (game time follows Time.timeScale).</summary>
		public static void Run(float seconds)
		{
			Frames(Mathf.RoundToInt(seconds / FrameTime));
		}

		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour b in Live()) b.Receive("OnApplicationPause", paused);
			if (paused) PlayerPrefs.Save();
		}

		public static void Quit()
		{
			foreach (MonoBehaviour b in Live()) b.Message("OnApplicationQuit");
			PlayerPrefs.Save();
		}

		/// <summary>Destroys every object and clears all state, PlayerPrefs included, for the next test.</summary>
		public static void Reset()
		{
			foreach (GameObject g in GameObject.all.ToArray()) if (g.transform.parent == null) g.DestroyNow();
			GameObject.all.Clear();
			toDestroy.Clear(); invocations.Clear(); endOfFrame.Clear(); Exceptions.Clear(); prefabs.Clear(); scenes.Clear();
			Device.Calls.Clear(); Device.Answer = null;
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			frameCount = 0;
			Time.Reset(); Input.Reset(); SceneManager.Reset(); Application.Reset(); Random.InitState(0);
			PlayerPrefs.DeleteAll();
			Social.Active = null;
			AudioListener.volume = 1f; AudioListener.pause = false;
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			foreach (GameObject g in GameObject.all.ToArray())
			{
				if (g.destroyed || !g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour && !c.destroyed && c.gameObject0 != null) yield return (MonoBehaviour)c;
			}
		}

		static void RunCoroutines(bool atEndOfFrame)
		{
			var all = GameObject.all.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>()).SelectMany(b => b.coroutines.ToArray()).ToArray();
			foreach (Coroutine c in all) if (c.Ready(atEndOfFrame)) c.Step();
		}

		internal static object Guard(Func<object> action, Action onError = null)
		{
			try { return action(); }
			catch (Exception e)
			{
				Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				Exceptions.Add(inner);
				Debug.LogException(inner);
				if (onError != null) onError();
				return null;
			}
		}

		// ---- Destroy at end of frame or after t seconds ----

		internal static void ScheduleDestroy(Object obj, float t) { toDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

		static void DestroyDue()
		{
			foreach (var pair in toDestroy.ToArray())
				if (pair.Value <= Time.time + 1e-4f) { toDestroy.Remove(pair); if (pair.Key != null) pair.Key.DestroyNow(); }
		}

		// ---- Invoke ----

		public sealed class Invocation
		{
			internal MonoBehaviour target;
			internal string method;
			internal float due, rate;
			internal void Cancel() { target.invokes.Remove(this); invocations.Remove(this); }
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float time, float rate)
		{
			var i = new Invocation { target = target, method = method, due = Time.time + time, rate = rate };
			target.invokes.Add(i);
			invocations.Add(i);
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invocations.ToArray())
			{
				if (!invocations.Contains(i) || i.due > Time.time + 1e-4f) continue;
				if (i.target == null) { i.Cancel(); continue; }
				if (i.rate > 0f) i.due += i.rate; else i.Cancel();
				if (i.target.gameObject.activeInHierarchy || i.rate <= 0f) i.target.Call(i.method, null, false);
			}
		}
	}
}
