// Scenes 4 (Catch the Cake), 5 (The Big Guy Jumps / Clash of Pets), 6 (Juicy Splash, on the match-3 kit) and
// 7 (Draw Lines, on the level-select kit): each game's controller with its HUD, pause, revive or double-coins
// and end screens. Buttons are box colliders tapped through the HUD camera; the games' bodies get their
// trigger messages from the host; the kits' stand-ins play the boards these builders give them.
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.StandIn;

public static partial class Scenes
{
	/// <summary>
	/// Pairs scene numbers 4 to 7 with their scene names and the builders below, then calls
	/// RegisterMiniGamesB, where registration continues.
	/// </summary>
	static partial void RegisterMiniGames()
	{
		Player.RegisterScene(4, "4.CatchTheCake", CatchTheCake);
		Player.RegisterScene(5, "5.TheBigGuyJumps", TheBigGuyJumps);
		Player.RegisterScene(6, "6.JuicySplash", JuicySplash);
		Player.RegisterScene(7, "7.DrawLines", DrawLines);
		RegisterMiniGamesB();
	}

	// ---- shared parts of these four scenes ----

	static Camera AKamera()
	{
		// Every scene here makes its camera through this helper, at z -10 with the MainCamera tag.
		// Each builder then passes that one camera to all of its screens, whether the field is
		// called HudCamera, hudKamera or smashCamera.
		return MakeCamera("Main Camera", new Vector3(0f, 0f, -10f), "MainCamera");
	}

	/// <summary>The loader back to the main scene, off until a button turns it on.</summary>
	static GameObject ALoader()
	{
		// The loader has no parent and starts inactive. Each builder passes the same instance to
		// its pause, end and double-coins screens, so whichever screen turns it on uses this one
		// loader.
		return Add<LoaderMiniIgre>("Loader", (Transform)null, false).gameObject;
	}

	/// <summary>Which other apps are installed, read by the end screens' cross-promo.</summary>
	static void AApps()
	{
		CheckExternalApps apps = Add<CheckExternalApps>("CheckExternalApps");
		apps.extApps = new CheckExternalApps.ExternalAppsFinal();
		// Four entries, in the same order as the end screen's cross-promo buttons (emma, masha,
		// oscar, ladyDog). Each bundle is "app." plus the enum name, so LadyDog gives
		// "app.LadyDog".
		foreach (CheckExternalApps.appList a in new[] { CheckExternalApps.appList.Emma, CheckExternalApps.appList.Masha, CheckExternalApps.appList.Oscar, CheckExternalApps.appList.LadyDog })
			apps.extApps.Add(new CheckExternalApps.ExternalApps { appName = a, appBundle = "app." + a });
	}

	/// <summary>
	/// Creates the TextMesh under parent and adds a MeshRenderer to the same object. Every TextMesh
	/// in these scenes is made here: localisation slots, bullet count, bonus coins, jump number and
	/// timer text.
	/// </summary>
	static TextMesh ATextMesh(string name, GameObject parent)
	{
		TextMesh t = Add<TextMesh>(name, parent);
		t.gameObject.AddComponent<MeshRenderer>();
		return t;
	}

	/// <summary>
	/// Builds broj localisation slots named Tekst0 to Tekst(broj-1) under one new Tekstovi object
	/// and returns them in index order, so slot i is "Tekst" + i. Catch the Cake asks for 13 and
	/// The Big Guy Jumps for 14. A broj of 0 gives an empty array with only the holder.
	/// </summary>
	static TextMesh[] ATekstovi(int broj)
	{
		GameObject holder = Obj("Tekstovi");
		var tekstovi = new TextMesh[broj];
		for (int i = 0; i < broj; i++) tekstovi[i] = ATextMesh("Tekst" + i, holder);
		return tekstovi;
	}

	/// <summary>Buttons side by side at height y, 1.1 apart, centred on the screen.</summary>
	static GameObject[] ARed(GameObject ekran, float y, params string[] imena)
	{
		var dugmad = new GameObject[imena.Length];
		// The offset from centre is (i - (n-1)/2) * 1.1. With n = 4 that gives x = -1.65, -0.55,
		// 0.55, 1.65; with n = 5 it gives -2.2, -1.1, 0, 1.1, 2.2. The 2f keeps the division in
		// floats: integer division would give 1 for n = 4 and shift the row 0.55 to the right. The
		// buttons come back in the order of imena.
		for (int i = 0; i < imena.Length; i++) dugmad[i] = Button(imena[i], ekran, (i - (imena.Length - 1) / 2f) * 1.1f, y, 0.9f);
		return dugmad;
	}

