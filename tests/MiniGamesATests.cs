// G. Mini-games: Catch the Cake (4), The Big Guy Jumps (5), Juicy Splash (6), Draw Lines (7); A5 leaving a mini-game.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

public class MiniGamesATests : GameTest
{
	static void TapScreen() { Tap(Camera.main, Camera.main.gameObject); }

	static string Tekst(string path) { return GameObject.Find(path).GetComponent<Text>().text; }

	static bool Upaljen(string name) { return GameObject.Find(name) != null; }

	[Theory]
	[InlineData("CatchTheCake", 4)]
	[InlineData("TheBigGuyJumps", 5)]
	[InlineData("JuicySplash", 6)]
	[InlineData("DrawLines", 7)]
	public void G_SceneRunsOneSecond(string game, int scene)
	{
		IzGlavneScene(game, scene);
		Player.Run(1f);
		NoExceptions();
	}

	// ---- 4. Catch the Cake ----

	/// <summary>Fires once and the host reports what the shot hit; a bomb always goes to the wall, where it pays.</summary>
	static void Pucaj(string meta)
	{
		string cilj = kontrolaMajmuni.aktivnaBomba ? "GranicaGore" : meta;
		TapScreen();
		KretanjeBanana metak = Object.FindObjectsOfType<KretanjeBanana>().Last(b => b.name.EndsWith("(Clone)"));
		metak.SendMessage("OnTriggerEnter2D", GameObject.Find(cilj).GetComponent<Collider2D>());
		Player.Frame();
	}

	static void Promasaj()
	{
		while (kontrolaMajmuni.aktivnaBomba) Pucaj("GranicaGore");
		Pucaj("GranicaGore");
	}

