// Scenes 8 (Tap the Color), 9 (Star Jump), 10 (Tower) and 11 (Tic-tac-toe): each game's controller with
// its HUD, pause, revive or double-coins and end screens. Buttons are box colliders tapped through the
// HUD camera; the games' bodies are 2D colliders whose trigger/collision messages the host sends.
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.StandIn;

public static partial class Scenes
{
	/// <summary>
	/// Pairs build indices 8 to 11 with a scene name and the builder that fills that scene. The
	/// four builders are passed as method groups, so none of them runs here.
	/// </summary>
	static void RegisterMiniGamesB()
	{
		Player.RegisterScene(8, "8.TapTheColor", TapTheColor);
		Player.RegisterScene(9, "9.StarJump", StarJump);
		Player.RegisterScene(10, "10.Tower", Tower);
		Player.RegisterScene(11, "11.TicTacToe", TicTacToe);
	}

	// ---- shared parts of these four scenes ----

	static Camera BHudKamera()
	{
		// MakeCamera puts the camera on a new root object at z = -10 with the default "Untagged"
		// tag. This is the only camera Tap the Color gets, so HUD buttons, frogs and screens all
		// sit in front of this one camera.
		Camera c = MakeCamera("HudCamera", new Vector3(0f, 0f, -10f));
		return c;
	}

	/// <summary>The loader back to the main scene, off until a button turns it on.</summary>
	static GameObject BLoader()
	{
		// The (Transform)null cast is needed because Add has both a Transform and a GameObject
		// parent overload, and a bare null would match both. The loader is a root object created
		// inactive.
		return Add<LoaderMiniIgre>("LoaderMiniIgre", (Transform)null, false).gameObject;
	}

	/// <summary>Which other apps are installed, read by the end screens' cross-promo.</summary>
	static void BExternalApps()
	{
		// The four apps go in a fixed order, Emma, Masha, Oscar, LadyDog, which matches the four
		// cross-promo buttons below. Each bundle string is "app." plus the enum name, for example
		// appList.Masha gives "app.Masha".
		CheckExternalApps apps = Add<CheckExternalApps>("CheckExternalApps");
		apps.extApps = new CheckExternalApps.ExternalAppsFinal();
		foreach (CheckExternalApps.appList a in new[] { CheckExternalApps.appList.Emma, CheckExternalApps.appList.Masha, CheckExternalApps.appList.Oscar, CheckExternalApps.appList.LadyDog })
			apps.extApps.Add(new CheckExternalApps.ExternalApps { appName = a, appBundle = "app." + a });
	}

	/// <summary>Cross-promo panel with one entry per promoted app.</summary>
	static GameObject[] BCrossPromo(GameObject ekran, out GameObject ceo)
	{
		// The panel object reaches the caller through the out parameter, and the return value
		// holds its four buttons. They sit in one row at y 2.2, spaced 1.2 apart (x = -1.8, -0.6,
		// 0.6, 1.8), each 0.5 square.
		ceo = Obj("CrossPromo", ekran);
		return new[] { Button("emmaDugme", ceo, -1.8f, 2.2f, 0.5f), Button("mashaDugme", ceo, -0.6f, 2.2f, 0.5f), Button("oscarDugme", ceo, 0.6f, 2.2f, 0.5f), Button("ladyDogDugme", ceo, 1.8f, 2.2f, 0.5f) };
	}

	/// <summary>
	/// Each sound gets its own child object named after it, holding only an AudioSource.
	/// </summary>
	static AudioSource BZvuk(string name, GameObject parent)
	{
		return Add<AudioSource>(name, parent);
	}

	// ---- 8. Tap the Color ----

