// B13, E2-E3, F1-F7, G1: the main scene's dialogs (quit, missions, settings, language, info, rate,
// cloud save) and the mini-games list.
using System.Linq;
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

public class DialogTests : GameTest
{
	[Fact]
	public void B13_QuitDialogNoClosesAndYesQuits()
	{
		MainScene();
		// Back from the main scene opens the quit dialog, so No and then Yes are each tapped on a
		// freshly opened dialog.
		Back();
		Tap(Main.hudCamera, "NoButton");
		Assert.False(Active(DialogController.DialogMode.quit));
		Back();
		Tap(Main.hudCamera, "YesButton");
		// Yes is judged only by the stored key; the test reads no value from it.
		Assert.True(PlayerPrefs.HasKey("StaroVremeIzlaz"));
		NoExceptions();
	}

	[Fact]
	public void E2_E3_MissionsShowTheirCardsAndACompletedOneIsCollected()
	{
		// Mission 0 (the tutorial) is done when the main scene starts.
		MainScene();
		Tap(Main.hudCamera, "MissionButton");
		Transform slider = Main.missionController.sliderHolder;
		Assert.Equal(5, slider.childCount);
		Assert.Equal("MisijaDugme0", slider.GetChild(0).name);
		PodesiDugmeZaMisije card = slider.GetChild(0).GetComponent<PodesiDugmeZaMisije>();
		Assert.False(string.IsNullOrEmpty(card.imeMisije2TXT.text));
		// The progress label must end with a slash and the mission's target count; for example, a
		// target of 1 gives a text ending in "/ 1".
		Assert.EndsWith("/ " + MissionsMainController.missionControl.missionList[0].missionNumberToComplete, card.loaderOdnos2TXT.text);

		// Coins are read before the collect, so the later check adds only the mission's
		// rewardAmount, whatever the scene start left.
		int coins = PlayerPrefs.GetInt("brojKoina");
		Tap(Main.hudCamera, "CollectDugme0");
		// One second of play lets the collect finish before its key, the coins and the removed
		// card are checked.
		Player.Run(1f);
		Assert.True(PlayerPrefs.HasKey("pokupioNagradu0"));
		Assert.Equal(coins + MissionsMainController.missionControl.missionList[0].rewardAmount, PlayerPrefs.GetInt("brojKoina"));
		Assert.Null(GameObject.Find("MisijaDugme0"));
		NoExceptions();
	}

	[Fact]
	public void F1_SettingsToggleSoundAndNotificationsAndRenameThePet()
	{
		MainScene();
		Tap(Main.hudCamera, "SettingsButton");
		Tap(Main.hudCamera, "SoundButton");
		// One tap turns sound off: MuzikaOn becomes 2 and the listener volume becomes 0.
		Assert.Equal(2, PlayerPrefs.GetInt("MuzikaOn"));
		Assert.Equal(0f, AudioListener.volume);
		Tap(Main.hudCamera, "NotificationsButton");
		Assert.Equal(2, PlayerPrefs.GetInt("NotificationOn"));
		// The name is written straight into the settings dialog's input field instead of being
		// typed; closing with xButton is what stores it under imeAvatara.
		GameObject.Find("2.SettingsDialog").GetComponent<SettingsScreenController>().input.text = "Rex";
		Tap(Main.hudCamera, "xButton");
		Assert.Equal("Rex", PlayerPrefs.GetString("imeAvatara"));
		Assert.False(Active(DialogController.DialogMode.settingsQuit));
		// The next launch keeps the sound off before the settings are opened.
		Relaunch();
		Assert.Equal(0f, AudioListener.volume);
		NoExceptions();
	}

	/// <summary>
	/// Loads Lokalizacija/folder/language from Resources as XML and returns the inner text of child
	/// number entry of the first node, so the file must begin with the element holding the entries.
	/// For example, FirstText("Notifikacije", "Srpski", 1) gives the second notification text.
	/// </summary>
	static string FirstText(string folder, string language, int entry = 0)
	{
		XmlDocument xml = new XmlDocument();
		xml.LoadXml(Resources.Load<TextAsset>("Lokalizacija/" + folder + "/" + language).text);
		return xml.FirstChild.ChildNodes[entry].InnerText;
	}

