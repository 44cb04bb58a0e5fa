// A. The intro (scene 2) and the tutorial (scene 12).
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

public class TutorialTests : GameTest
{
	static IntroAnimationController Intro() { return Object.FindObjectOfType<IntroAnimationController>(); }

	// A first launch: the entrance sends a new player through the in-between scene to the intro.
	static void FirstLaunch()
	{
		Load(0);
		for (int i = 0; i < 200 && SceneManager.GetActiveScene().buildIndex != 2; i++) Player.Frame();
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
		Player.Run(1f);
	}

	// The tutorial as the game reaches it: the intro's bag tapped, the pet awake, a tap to continue.
	static ScreenFlowControllerTutorial LoadTutorial()
	{
		FirstLaunch();
		Tap(Camera.main, "IntroCollider");
		Player.Run(4.5f);
		Assert.True(Intro().tapToContinue.activeSelf);
		Tap(Camera.main, "IntroCollider");
		for (int i = 0; i < 300 && SceneManager.GetActiveScene().buildIndex != 12; i++) Player.Frame();
		Assert.Equal("12.Tutorial", SceneManager.GetActiveScene().name);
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
		LoadTutorial();
		Assert.Equal("sss", PlayerPrefs.GetString("tutorialScena"));
		Assert.Equal(12, MedjuScenaLoader.sceneForLoadMedjuscena);
		NoExceptions();

		// Once: the entrance marked the intro seen, and a later launch goes to the main scene.
		Assert.Equal("sss", PlayerPrefs.GetString("introScena"));
		Relaunch();
		Assert.Equal(3, MedjuScenaLoader.sceneForLoadMedjuscena);
	}