	static void TapTheColor()
	{
		Camera hud = BHudKamera();
		GameObject loader = BLoader();
		BExternalApps();
		GameObject hudUI = Obj("HUD");
		Button("PauseDugme", hudUI, 2.2f, 4.3f, 0.6f);

		// The holder is created inactive at the root. The tutorial object below receives it as
		// glavniEkran.
		GameObject holderObj = Obj("HolderTapTheColor", (Transform)null, false);
		TapTheColorKontroler k = holderObj.AddComponent<TapTheColorKontroler>();
		k.HudCamera = hud;
		GameObject zvuci = Obj("Zvuci");
		k.pozMuzika = BZvuk("Muzika", zvuci);
		k.tapSound = BZvuk("TapSound", zvuci);
		k.kadPogine = BZvuk("KadPogine", zvuci);
		k.zvukDugme = BZvuk("ZvukDugme", zvuci);
		k.boje = new Color32[2];
		k.finalBojaMasna = new Color32[2];
		// The two palettes pair up by index: each entry of PaletaBojaMasne is the same hue as the
		// matching entry of PaletaBoja with its 255 channels halved to 128. For example, index 0
		// pairs blue (0,0,255) with (0,0,128). Both must keep the same length and order.
		k.PaletaBoja = new Color32[] { new Color32(0, 0, 255, 255), new Color32(255, 0, 0, 255), new Color32(0, 255, 0, 255), new Color32(255, 255, 0, 255) };
		k.PaletaBojaMasne = new Color32[] { new Color32(0, 0, 128, 255), new Color32(128, 0, 0, 255), new Color32(0, 128, 0, 255), new Color32(128, 128, 0, 255) };
		// Its only children: three columns of four frogs; holder[c*4+r] is column c's row r, named "Zaba" + that index.
		k.holder = new Transform[12];
		for (int c = 0; c < 3; c++)
		{
			GameObject kolona = Obj("Kolona" + c, holderObj);
			// The columns sit at x = -1.62, 0 and 1.62, so c = 2 gives 1.62.
			kolona.transform.localPosition = new Vector3(-1.62f + 1.62f * c, 0f, 0f);
			for (int r = 0; r < 4; r++)
			{
				// Rows step down from y 1.8 by 1.2 each: 1.8, 0.6, -0.6, -1.8. For example, c = 1
				// and r = 3 gives "Zaba7" at local (0, -1.8) inside Kolona1.
				GameObject zaba = Button("Zaba" + (c * 4 + r), kolona, 0f, 1.8f - 1.2f * r, 1f);
				zaba.AddComponent<StanjeElementa>();
				GameObject grafika = Obj("Grafika", zaba);
				grafika.AddComponent<Animation>();
				// Each frog's graphic is twelve empty SpriteRenderer parts, Deo0 to Deo11.
				for (int i = 0; i < 12; i++) Add<SpriteRenderer>("Deo" + i, grafika);
				k.holder[c * 4 + r] = zaba.transform;
			}
		}
		k.scoreHudTXT = Label("ScoreHud", hudUI);
		k.coinHudTXT = Label("CoinHud", hudUI);
		k.tajmerGame = Obj("TajmerGame", hudUI);
		k.timerText = Add<TextMesh>("TimerText", k.tajmerGame);
		k.timerSkale = Obj("TimerSkala", k.tajmerGame).transform;

		// Unlike in Star Jump and Tower, the pause screen here is a root object, not a child of
		// the HUD. It starts inactive and gets the HUD object and camera directly.
		GameObject pauza = Obj("PauseEkran", (Transform)null, false);
		PauseScript ps = pauza.AddComponent<PauseScript>();
		ps.KlikZvuk = BZvuk("Klik", pauza);
		ps.HUD = hudUI;
		ps.HUDCamera = hud;
		ps.loader = loader;
		Button("ResumeDugme", pauza, 0f, -3f, 0.8f);
		Button("RestartDugme", pauza, -1.2f, -3f, 0.8f);
		Button("ExitDugme", pauza, 1.2f, -3f, 0.8f);
		AZvukDugme(pauza);
		k.pauzaObjekat = pauza;

		GameObject kraj = Obj("KrajIgre", (Transform)null, false);
		KrajIgrice ki = kraj.AddComponent<KrajIgrice>();
		ki.smashCamera = hud;
		ki.KlikZvuk = BZvuk("Klik", kraj);
		// This is the same AudioSource instance the controller plays as pozMuzika, not a second
		// source.
		ki.pozadinskiZvuk = k.pozMuzika;
		ki.loader = loader;
		ki.brojKoina = Label("BrojKoina", kraj);
		ki.score = Label("Score", kraj);
		ki.highScore = Label("HighScore", kraj);
		ki.panelTransform = (RectTransform)Obj("Panel", kraj).transform;
		ki.darkBackground = (RectTransform)Obj("DarkBackground", kraj).transform;
		ki.nativeAdCeo = Obj("NativeAd", kraj, false);
		ki.callToActionTXT = Label("CallToAction", ki.nativeAdCeo);
		ki.titleTXT = Label("Title", ki.nativeAdCeo);
		ki.descriptionTXT = Label("Description", ki.nativeAdCeo);
		ki.ikonica = Add<Image>("Ikonica", ki.nativeAdCeo);
		// Passing ki.crossPromoCeo as out fills that field directly with the panel, while games
		// receives the four buttons.
		ki.games = BCrossPromo(kraj, out ki.crossPromoCeo);
		ki.tapController = k;
		Button("RestartDugme", kraj, -1.2f, -4f, 0.8f);
		Button("QuitDugme", kraj, 1.2f, -4f, 0.8f);
		Button("LeaderboardDugme", kraj, 0f, -4f, 0.8f);
		k.krajIgreEkran = kraj;
		k.ukupnoTXT = Label("Ukupno", kraj);
		k.scoreKrajTXT = Label("ScoreKraj", kraj);
		k.highScoreKrajTXT = Label("HighScoreKraj", kraj);

		// The second revive screen is built first so that the first can point to it through
		// missingBonus. Only r1 is marked prviEkran. Both screens start inactive at the root.
		GameObject revive2 = Obj("ReviveEkran2", (Transform)null, false);
		ReviveEkranTapTheColor r2 = revive2.AddComponent<ReviveEkranTapTheColor>();
		r2.brojKoinaBonus = Label("BrojKoinaBonus", revive2);
		GameObject revive = Obj("ReviveEkran", (Transform)null, false);
		ReviveEkranTapTheColor r1 = revive.AddComponent<ReviveEkranTapTheColor>();
		r1.prviEkran = true;
		r1.missingBonus = revive2;
		// Both revive screens get the same camera, the same controller, and Yes/No/close buttons
		// at identical positions.
		foreach (ReviveEkranTapTheColor r in new[] { r1, r2 })
		{
			r.HudCamera = hud;
			r.kontrola = k;
			Button("YesDugme", r.gameObject, -1f, -3.5f, 0.8f);
			Button("NoDugme", r.gameObject, 1f, -3.5f, 0.8f);
			Button("xDugme", r.gameObject, 2.2f, 3.4f, 0.6f);
		}
		k.revievEkran = revive;
		k.revievEkran2 = revive2;

		// The localization component lives on a root object. It holds twelve TextMesh children,
		// Tekst0 to Tekst11, each also given a MeshRenderer.
		XMLMiniTapTheColor xml = Add<XMLMiniTapTheColor>("Lokalizacija");
		xml.Tekstovi = new TextMesh[12];
		for (int i = 0; i < 12; i++)
		{
			xml.Tekstovi[i] = Add<TextMesh>("Tekst" + i, xml.gameObject);
			xml.Tekstovi[i].gameObject.AddComponent<MeshRenderer>();
		}

		// The first time in a run the how-to screen shows; any tap starts the game.
		PodesiNaPocetkuTapTheColor tut = Add<PodesiNaPocetkuTapTheColor>("Tutorijal");
		tut.glavniEkran = holderObj;
		tut.UIObjects = new[] { hudUI };
	}

