// G. Mini-games: Tap the Color (8), Star Jump (9), Tower (10), Tic-tac-toe (11).
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class MiniGamesBTests : GameTest
{
	static Camera Kamera(string name) { return GameObject.Find(name).GetComponent<Camera>(); }

	/// <summary>A tap on the middle of the screen, where no button is.</summary>
	static void TapScreen(Camera camera) { Tap(camera, camera.gameObject); }

	[Theory]
	[InlineData("TapTheColor", 8)]
	[InlineData("StarJump", 9)]
	[InlineData("Tower", 10)]
	[InlineData("TicTacToe", 11)]
	public void G_SceneStartsAndRunsOneSecond(string game, int scene)
	{
		IzGlavneScene(game, scene);
		TapScreen(Kamera(scene == 11 ? "Main Camera" : "HudCamera"));
		Player.Run(1f);
		NoExceptions();
	}

	static readonly int[][] Linije = { new[] { 0, 1, 2 }, new[] { 3, 4, 5 }, new[] { 6, 7, 8 }, new[] { 0, 3, 6 }, new[] { 1, 4, 7 }, new[] { 2, 5, 8 }, new[] { 0, 4, 8 }, new[] { 2, 4, 6 } };

	/// <summary>The empty cell that completes a line of two of a side's marks, or -1.</summary>
	static int Treci(int[] s, int znak)
	{
		foreach (int[] l in Linije)
			if (l.Count(i => s[i] == znak) == 2 && l.Count(i => s[i] == -1) == 1) return l.First(i => s[i] == -1);
		return -1;
	}

	/// <summary>Plays X until a game is won (a winning cell, else a block, else the centre or the first free); a lost or drawn game goes on with OK.</summary>
	static void Pobedi(Camera cam, Manager m)
	{
		for (int i = 0; i < 60 && PlayerPrefs.GetInt("brojPobedaX") == 0; i++)
		{
			if (GameObject.Find("OkDugme") != null) { Tap(cam, "OkDugme"); Player.Run(1f); continue; }
			int polje = Treci(m.Stanje, 0);
			if (polje < 0) polje = Treci(m.Stanje, 1);
			if (polje < 0) polje = m.Stanje[4] == -1 ? 4 : System.Array.IndexOf(m.Stanje, -1);
			Tap(cam, "Polje" + polje);
			Player.Run(2.5f);
		}
	}

	[Theory]
	[InlineData("TapTheColor", 8)]
	[InlineData("StarJump", 9)]
	[InlineData("Tower", 10)]
	public void G12_SoundToggleFromThePauseMenu(string game, int scene)
	{
		IzGlavneScene(game, scene);
		Camera hud = Kamera("HudCamera");
		TapScreen(hud);
		Tap(hud, "PauseDugme");
		Assert.True(GameObject.Find("PauseEkran") != null);
		Tap(hud, "SoundOnOffDugme");
		Assert.Equal(2, PlayerPrefs.GetInt("MuzikaOn"));
		Assert.Equal(0f, AudioListener.volume);
		Tap(hud, "SoundOnOffDugme");
		Assert.Equal(1, PlayerPrefs.GetInt("MuzikaOn"));
		Assert.Equal(1f, AudioListener.volume);
		NoExceptions();
	}

	[Fact]
	public void G2_TicTacToeBotAnswersAndAWinPaysByDifficulty()
	{
		IzGlavneScene("TicTacToe", 11);
		Camera cam = Camera.main;
		Manager m = Object.FindObjectOfType<Manager>();
		Tap(cam, "Medium");
		Assert.True(GameObject.Find("GornjiSingle/Medium/Tab") != null && GameObject.Find("GornjiSingle/Easy/Tab") == null);

		int polje = System.Array.IndexOf(m.Stanje, -1);
		int botovih = m.Stanje.Count(s => s == 1);
		Tap(cam, "Polje" + polje);
		Player.Run(1f);
		Assert.Equal(0, m.Stanje[polje]);
		Assert.Equal(botovih + 1, m.Stanje.Count(s => s == 1));

		// Guard: a tap on an occupied cell changes nothing.
		int[] pre = (int[])m.Stanje.Clone();
		Tap(cam, "Polje" + polje);
		Player.Run(1f);
		Assert.Equal(pre, m.Stanje);

		Pobedi(cam, m);
		Assert.Equal(15, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(1, PlayerPrefs.GetInt("brojPobedaX"));
		Assert.Equal(1, PlayerPrefs.GetInt("brojPobedaXMedium"));
		Assert.Equal("15", m.ukupnoCoins.text);
		Assert.True(m.WonCoins.activeSelf && m.Poruka.activeSelf);
		NoExceptions();
	}

	[Fact]
	public void G3_TwoPlayersWinsAreCountedPerSide()
	{
		IzGlavneScene("TicTacToe", 11);
		Camera cam = Camera.main;
		Tap(cam, "2PL");
		Manager2P m = Object.FindObjectOfType<Manager2P>();
		for (int partija = 0; partija < 2; partija++)
		{
			// Whoever opens takes the top row; the loser opens the next game.
			foreach (int p in new[] { 0, 3 }) Tap(cam, "Polje" + p);
			Tap(cam, "Polje0");
			Assert.Equal(2, m.Stanje.Count(s => s != -1));
			foreach (int p in new[] { 1, 4, 2 }) Tap(cam, "Polje" + p);
			// The game is over: a tap on an empty cell before OK counts nothing more.
			Tap(cam, "Polje5");
			Tap(cam, "OkDugme");
		}
		Assert.Equal(1, PlayerPrefs.GetInt("brojPobedaXMulti"));
		Assert.Equal(1, PlayerPrefs.GetInt("brojPobedaOMulti"));
		Assert.Equal("1", m.Rezultati[0].text);
		Assert.Equal("1", m.Rezultati[1].text);
		NoExceptions();
	}

	static void Pocni(Camera hud)
	{
		TapScreen(hud);
		Player.Run(2.1f);
	}

	/// <summary>The newest block still sliding in (a landed one is frozen static).</summary>
	static Transform NoviBlok()
	{
		Player.Run(0.9f);
		Transform container = GameObject.Find("Container").transform;
		int i = container.childCount - 1;
		while (container.GetChild(i).GetComponent<Rigidbody2D>().bodyType != RigidbodyType2D.Dynamic) i--;
		return container.GetChild(i);
	}

	/// <summary>Jumps and lands on the sliding block right over the stack (the first landing is on the ground).</summary>
	static void Skoci(Camera hud)
	{
		Transform blok = NoviBlok();
		TapScreen(hud);
		for (int i = 0; i < blok.parent.childCount; i++)
		{
			Transform b = blok.parent.GetChild(i);
			b.localPosition = new Vector3(0f, b.localPosition.y, b.localPosition.z);
		}
		blok.SendMessage("OnTriggerEnter2D", GameObject.Find("Zvezdica/dole").GetComponent<BoxCollider2D>());
	}

	static void UdariSaStrane()
	{
		NoviBlok().SendMessage("OnTriggerEnter2D", GameObject.Find("Zvezdica/levo").GetComponent<BoxCollider2D>());
		Player.Run(1f);
	}

	[Fact]
	public void G8_StarJumpScoresJumpsPaysLandingsAndKeepsTheBest()
	{
		IzGlavneScene("StarJump", 9);
		Camera hud = Kamera("HudCamera");
		KontrolaBlokova k = Object.FindObjectOfType<KontrolaBlokova>();
		Pocni(hud);
		Skoci(hud);
		Assert.Equal("5", k.ScoreTXT.text);
		Assert.Equal(1, k.coinsScore);
		Skoci(hud);
		Assert.Equal("10", k.ScoreTXT.text);
		Assert.Equal(4, k.coinsScore);

		// Guard: while paused a tap does not jump.
		Tap(hud, "PauseDugme");
		TapScreen(hud);
		Assert.Equal("10", k.ScoreTXT.text);
		Tap(hud, "ResumeDugme");

		UdariSaStrane();
		Assert.True(k.krajIgreObjekat.activeSelf);
		Assert.Equal(10, PlayerPrefs.GetInt("StackJumpHighScore"));
		Assert.Equal(4, PlayerPrefs.GetInt("brojKoina"));
		NoExceptions();
	}

	/// <summary>A Star Jump round of three jumps (7 coins) that ends on a side hit.</summary>
	static KontrolaBlokova Runda(Camera hud)
	{
		Pocni(hud);
		for (int i = 0; i < 3; i++) Skoci(hud);
		UdariSaStrane();
		return Object.FindObjectOfType<KontrolaBlokova>();
	}

	[Fact]
	public void G11_StarJumpTheVideoDoublesTheCoinsAndBackOnTheNextOddRoundEnds()
	{
		IzGlavneScene("StarJump", 9);
		KontrolaBlokova k = Runda(Kamera("HudCamera"));
		Assert.True(k.doubleCoinsObjekat.activeSelf);
		Tap(Kamera("HudCamera"), "YesDugme");
		Player.Frames(3);
		Assert.True(k.krajIgreObjekat.activeSelf);
		Assert.Equal(14, PlayerPrefs.GetInt("brojKoina"));

		// That round was counted: the next is odd, and Back (as No) goes straight to the end screen.
		Tap(Kamera("HudCamera"), "RestartDugme");
		k = Runda(Kamera("HudCamera"));
		Assert.True(k.doubleCoinsObjekat.activeSelf);
		Back();
		Assert.True(k.krajIgreObjekat.activeSelf);
		Assert.True(GameObject.Find("HUD/DoubleCoins2") == null);
		Assert.Equal(14 + 7, PlayerPrefs.GetInt("brojKoina"));
		NoExceptions();
	}

	/// <summary>Drops a block from the crane and lets it land on what is below.</summary>
	static GameObject Spusti(Camera hud, GameObject na)
	{
		Player.Run(1.3f);
		TapScreen(hud);
		Transform container = GameObject.Find("Container").transform;
		GameObject blok = container.GetChild(container.childCount - 1).gameObject;
		blok.SendMessage("OnCollisionEnter2D", new Collision2D(na));
		return blok;
	}

	[Fact]
	public void G9_TowerLandingsScoreACollapseEndsTheGameAndKeepsTheBest()
	{
		IzGlavneScene("Tower", 10);
		Camera hud = Kamera("HudCamera");
		TowerHolder t = Object.FindObjectOfType<TowerHolder>();
		GameObject pod = GameObject.Find("pod");
		GameObject b1 = Spusti(hud, pod);
		pod.SendMessage("OnCollisionEnter2D", new Collision2D(b1));
		Assert.Equal(1, t.gameScore);
		GameObject b2 = Spusti(hud, b1);
		Assert.Equal(3, t.gameScore);
		int koini = t.coinsScore;
		Assert.True(koini >= 4);
		Assert.False(TowerHolder.gameOver);

		pod.SendMessage("OnCollisionEnter2D", new Collision2D(b2));
		Assert.True(TowerHolder.gameOver);
		// Both double-coins offers declined: the end screen.
		Tap(hud, "NoDugme");
		Tap(hud, "NoDugme");
		Assert.True(t.krajIgreObjekat.activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("TowerHighScore"));
		Assert.Equal(koini, PlayerPrefs.GetInt("brojKoina"));
		NoExceptions();
	}

	[Fact]
	public void G11_TowerSecondOfferYesPlaysTheVideoThatDoublesTheCoins()
	{
		IzGlavneScene("Tower", 10);
		Camera hud = Kamera("HudCamera");
		TowerHolder t = Object.FindObjectOfType<TowerHolder>();
		GameObject pod = GameObject.Find("pod");
		GameObject b1 = Spusti(hud, pod);
		pod.SendMessage("OnCollisionEnter2D", new Collision2D(b1));
		GameObject b2 = Spusti(hud, b1);
		int koini = t.coinsScore;
		pod.SendMessage("OnCollisionEnter2D", new Collision2D(b2));
		Assert.True(t.doubleCoinsObjekat.activeSelf);

		// The first round of a launch is even: No opens the second offer.
		Tap(hud, "NoDugme");
		Assert.True(GameObject.Find("HUD/DoubleCoins2") != null);
		Tap(hud, "YesDugme");
		Player.Frames(3);
		Assert.True(t.krajIgreObjekat.activeSelf);
		Assert.Equal(2 * koini, PlayerPrefs.GetInt("brojKoina"));
		NoExceptions();
	}

	[Fact]
	public void G10_TapTheColorTapsScoreAndPayAndTheEndKeepsTheBest()
	{
		IzGlavneScene("TapTheColor", 8);
		Camera hud = Kamera("HudCamera");
		TapScreen(hud);
		TapTheColorKontroler k = Object.FindObjectOfType<TapTheColorKontroler>();
		for (int i = 0; i < 3; i++)
		{
			StanjeElementa zaba = Object.FindObjectsOfType<StanjeElementa>().First();
			Tap(hud, zaba.gameObject);
			Player.Frame();
		}
		int score = int.Parse(k.scoreHudTXT.text);
		Assert.True(score > 3);
		Assert.Equal(3, PlayerPrefs.GetInt("brojKoina"));

		Player.Run(15f);
		Assert.True(k.krajIgreEkran.activeSelf);
		Assert.Equal(score, PlayerPrefs.GetInt("scoreTapTheColor"));
		Assert.Equal(score.ToString(), k.highScoreKrajTXT.text);
		Assert.Equal(3, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal("+ 3", k.ukupnoTXT.text);
		NoExceptions();
	}

	/// <summary>Clears grids (every frog to one colour) until the round has paid 30 coins; returns the taps.</summary>
	static int OcistiMreze(Camera hud)
	{
		int tapova = 0;
		for (int mreza = 0; mreza < 12; mreza++)
		{
			StanjeElementa[] zabe = Object.FindObjectsOfType<StanjeElementa>();
			bool boja = zabe[0].VratiAktivnoStanjeElementa();
			foreach (StanjeElementa z in zabe.Where(z => z.VratiAktivnoStanjeElementa() != boja))
			{
				Tap(hud, z.gameObject);
				tapova++;
			}
			Player.Frames(2);
		}
		return tapova;
	}

	[Fact]
	public void G11_TapTheColorReviveVideoDoublesTheTappedCoinsAndBackEndsWithout()
	{
		IzGlavneScene("TapTheColor", 8);
		Camera hud = Kamera("HudCamera");
		TapScreen(hud);
		TapTheColorKontroler k = Object.FindObjectOfType<TapTheColorKontroler>();
		int tapova = OcistiMreze(hud);
		Player.Run(12f);
		Assert.True(k.revievEkran.activeSelf);
		Tap(hud, "YesDugme");
		Player.Frames(3);
		Assert.True(k.krajIgreEkran.activeSelf);
		Assert.Equal(2 * tapova, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal("+ " + 2 * tapova, k.ukupnoTXT.text);

		// No, then Back on the second offer: the round ends with only the tapped coins.
		Tap(hud, "RestartDugme");
		hud = Kamera("HudCamera");
		TapScreen(hud);
		k = Object.FindObjectOfType<TapTheColorKontroler>();
		int drugih = OcistiMreze(hud);
		Player.Run(12f);
		Tap(hud, "NoDugme");
		Assert.True(k.revievEkran2.activeSelf);
		Back();
		Assert.True(k.krajIgreEkran.activeSelf);
		Assert.Equal(2 * tapova + drugih, PlayerPrefs.GetInt("brojKoina"));
		NoExceptions();
	}
}