	[Fact]
	public void A2_SecondTapBeforeThePetWakesDoesNothing()
	{
		FirstLaunch();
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

	// The hand pointer the tutorial shows now; the player taps where it points (the HUD camera sees the screen as the
	// scene camera does, so a 3D object under a pointer is hit through the scene camera).
	static GameObject Pointer(ScreenFlowControllerTutorial flow)
	{
		return System.Array.Find(flow.allHandPointers, p => p.activeSelf);
	}

	// Plays the tutorial as its hand pointers ask, up to the lights going off: each step's mood flags and bar.
	static MainControllerTutorial PlayToSleep(ScreenFlowControllerTutorial flow)
	{
		MainControllerTutorial tutorial = Object.FindObjectOfType<MainControllerTutorial>();
		EnergyControllerTutorial energy = tutorial.energyControllerTutorial;
		Camera hud = tutorial.hudCamera;
		Assert.True(Constants.srecanJe && Constants.tutorial);
		Assert.True(flow.speechBubble.activeSelf);

		Hold(hud, Pointer(flow), 1f);
		Player.Run(2f);
		Assert.True(Constants.gladanJe);
		Assert.Equal(1f, energy.livingRoomButton.progressBar.fillAmount, 3);

		Tap(hud, Pointer(flow));
		Player.Run(0.6f);
		Assert.True(Constants.poceoIdleZaJedenje);
		Drag(hud, Pointer(flow), tutorial.mouthPosition.position);
		Player.Run(2f);
		Assert.False(Constants.gladanJe);
		Assert.True(Constants.piskiMuSe);
		Assert.Equal(1f, energy.kitchenButton.progressBar.fillAmount, 3);

		Tap(hud, Pointer(flow));
		Player.Run(0.6f);
		Assert.False(Constants.poceoIdleZaJedenje);
		Tap(hud, Pointer(flow));
		Player.Run(8f);
		Assert.False(Constants.piskiMuSe);
		Assert.True(Constants.umoranJe);
		Assert.Equal(1f, energy.toiletRoomButton.progressBar.fillAmount, 3);

		Tap(hud, Pointer(flow));
		Player.Run(0.6f);
		Assert.True(Constants.uKuciciJe);
		Tap(hud, Pointer(flow));
		Assert.True(Constants.spavaAvatar);
		Assert.Null(Pointer(flow));
		Player.Run(4.2f);
		Assert.True(tutorial.skipSleepDialog.activeSelf);
		return tutorial;
	}

	[Fact]
	public void A3_TheHandPointersTapsLeadThroughEveryStepAndTheSkipSleepButtonToTheMainScene()
	{
		ScreenFlowControllerTutorial flow = LoadTutorial();
		MainControllerTutorial tutorial = PlayToSleep(flow);
		SkipSleepDialogTutorial dialog = tutorial.skipSleepDialog.GetComponent<SkipSleepDialogTutorial>();
		Player.Run(2f);
		Tap(tutorial.hudCamera, dialog.handTutorial);
		Assert.False(Constants.tutorial);
		Player.Run(2.5f);
		Assert.False(dialog.gameObject.activeSelf);
		Assert.Equal(1f, tutorial.energyControllerTutorial.sleepingRoomButton.progressBar.fillAmount, 3);

		Tap(tutorial.hudCamera, Pointer(flow));
		Assert.False(Constants.spavaAvatar);
		Player.Run(4.1f);
		Assert.True(flow.loader.activeSelf);
		Assert.False(Constants.uKuciciJe || Constants.umoranJe || Constants.gladanJe || Constants.piskiMuSe);
		NoExceptions();
		RunToMainScene();
	}

	// From the skip-sleep dialog: its button, then the lights on, to the loader and the main scene.
	static void WakeToMainScene(ScreenFlowControllerTutorial flow, MainControllerTutorial tutorial)
	{
		Player.Run(2f);
		Tap(tutorial.hudCamera, tutorial.skipSleepDialog.GetComponent<SkipSleepDialogTutorial>().handTutorial);
		Player.Run(2.5f);
		Tap(tutorial.hudCamera, Pointer(flow));
		Player.Run(4.1f);
		Assert.True(flow.loader.activeSelf);
		RunToMainScene();
	}

	[Fact]
	public void A7_HowToPlayInTheLaunchThatPlayedTheTutorialReachesTheSleep()
	{
		ScreenFlowControllerTutorial flow = LoadTutorial();
		WakeToMainScene(flow, PlayToSleep(flow));
		Player.Run(6f);
		// Any tap but the video's closes the level-up screen.
		TapAt(new Vector3(0.2f * UnityEngine.Screen.width, 0.2f * UnityEngine.Screen.height, 0f));
		Player.Run(1f);
		Assert.False(Main.dialogs[(int)DialogController.DialogMode.levelUp].activeSelf);
		Tap(Main.hudCamera, "SettingsButton");
		Tap(Main.hudCamera, "HowToPlayButton");
		for (int i = 0; i < 300 && SceneManager.GetActiveScene().buildIndex != 12; i++) Player.Frame();
		Player.Run(1f);
		flow = Object.FindObjectOfType<ScreenFlowControllerTutorial>();
		WakeToMainScene(flow, PlayToSleep(flow));
		NoExceptions();
	}

	[Fact]
	public void A4_TheSkipButtonEndsTheTutorial()
	{
		ScreenFlowControllerTutorial flow = LoadTutorial();
		Tap(Object.FindObjectOfType<MainControllerTutorial>().hudCamera, "SkipTutorialButton");
		Assert.True(flow.transitionObject.activeSelf);
		Assert.False(flow.commonForRooms[0].activeSelf);
		Player.Run(1.1f);
		Assert.True(flow.loader.activeSelf);
		NoExceptions();
		RunToMainScene();
	}

	[Fact]
	public void A4_SkipSleepDialogEndsTheSleepWhenItsTimeRunsOut()
	{
		ScreenFlowControllerTutorial flow = LoadTutorial();
		MainControllerTutorial tutorial = PlayToSleep(flow);
		Player.Run(295f);
		Assert.True(tutorial.skipSleepDialog.activeSelf);
		Assert.True(Constants.tutorial);
		Player.Run(6f);
		Assert.False(tutorial.skipSleepDialog.activeSelf);
		Assert.False(Constants.tutorial);
		Assert.True(flow.allHandPointers[7].activeSelf);
		NoExceptions();
	}
}