	// ---- 9. Star Jump (Stack Jump) ----

	static void StarJump()
	{
		// The main camera looks at the game world around the origin. The HUD camera sits 50 units
		// away along x.
		Camera glavna = MakeCamera("Main Camera", new Vector3(0f, 0f, -10f), "MainCamera");
		Camera hud = MakeCamera("HudCamera", new Vector3(50f, 0f, -10f));
		GameObject loader = BLoader();
		BExternalApps();
		GameObject hudUI = Obj("HUD");
		// The HUD root is moved to x = 50, the HUD camera's x. The local button positions are
		// therefore centred on that camera, apart from the world the main camera follows.
		hudUI.transform.position = new Vector3(50f, 0f, 0f);
		Button("PauseDugme", hudUI, 2.2f, 4.3f, 0.6f);

		KontrolaBlokova k = Add<KontrolaBlokova>("Kontrola");
		k.GlavnaKamera = glavna;
		k.HudCamera = hud;
		k.Container = Obj("Container").transform;

		// The star that jumps: a body, its animators, and the side and bottom triggers blocks touch.
		GameObject zvezdica = Obj("Zvezdica");
		zvezdica.transform.position = new Vector3(0f, -0.7f, 0f);
		// A static body is not moved by the physics engine, so the star only moves through its
		// transform.
		zvezdica.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
		StackJumpModelAnimator anim = zvezdica.AddComponent<StackJumpModelAnimator>();
		anim.animator = Add<Animator>("Model", zvezdica);
		anim.animator2 = Add<Animator>("Okret", zvezdica);
		// Three trigger boxes named "levo", "desno" and "dole" are children of the star. Blocks
		// touching them send trigger messages, which the controller can tell apart by object name.
		foreach (string strana in new[] { "levo", "desno", "dole" })
			Add<BoxCollider2D>(strana, zvezdica).isTrigger = true;
		k.character = zvezdica;
		k.animatorModela = anim;
		// The follow component sits on the main camera and tracks the star's transform.
		SmoothFollow2DStackJump prati = glavna.gameObject.AddComponent<SmoothFollow2DStackJump>();
		prati.m_Target = zvezdica.transform;

		// The block the game copies for each slide (a prefab in Unity), kept out of sight.
		GameObject blok = Obj("Blok");
		// The block template is parked at x = -100, away from the play area, while staying active.
		blok.transform.position = new Vector3(-100f, 0f, 0f);
		blok.AddComponent<Rigidbody2D>();
		blok.AddComponent<BoxCollider2D>();
		blok.AddComponent<KretanjeBlokova>();
		blok.AddComponent<BlockSettings>();
		// Objs makes three children, Deo0 to Deo2, under the block, and hands that array to
		// PodesiGrafikuZaBrod.
		blok.AddComponent<PodesiGrafikuZaBrod>().deloviBroda = Objs("Deo", blok, 3);
		k.finalObjekat = blok;

		k.coinsScoreText = Label("CoinsScore", hudUI);
		k.ScoreTXT = Label("Score", hudUI);
		k.TutorijalObjekat = Obj("Tutorijal", hudUI, false);
		k.efekatPinPoint = Obj("PinPoint", (Transform)null, false);
		k.KlikZvuk = BZvuk("Klik", k.gameObject);
		k.gameOverZuvk = BZvuk("GameOver", k.gameObject);
		k.pinPointZvuk = BZvuk("PinPoint", k.gameObject);
		k.jumpZvuk = BZvuk("Jump", k.gameObject);
		k.jumpRotateZvuk = BZvuk("JumpRotate", k.gameObject);
		k.doskokZvuk = BZvuk("Doskok", k.gameObject);
		k.grupa1Poz = (RectTransform)Obj("Pozadina1").transform;
		k.grupa2Poz = (RectTransform)Obj("Pozadina2").transform;

		// The pause and end screens are HUD children here. They inherit its x = 50 offset, which
		// keeps them in front of the HUD camera.
		GameObject pauza = Obj("PauseEkran", hudUI, false);
		PauseScriptStackJump ps = pauza.AddComponent<PauseScriptStackJump>();
		ps.KlikZvuk = BZvuk("Klik", pauza);
		ps.loader = loader;
		ps.HudCamera = hud;
		Button("ResumeDugme", pauza, 0f, -3f, 0.8f);
		Button("RestartDugme", pauza, -1.2f, -3f, 0.8f);
		Button("ExitDugme", pauza, 1.2f, -3f, 0.8f);
		AZvukDugme(pauza);
		k.pausaObjekat = pauza;

		GameObject kraj = Obj("KrajIgre", hudUI, false);
		KrajIgriceStackJump ki = kraj.AddComponent<KrajIgriceStackJump>();
		ki.smashCamera = hud;
		ki.KlikZvuk = BZvuk("Klik", kraj);
		ki.loader = loader;
		ki.brojKoina = Label("BrojKoina", kraj);
		ki.score = Label("Score", kraj);
		ki.highScore = Label("HighScore", kraj);
		ki.nativeAdCeo = Obj("NativeAd", kraj, false);
		ki.panelTransform = (RectTransform)Obj("Panel", kraj).transform;
		ki.darkBackground = (RectTransform)Obj("DarkBackground", kraj).transform;
		ki.callToActionTXT = Label("CallToAction", ki.nativeAdCeo);
		ki.titleTXT = Label("Title", ki.nativeAdCeo);
		ki.descriptionTXT = Label("Description", ki.nativeAdCeo);
		ki.ikonica = Add<Image>("Ikonica", ki.nativeAdCeo);
		ki.games = BCrossPromo(kraj, out ki.crossPromoCeo);
		Button("RestartDugme", kraj, -1.2f, -4f, 0.8f);
		Button("ReturnToMenuButton", kraj, 1.2f, -4f, 0.8f);
		Button("LeaderboardDugme", kraj, 0f, -4f, 0.8f);
		k.krajIgreObjekat = kraj;

		// The second double-coins screen is built before the first because d1.drugiEkranZaVideo
		// needs it. Both screens share the same end screen and loader, and only the first is
		// handed to the controller.
		GameObject drugi = Obj("DoubleCoins2", hudUI, false);
		DoubleCoins2StackJump d2 = drugi.AddComponent<DoubleCoins2StackJump>();
		d2.brojKoinaBonus = Label("BrojKoinaBonus", drugi);
		d2.KlikZvuk = BZvuk("Klik", drugi);
		d2.loader = loader;
		d2.krajEkran = kraj;
		d2.hudCamera = hud;
		GameObject prvi = Obj("DoubleCoins", hudUI, false);
		DoubleCoinsScriptStackJump d1 = prvi.AddComponent<DoubleCoinsScriptStackJump>();
		d1.hudKamera = hud;
		d1.KlikZvuk = BZvuk("Klik", prvi);
		d1.drugiEkranZaVideo = drugi;
		d1.loader = loader;
		d1.krajEkran = kraj;
		BDaNe(prvi);
		BDaNe(drugi);
		k.doubleCoinsObjekat = prvi;
	}