	[Theory]
	[InlineData(6, "Arapski", false)]
	[InlineData(14, "Tajlandski", true)]
	public void F2_AChosenLanguageIsKeptAfterARelaunchAndReachesTheRemindersAndAMiniGame(int button, string language, bool thai)
	{
		MainScene();
		Tap(Main.hudCamera, "SettingsButton");
		Tap(Main.hudCamera, "LanguageButton");
		// The button index is padded to two digits: 6 taps LanguageButton06 and 14 taps
		// LanguageButton14.
		Tap(Main.hudCamera, "LanguageButton" + button.ToString("00"));
		Assert.Equal(language, PlayerPrefs.GetString("jezik"));

		Relaunch();
		// Arabic texts are shown after ArabicFixer.Fix, so expected values go through the same
		// call; other languages are compared unchanged.
		System.Func<string, string> shown = t => language == "Arapski" ? ArabicSupport.ArabicFixer.Fix(t) : t;
		Assert.Equal(FirstText("Interfejs", language), Main.language.allUITexts[0].textData);
		Assert.Same(thai ? Main.language.thaiFont : Main.language.specialFont, Main.language.GetActiveFont());
		// Clearing the recorded device calls leaves only those made by the pause, where a reminder
		// must carry the second notification entry.
		Device.Calls.Clear();
		Player.Pause(true);
		Assert.Contains(Device.Calls, c => c.Item2 == "NotifikacijaStandardna" && ((string)c.Item3[0]).Contains(shown(FirstText("Notifikacije", language, 1))));
		Player.Pause(false);

		// The second session's daily reward comes first.
		Tap(Main.hudCamera, Enumerable.Range(0, 7).Select(d => GameObject.Find("AktivnoStanje" + d)).First(d => d != null));
		Player.Run(3f);
		Tap(Main.hudCamera, "OkButtonAfterDailyReward");
		Tap(Main.hudCamera, "MiniGamesButton");
		Player.Frames(2);
		Tap(Main.hudCamera, "TapTheColor");
		// Waits up to 300 frames for scene 8 to become active; the assert after the loop fails if
		// loading took longer.
		for (int i = 0; i < 300 && SceneManager.GetActiveScene().buildIndex != 8; i++) Player.Frame();
		Assert.Equal(8, SceneManager.GetActiveScene().buildIndex);
		Player.Frames(2);
		// The mini-game's Lokalizacija/Tekst0 TextMesh must show the first MiniIgrice entry in the
		// chosen language.
		Assert.Equal(shown(FirstText("MiniIgrice", language)), GameObject.Find("Lokalizacija/Tekst0").GetComponent<TextMesh>().text);
		NoExceptions();
	}

	[Fact]
	public void F2_ChoosingSerbianReloadsEveryTextAndTheSameLanguageDoesNothing()
	{
		MainScene();
		Tap(Main.hudCamera, "SettingsButton");
		Tap(Main.hudCamera, "LanguageButton");
		// Button 00 leaves the languages dialog open, while button 16 stores Srpski and returns to
		// settings. The interface, notification and mini-game lists are each checked after that.
		Tap(Main.hudCamera, "LanguageButton00");
		Assert.True(Active(DialogController.DialogMode.languages));
		Tap(Main.hudCamera, "LanguageButton16");
		Assert.Equal("Srpski", PlayerPrefs.GetString("jezik"));
		Assert.True(Active(DialogController.DialogMode.settingsQuit));
		Assert.Equal(FirstText("Interfejs", "Srpski"), Main.dialogs[(int)DialogController.DialogMode.settingsQuit].transform.Find("Title").GetComponent<UnityEngine.UI.Text>().text);
		Assert.Equal(FirstText("Notifikacije", "Srpski"), Main.language.allNotificationText[0].textData);
		Assert.Equal(FirstText("MiniIgrice", "Srpski"), Main.language.allMiniGamesText[0].textData);
		NoExceptions();
	}

	[Fact]
	public void F2_ArabicTextsGoThroughTheFixer()
	{
		MainScene();
		Tap(Main.hudCamera, "SettingsButton");
		Tap(Main.hudCamera, "LanguageButton");
		// One frame lets the dialog set its texts after opening, before arabicText is read.
		Player.Frame();
		Assert.Equal(ArabicSupport.ArabicFixer.Fix("العربية"), Main.dialogs[0].GetComponent<LanguageDialog>().arabicText.text);
		NoExceptions();
	}

