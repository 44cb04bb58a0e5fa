// The start's scene builders: Unity's part of the game. Each builder creates the objects and components
// a scene of the game holds (named as the game's code finds them), with plain scene data and blank art.
using System;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>Registers every scene the game loads by build index, and the prefabs of its Resources folder.</summary>
	public static void RegisterAll()
	{
		Player.RegisterScene(0, "0.Ulaz", Entrance);
		Player.RegisterScene(1, "1.MedjuScena", InBetween);
		RegisterIntroAndTutorial();
		RegisterMainScene();
		RegisterMiniGames();
	}

	// Each group of scenes registers itself from its own file.
	static partial void RegisterIntroAndTutorial();
	static partial void RegisterMainScene();
	static partial void RegisterMiniGames();

	// ---- helpers the builders share ----

	/// <summary>A new GameObject, under a parent when one is given.</summary>
	public static GameObject Obj(string name, Transform parent = null, bool active = true)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent, false);
		if (!active) g.SetActive(false);
		return g;
	}

	public static GameObject Obj(string name, GameObject parent, bool active = true)
	{
		return Obj(name, parent == null ? null : parent.transform, active);
	}

	/// <summary>A new GameObject holding one component.</summary>
	public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	public static T Add<T>(string name, GameObject parent, bool active = true) where T : Component
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	/// <summary>A tappable object: a box collider of the given size at a local position.</summary>
	public static GameObject Button(string name, GameObject parent, float x, float y, float size = 1f, bool active = true)
	{
		GameObject g = Obj(name, parent, active);
		g.transform.localPosition = new Vector3(x, y, 0f);
		g.AddComponent<BoxCollider>().size = new Vector3(size, size, 1f);
		return g;
	}

	/// <summary>A camera looking down +z, orthographic, as the game's HUD and scene cameras are used for taps.</summary>
	public static Camera MakeCamera(string name, Vector3 position, string tag = "Untagged")
	{
		Camera c = Add<Camera>(name);
		c.transform.position = position;
		c.tag = tag;
		return c;
	}

	public static Text Label(string name, GameObject parent, bool active = true)
	{
		return Add<Text>(name, parent, active);
	}

	public static T[] Many<T>(string prefix, GameObject parent, int count, Func<int, string> name = null) where T : Component
	{
		var all = new T[count];
		for (int i = 0; i < count; i++) all[i] = Add<T>(name != null ? name(i) : prefix + i, parent);
		return all;
	}

	public static GameObject[] Objs(string prefix, GameObject parent, int count, bool active = true)
	{
		var all = new GameObject[count];
		for (int i = 0; i < count; i++) all[i] = Obj(prefix + i, parent, active);
		return all;
	}
}

public static partial class Scenes
{
	/// <summary>What a player sees of the game's state: coins, diamonds, level, needs, the open room and dialog.</summary>
	public static string Describe()
	{
		string state = string.Format("coins {0}, diamonds {1}, level {2}", PlayerPrefs.GetInt("brojKoina"), PlayerPrefs.GetInt("brojDijamanata"), Constants.level);
		if (Main.energy == null) return state;
		string room = Constants.poceoIdleZaJedenje ? "kitchen" : Constants.poceoIdleZaTusiranje ? "bath" : Constants.uKuciciJe ? "bedroom"
			: Constants.poceoIdleZaWC ? "toilet" : Constants.poceloLjuljanje ? "swing" : Constants.poceoDressUp ? "dress-up" : "yard";
		string dialog = "none";
		if (Main.dialogs != null)
			for (int i = 0; i < Main.dialogs.Length; i++)
				if (Main.dialogs[i] != null && Main.dialogs[i].activeSelf) dialog = ((DialogController.DialogMode)i).ToString();
		return state + string.Format(", needs: play {0}, food {1}, clean {2}, sleep {3:F0}, toilet {4:F0}, room {5}, dialog {6}",
			Main.energy.ReturnLivingRoomEnergy(), Main.energy.ReturnKitchenEnergy(), Main.energy.ReturnBathroomEnergy(),
			Main.energy.ReturnSleepingRoomEnergy(), Main.energy.ReturnToiletEnergy(), room, dialog);
	}
}