	/// <summary>Yes, No and close buttons of a double-coins offer.</summary>
	static void BDaNe(GameObject ekran)
	{
		Button("YesDugme", ekran, -1f, -3.5f, 0.8f);
		Button("NoDugme", ekran, 1f, -3.5f, 0.8f);
		Button("xDugme", ekran, 2.2f, 3.4f, 0.6f);
	}

	// ---- 10. Tower ----

	static void Tower()
	{
		// The cameras and HUD use the same x = 50 split as Star Jump.
		Camera glavna = MakeCamera("Main Camera", new Vector3(0f, 0f, -10f), "MainCamera");
		Camera hud = MakeCamera("HudCamera", new Vector3(50f, 0f, -10f));
		GameObject loader = BLoader();
		GameObject hudUI = Obj("HUD");
		hudUI.transform.position = new Vector3(50f, 0f, 0f);
		Button("PauseDugme", hudUI, 2.2f, 4.3f, 0.6f);

		TowerHolder t = Add<TowerHolder>("TowerHolder");
		t.HudCamera = hud;
		// The crane is a child of TowerHolder at local y 4. Its moveLeftRight component gets the
		// main camera, not the HUD one.
		t.Crane = Obj("Crane", t.gameObject).transform;
		t.Crane.localPosition = new Vector3(0f, 4f, 0f);
		t.Crane.gameObject.AddComponent<moveLeftRight>().GlavnaKamera = glavna;
		t.CraneHolder = Obj("CraneHolder", t.Crane).transform;
		// The CraneHolder under the crane gets three children, Magnet0 to Magnet2, which are not
		// stored in any field.
		Objs("Magnet", t.CraneHolder.gameObject, 3);
		t.Container = Obj("Container").transform;
		GameObject osnova = Obj("Osnova");
		osnova.AddComponent<MeshFilter>();
		t.osnova = osnova.transform;
		// The floor is a root object whose only component is CollisionDetectionFloar.
		Obj("pod").AddComponent<CollisionDetectionFloar>();
		t.cranAnimator = Add<Animator>("Kran", t.gameObject);
		t.dizalicaAnimator = Add<Animator>("Dizalica", t.gameObject);

		// The three block sizes the crane drops (prefabs in Unity), kept out of sight.
		t.prefabObjekati = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject kocka = Obj("InstancaKocke");
			// Every template is named "InstancaKocke", so only its array index and position tell
			// them apart. They go to x = -100, -110 and -120 for i = 0, 1, 2.
			kocka.transform.position = new Vector3(-100f - 10f * i, 0f, 0f);
			kocka.AddComponent<Rigidbody2D>();
			kocka.AddComponent<BoxCollider2D>();
			kocka.AddComponent<MeshFilter>();
			kocka.AddComponent<CollisionDetection>();
			kocka.AddComponent<checkFalling>();
			kocka.AddComponent<BlockSettings>();
			t.prefabObjekati[i] = kocka;
		}

