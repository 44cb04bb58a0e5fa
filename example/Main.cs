// The main scene's objects that its two builders hand each other: SceneMain.cs builds the core (cameras,
// HUD, pet, rooms, managers) and calls MainScreens() (SceneMainScreens.cs) for the dialogs and full screens.
using UnityEngine;

public static partial class Main
{
	/// <summary>The 30 dialogs, in DialogController.DialogMode order (filled by MainScreens).</summary>
	public static GameObject[] dialogs;

	/// <summary>The full screens, in FullScreenController.screenMode order (filled by MainScreens).</summary>
	public static GameObject[] fullScreens;
}

public static partial class Scenes
{
	static partial void MainScreens();
}
