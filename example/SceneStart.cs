// Scenes 0 (entrance, with the objects that live through every scene) and 1 (the in-between loader).
using UnityEngine;

public static partial class Scenes
{
	static void Entrance()
	{
		Persistent();
		LoaderUlaz loader = Add<LoaderUlaz>("LoaderUlaz");
		loader.logo = Add<SpriteRenderer>("Logo");
		loader.Ugasi = Obj("Ugasi");
	}

	static void InBetween()
	{
		MedjuScenaLoader loader = Add<MedjuScenaLoader>("MedjuScenaLoader");
		loader.splash = Add<SpriteRenderer>("Splash");
		loader.logo = Add<SpriteRenderer>("Logo");
	}

	/// <summary>The objects the game finds by name in every scene (SceneMain.cs); each keeps itself with DontDestroyOnLoad.</summary>
	static void Persistent()
	{
		PersistentObjects();
	}
}