		t.coinsScoreTXT = Label("CoinsScore", hudUI);
		t.tutorijal = Obj("Tutorijal", hudUI, false);
		t.efekatPinPoint = Obj("PinPoint", (Transform)null, false);
		t.KlikZvuk = BZvuk("Klik", t.gameObject);
		t.pinPointZvuk = BZvuk("PinPoint", t.gameObject);
		t.gameOverZuvk = BZvuk("GameOver", t.gameObject);
		// Ten AudioSources, Redjanje0 to Redjanje9, are created in index order under the holder.
		t.redjanjeZgradaZvuci = Many<AudioSource>("Redjanje", t.gameObject, 10);

		GameObject pauza = Obj("PauseEkran", hudUI, false);
		PauseScriptTower ps = pauza.AddComponent<PauseScriptTower>();
		ps.KlikZvuk = BZvuk("Klik", pauza);
		ps.loader = loader;
		// In this game the pause screen also carries a cross-promo panel, filled through its out
		// parameter.
		ps.games = BCrossPromo(pauza, out ps.crossPromoCeo);
		ps.HudCamera = hud;
		Button("ResumeDugme", pauza, 0f, -3f, 0.8f);
		Button("RestartDugme", pauza, -1.2f, -3f, 0.8f);
		Button("ExitDugme", pauza, 1.2f, -3f, 0.8f);
		AZvukDugme(pauza);
		t.pausaObjekat = pauza;