	/// <summary>The pause menu's sound toggle, with its two labels.</summary>
	static void AZvukDugme(GameObject pauza)
	{
		// The toggle sits below the pause row at (0, -1.2). Both labels are children of the button
		// itself, so deactivating the button hides them too.
		MiniGamesSoundButton s = Button("SoundOnOffDugme", pauza, 0f, -1.2f, 0.9f).AddComponent<MiniGamesSoundButton>();
		s.SoundONLabel = Obj("SoundON", s.gameObject);
		s.SoundOFFLabel = Obj("SoundOFF", s.gameObject);
	}

	/// <summary>
	/// Every pause menu in these scenes is built here: an inactive object with no parent, holding a
	/// row of four buttons at y 0 and the sound toggle. Callers that want it under their screen
	/// holder reparent it afterwards.
	/// </summary>
	static GameObject APauza(string name)
	{
		GameObject pauza = Obj(name, (Transform)null, false);
		// Both "ResumeDugme" and "ResumeDugme1" are present, so the row holds two resume buttons,
		// at x -1.65 and -0.55.
		ARed(pauza, 0f, "ResumeDugme", "ResumeDugme1", "RestartDugme", "ExitDugme");
		AZvukDugme(pauza);
		return pauza;
	}

	/// <summary>What the four games' end screens hold alike: texts, the native ad panel, cross-promo and buttons.</summary>
	class AKraj
	{
		/// <summary>
		/// Handles kept so each game's end-screen component can be wired from one build. games
		/// holds only the four cross-promo buttons; the bottom row's buttons are not stored.
		/// </summary>
		public GameObject ekran, nativeAdCeo, crossPromoCeo;
		public GameObject[] games;
		public Text brojCoina, score, highScore, callToAction, title, description;
		public RectTransform panel, dark;
		public Image ikonica;
	}

	/// <summary>
	/// Builds the shared end screen, inactive, under parent. The native-ad block starts inactive
	/// while the cross-promo block starts active. The ad's four fields all live inside nativeAdCeo,
	/// so turning that one object on shows them together.
	/// </summary>
	static AKraj AKrajEkran(GameObject parent)
	{
		var k = new AKraj();
		k.ekran = Obj("KrajEkran", parent, false);
		k.brojCoina = Label("BrojCoina", k.ekran);
		k.score = Label("Score", k.ekran);
		k.highScore = Label("HighScore", k.ekran);
		k.panel = (RectTransform)Obj("Panel", k.ekran).transform;
		k.dark = (RectTransform)Obj("DarkBackground", k.ekran).transform;
		k.nativeAdCeo = Obj("NativeAd", k.ekran, false);
		k.callToAction = Label("CallToAction", k.nativeAdCeo);
		k.title = Label("Title", k.nativeAdCeo);
		k.description = Label("Description", k.nativeAdCeo);
		k.ikonica = Add<Image>("Ikonica", k.nativeAdCeo);
		k.crossPromoCeo = Obj("CrossPromo", k.ekran);
		// Cross-promo row at y 2.2, with x from -1.65 to 1.65.
		k.games = ARed(k.crossPromoCeo, 2.2f, "emmaDugme", "mashaDugme", "oscarDugme", "ladyDogDugme");
		// Five buttons at y -2.2, with x from -2.2 to 2.2; none of them is kept in AKraj.
		ARed(k.ekran, -2.2f, "RestartDugme", "QuitDugme", "ReturnToMenuButton", "LeaderboardDugme", "DoubleCoinsDugme");
		return k;
	}

	/// <summary>
	/// A yes/no/close dialog, inactive under parent, with its buttons at x -1.1, 0 and 1.1 and y
	/// -1. The revive and double-coins screens of all four scenes use it, each adding its own
	/// component to the returned object.
	/// </summary>
	static GameObject ADaNe(string name, GameObject parent)
	{
		GameObject ekran = Obj(name, parent, false);
		ARed(ekran, -1f, "YesDugme", "NoDugme", "xDugme");
		return ekran;
	}

	// ---- 4. Catch the Cake ----