	[Fact]
	public void F3_LegalAndAboutDeveloperLinks()
	{
		// Stored before the scene starts, so the game counts as already rated when the dialog
		// opens.
		PlayerPrefs.SetInt("rejtovao", 1);
		MainScene();
		Tap(Main.hudCamera, "SettingsButton");
		Tap(Main.hudCamera, "LegalAndSupportButton");
		Tap(Main.hudCamera, "PrivacyPolicyButton");
		// Privacy policy and mail go through native RazneFunkcije calls, while Website is checked
		// in Application.openedUrls.
		Assert.True(Called("RazneFunkcije", "PrivacyPolicy"));
		Tap(Main.hudCamera, "AboutDeveloper");
		Assert.True(Active(DialogController.DialogMode.AboutDeveloper));
		// Opening the dialog sets its buttons: a rated game shows no rate button.
		Assert.False(Main.dialogs[(int)DialogController.DialogMode.AboutDeveloper].transform.Find("RateUs").gameObject.activeSelf);
		Tap(Main.hudCamera, "Mail");
		Assert.True(Called("RazneFunkcije", "ContactUs"));
		Tap(Main.hudCamera, "Website");
		Assert.Contains("https://www.gamestudio.example/", Application.openedUrls);
		NoExceptions();
	}

	/// <summary>The first sleep asks for a rating 5 s after the lights go off; the player likes the game or not.</summary>
	static void Rate1Dialog(string answer)
	{
		PlayerPrefs.SetFloat("EnergijaSpavacaSoba", 50f);
		MainScene();
		Tap(Main.hudCamera, "BedRoom");
		// Half a second lets the move to the bedroom run before its lights collider is tapped
		// through the world camera, not the HUD camera.
		Player.Run(0.5f);
		Tap(Main.camera, "BedroomLightsCollider");
		// Waiting 5.5 s passes the 5 s delay, so the answer is tapped on an open rating dialog.
		Player.Run(5.5f);
		Tap(Main.hudCamera, answer);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void F4_RateDialogsRateOrSendFeedbackToTheDatabase(bool likes)
	{
		Rate1Dialog(likes ? "YesButton" : "NoButton");
		if (likes)
		{
			Tap(Main.hudCamera, "5starsButton");
			Assert.Equal("rate", PlayerPrefs.GetString("GameRated"));
			Assert.True(Called("RazneFunkcije", "RateUS"));
			return;
		}
		// A dislike leads to the Rate3 dialog; its input is filled directly before SendButton is
		// tapped.
		Main.dialogs[(int)DialogController.DialogMode.Rate3].GetComponent<Rate3Dialog>().input.text = "Nice pet";
		Tap(Main.hudCamera, "SendButton");
		var sent = (System.Collections.Generic.Dictionary<string, object>)Firebase.Database.FirebaseDatabase.DefaultInstance.RootReference.Child("rate_feedback").Value;
		Assert.Contains(sent.Values, v => ((System.Collections.Generic.Dictionary<string, object>)v)["userRateText"].Equals("Nice pet"));
		Assert.False(Active(DialogController.DialogMode.Rate3));
		NoExceptions();
	}

	[Fact]
	public void F5_SettingsShowNotSignedInAndTheSavePayloadRestoresTheState()
	{
		PlayerPrefs.SetInt("brojKoina", 321);
		PlayerPrefs.SetString("imeAvatara", "Rex");
		MainScene();
		Tap(Main.hudCamera, "SettingsButton");
		// No sign-in happens in the test, so prijavljenNaGoogle stays false with settings open.
		Assert.False(Constants.prijavljenNaGoogle);
		// The payload is a snapshot of the saved values. Coins of 321 are changed to 5 and the
		// name is deleted, then SetPlayerData must write 321 and Rex back.
		byte[] payload = SaveLoadControll.control.GetPlayerData();
		PlayerPrefs.SetInt("brojKoina", 5);
		PlayerPrefs.DeleteKey("imeAvatara");
		SaveLoadControll.control.SetPlayerData(payload);
		Assert.Equal(321, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal("Rex", PlayerPrefs.GetString("imeAvatara"));
		NoExceptions();
	}

	[Fact]
	public void F7_InfoDialogsCloseOnOk()
	{
		// The phone's media volume is low and it is offline: the launch offers the volume dialog.
		Phone.PhoneStandIn.tihZvuk = true;
		Player.internetReachability = NetworkReachability.NotReachable;
		MainScene();
		Assert.True(Active(DialogController.DialogMode.Volume));
		Tap(Main.hudCamera, "OkButtonVolume");
		Assert.False(Active(DialogController.DialogMode.Volume));
		// A fridge item paid by a video needs the network.
		Tap(Main.hudCamera, "KitchenRoom");
		Player.Run(2f);
		Tap(Main.hudCamera, "FridgeButton");
		Player.Run(1.6f);
		// The fridge item is tapped through the food shop's own camera rather than the HUD camera.
		Tap(Main.foodShop.mainCamera, "Hrana5");
		Assert.True(Active(DialogController.DialogMode.NoInternetConnection));
		Tap(Main.hudCamera, "OkButton");
		Assert.False(Active(DialogController.DialogMode.NoInternetConnection));
		// Closing the dialog must also clear the shared Constants.dialogActive flag.
		Assert.False(Constants.dialogActive);
		NoExceptions();
	}

	[Fact]
	public void G1_AMiniGameLoadsThroughTheInBetweenScene()
	{
		MainScene();
		Tap(Main.hudCamera, "MiniGamesButton");
		Tap(Main.hudCamera, "TicTacToe");
		// Choosing a mini-game stores its build index 11 for the in-between scene and makes scene
		// 1 active at once, rather than loading 11 directly.
		Assert.Equal(11, MedjuScenaLoader.sceneForLoadMedjuscena);
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void G1_TooTiredOpensTheDialogInstead()
	{
		// With EnergijaSpavacaSoba at 5, the same tap opens tooTired and the main scene, index 3,
		// stays active.
		PlayerPrefs.SetFloat("EnergijaSpavacaSoba", 5f);
		MainScene();
		Tap(Main.hudCamera, "MiniGamesButton");
		Tap(Main.hudCamera, "TicTacToe");
		Assert.True(Active(DialogController.DialogMode.tooTired));
		Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
		NoExceptions();
	}

	/// <summary>
	/// Checks that the mini-games panel is off and five HUD objects are found again;
	/// GameObject.Find gives null for hidden objects, as the check with the list open shows.
	/// </summary>
	static void AssertMainHud()
	{
		Assert.False(Main.miniGames.activeSelf);
		foreach (string button in new[] { "MiniGamesButton", "SettingsButton", "ShopButton", "Coins", "LivingRoom" })
			Assert.True(GameObject.Find(button) != null, button + " is not back");
	}

	[Fact]
	public void G1_ClosingTheListOrBackBringsTheHudBack()
	{
		MainScene();
		Tap(Main.hudCamera, "MiniGamesButton");
		Assert.True(Main.miniGames.activeSelf);
		Assert.Null(GameObject.Find("SettingsButton"));
		Tap(Main.hudCamera, "CloseMiniGames");
		AssertMainHud();
		Tap(Main.hudCamera, "MiniGamesButton");
		// Back with the list open closes the list and must not open the quit dialog.
		Back();
		AssertMainHud();
		Assert.False(Active(DialogController.DialogMode.quit));
		NoExceptions();
	}

	[Fact]
	public void B13_BackOpensTheQuitDialogAndBackClosesIt()
	{
		MainScene();
		Back();
		Assert.True(Active(DialogController.DialogMode.quit));
		Back();
		Assert.False(Active(DialogController.DialogMode.quit));
		NoExceptions();
	}

	[Fact]
	public void E1_ADoneMissionIsNotAnnouncedAgain()
	{
		// Mission 0 (the tutorial) is done when the main scene starts, and counted again at every start.
		MainScene();
		// The notification's Animator records triggers in standInTriggers: the first start sets
		// some, and the relaunch sets none.
		Assert.NotEmpty(GameObject.Find("MisijeNotifikacija").GetComponent<Animator>().standInTriggers);
		Relaunch();
		Assert.Empty(GameObject.Find("MisijeNotifikacija").GetComponent<Animator>().standInTriggers);
	}

	[Fact]
	public void E3_ASecondTapOnCollectPaysOnce()
	{
		MainScene();
		Tap(Main.hudCamera, "MissionButton");
		int coins = PlayerPrefs.GetInt("brojKoina");
		// Two taps come before any time passes, yet the reward must be added only once.
		Tap(Main.hudCamera, "CollectDugme0");
		Tap(Main.hudCamera, "CollectDugme0");
		Player.Run(1f);
		Assert.Equal(coins + MissionsMainController.missionControl.missionList[0].rewardAmount, PlayerPrefs.GetInt("brojKoina"));
		NoExceptions();
	}

	[Fact]
	public void F4_EmptyFeedbackIsNotSent()
	{
		var feedback = Firebase.Database.FirebaseDatabase.DefaultInstance.RootReference.Child("rate_feedback");
		// Counts the entries under rate_feedback, or 0 when the node holds no value; comparing
		// with the count taken before keeps earlier entries out of the check.
		System.Func<int> sent = () => feedback.Value == null ? 0 : ((System.Collections.Generic.Dictionary<string, object>)feedback.Value).Count;
		int before = sent();
		Rate1Dialog("NoButton");
		// Empty feedback is not stored, yet GameRated is still set to rate.
		Main.dialogs[(int)DialogController.DialogMode.Rate3].GetComponent<Rate3Dialog>().input.text = "";
		Tap(Main.hudCamera, "SendButton");
		Assert.Equal(before, sent());
		Assert.Equal("rate", PlayerPrefs.GetString("GameRated"));
		NoExceptions();
	}
}