		GameObject kraj = Obj("KrajIgre", hudUI, false);
		KrajIgriceTower ki = kraj.AddComponent<KrajIgriceTower>();
		ki.smashCamera = hud;
		ki.KlikZvuk = BZvuk("Klik", kraj);
		ki.loader = loader;
		ki.brojKoina = Label("BrojKoina", kraj);
		ki.score = Label("Score", kraj);
		ki.highScore = Label("HighScore", kraj);
		ki.panelTransform = (RectTransform)Obj("Panel", kraj).transform;
		ki.nativeAdCeo = Obj("NativeAd", kraj, false);
		ki.callToActionTXT = Label("CallToAction", ki.nativeAdCeo);
		ki.titleTXT = Label("Title", ki.nativeAdCeo);
		ki.descriptionTXT = Label("Description", ki.nativeAdCeo);
		ki.ikonica = Add<Image>("Ikonica", ki.nativeAdCeo);
		ki.games = BCrossPromo(kraj, out ki.crossPromoCeo);
		Button("RestartDugme", kraj, -1.2f, -4f, 0.8f);
		Button("QuitDugme", kraj, 1.2f, -4f, 0.8f);
		Button("LeaderboardDugme", kraj, 0f, -4f, 0.8f);
		t.krajIgreObjekat = kraj;