	static void CatchTheCake()
	{
		// Builds scene 4 in dependency order. Sound and localisation come first, then the screen
		// hub, whose screen list is filled only at the very end, once every screen exists.
		Camera kamera = AKamera();
		GameObject loader = ALoader();
		AApps();
		// Nine sources in one array. The builder reads only index 0 (background, for the end
		// screen) and index 1 (click, for the end, pause and double-coins screens), so these fixed
		// indices must match Many's order.
		kontrolaZvukaMajmuni zvuk = Add<kontrolaZvukaMajmuni>("Zvuci");
		zvuk.Zvuci = Many<AudioSource>("Zvuk", zvuk.gameObject, 9);
		xmlParserMajmuni xml = Add<xmlParserMajmuni>("Lokalizacija");
		xml.Tekstovi = ATekstovi(13);

		// The hub: the screens below receive it as upaliEkran, ekrani or kontrola. Its three
		// effect objects (shake, smoke above, smoke below) start inactive. The pause, game and
		// revive screens receive these same objects, not copies.
		kontrolaEkrana ekrani = Add<kontrolaEkrana>("EkraniMajmuni");
		GameObject e = ekrani.gameObject;
		ekrani.pustiZvuk = zvuk;
		ekrani.shakeEfekat = Obj("ShakeCamera", e, false);
		ekrani.dimGoreEfekat = Obj("DimGore", e, false);
		ekrani.dimDoleEfekat = Obj("DimDole", e, false);

		GameObject hud = Obj("Hud");
		Button("PauzaDugme", hud, 2.2f, 4.3f, 0.6f);

		// Screen 0: the tutorial over the game.
		TutorijalEkran tut = Add<TutorijalEkran>("TutorijalEkran", e, false);
		tut.HudCamera = kamera;
		tut.upaliEkran = ekrani;
		tut.pustiZvuk = zvuk;
		Button("xDugmeTutEkran", tut.gameObject, 0f, -2.2f, 0.9f);

		// Screen 1: the end of the round.
		AKraj k = AKrajEkran(e);
		// The end component copies every AKraj handle field by field and uses sound 0 as its
		// background sound.
		KrajIgriceCatchTheCandy kraj = k.ekran.AddComponent<KrajIgriceCatchTheCandy>();
		kraj.hudCamera = kamera;
		kraj.KlikZvuk = zvuk.Zvuci[1];
		kraj.pozadinskiZvuk = zvuk.Zvuci[0];
		kraj.loader = loader;
		kraj.brojCoina = k.brojCoina;
		kraj.score = k.score;
		kraj.highScore = k.highScore;
		kraj.panelTransform = k.panel;
		kraj.darkBackground = k.dark;
		kraj.nativeAdCeo = k.nativeAdCeo;
		kraj.callToActionTXT = k.callToAction;
		kraj.titleTXT = k.title;
		kraj.descriptionTXT = k.description;
		kraj.ikonica = k.ikonica;
		kraj.crossPromoCeo = k.crossPromoCeo;
		kraj.games = k.games;

		// Screen 2: the monkeys' own pause screen.
		PauzaEkranMajmuni pauzaMajmuni = APauza("PauzaEkranMajmuni").AddComponent<PauzaEkranMajmuni>();
		// Moved under the hub with worldPositionStays false, so its local layout is kept and it
		// becomes screen 2 in the hub's list.
		pauzaMajmuni.transform.SetParent(e.transform, false);
		pauzaMajmuni.HudCamera = kamera;
		pauzaMajmuni.upaliEkran = ekrani;
		pauzaMajmuni.zvuci = zvuk;
		pauzaMajmuni.shakeEfekat = ekrani.shakeEfekat;
		pauzaMajmuni.Loader = loader;

		// Screen 3: the game; the ball turns and shoots at the two monkeys.
		GameObject igra = Obj("GamePlay", e, false);
		// The game screen starts inactive; the hub lists it at index 3.
		kontrolaMajmuni km = igra.AddComponent<kontrolaMajmuni>();
		km.HudCamera = kamera;
		km.upaliEkran = ekrani;
		km.pustiZvuk = zvuk;
		km.Hud = hud;
		km.HudScoreTXT = Label("HudScore", hud);
		km.HudCoinsTXT = Label("HudCoins", hud);
		// The ball carries the aim point, both shot graphics (plain on, bomb off) and the bullet
		// counter, so moving or animating the ball moves them all.
		km.sfera = Obj("Sfera", igra);
		km.sfera.AddComponent<Animation>();
		km.pozNisana = Obj("PozNisana", km.sfera).transform;
		km.grafikaKuglaObicna = Obj("KuglaObicna", km.sfera);
		km.grafikaKuglaBomba = Obj("KuglaBomba", km.sfera, false);
		km.brojMetkovatxt = ATextMesh("BrojMetkova", km.sfera);
		// The three shot templates are created as scene objects carrying KretanjeBanana; km keeps
		// only their GameObjects.
		km.metakPrefab = Add<KretanjeBanana>("Banana").gameObject;
		km.metakSmanjivanjePrefab = Add<KretanjeBanana>("BananaSmanjivanje").gameObject;
		km.bombaPrefab = Add<KretanjeBanana>("BombaMetak").gameObject;
		km.MajmuniAnimacija = Add<Animation>("MajmuniAnimacija", igra).gameObject;
		// Both monkeys get the same set: an Animation, a movement script pointing back at its own
		// object, a BoxCollider2D as its hit box and a Bomba sprite child. They differ only in the
		// movement class.
		km.MajmunGore = Obj("MajmunGore", km.MajmuniAnimacija);
		km.MajmunGore.AddComponent<Animation>();
		kretanjeMajmunaGore gore = km.MajmunGore.AddComponent<kretanjeMajmunaGore>();
		gore.majmun = km.MajmunGore;
		gore.kolMajmun = km.MajmunGore.AddComponent<BoxCollider2D>();
		gore.bomba = Add<SpriteRenderer>("Bomba", km.MajmunGore);
		km.MajmunDole = Obj("MajmunDole", km.MajmuniAnimacija);
		km.MajmunDole.AddComponent<Animation>();
		kretanjeMajmunaDole dole = km.MajmunDole.AddComponent<kretanjeMajmunaDole>();
		dole.majmun = km.MajmunDole;
		dole.kolMajmun = km.MajmunDole.AddComponent<BoxCollider2D>();
		dole.bomba = Add<SpriteRenderer>("Bomba", km.MajmunDole);
		// This boundary collider is not stored in any field.
		Add<BoxCollider2D>("GranicaGore", igra);
		km.efekatGore = Obj("EfekatGore", igra, false);
		km.efekatDole = Obj("EfekatDole", igra, false);
		km.dimGoreEfekat = ekrani.dimGoreEfekat;
		km.dimDoleEfekat = ekrani.dimDoleEfekat;
		km.shakeCamera = ekrani.shakeEfekat;

		// Screen 4: revive, first stage; its second stage offers double coins.
		ReviveEkranMajmuni revive = ADaNe("ReviveEkran", e).AddComponent<ReviveEkranMajmuni>();
		// revive, the first stage (prviEkran true), links to revive2 through missingBonus. Only
		// revive2 shows a bonus count, as a TextMesh. Only revive appears in the hub's list.
		ReviveEkranMajmuni revive2 = ADaNe("ReviveEkran2", e).AddComponent<ReviveEkranMajmuni>();
		revive.prviEkran = true;
		revive.missingBonus = revive2.gameObject;
		revive2.brojKoinaBonus = ATextMesh("BrojKoinaBonus", revive2.gameObject);
		foreach (ReviveEkranMajmuni r in new[] { revive, revive2 })
		{
			r.HudCamera = kamera;
			r.ekrani = ekrani;
			r.pustiZvuk = zvuk;
			r.shakeEfekat = ekrani.shakeEfekat;
		}

		// The pause screen the game's pause button opens.
		PauseScriptCatch pauza = APauza("PauzaEkran").AddComponent<PauseScriptCatch>();
		// This pause is the one the game's km.pauzaEkran opens. It stays at the scene root, unlike
		// the monkeys' own pause under the hub.
		pauza.KlikZvuk = zvuk.Zvuci[1];
		pauza.loader = loader;
		pauza.HUD = hud;
		pauza.HudCamera = kamera;
		km.pauzaEkran = pauza.gameObject;

		// The double-coins offer and its second screen.
		DoubleCoinsScriptCatch dupli = ADaNe("DoubleCoinsEkran", e).AddComponent<DoubleCoinsScriptCatch>();
		// dupli links to dupli2 through drugiEkranZaVideo. Both take the hub as kontrola and the
		// same end screen. dupli2's bonus count is a UI label, not a TextMesh as on revive2.
		DoubleCoins2CatchTheCandy dupli2 = ADaNe("DoubleCoinsEkran2", e).AddComponent<DoubleCoins2CatchTheCandy>();
		dupli.hudKamera = kamera;
		dupli.KlikZvuk = zvuk.Zvuci[1];
		dupli.drugiEkranZaVideo = dupli2.gameObject;
		dupli.loader = loader;
		dupli.kontrola = ekrani;
		dupli.krajEkran = k.ekran;
		dupli2.brojKoinaBonus = Label("BrojKoinaBonus", dupli2.gameObject);
		dupli2.KlikZvuk = zvuk.Zvuci[1];
		dupli2.loader = loader;
		dupli2.kontrola = ekrani;
		dupli2.krajEkran = k.ekran;
		dupli2.hudCamera = kamera;

		// Wired last, after every screen exists. The array order is the screen numbering in the
		// comments above: 0 tutorial, 1 end, 2 monkeys' pause, 3 game, 4 revive. The game's pause,
		// the second revive and both double-coins screens are not in it.
		ekrani.glavnaKontrola = km;
		ekrani.ekraniSvi = new[] { tut.gameObject, k.ekran, pauzaMajmuni.gameObject, igra, revive.gameObject };
	}

