// A. The intro (scene 2) and the tutorial (scene 12).
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

public class TutorialTests : GameTest
{
	static IntroAnimationController Intro() { return Object.FindObjectOfType<IntroAnimationController>(); }

	// The tutorial as the game reaches it: after the intro (whose sound list the pet's calls use).
	static ScreenFlowControllerTutorial LoadTutorial()
	{
		Load(2);
		SceneManager.LoadScene(12);
		Player.Run(1f);
		return Object.FindObjectOfType<ScreenFlowControllerTutorial>();
	}

	// Runs until the in-between scene has brought up the main scene.
	static void RunToMainScene()
	{
		for (int i = 0; i < 200 && SceneManager.GetActiveScene().buildIndex != 3; i++) Player.Frame();
		Assert.Equal("3.MainScene", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void A2_TapTheBagThePetWakesAndTheTapToContinueGoesToTheTutorialOnce()
	{
		Load(2);
		Player.Run(1f);
		Tap(Camera.main, "IntroCollider");
		Player.Run(4.5f);
		Assert.True(Intro().tapToContinue.activeSelf);

		Tap(Camera.main, "IntroCollider");
		Player.Run(1.2f);
		Assert.Equal("sss", PlayerPrefs.GetString("tutorialScena"));
		Assert.Equal(12, MedjuScenaLoader.sceneForLoadMedjuscena);
		for (int i = 0; i < 200 && SceneManager.GetActiveScene().buildIndex != 12; i++) Player.Frame();
		Assert.Equal("12.Tutorial", SceneManager.GetActiveScene().name);
		Player.Run(1f);
		NoExceptions();

		// A later intro leaves the target as it is.
		MedjuScenaLoader.sceneForLoadMedjuscena = 3;
		Load(2);
		Intro().loaderIntro.SetActive(true);
		Player.Frame();
		Assert.Equal(3, MedjuScenaLoader.sceneForLoadMedjuscena);
	}

	[Fact]
	public void A2_SecondTapBeforeThePetWakesDoesNothing()
	{
		Load(2);
		Player.Run(1f);
		Tap(Camera.main, "IntroCollider");
		Tap(Camera.main, "IntroCollider");
		Player.Run(2f);
		Assert.False(Intro().tapToContinue.activeSelf);
		Assert.False(Intro().transitionObject.activeSelf);
		Assert.False(Intro().loaderIntro.activeSelf);
		Assert.False(PlayerPrefs.HasKey("tutorialScena"));
		Assert.Single(Object.FindObjectsOfType<ParticleSystem>(), p => p.name == Intro().effects[0].name + "(Clone)");
		NoExceptions();
	}

	[Fact]
	public void A3_TutorialStepsSetTheMoodAndEndInTheMainScene()
	{
		ScreenFlowControllerTutorial flow = LoadTutorial();
		EnergyControllerTutorial energy = Object.FindObjectOfType<EnergyControllerTutorial>();
		Assert.True(Constants.srecanJe);
		Assert.True(flow.speechBubble.activeSelf);
		Assert.True(flow.allHandPointers[0].activeSelf);

		flow.EndedPettingShowNext();
		energy.AddEnergyLivingRoom(19);
		Player.Run(0.6f);
		Assert.True(Constants.gladanJe);
		Assert.Equal(0.2f, energy.livingRoomButton.progressBar.fillAmount, 3);

		flow.TurnOnKitchen();
		Player.Run(0.6f);
		Assert.True(Constants.poceoIdleZaJedenje);
		flow.EndedEatingShowNext();
		energy.AddKitchenEnergy(29);
		Player.Run(0.6f);
		Assert.False(Constants.gladanJe);
		Assert.True(Constants.piskiMuSe);
		Assert.Equal(0.3f, energy.kitchenButton.progressBar.fillAmount, 3);

		flow.TurnOnToiletRoom();
		Player.Run(0.6f);
		Assert.False(Constants.poceoIdleZaJedenje);
		flow.EndedToiletShowNext();
		Player.Run(0.6f);
		Assert.False(Constants.piskiMuSe);
		Assert.True(Constants.umoranJe);

		flow.TurnOnBedroom();
		Player.Run(0.6f);
		Assert.True(Constants.uKuciciJe);
		flow.TurnOnLights();
		Assert.False(Constants.tutorial);
		Assert.True(flow.allHandPointers[7].activeSelf);

		flow.EndTutorialOnLightsOn();
		Player.Run(4.1f);
		Assert.True(flow.loader.activeSelf);
		Assert.False(Constants.uKuciciJe || Constants.umoranJe || Constants.gladanJe || Constants.piskiMuSe);
		NoExceptions();
		RunToMainScene();
	}

	[Fact]
	public void A4_SkipTheTutorialShowsTheLoader()
	{
		ScreenFlowControllerTutorial flow = LoadTutorial();
		flow.SkipTutorial();
		Assert.True(flow.transitionObject.activeSelf);
		Assert.False(flow.commonForRooms[0].activeSelf);
		Player.Run(1.1f);
		Assert.True(flow.loader.activeSelf);
		NoExceptions();
		RunToMainScene();
	}

	[Fact]
	public void A4_SkipSleepButtonClosesTheDialogAndEndsTheTutorial()
	{
		ScreenFlowControllerTutorial flow = LoadTutorial();
		SkipSleepDialogTutorial dialog = Object.FindObjectOfType<MainControllerTutorial>().skipSleepDialog.GetComponent<SkipSleepDialogTutorial>();
		dialog.gameObject.SetActive(true);
		Player.Run(1f);
		Tap(dialog.hudCamera, "SkipSleepButton");
		Assert.False(Constants.tutorial);
		Player.Run(0.6f);
		Assert.False(dialog.gameObject.activeSelf);
		Assert.True(flow.allHandPointers[7].activeSelf);
		NoExceptions();
	}

	[Fact]
	public void A4_SkipSleepDialogClosesItselfWhenTheTimeRunsOut()
	{
		LoadTutorial();
		SkipSleepDialogTutorial dialog = Object.FindObjectOfType<MainControllerTutorial>().skipSleepDialog.GetComponent<SkipSleepDialogTutorial>();
		dialog.gameObject.SetActive(true);
		Player.Run(299f);
		Assert.True(dialog.gameObject.activeSelf);
		Assert.True(Constants.tutorial);
		Player.Run(2f);
		Assert.False(dialog.gameObject.activeSelf);
		Assert.False(Constants.tutorial);
		NoExceptions();
	}
}