		// As in Star Jump, the second offer comes first so the first can reference it.
		GameObject drugi = Obj("DoubleCoins2", hudUI, false);
		DoubleCoins2Tower d2 = drugi.AddComponent<DoubleCoins2Tower>();
		d2.brojKoinaBonus = Label("BrojKoinaBonus", drugi);
		d2.KlikZvuk = BZvuk("Klik", drugi);
		d2.loader = loader;
		d2.krajEkran = kraj;
		d2.hudCamera = hud;
		GameObject prvi = Obj("DoubleCoins", hudUI, false);
		DoubleCoinsScriptTower d1 = prvi.AddComponent<DoubleCoinsScriptTower>();
		d1.hudKamera = hud;
		d1.KlikZvuk = BZvuk("Klik", prvi);
		d1.drugiEkranZaVideo = drugi;
		d1.loader = loader;
		d1.krajEkran = kraj;
		BDaNe(prvi);
		BDaNe(drugi);
		t.doubleCoinsObjekat = prvi;
	}

	// ---- 11. Tic-tac-toe (against the pet, or two players) ----

	static void TicTacToe()
	{
		// Tic-tac-toe has no HUD camera. Its board buttons, tabs and dialogs all sit in front of
		// this one main camera.
		Camera kamera = MakeCamera("Main Camera", new Vector3(0f, 0f, -10f), "MainCamera");
		GameObject loader = BLoader();

		// The board's nine cells, shared by both modes: Polje0..8 row by row.
		GameObject tabla = Obj("Tabla");
		// The column is i % 3 and the row is i / 3 (integer division), with x and y steps of 1.5.
		// For example, Polje5 is column 2, row 1, at (1.5, 0), and Polje0 is at (-1.5, 1.5). The
		// same nine colliders serve both modes.
		for (int i = 0; i < 9; i++) Button("Polje" + i, tabla, -1.5f + 1.5f * (i % 3), 1.5f - 1.5f * (i / 3), 1.2f);
		Button("PauseDugme", tabla, 1.8f, -3.4f, 0.8f);
		Button("ExitDugme", tabla, 1.8f, -4.4f, 0.6f);

		GameObject gornjiSingle = Obj("GornjiSingle");
		// Only the single-player top bar starts active, so the scene opens in single-player mode.
		GameObject gornjiMulti = Obj("GornjiMulti", (Transform)null, false);
		// The arrays share one index per difficulty: 0 Easy, 1 Medium, 2 Expert. Each tab button
		// holds a Tab child and two text variants, Text and TextBeli.
		GameObject[] tabovi = new GameObject[3], regular = new GameObject[3], white = new GameObject[3];
		string[] tezine = { "Easy", "Medium", "Expert" };
		for (int i = 0; i < 3; i++)
		{
			GameObject tab = Button(tezine[i], gornjiSingle, -1.8f + 1.8f * i, 3.3f, 0.8f);
			tabovi[i] = Obj("Tab", tab);
			regular[i] = Obj("Text", tab);
			white[i] = Obj("TextBeli", tab);
		}
		// The "2PL" and "1PL" mode switches share the position (-1.8, -3.4) but belong to
		// different top bars.
		Button("2PL", gornjiSingle, -1.8f, -3.4f, 0.8f);
		Button("1PL", gornjiMulti, -1.8f, -3.4f, 0.8f);

		// The message panel and its four child objects are created once and assigned to both
		// managers, so each mode shows the same objects.
		GameObject poruka = Obj("Poruka", (Transform)null, false);
		Button("OkDugme", poruka, 0f, -2.7f, 0.6f);
		GameObject pobedio = Obj("PobedioText", poruka), nereseno = Obj("NereshenoText", poruka);
		GameObject porukaX = Obj("PorukaX", poruka), porukaY = Obj("PorukaY", poruka);

		GameObject single = Obj("Singleplayer");
		Manager m = single.AddComponent<Manager>();
		m.mainCamera = kamera;
		m.zvukPotez = BZvuk("Potez", single);
		m.zvukPobedioSi = BZvuk("PobedioSi", single);
		m.zvukIzgubioSi = BZvuk("IzgubioSi", single);
		m.zvukNeresno = BZvuk("Nereseno", single);
		m.zvukPozadina = BZvuk("Pozadina", single);
		m.DugmeZvuk = BZvuk("Dugme", single);
		m.ZvukEasy = BZvuk("Easy", single);
		m.ZvukMedium = BZvuk("Medium", single);
		m.ZvukHard = BZvuk("Hard", single);
		m.PobedioText = pobedio;
		m.NereshenoText = nereseno;
		m.PorukaX = porukaX;
		m.PorukaY = porukaY;
		m.Poruka = poruka;
		m.GornjiSingle = gornjiSingle;
		m.GornjiMulti = gornjiMulti;
		// Each manager gets its own eight inactive lines, Linija0 to Linija7, plus nine inactive X
		// and nine inactive O marks, all under its own root.
		m.Linije = Objs("Linija", single, 8, false);
		m.PoljaXPolja = Objs("X", single, 9, false);
		m.PoljaYPolja = Objs("O", single, 9, false);
		m.WonCoins = Obj("WonCoins", single, false);
		m.porukaCoins = Label("PorukaCoins", m.WonCoins);
		m.ukupnoCoins = Label("UkupnoCoins", single);
		m.pauzaDialog = Obj("PauzaDialog", single, false);
		Button("ResumeDugme", m.pauzaDialog, 0f, -4.4f, 0.6f);
		Button("RestartDugme", m.pauzaDialog, -0.9f, -4.4f, 0.6f);
		m.loader = loader;
		m.tabovi = tabovi;
		m.regularTexts = regular;
		m.whiteTexts = white;

		// The two-player root starts inactive, while the single-player root is active.
		GameObject multi = Obj("Multiplayer", (Transform)null, false);
		Manager2P m2 = multi.AddComponent<Manager2P>();
		m2.zvukPotez = BZvuk("Potez", multi);
		m2.DugmeZvuk = BZvuk("Dugme", multi);
		m2.PobedioText = pobedio;
		m2.NereshenoText = nereseno;
		m2.PorukaX = porukaX;
		m2.PorukaY = porukaY;
		m2.Poruka = poruka;
		m2.GornjiMulti = gornjiMulti;
		m2.SingleGornji = gornjiSingle;
		m2.Singleplayer = single;
		m2.TurnZnakX = Obj("NaPotezuX", gornjiMulti);
		m2.TurnZnakY = Obj("NaPotezuO", gornjiMulti);
		// Three TextMesh score texts, Rezultat0 to Rezultat2, sit in the multiplayer top bar.
		m2.Rezultati = Many<TextMesh>("Rezultat", gornjiMulti, 3);
		m2.Linije = Objs("Linija", multi, 8, false);
		m2.PoljaXPolja = Objs("X", multi, 9, false);
		m2.PoljaYPolja = Objs("O", multi, 9, false);
		m2.loader = loader;
		// This is set last because the multiplayer object must exist first. The two managers then
		// reference each other's roots: m.Multiplayer points to multi, and m2.Singleplayer points
		// to single.
		m.Multiplayer = multi;
	}
}