	// ---- 5. The Big Guy Jumps (Clash of Pets) ----

	static void TheBigGuyJumps()
	{
		// Unlike scene 4, there is no hub component here. The game controller k and the screens
		// link to each other directly.
		Camera kamera = AKamera();
		GameObject loader = ALoader();
		AApps();
		// One click source serves the game, pause, end and double-coins screens.
		AudioSource klik = Add<AudioSource>("KlikZvuk");
		XMLWatchOut xml = Add<XMLWatchOut>("Lokalizacija");
		xml.Tekstovi = ATekstovi(14);
		// A plain holder that the pause, end, revive and double-coins screens are parented to.
		GameObject ekrani = Obj("Ekrani");

		GameObject hud = Obj("HUD");
		HUDClashOfPets hudClash = hud.AddComponent<HUDClashOfPets>();
		hudClash.scoreTXT = Label("Score", hud);
		hudClash.coinsTXT = Label("Coins", hud);
		Button("PauzaDugme", hud, 2.2f, 4.3f, 0.6f);

		// The game, behind the buttons (z 10); the tutorial turns it on.
		GameObject kontrola = Obj("Kontrola", (Transform)null, false);
		kontrola.transform.position = new Vector3(0f, 0f, 10f);
		KontrolaWatchOut k = kontrola.AddComponent<KontrolaWatchOut>();
		k.hudCamera = kamera;
		k.NovcicSound = Add<AudioSource>("NovcicSound", kontrola);
		k.GameOver = Add<AudioSource>("GameOver", kontrola);
		k.Jump = Add<AudioSource>("Jump", kontrola);
		k.dugme = klik;
		k.Brojka = ATextMesh("Brojka", kontrola);
		// The coin and score fields are the HUDClashOfPets labels themselves, so both components
		// refer to the same Text objects.
		k.BrojkaCoins = hudClash.coinsTXT;
		k.ScoreText = hudClash.scoreTXT;
		k.HighscoreText = Label("Highscore", hud);
		k.HUD = hud;
		k.Levo = Obj("Levo", kontrola).transform;
		k.Desno = Obj("Desno", kontrola).transform;
		// Delovi: left big, left small, right big, right small; the small one dies when a big one lands on it.
		k.Delovi = new[] { Obj("LevoVeliki", k.Levo), Obj("LevoMali", k.Levo), Obj("DesnoVeliki", k.Desno), Obj("DesnoMali", k.Desno) };
		// Each part gets an Animation and a ZavrshioSkok. The name test gives LevoVeliki and
		// DesnoVeliki a 3D BoxCollider. LevoMali and DesnoMali instead get a TriggerMali child
		// whose effect starts inactive.
		foreach (GameObject deo in k.Delovi)
		{
			deo.AddComponent<Animation>();
			deo.AddComponent<ZavrshioSkok>();
			if (deo.name.Contains("Veliki")) deo.AddComponent<BoxCollider>();
			else Add<TriggerMali>("TriggerMali", deo).Efekat = Obj("Efekat", deo, false);
		}
		// Levo1, Levo2, Desno1, Desno2 and the four animators take Delovi by position. The order
		// above (left before right, big before small) must hold, or they point at the wrong parts.
		k.Levo1 = k.Delovi[0];
		k.Levo2 = k.Delovi[1];
		k.Desno1 = k.Delovi[2];
		k.Desno2 = k.Delovi[3];
		k.leviAnimatorVeliki = k.Delovi[0].AddComponent<Animator>();
		k.leviAnimatorMali = k.Delovi[1].AddComponent<Animator>();
		k.desniAnimatorVeliki = k.Delovi[2].AddComponent<Animator>();
		k.desniAnimatorMali = k.Delovi[3].AddComponent<Animator>();
		k.novcic = Obj("Novcic", kontrola, false);
		Obj("Zvezda", k.novcic);
		k.zvezdice = Obj("HolderZaZvezdiceWatchOut", kontrola, false);
		// A separate PustiEfekat object at the root, with its own inactive Efekat child.
		Obj("Efekat", Obj("PustiEfekat").AddComponent<PustiEfekat>().gameObject, false);

		// The tutorial holds the inactive Kontrola and four hint objects; only Sredina starts
		// active.
		ObjasnjenjeWatch tut = Add<ObjasnjenjeWatch>("Objasnjenje");
		tut.Sredina = Obj("Sredina", tut.gameObject);
		tut.Levo = Obj("Levo", tut.gameObject, false);
		tut.Desno = Obj("Desno", tut.gameObject, false);
		tut.Tap = Obj("Tap", tut.gameObject, false);
		tut.Kontrola = kontrola;

		PauseScriptClash pauza = APauza("PauzaEkran").AddComponent<PauseScriptClash>();
		pauza.transform.SetParent(ekrani.transform, false);
		pauza.KlikZvuk = klik;
		pauza.loader = loader;
		pauza.HUD = hud;
		pauza.HudCamera = kamera;
		k.PauzaEkran = pauza.gameObject;
		// HUDSpikes sits on the same HUD object as HUDClashOfPets and points at the same pause
		// screen as k.PauzaEkran.
		HUDSpikes spikes = hud.AddComponent<HUDSpikes>();
		spikes.HUD = hud;
		spikes.pauzaGame = pauza.gameObject;

		AKraj kk = AKrajEkran(ekrani);
		KrajIgriceClashOfPets kraj = kk.ekran.AddComponent<KrajIgriceClashOfPets>();
		kraj.hudCamera = kamera;
		kraj.KlikZvuk = klik;
		kraj.loader = loader;
		kraj.brojCoina = kk.brojCoina;
		kraj.score = kk.score;
		kraj.highScore = kk.highScore;
		kraj.panelTransform = kk.panel;
		kraj.darkBackground = kk.dark;
		kraj.nativeAdCeo = kk.nativeAdCeo;
		kraj.callToActionTXT = kk.callToAction;
		kraj.titleTXT = kk.title;
		kraj.descriptionTXT = kk.description;
		kraj.ikonica = kk.ikonica;
		kraj.crossPromoCeo = kk.crossPromoCeo;
		kraj.games = kk.games;
		k.KrajEkran = kk.ekran;
		// This label lives on the end screen but is held by the game controller, not by
		// KrajIgriceClashOfPets.
		k.BrojkaCoinsFinal = Label("BrojkaCoinsFinal", kk.ekran);

		// Revive offer and its double-coins stage.
		ReviveEkranWatchOut revive = ADaNe("ReviveEkran", ekrani).AddComponent<ReviveEkranWatchOut>();
		// revive links to revive2 through missingBonus, and revive2 holds the end screen. The game
		// keeps both screens, in revivveEkran and revivveEkran2.
		ReviveEkranWatchOut2 revive2 = ADaNe("ReviveEkran2", ekrani).AddComponent<ReviveEkranWatchOut2>();
		revive.missingBonus = revive2.gameObject;
		revive.HudCamera = kamera;
		revive.kontrola = k;
		revive2.brojKoinaBonus = ATextMesh("BrojKoinaBonus", revive2.gameObject);
		revive2.krajIgreEkran = kk.ekran;
		revive2.HudCamera = kamera;
		revive2.kontrola = k;
		k.revivveEkran = revive.gameObject;
		k.revivveEkran2 = revive2.gameObject;

		DoubleCoinsScriptClash dupli = ADaNe("DoubleCoinsEkran", ekrani).AddComponent<DoubleCoinsScriptClash>();
		DoubleCoins2Clash dupli2 = ADaNe("DoubleCoinsEkran2", ekrani).AddComponent<DoubleCoins2Clash>();
		dupli.hudKamera = kamera;
		dupli.KlikZvuk = klik;
		dupli.drugiEkranZaVideo = dupli2.gameObject;
		dupli.loader = loader;
		dupli.kontrola = k;
		dupli.krajEkran = kk.ekran;
		dupli2.brojKoinaBonus = Label("BrojKoinaBonus", dupli2.gameObject);
		dupli2.KlikZvuk = klik;
		dupli2.loader = loader;
		dupli2.kontrola = k;
		dupli2.krajEkran = kk.ekran;
		dupli2.hudCamera = kamera;
	}

