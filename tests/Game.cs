// What every test shares: a fresh game (stand-in, PlayerPrefs, the game's static state), the start's
// scene builders, the phone stand-in, and the player's gestures (a tap through a camera, Back).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	protected GameTest()
	{
		Player.Reset();
		ResetStatics();
		Debug.writer = TextWriter.Null;
		Phone.PhoneStandIn.Install();
		Scenes.RegisterAll();
	}

	static Dictionary<FieldInfo, object> initial;

	// A new run of the game: every static of the game's own classes back to its initial value
	// (taken on the first run, before any test changed it).
	static void ResetStatics()
	{
		bool first = initial == null;
		if (first) initial = new Dictionary<FieldInfo, object>();
		foreach (Type t in typeof(Constants).Assembly.GetTypes())
		{
			if (t.Name.Contains("<") || t.IsGenericTypeDefinition) continue;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (f.IsLiteral || f.IsInitOnly) continue;
				if (first) initial[f] = Copy(f.GetValue(null));
				else f.SetValue(null, Copy(initial[f]));
			}
		}
	}

	static object Copy(object value)
	{
		Array a = value as Array;
		return a != null ? a.Clone() : value;
	}

	/// <summary>Loads a scene as the game does, and runs its first frame.</summary>
	protected static void Load(int buildIndex)
	{
		Player.Start(buildIndex);
		Player.Frame();
	}

	/// <summary>Presses and releases the pointer on an object, as seen through a camera.</summary>
	protected static void Tap(Camera camera, GameObject target)
	{
		TapAt(camera.WorldToScreenPoint(target.transform.position));
	}

	/// <summary>Presses and releases the pointer at a point of the screen.</summary>
	protected static void TapAt(Vector3 screen)
	{
		Input.PressMouse(screen);
		Player.Frame();
		Input.ReleaseMouse(screen);
		Player.Frame();
	}

	protected static void Tap(Camera camera, string objectName)
	{
		GameObject target = GameObject.Find(objectName);
		Assert.True(target != null, objectName + " is not in the scene");
		Tap(camera, target);
	}

	/// <summary>Presses on an object, moves the finger to a point and lets go there.</summary>
	protected static void Drag(Camera camera, GameObject from, Vector3 to)
	{
		Input.PressMouse(camera.WorldToScreenPoint(from.transform.position));
		Player.Frame();
		Input.mousePosition = camera.WorldToScreenPoint(to);
		Player.Frame();
		Input.ReleaseMouse(Input.mousePosition);
		Player.Frame();
	}

	/// <summary>Presses on an object and holds the finger there for so many seconds.</summary>
	protected static void Hold(Camera camera, GameObject target, float seconds)
	{
		Vector3 screen = camera.WorldToScreenPoint(target.transform.position);
		Input.PressMouse(screen);
		Player.Run(seconds);
		Input.ReleaseMouse(screen);
		Player.Frame();
	}

	/// <summary>The phone's Back key.</summary>
	protected static void Back()
	{
		Input.PressKey(KeyCode.Escape);
		Player.Frame();
		Input.ReleaseKey(KeyCode.Escape);
		Player.Frame();
	}

	/// <summary>A launch of a player past the tutorial (its level-up already given): the main scene, one second in.</summary>
	protected static void MainScene(int coins = 0, int diamonds = 0)
	{
		if (coins != 0) PlayerPrefs.SetInt("brojKoina", coins);
		if (diamonds != 0) PlayerPrefs.SetInt("brojDijamanata", diamonds);
		PlayerPrefs.SetString("introScena", "sss");
		PlayerPrefs.SetString("LevelUpAfeterTutorial", "tut");
		Load(0);
		for (int i = 0; i < 100 && SceneManager.GetActiveScene().buildIndex != 3; i++) Player.Frame();
		Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
		Player.Run(1f);
	}

	/// <summary>Quits the game and launches it again: what it saved stays, all else starts anew.</summary>
	protected static void Relaunch()
	{
		Player.Quit();
		Player.Reset();
		PlayerPrefs.Reload();
		ResetStatics();
		Phone.PhoneStandIn.Install();
		Scenes.RegisterAll();
		MainScene();
	}

	/// <summary>Whether the game asked the phone for a method (with this first argument, when one is given).</summary>
	protected static bool Called(string method, string arg = null)
	{
		return Device.Calls.Any(c => c.Item2 == method && (arg == null || (c.Item3.Length > 0 && (string)c.Item3[0] == arg)));
	}

	protected static bool Active(DialogController.DialogMode mode)
	{
		return Main.dialogs[(int)mode].activeSelf;
	}

	/// <summary>From a launch, the main scene's mini-games list into a game (scene 0 leaves the phone bridge).</summary>
	protected static void IzGlavneScene(string igra, int scena)
	{
		MainScene();
		Tap(Main.hudCamera, "MiniGamesButton");
		Player.Frames(2);
		Tap(Main.hudCamera, igra);
		DoScene(scena);
	}

	/// <summary>Runs until a scene has loaded.</summary>
	protected static void DoScene(int scena)
	{
		for (int i = 0; i < 600 && SceneManager.GetActiveScene().buildIndex != scena; i++) Player.Frame();
		Assert.Equal(scena, SceneManager.GetActiveScene().buildIndex);
		Player.Frames(2);
	}

	protected static void NoExceptions()
	{
		Assert.True(Player.Exceptions.Count == 0, string.Join("\n", Player.Exceptions));
	}
}