	[Fact]
	public void G4_CatchTheCakeHitsScoreAndTheEndScreenBanksCoinsAndBest()
	{
		IzGlavneScene("CatchTheCake", 4);
		Tap(Camera.main, "xDugmeTutEkran");
		Pucaj("MajmunGore");
		Pucaj("MajmunDole");
		int koini = kontrolaMajmuni.coinsBroj, poeni = kontrolaMajmuni.scoreBroj;
		Assert.True(koini >= 2 && poeni >= 2);
		Assert.Equal(poeni.ToString(), Tekst("HudScore"));
		Promasaj();
		Player.Run(2.5f);
		Assert.True(Upaljen("KrajEkran") && !Upaljen("GamePlay"));
		Assert.Equal(koini, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(poeni, PlayerPrefs.GetInt("HighScoreCatch"));
		Assert.Equal("+ " + koini, Tekst("EkraniMajmuni/KrajEkran/BrojCoina"));
		NoExceptions();
	}

	[Fact]
	public void G4_WithNineCoinsTheReviveYesPlaysTheVideoAndTheEndScreenPaysDouble()
	{
		IzGlavneScene("CatchTheCake", 4);
		Tap(Camera.main, "xDugmeTutEkran");
		while (kontrolaMajmuni.coinsBroj < 9) Pucaj("MajmunGore");
		int koini = kontrolaMajmuni.coinsBroj;
		Promasaj();
		Player.Run(0.5f);
		Assert.True(Upaljen("ReviveEkran") && !Upaljen("KrajEkran"));
		Tap(Camera.main, "EkraniMajmuni/ReviveEkran/YesDugme");
		Player.Frame();
		Assert.Contains(Device.Calls, c => c.Item2 == "PustiVideoReklame");
		Assert.True(Upaljen("KrajEkran") && !Upaljen("ReviveEkran"));
		Assert.Equal(2 * koini, PlayerPrefs.GetInt("brojKoina"));
		NoExceptions();
	}

	// Nothing in the game opens Catch the Cake's DoubleCoinsEkran(2); its double-coins offer is the revive's second stage.
	[Fact]
	public void G11_CatchFiftyCoinsReviveNoOffersDoubleCoinsWhoseVideoPaysTwice()
	{
		IzGlavneScene("CatchTheCake", 4);
		Tap(Camera.main, "xDugmeTutEkran");
		while (kontrolaMajmuni.coinsBroj < 50) Pucaj("MajmunGore");
		int koini = kontrolaMajmuni.coinsBroj;
		Promasaj();
		Player.Run(0.5f);
		Tap(Camera.main, "EkraniMajmuni/ReviveEkran/NoDugme");
		Assert.True(Upaljen("ReviveEkran2") && !Upaljen("KrajEkran"));
		Assert.Equal("+" + 2 * koini, GameObject.Find("EkraniMajmuni/ReviveEkran2/BrojKoinaBonus").GetComponent<TextMesh>().text);
		Assert.Equal(0, PlayerPrefs.GetInt("brojKoina"));
		Tap(Camera.main, "EkraniMajmuni/ReviveEkran2/YesDugme");
		Player.Frame();
		Assert.True(Upaljen("KrajEkran") && !Upaljen("ReviveEkran2"));
		Assert.Equal(2 * koini, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal("+ " + 2 * koini, Tekst("EkraniMajmuni/KrajEkran/BrojCoina"));
		NoExceptions();
	}

	[Fact]
	public void G12_SoundToggleFromThePauseMenuAndBackResumes()
	{
		IzGlavneScene("CatchTheCake", 4);
		Tap(Camera.main, "xDugmeTutEkran");
		Tap(Camera.main, "PauzaDugme");
		Assert.True(Upaljen("PauzaEkran"));
		Tap(Camera.main, "PauzaEkran/SoundOnOffDugme");
		Assert.Equal(2, PlayerPrefs.GetInt("MuzikaOn"));
		Assert.Equal(0f, AudioListener.volume);
		Tap(Camera.main, "PauzaEkran/SoundOnOffDugme");
		Assert.Equal(1, PlayerPrefs.GetInt("MuzikaOn"));
		Assert.Equal(1f, AudioListener.volume);
		// Back closes the pause, and the pet shoots again.
		Back();
		Assert.False(Upaljen("PauzaEkran"));
		Pucaj("MajmunGore");
		Assert.True(kontrolaMajmuni.coinsBroj > 0 || kontrolaMajmuni.scoreBroj > 0);
		NoExceptions();
	}

	// ---- 5. The Big Guy Jumps ----

	static void StartClash()
	{
		PlayerPrefs.SetString("tutWatch", "aa");
		IzGlavneScene("TheBigGuyJumps", 5);
		TapScreen();
		Assert.True(Upaljen("Kontrola"));
	}

	/// <summary>One pass: the left one (or both) jumps as the two meet, the jump is judged, and its animation ends.</summary>
	static void Prolaz(bool obaSkacu = false)
	{
		Player.Run(0.7f);
		TapAt(new Vector3(200f, 960f, 0f));
		if (obaSkacu) TapAt(new Vector3(880f, 960f, 0f));
		Player.Run(0.7f);
		// The jump animation's end event.
		Object.FindObjectOfType<ZavrshioSkok>().SendMessage("Hop");
		Player.Run(0.6f);
	}

	static void Pogini()
	{
		GameObject veliki = GameObject.Find("LevoVeliki") ?? GameObject.Find("DesnoVeliki");
		Object.FindObjectOfType<TriggerMali>().SendMessage("OnTriggerEnter", veliki.GetComponent<Collider>());
		Player.Run(1.2f);
	}

	[Fact]
	public void G5_APassScoresThreeAndACoinAndTheEndScreenKeepsTheBest()
	{
		StartClash();
		Prolaz();
		Assert.Equal("3", Tekst("HUD/Score"));
		Assert.Equal("1", Tekst("HUD/Coins"));
		// Both sides jump in the next pass, which still scores once.
		Prolaz(true);
		Assert.Equal("6", Tekst("HUD/Score"));
		Assert.Equal("2", Tekst("HUD/Coins"));
		Pogini();
		// A video is available, but one coin is too few for the revive offer.
		Assert.True(Upaljen("KrajEkran") && !Upaljen("ReviveEkran"));
		Assert.Equal(2, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(6, PlayerPrefs.GetInt("HighScoreClash"));
		Assert.Equal("+ 2", Tekst("Ekrani/KrajEkran/BrojCoina"));
		NoExceptions();
	}

	[Fact]
	public void G5_NineCoinsOfferTheReviveWhoseVideoDoublesThemOnce()
	{
		StartClash();
		for (int i = 0; i < 9; i++) Prolaz();
		Pogini();
		Assert.True(Upaljen("ReviveEkran") && !Upaljen("KrajEkran"));
		Assert.Equal(9, PlayerPrefs.GetInt("brojKoina"));
		Tap(Camera.main, "Ekrani/ReviveEkran/YesDugme");
		Player.Frame();
		Assert.True(Upaljen("KrajEkran") && !Upaljen("ReviveEkran"));
		Assert.Equal(18, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal("+ 18", Tekst("Ekrani/KrajEkran/BrojCoina"));
		NoExceptions();
	}

	// Nothing in the game opens Clash's DoubleCoinsEkran(2); its double-coins offer is the revive's second stage.
	[Fact]
	public void G11_ClashFiftyCoinsReviveNoOffersDoubleCoinsWhoseVideoPaysOnce()
	{
		StartClash();
		for (int i = 0; i < 50; i++) Prolaz();
		Pogini();
		Tap(Camera.main, "Ekrani/ReviveEkran/NoDugme");
		Assert.True(Upaljen("ReviveEkran2") && !Upaljen("KrajEkran"));
		Assert.Equal("100", GameObject.Find("Ekrani/ReviveEkran2/BrojKoinaBonus").GetComponent<TextMesh>().text);
		Tap(Camera.main, "Ekrani/ReviveEkran2/YesDugme");
		Player.Frame();
		Assert.True(Upaljen("KrajEkran") && !Upaljen("ReviveEkran2"));
		Assert.Equal(100, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal("+ 100", Tekst("Ekrani/KrajEkran/BrojCoina"));
		Assert.False(Constants.odgledaoVideoClash);
		NoExceptions();
	}

	// ---- from the main scene's list into a game, and back ----

	/// <summary>A Button.onClick press, on a button a player can press.</summary>
	static void Pritisni(string path)
	{
		Button dugme = GameObject.Find(path).GetComponent<Button>();
		Assert.True(dugme.isActiveAndEnabled);
		dugme.onClick.Invoke();
		Player.Frame();
	}

	// ---- 6. Juicy Splash ----

	/// <summary>A move: a tap on a fruit of the board (three strawberries, two kiwis).</summary>
	static void Potez(string voce) { Tap(Camera.main, "Tabla/" + voce); }

	[Fact]
	public void G6_JuicySplashRoundPausesWinsBanksCoinsAndTheVideoDoublesThem()
	{
		IzGlavneScene("JuicySplash", 6);
		Tap(Camera.main, "Hud/PauseDugme");
		Assert.True(Upaljen("NoviMeniji/MenuPause"));
		Potez("Jagoda");
		Assert.Equal(0, LevelManager.GlobalScore);
		Tap(Camera.main, "NoviMeniji/MenuPause/ResumeDugme");
		Assert.False(Upaljen("NoviMeniji/MenuPause"));
		// Back closes the pause too, and the board plays on.
		Tap(Camera.main, "Hud/PauseDugme");
		Back();
		// 3 x 30 and 2 x 20: 130 of 120 wins, and each match of three a coin.
		Potez("Jagoda"); Potez("Kivi"); Potez("Jagoda"); Potez("Kivi");
		Assert.False(Upaljen("NoviMeniji/MenuFailed"));
		Potez("Jagoda");
		Assert.Equal(3, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(1, PlayerPrefs.GetInt("OpenLevel"));
		Assert.True(Upaljen("NoviMeniji/DoubleCoinsEkran") && !Upaljen("NoviMeniji/KrajEkran"));
		Tap(Camera.main, "NoviMeniji/DoubleCoinsEkran/YesDugme");
		Assert.True(Called("PustiVideoReklame", "minigames"));
		Player.Frames(2);
		Assert.True(Upaljen("NoviMeniji/KrajEkran") && !Upaljen("NoviMeniji/DoubleCoinsEkran"));
		Assert.Equal(6, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal("+ 6", Tekst("NoviMeniji/KrajEkran/BrojCoina"));
		Assert.Equal(130, PlayerPrefs.GetInt("ConnectHighScore"));
		Assert.Equal("130", Tekst("NoviMeniji/KrajEkran/HighScore"));
		Tap(Camera.main, "NoviMeniji/KrajEkran/ReturnToMenuButton");
		DoScene(3);
		NoExceptions();
	}

	[Fact]
	public void G11_JuicySplashLostRoundDeclinesBothOffersAndBackGoesToTheMainScene()
	{
		IzGlavneScene("JuicySplash", 6);
		// 30 and 4 x 20: 110 of 120 loses, with one coin.
		Potez("Jagoda"); Potez("Kivi"); Potez("Kivi"); Potez("Kivi"); Potez("Kivi");
		Assert.Equal(1, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(0, PlayerPrefs.GetInt("OpenLevel"));
		Assert.Equal(GameState.GameOver, LevelManager.THIS.gameStatus);
		// The first round's count is even: No goes on to the second offer.
		Tap(Camera.main, "NoviMeniji/DoubleCoinsEkran/NoDugme");
		Assert.True(Upaljen("NoviMeniji/DoubleCoinsEkran2") && !Upaljen("NoviMeniji/DoubleCoinsEkran"));
		Player.Frame();
		Assert.Equal("+ 2", Tekst("NoviMeniji/DoubleCoinsEkran2/BrojKoinaBonus"));
		Tap(Camera.main, "NoviMeniji/DoubleCoinsEkran2/xDugme");
		Assert.True(Upaljen("NoviMeniji/KrajEkran") && !Upaljen("NoviMeniji/DoubleCoinsEkran2"));
		Assert.Equal("+ 1", Tekst("NoviMeniji/KrajEkran/BrojCoina"));
		Assert.Equal(110, PlayerPrefs.GetInt("ConnectHighScore"));
		Assert.False(Called("PustiVideoReklame"));
		Back();
		DoScene(3);
		Assert.Equal(1, PlayerPrefs.GetInt("brojKoina"));
		NoExceptions();
	}

	// ---- 7. Draw Lines ----

	/// <summary>Draws the level's three lines: it is done, and the next level loads.</summary>
	static void Nivo()
	{
		for (int i = 1; i <= 3; i++) Tap(Camera.main, "Tabla/Tacka" + i);
		Player.Frames(2);
	}

	[Fact]
	public void G7_DrawLinesLevelsScoreThePauseHoldsTheTimerAndTheVideoDoublesTenCoins()
	{
		IzGlavneScene("DrawLines", 7);
		Player.Run(0.5f);
		Assert.NotNull(Mission.selectedMission);
		TapScreen();
		Assert.True(NoviTajmer.tajmerUpaljen);
		Pritisni("HudHolder/PauseDugme");
		Assert.True(Upaljen("Ekrani/PauseEkran") && !NoviTajmer.tajmerUpaljen);
		float ostalo = NoviTajmer.sekundeDoKraja;
		Tap(Camera.main, "Tabla/Tacka1");
		Player.Run(1f);
		Assert.Equal(ostalo, NoviTajmer.sekundeDoKraja);
		Assert.True(Upaljen("Tabla/Tacka1"));
		Tap(Camera.main, "Ekrani/PauseEkran/ResumeDugme");
		Assert.True(NoviTajmer.tajmerUpaljen && GameManager.isRunning);
		Nivo();
		Assert.Equal("5", Tekst("HUD/Novcici"));
		Nivo();
		Assert.Equal("60", Tekst("HUD/Poeni"));
		Player.Run(20f);
		// Ten coins and a video: the revive offer, whose video doubles them.
		Assert.True(Upaljen("Ekrani/ReviveEkran") && !Upaljen("Ekrani/KrajEkran"));
		Tap(Camera.main, "Ekrani/ReviveEkran/YesDugme");
		Player.Frames(2);
		Assert.True(Upaljen("Ekrani/KrajEkran") && !Upaljen("Ekrani/ReviveEkran"));
		Assert.False(GameManager.isRunning);
		Assert.Equal(20, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(60, PlayerPrefs.GetInt("scoreDrawLines"));
		Assert.Equal("+ 20", Tekst("Ekrani/KrajEkran/BrojCoina"));
		Assert.Equal("60", Tekst("Ekrani/KrajEkran/HighScore"));
		Tap(Camera.main, "Ekrani/KrajEkran/ReturnToMenuButton");
		DoScene(3);
		NoExceptions();
	}

	[Fact]
	public void G7_UnderTenCoinsTheTimerGoesStraightToTheEndScreenWithTheMissionsAndRestartStartsAnew()
	{
		// A player who collected the first twenty missions: 20 to 24 are active, two of them Draw Lines'.
		for (int i = 0; i < 20; i++) PlayerPrefs.SetString("pokupioNagradu" + i, "da");
		var ids = new[] { MissionsMainController.missionName.Mission20_Play_the_game_Draw_lines_5_times, MissionsMainController.missionName.Mission24_Play_the_game_Draw_lines_10_times };
		IzGlavneScene("DrawLines", 7);
		Player.Run(0.5f);
		TapScreen();
		Nivo();
		Player.Run(20f);
		Assert.True(Upaljen("Ekrani/KrajEkran") && !Upaljen("Ekrani/ReviveEkran"));
		Assert.Equal(5, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(30, PlayerPrefs.GetInt("scoreDrawLines"));
		foreach (var id in ids) Assert.Equal(1, PlayerPrefs.GetInt(id.ToString()));
		Tap(Camera.main, "Ekrani/KrajEkran/RestartDugme");
		Player.Frames(2);
		Assert.Equal(0, SelectLevelManualy.brojOsvojenihPoena);
		NoExceptions();
	}

	[Fact]
	public void G7_BackOnTheEndScreenEndsTheRoundAndTheNextVisitWaitsForTapToStart()
	{
		IzGlavneScene("DrawLines", 7);
		Player.Run(0.5f);
		TapScreen();
		Nivo();
		Nivo();
		Player.Run(20f);
		// The offers declined: the revive, then its second stage.
		Tap(Camera.main, "Ekrani/ReviveEkran/NoDugme");
		Player.Frames(2);
		Tap(Camera.main, "Ekrani/ReviveEkran2/NoDugme");
		Player.Frames(2);
		Assert.True(Upaljen("Ekrani/KrajEkran"));
		Assert.Equal(10, PlayerPrefs.GetInt("brojKoina"));
		Back();
		DoScene(3);
		Tap(Main.hudCamera, "DrawLines");
		DoScene(7);
		Player.Run(3f);
		Assert.True(Upaljen("TapToStart") && !NoviTajmer.tajmerUpaljen);
		Assert.Equal("15", GameObject.Find("tajmerTXT").GetComponent<TextMesh>().text);
		Assert.False(Upaljen("Ekrani/ReviveEkran") || Upaljen("Ekrani/KrajEkran"));
		Assert.Equal(10, PlayerPrefs.GetInt("brojKoina"));
		NoExceptions();
	}

	[Fact]
	public void G7_RestartInThePauseMenuStartsARoundThatWaitsForTapToStart()
	{
		IzGlavneScene("DrawLines", 7);
		Player.Run(0.5f);
		TapScreen();
		Nivo();
		TapScreen();
		Pritisni("HudHolder/PauseDugme");
		Tap(Camera.main, "Ekrani/PauseEkran/RestartDugme");
		Player.Run(3f);
		Assert.True(Upaljen("TapToStart") && !NoviTajmer.tajmerUpaljen);
		Assert.Equal("15", GameObject.Find("tajmerTXT").GetComponent<TextMesh>().text);
		Assert.Equal(0, SelectLevelManualy.brojOsvojenihPoena);
		NoExceptions();
	}

	// ---- A5. Back to the main scene ----

	[Fact]
	public void A5_LeavingAMiniGameDestroysItsKeptObjectsAndLoadsTheInBetweenScene()
	{
		IzGlavneScene("DrawLines", 7);
		Player.Run(0.5f);
		// The kit's pause button opens the pause menu; its exit turns the loader on.
		Pritisni("HudHolder/PauseDugme");
		Tap(Camera.main, "Ekrani/PauseEkran/ExitDugme");
		for (int i = 0; i < 10 && SceneManager.GetActiveScene().buildIndex != 1; i++) Player.Frame();
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(3, MedjuScenaLoader.sceneForLoadMedjuscena);
		Assert.True(HudKontrola.hudKontrola == null && AudioSources.audioSourcesInstance == null);
		DoScene(3);

		// Back in the mini-games list. A round that ended hid the kept HUD; leaving from its end
		// screen still takes it away.
		Tap(Main.hudCamera, "DrawLines");
		DoScene(7);
		Player.Run(20f);
		Tap(Camera.main, "Ekrani/KrajEkran/ReturnToMenuButton");
		DoScene(3);
		Assert.True(HudKontrola.hudKontrola == null && AudioSources.audioSourcesInstance == null);
		NoExceptions();
	}
}