	// ---- 6. Juicy Splash (the match-3 kit plays the board) ----

	static void JuicySplash()
	{
		// The kit's LevelManager gets only four things from this builder: the board, the pause
		// button, the end menu and the pause menu.
		Camera kamera = AKamera();
		GameObject loader = ALoader();
		AApps();
		AudioSource klik = Add<AudioSource>("KlikZvuk");
		LevelManager kit = Add<LevelManager>("LevelManager");
		// SoundBase is added to the object of the AudioSource created on the same line.
		Add<AudioSource>("SoundBase").gameObject.AddComponent<SoundBase>();
		Add<EventsListener>("EventsListener");

		// The board, behind the menus (z 10): three strawberries and two kiwis.
		kit.board = Obj("Tabla").transform;
		kit.board.position = new Vector3(0f, 0f, 10f);
		// Five pieces at y -3, with x from -2.2 to 2.2, alternating Jagoda and Kivi. Names repeat,
		// so the pieces differ only by position.
		ARed(kit.board.gameObject, -3f, "Jagoda", "Kivi", "Jagoda", "Kivi", "Jagoda");
		// A new Hud object holds only this button.
		kit.pauseButton = Button("PauseDugme", Obj("Hud"), 2.2f, 4.3f, 0.6f);

		GameObject meniji = Obj("NoviMeniji");
		// The banner starts inactive and no field here refers to it.
		Add<Animation>("PreCompleteBanner", meniji, false);

		AKraj k = AKrajEkran(meniji);
		KrajIgriceConnect kraj = k.ekran.AddComponent<KrajIgriceConnect>();
		kraj.smashCamera = kamera;
		kraj.KlikZvuk = klik;
		kraj.loader = loader;
		kraj.brojKoina = k.brojCoina;
		kraj.score = k.score;
		kraj.highScore = k.highScore;
		kraj.panelTransform = k.panel;
		kraj.darkBackground = k.dark;
		kraj.nativeAdCeo = k.nativeAdCeo;
		kraj.callToActionTXT = k.callToAction;
		kraj.titleTXT = k.title;
		kraj.descriptionTXT = k.description;
		kraj.ikonica = k.ikonica;
		kraj.crossPromoCeo = k.crossPromoCeo;
		kraj.games = k.games;

		// The kit opens MenuFailed when a round ends.
		MenuFailedScript failed = Add<MenuFailedScript>("MenuFailed", meniji, false);
		// MenuFailed is the kit's endMenu and holds the end screen and both double-coins screens.
		// It is the one piece here linked to all three.
		failed.krajEkran = k.ekran;
		kit.endMenu = failed.gameObject;

		// The double-coins offer and its second screen, with Stack Jump's buttons; MenuFailed pays the bonus after the video.
		DoubleCoinsScriptStackJump dupli = ADaNe("DoubleCoinsEkran", meniji).AddComponent<DoubleCoinsScriptStackJump>();
		DoubleCoins2Connect dupli2 = ADaNe("DoubleCoinsEkran2", meniji).AddComponent<DoubleCoins2Connect>();
		failed.doubleCoinsEkran = dupli.gameObject;
		failed.doubleCoinsEkran2 = dupli2.gameObject;
		// Each chained assignment sets dupli2 first, then dupli, to the same value. Unlike scenes
		// 4 and 5, neither screen gets a kontrola.
		dupli.hudKamera = dupli2.hudCamera = kamera;
		dupli.KlikZvuk = dupli2.KlikZvuk = klik;
		dupli.loader = dupli2.loader = loader;
		dupli.krajEkran = dupli2.krajEkran = k.ekran;
		dupli.drugiEkranZaVideo = dupli2.gameObject;
		dupli2.brojKoinaBonus = Label("BrojKoinaBonus", dupli2.gameObject);

		// Moved under NoviMeniji and given to the kit as pauseMenu. Like the end screen here, it
		// takes the camera as smashCamera.
		PauseScriptConnect pauza = APauza("MenuPause").AddComponent<PauseScriptConnect>();
		pauza.transform.SetParent(meniji.transform, false);
		pauza.KlikZvuk = klik;
		pauza.loader = loader;
		pauza.smashCamera = kamera;
		kit.pauseMenu = pauza.gameObject;
	}

