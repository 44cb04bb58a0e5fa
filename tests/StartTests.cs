// A. Start, scenes, tutorial.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void A1_FirstLaunchGoesToTheIntroAndLaterOnesToTheMainScene()
	{
		Load(0);
		// Up to five frames for MedjuScenaLoader to appear. A first launch stores introScena as
		// "sss" and targets scene 2.
		for (int i = 0; i < 5 && Object.FindObjectOfType<MedjuScenaLoader>() == null; i++) Player.Frame();
		Assert.Equal("sss", PlayerPrefs.GetString("introScena"));
		Assert.Equal(2, MedjuScenaLoader.sceneForLoadMedjuscena);
		Assert.Equal("Engleski", Object.FindObjectOfType<MedjuScenaLoader>().logo.sprite.name);

		// After Reset, with introScena preset and the scenes registered again, the launch targets
		// scene 3.
		Player.Reset();
		PlayerPrefs.SetString("introScena", "sss");
		Scenes.RegisterAll();
		Load(0);
		Player.Frames(2);
		Assert.Equal(3, MedjuScenaLoader.sceneForLoadMedjuscena);
	}
}