	// ---- 7. Draw Lines (the level-select kit plays the lines) ----

	static void DrawLines()
	{
		// Unlike the other three scenes, this pause is a UI button with an onClick listener, and
		// the level select holds most of the other screens.
		Camera kamera = AKamera();
		GameObject loader = ALoader();
		AApps();
		AudioSource klik = Add<AudioSource>("KlikZvuk");
		// AudioSources is added with no field set here.
		Add<AudioSources>("AudioSources");

		HudKontrola hud = Add<HudKontrola>("HUD");
		hud.novcici = Label("Novcici", hud.gameObject);
		hud.poeni = Label("Poeni", hud.gameObject);
		GameManager game = Add<GameManager>("GameManager");
		// The Timer goes on GameManager's own object.
		game.timer = game.gameObject.AddComponent<Timer>();
		// The level's board, behind the menus (z 10): three dots whose lines complete it.
		game.board = Obj("Tabla").transform;
		game.board.position = new Vector3(0f, 0f, 10f);
		// Three dots at y 3, with x at -1.1, 0 and 1.1.
		ARed(game.board.gameObject, 3f, "Tacka1", "Tacka2", "Tacka3");
		UIEvents events = Add<UIEvents>("UIEvents");
		GameObject topCanvas = Obj("TopCanvas");
		GameObject ekrani = Obj("Ekrani");

		SelectLevelManualy s = Add<SelectLevelManualy>("SelectLevelManualy");
		// Seven boards, each with its Mission on the first child; one group holding one level.
		s.misijeHolder = Obj("Misije");
		// Boards Tabla0 to Tabla6; each Mission's title repeats its board's name, so board 3 gets
		// "Tabla3".
		for (int i = 0; i < 7; i++) Add<Mission>("Misija", Obj("Tabla" + i, s.misijeHolder)).missionTitle = "Tabla" + i;
		// The level holder starts inactive; its only level has ID 1.
		s.leveliHolder = Obj("Leveli", (Transform)null, false);
		GameObject grupa = Obj("Grupa", s.leveliHolder);
		grupa.AddComponent<Group>();
		Add<TableLevel>("Level", Obj("Nivoi", grupa)).ID = 1;
		s.sveOstalo = Obj("SveOstalo");
		s.tutorijal = Obj("Tutorijal", (Transform)null, false);
		s.noviCanvas = Obj("NoviCanvas", (Transform)null, false);
		s.hudHolder = Obj("HudHolder");
		// Add<Button> resolves to UnityEngine.UI.Button, not this class's Button helper. The
		// listener calls into events, and the pause screen is attached to events further down.
		GameObject pauseDugme = Add<Button>("PauseDugme", s.hudHolder).gameObject;
		pauseDugme.GetComponent<Button>().onClick.AddListener(events.PauseGameButtonEvent);

		NoviTajmer tajmer = Add<NoviTajmer>("Tajmer");
		s.tajmer = tajmer.gameObject;
		tajmer.pocetniObjekat = Obj("TapToStart", tajmer.gameObject);
		Obj("LoaderSkale", tajmer.gameObject);
		// The timer text is created but not assigned to any field.
		ATextMesh("tajmerTXT", tajmer.gameObject);
		tajmer.poginuoZvuk = Add<AudioSource>("PoginuoZvuk", tajmer.gameObject);

		AKraj k = AKrajEkran(ekrani);
		KrajIgriceDrawLines kraj = k.ekran.AddComponent<KrajIgriceDrawLines>();
		kraj.smashCamera = kamera;
		kraj.KlikZvuk = klik;
		kraj.loader = loader;
		kraj.brojCoina = k.brojCoina;
		kraj.score = k.score;
		kraj.highScore = k.highScore;
		kraj.panelTransform = k.panel;
		kraj.darkBackground = k.dark;
		kraj.nativeAdCeo = k.nativeAdCeo;
		kraj.callToActionTXT = k.callToAction;
		kraj.titleTXT = k.title;
		kraj.descriptionTXT = k.description;
		kraj.ikonica = k.ikonica;
		kraj.crossPromoCeo = k.crossPromoCeo;
		kraj.games = k.games;
		kraj.topCanvas = topCanvas;
		// The level select and the timer share one end screen, just as they share the first revive
		// screen below.
		s.krajEkran = tajmer.krajEkran = k.ekran;

		// The first revive holds the second (missingBonus) and the UI pause button; both hold the
		// end screen. The timer gets only the first, while the level select keeps both.
		RevievEkranPrvi revive = ADaNe("ReviveEkran", ekrani).AddComponent<RevievEkranPrvi>();
		RevievEkranDrugi revive2 = ADaNe("ReviveEkran2", ekrani).AddComponent<RevievEkranDrugi>();
		revive.HudCamera = revive2.HudCamera = kamera;
		revive.krajEkran = revive2.krajEkran = k.ekran;
		revive.missingBonus = revive2.gameObject;
		revive.pauseDugme = pauseDugme;
		s.revievEkranPrvi = tajmer.revievEkran = revive.gameObject;
		s.revievEkranDrugi = revive2.gameObject;

		// The pause and UIEvents refer to each other: eventsSkripta is events, and
		// events.pauseDialog is this screen. Its HUD is the HudHolder that carries the pause
		// button.
		PauseDrawLines pauza = APauza("PauseEkran").AddComponent<PauseDrawLines>();
		pauza.transform.SetParent(ekrani.transform, false);
		pauza.KlikZvuk = klik;
		pauza.HUD = s.hudHolder;
		pauza.HUDCamera = kamera;
		pauza.loader = loader;
		pauza.eventsSkripta = events;
		events.pauseDialog = pauza.gameObject;

		// The reward object starts inactive and links the top canvas with GameManager.
		YesButtonReward reward = Add<YesButtonReward>("YesButtonReward", ekrani, false);
		reward.topCanvas = topCanvas;
		reward.game = game;

		// As in scene 6, no kontrola is set. Only dupli gets the top canvas, which the end screen
		// and the reward also hold.
		DoubleCoinsScriptDrawLines dupli = ADaNe("DoubleCoinsEkran", ekrani).AddComponent<DoubleCoinsScriptDrawLines>();
		DoubleCoins2DrawLines dupli2 = ADaNe("DoubleCoinsEkran2", ekrani).AddComponent<DoubleCoins2DrawLines>();
		dupli.hudKamera = dupli2.hudCamera = kamera;
		dupli.KlikZvuk = dupli2.KlikZvuk = klik;
		dupli.loader = dupli2.loader = loader;
		dupli.krajEkran = dupli2.krajEkran = k.ekran;
		dupli.topCanvas = topCanvas;
		dupli.drugiEkranZaVideo = dupli2.gameObject;
		dupli2.brojKoinaBonus = Label("BrojKoinaBonus", dupli2.gameObject);
	}
}
