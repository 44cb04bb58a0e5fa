// B. Pet care in the main scene; C1 coins and diamonds; E1 missions; F6 update check; F8 reminders; A6 splash.
using System.Linq;
using System.Xml;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

/// <summary>
/// Main-scene tests built on the GameTest helpers. Most of them seed PlayerPrefs before MainScene,
/// drive the scene with taps, drags and simulated time through Player, and then read back
/// PlayerPrefs keys, Constants flags and the Main.dialogs array, indexed by
/// DialogController.DialogMode.
/// </summary>
public class PetCareTests : GameTest
{
	/// <summary>The main scene after its first second, with the after-tutorial level-up already had.</summary>
	static void FeedFirstDrink()
	{
		// GameObject.Find returns FoodDrinks0 only while the plate shows it
		// (B4_NoFoodShowsTheEmptyPlate finds no item without food), so callers stock
		// foodAmountDrinks[0] and open the kitchen before dragging it onto the mouth position in
		// HUD camera space.
		Drag(Main.hudCamera, GameObject.Find("FoodDrinks0"), Main.manager.mouthPosition.position);
	}

	[Fact]
	public void MainSceneRunsWithoutExceptions()
	{
		// Scene 3 is the index A1 in StartTests expects later launches to reach; it is loaded
		// directly and left running 3 s with no input, only so that NoExceptions can check the
		// log.
		Load(3);
		Player.Run(3f);
		NoExceptions();
	}

	[Fact]
	public void B3_FeedingRaisesFoodEnergyAndLevelPoints()
	{
		// Two sweets in slot 0 and kitchen energy 50 leave room for a gain that stays below 100,
		// so the food's full energy value shows up unchanged.
		PlayerPrefsX.SetIntArray("foodAmountSweets", new[] { 2, 0, 0, 0, 0, 0 });
		PlayerPrefs.SetInt("EnergijaKuhinja", 50);
		MainScene();
		Tap(Main.hudCamera, "KitchenRoom");
		Player.Run(0.5f);

		Drag(Main.hudCamera, GameObject.Find("FoodSweets0"), Main.manager.mouthPosition.position);

		// The expected kitchen energy is 50 plus the value ReturnEnergyOfTheCurrentFood gives for
		// (4, 0), the pair this test uses for the dragged FoodSweets0.
		Assert.Equal(50 + Main.manager.foodShop.ReturnEnergyOfTheCurrentFood(4, 0), Main.energy.ReturnKitchenEnergy());
		// Eating consumes one item: the stored count goes from 2 to 1, read back with default 0
		// and length 6.
		Assert.Equal(1, PlayerPrefsX.GetIntArray("foodAmountSweets", 0, 6)[0]);
		// PoeniNivoa starts unset, that is 0, so after one meal it must equal the same energy
		// value the kitchen gained.
		Assert.Equal(Main.manager.foodShop.ReturnEnergyOfTheCurrentFood(4, 0), PlayerPrefs.GetInt("PoeniNivoa"));
		NoExceptions();
	}

	[Fact]
	public void B3_FullPetDoesNotEat()
	{
		PlayerPrefsX.SetIntArray("foodAmountDrinks", new[] { 2, 0, 0, 0, 0, 0 });
		// At kitchen energy 100 the drag is refused. The count stays 2, PoeniNivoa stays 0, and
		// FoodDrinks0 can still be found on the plate.
		PlayerPrefs.SetInt("EnergijaKuhinja", 100);
		MainScene();
		Tap(Main.hudCamera, "KitchenRoom");
		Player.Run(0.5f);

		FeedFirstDrink();

		Assert.Equal(2, PlayerPrefsX.GetIntArray("foodAmountDrinks", 0, 6)[0]);
		Assert.Equal(0, PlayerPrefs.GetInt("PoeniNivoa"));
		Assert.True(GameObject.Find("FoodDrinks0") != null, "the food went back to the plate");
	}

	[Fact]
	public void B12_LevelUpOpensTheScreenAndTheVideoDoublesTheReward()
	{
		// A drink worth 10 points.
		PlayerPrefs.SetInt("PoeniNivoa", 95);
		PlayerPrefsX.SetIntArray("foodAmountDrinks", new[] { 1, 0, 0, 0, 0, 0 });
		PlayerPrefs.SetInt("EnergijaKuhinja", 50);
		MainScene();
		GoTo("KitchenRoom");
		FeedFirstDrink();

		// 95 points plus the 10 of the drink make 105. The test expects level 2, with 5 points
		// carried into the new level and the levelUp dialog open.
		Assert.Equal(2, Constants.level);
		Assert.Equal(5, PlayerPrefs.GetInt("PoeniNivoa"));
		Assert.True(Main.dialogs[(int)DialogController.DialogMode.levelUp].activeSelf);
		// The level's coins are paid at once, so brojKoina already equals ReturnCoinsForLevel. The
		// diamond amount is kept only to check the doubling below.
		int coins = Main.items.ReturnCoinsForLevel(), diamonds = Main.items.ReturnDiamondsForLevel();
		Assert.Equal(coins, PlayerPrefs.GetInt("brojKoina"));
		// A level-up counts once toward Mission1_Level_up_3_times.
		Assert.Equal(1, PlayerPrefs.GetInt(MissionsMainController.missionName.Mission1_Level_up_3_times.ToString()));

		// This first tap lands inside the 5 s block, so coins must be unchanged. Only the tap
		// after Player.Run(5f) plays the video that doubles both rewards.
		Tap(Main.hudCamera, "DoubleCoinsVideoBtn");
		Assert.Equal(coins, PlayerPrefs.GetInt("brojKoina"));   // clicks blocked for 5 s
		Player.Run(5f);
		Tap(Main.hudCamera, "DoubleCoinsVideoBtn");
		Player.Run(1f);

		// After the video, coins and diamonds each stand at twice the level amount, and the reward
		// dialog is open.
		Assert.Equal(2 * coins, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(2 * diamonds, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.True(Main.dialogs[(int)DialogController.DialogMode.reward].activeSelf);
		NoExceptions();
	}

	[Fact]
	public void B12_LevelThreeNamesTheFastFoodItUnlocks()
	{
		// Level 2 with 195 points: the same 10-point drink brings 205, and the test expects level
		// 3, whose unlock panel's first text must read "Fast food".
		PlayerPrefs.SetInt("Nivo", 2);
		PlayerPrefs.SetInt("PoeniNivoa", 195);
		PlayerPrefsX.SetIntArray("foodAmountDrinks", new[] { 1, 0, 0, 0, 0, 0 });
		PlayerPrefs.SetInt("EnergijaKuhinja", 50);
		MainScene();
		GoTo("KitchenRoom");
		FeedFirstDrink();
		Assert.Equal(3, Constants.level);
		Assert.Equal("Fast food", Object.FindObjectOfType<ElementsToUnlockInterface>().text[0].text);
		// Wait out the 5 s click block, then take the doubling video. After it, poceoLevelUp must
		// be false again.
		Player.Run(5f);
		Tap(Main.hudCamera, "DoubleCoinsVideoBtn");
		Player.Run(1f);
		Assert.False(Constants.poceoLevelUp);
		NoExceptions();
	}

	[Fact]
	public void C1_CoinsAndDiamondsAreShownAndSurviveARestart()
	{
		// A coin pack bought with 50 diamonds.
		MainScene(diamonds: 60);
		Tap(Main.hudCamera, "Coins");
		Tap(Main.hudCamera, "ButtonBuyHandfullOffer");
		int coins = Constants.dobitakCoinShop[2];
		Assert.Equal(coins.ToString(), Main.coins.coinsText.text);
		Assert.Equal("10", Main.coins.diamondsText.text);
		Assert.Equal(coins, Constants.brojKoina);

		Relaunch();
		Assert.Equal(coins, Constants.brojKoina);
		Assert.Equal("10", Main.coins.diamondsText.text);
	}

	[Fact]
	public void E1_MissionProgressIsCappedAndOnlyActiveMissionsCount()
	{
		MainScene();
		// missionControl is read statically, so the main scene must be running before missions can
		// be reported.
		MissionsMainController missions = MissionsMainController.missionControl;
		string drawLines = MissionsMainController.missionName.Mission2_Earn_20_coins_in_Draw_lines_game.ToString();

		// 15 of 20: progress is stored under the enum value's name, and zadatak2 is not written
		// until the goal is reached.
		missions.MissionCompleted(MissionsMainController.missionName.Mission2_Earn_20_coins_in_Draw_lines_game, 15);
		Assert.Equal(15, PlayerPrefs.GetInt(drawLines));
		Assert.False(PlayerPrefs.HasKey("zadatak2"));
		// 15 + 10 = 25 passes the goal, so progress is capped at 20 and zadatak2 appears.
		missions.MissionCompleted(MissionsMainController.missionName.Mission2_Earn_20_coins_in_Draw_lines_game, 10);
		Assert.Equal(20, PlayerPrefs.GetInt(drawLines));
		Assert.True(PlayerPrefs.HasKey("zadatak2"));

		// Mission 6 is not among the five active ones.
		missions.MissionCompleted(MissionsMainController.missionName.Mission6_Cuddle_with_your_pet_for_10_seconds, 1, 0);
		// Mission 6 is not active, so the call writes neither its progress key nor zadatak6.
		Assert.False(PlayerPrefs.HasKey(MissionsMainController.missionName.Mission6_Cuddle_with_your_pet_for_10_seconds.ToString()));
		Assert.False(PlayerPrefs.HasKey("zadatak6"));
	}

	static int RoomsOn()
	{
		// Counts how many of the six room flags are true. The room tests expect exactly 1 inside a
		// room and 0 back in the yard.
		return new[] { Constants.poceoIdleZaJedenje, Constants.poceoIdleZaTusiranje, Constants.poceoIdleZaWC, Constants.uKuciciJe,
			Constants.poceloLjuljanje, Constants.poceoDressUp }.Count(on => on);
	}

	static void GoTo(string roomButton)
	{
		// Taps a HUD button by its object name, then runs 0.5 s of game time before the caller
		// asserts on the room it opened.
		Tap(Main.hudCamera, roomButton);
		Player.Run(0.5f);
	}

	static int AnimationId()
	{
		// Reads the integer AnimationID parameter of the avatar's Animator; B8 and B11 compare it
		// with fixed ids.
		return Main.animations.avatarAnimator.GetInteger("AnimationID");
	}

	[Fact]
	public void B1_FirstStartWritesItsKeysAndShowsAtMostOneDialog()
	{
		// A first start with empty PlayerPrefs must write SetTimeFirstTime2, StaroVremeIzlaz and
		// OldTimeDailyMission within its first second, and may show at most one dialog.
		MainScene();
		Player.Run(1f);
		Assert.True(PlayerPrefs.HasKey("SetTimeFirstTime2"));
		Assert.True(PlayerPrefs.HasKey("StaroVremeIzlaz"));
		Assert.True(PlayerPrefs.HasKey("OldTimeDailyMission"));
		Assert.True(Main.dialogs.Count(d => d.activeSelf) <= 1);
	}

	[Fact]
	public void B1_SevenDaysAwayGive200CoinsAndTheRewardDialog()
	{
		// SetTimeFirstTime2 marks an earlier start. StaroVremeIzlaz holds the exit time as a
		// DateTime.ToBinary string, here 8 days back, which is beyond the seven days of the test
		// name.
		PlayerPrefs.SetString("SetTimeFirstTime2", "set");
		PlayerPrefs.SetString("StaroVremeIzlaz", System.DateTime.Now.AddDays(-8).ToBinary().ToString());
		MainScene();
		// The gift takes brojKoina from 0 to 200, and its reward dialog must be the only active
		// one.
		Assert.Equal(200, PlayerPrefs.GetInt("brojKoina"));
		Assert.True(Main.dialogs[(int)DialogController.DialogMode.reward].activeSelf);
		Assert.Equal(1, Main.dialogs.Count(d => d.activeSelf));
	}

	[Fact]
	public void B2_EachRoomButtonOpensOneRoomAndTheYardButtonReturns()
	{
		MainScene();
		// Each step enters one room and checks that room's flag; RoomsOn staying at 1 shows the
		// previous room's flag was cleared.
		GoTo("KitchenRoom");
		Assert.True(Constants.poceoIdleZaJedenje);
		Assert.True(Main.kitchenCamera.gameObject.activeSelf);
		Assert.Equal(1, RoomsOn());
		GoTo("BathRoom");
		Assert.True(Constants.poceoIdleZaTusiranje);
		// The kitchen is checked by its own camera being active, while the bath and bedroom are
		// checked by the main camera sitting at their anchor's position.
		Assert.Equal(Main.manager.showerCamera.transform.position, Main.camera.transform.position);
		Assert.Equal(1, RoomsOn());
		GoTo("BedRoom");
		Assert.True(Constants.uKuciciJe);
		Assert.Equal(Main.manager.bedroomCamera.transform.position, Main.camera.transform.position);
		Assert.Equal(1, RoomsOn());
		GoTo("ToiletRoom");
		Assert.True(Constants.poceoIdleZaWC);
		Assert.Equal(1, RoomsOn());
		GoTo("Swing Button");
		Assert.True(Constants.poceloLjuljanje);
		Assert.Equal(1, RoomsOn());
		GoTo("DressUp Button");
		Assert.True(Constants.poceoDressUp);
		// Dress-up is the only room here that switches the HUD, to hudRooms[1].
		Assert.True(Main.hudRooms[1].activeSelf);
		Assert.Equal(1, RoomsOn());
		// CloseDuggme clears all six flags and returns the main camera to the backyard anchor.
		GoTo("CloseDuggme");
		Assert.Equal(0, RoomsOn());
		Assert.Equal(Main.manager.backyardCamera.transform.position, Main.camera.transform.position);
		NoExceptions();
	}

	[Fact]
	public void B4_ArrowsBrowseTheOwnedFoodOnThePlate()
	{
		// Only drinks slot 0 (2 items) and fast-food slot 1 (3 items) are stocked, so the plate
		// opens on FoodDrinks0 with the count "2".
		PlayerPrefsX.SetIntArray("foodAmountDrinks", new[] { 2, 0, 0, 0, 0, 0 });
		PlayerPrefsX.SetIntArray("foodAmountFastFood", new[] { 0, 3, 0, 0, 0, 0 });
		MainScene();
		GoTo("KitchenRoom");
		Assert.Equal("FoodDrinks0", Main.plate.foodSlot.GetChild(0).name);
		Assert.Equal("2", Main.plate.numberOfFoodText.text);

		// One right-arrow tap passes over every unstocked slot and lands on FoodFast1 showing "3".
		// One left-arrow tap goes back to the drinks item.
		Tap(Main.hudCamera, "RightArrowButton");
		Assert.Equal("FoodFast1", Main.plate.foodSlot.GetChild(0).name);
		Assert.Equal("3", Main.plate.numberOfFoodText.text);
		Tap(Main.hudCamera, "LeftArrowButton");
		Assert.Equal("FoodDrinks0", Main.plate.foodSlot.GetChild(0).name);
	}

	[Fact]
	public void B4_NoFoodShowsTheEmptyPlate()
	{
		// With nothing stored, the plate shows emptyPlate, hides the arrows and holds no child
		// item.
		MainScene();
		GoTo("KitchenRoom");
		Assert.True(Main.plate.emptyPlate.activeSelf);
		Assert.False(Main.plate.arrows.activeSelf);
		Assert.Equal(0, Main.plate.foodSlot.childCount);
	}

	[Fact]
	public void B5_SoapThenShowerWashesThePetAndFoamKeepsItInTheBath()
	{
		// Cleanliness starts at 50, so both the sponge's partial gain and the shower's fill to 100
		// can be seen.
		PlayerPrefs.SetInt("trenutnaVrednostCistoce", 50);
		MainScene();
		GoTo("BathRoom");
		// The sponge is dragged to a point in main-camera world space. It must leave foam and
		// raise bath energy only to between 51 and 60.
		Drag(Main.camera, GameObject.Find("SpongeCollider"), new Vector3(0.32f, 0.15f, 0f));
		Assert.True(Main.manager.foamHolder.childCount > 0);
		Assert.InRange(Main.energy.ReturnBathroomEnergy(), 51, 60);

		// Asking for the living room while foam remains must leave the pet in the bath, with
		// poceoIdleZaTusiranje still true.
		GoTo("LivingRoom");
		Assert.True(Constants.poceoIdleZaTusiranje, "foam on the pet keeps it in the bath");

		// Four seconds of shower remove every foam child and fill bath energy to 100.
		Tap(Main.camera, "ShowerCollider");
		Player.Run(4f);
		Assert.Equal(0, Main.manager.foamHolder.childCount);
		Assert.Equal(100, Main.energy.ReturnBathroomEnergy());

		// Leaving with the water on and coming back: the next tap turns the water on again.
		GoTo("LivingRoom");
		// With the foam gone, the same exit now succeeds and no room flag stays on.
		Assert.Equal(0, RoomsOn());
		GoTo("BathRoom");
		// The water's state is read from the showerWater particle system's isPlaying.
		Tap(Main.camera, "ShowerCollider");
		Assert.True(Main.manager.showerWater.GetComponent<ParticleSystem>().isPlaying);
		NoExceptions();
	}

	[Theory]
	[InlineData(60, 63)]
	[InlineData(99, 100)]
	public void B6_TappingTheSwingRaisesPlayEnergyUpTo100(int before, int after)
	{
		// EnergijaSobaIgra is the key B10 sees saved from ReturnLivingRoomEnergy, so writing it
		// sets the starting play energy.
		PlayerPrefs.SetInt("EnergijaSobaIgra", before);
		MainScene();
		GoTo("Swing Button");
		Tap(Main.camera, "SwingCollider");
		Assert.Equal(after, Main.energy.ReturnLivingRoomEnergy());
	}

	[Fact]
	public void B7_ToiletFillsTheToiletNeed()
	{
		// A toilet need of 5, written as a float, must already set piskiMuSe when the scene
		// starts.
		PlayerPrefs.SetFloat("EnergijaZaWC", 5f);
		MainScene();
		Assert.True(Constants.piskiMuSe);
		GoTo("ToiletRoom");
		Tap(Main.camera, "PeeCollider");
		// Thirteen seconds after the pee tap, toilet energy must be 100 and piskiMuSe false.
		Player.Run(13f);
		Assert.Equal(100f, Main.energy.ReturnToiletEnergy());
		Assert.False(Constants.piskiMuSe);
		NoExceptions();
	}

	[Fact]
	public void B8_PettingAndTapsPlayAnimationsAndAdvanceMissions()
	{
		// Missions 6, 15, 37 and 44 are the active ones once the others' rewards are collected.
		for (int i = 0; i < 56; i++)
			if (i != 6 && i != 15 && i != 37 && i != 44) PlayerPrefs.SetString("pokupioNagradu" + i, "da");
		// The loop above writes "da" to pokupioNagradu0 through pokupioNagradu55 for all but the
		// four listed indexes, 52 keys in all.
		MainScene();
		// A head tap must set animation 32 within 0.1 s; a left-leg tap must set either 49 or 50.
		Tap(Main.camera, "HeadCollider");
		Player.Run(0.1f);
		Assert.Equal(32, AnimationId());
		Tap(Main.camera, "LegColliderLeft");
		Player.Run(0.1f);
		Assert.Contains(AnimationId(), new[] { 49, 50 });

		// Hold the body for 6 s, the finger moving a little.
		Input.PressMouse(Main.camera.WorldToScreenPoint(GameObject.Find("BodyCollider").transform.position));
		// 180 frames with the mouse held on the body. The pointer alternates one unit right and
		// left, so it keeps moving without leaving the collider, and mazisAvatara must be true
		// before release.
		for (int f = 0; f < 180; f++)
		{
			Player.Frame();
			Input.mousePosition += new Vector3(f % 2 == 0 ? 1f : -1f, 0f, 0f);
		}
		Assert.True(Constants.mazisAvatara);
		Input.ReleaseMouse(Input.mousePosition);
		// One frame after the release lets the scene handle it before the missions are read.
		Player.Frame();

		// The hold completes mission 15 (zadatak15) but not mission 6. Missions 37 and 44 each
		// record a count of 1.
		Assert.True(PlayerPrefs.HasKey("zadatak15"));
		Assert.False(PlayerPrefs.HasKey("zadatak6"));
		Assert.Equal(1, PlayerPrefs.GetInt(MissionsMainController.missionName.Mission37_Pet_your_little_monster_5_times_today.ToString()));
		Assert.Equal(1, PlayerPrefs.GetInt(MissionsMainController.missionName.Mission44_Cuddle_your_pet_10_times_today.ToString()));
		NoExceptions();
	}

	[Fact]
	public void B9_LightsOffPutThePetToSleepAndFullEnergyWakesIt()
	{
		// Sleep energy 50 allows sleep. Lights off sets spavaAvatar and stores OstavljenDaSpava as
		// "da", the key B9_APetLeftAsleepAndRestedWakesOnLaunch reads on launch.
		PlayerPrefs.SetFloat("EnergijaSpavacaSoba", 50f);
		MainScene();
		GoTo("BedRoom");
		Tap(Main.camera, "BedroomLightsCollider");
		Assert.True(Constants.spavaAvatar);
		Assert.Equal("da", PlayerPrefs.GetString("OstavljenDaSpava"));
		Player.Run(5.5f);
		// Without a GameRated key, Rate1 opens 5.5 s into the first sleep. xButton closes it
		// before the skip-sleep path is tried.
		Assert.True(Main.dialogs[(int)DialogController.DialogMode.Rate1].activeSelf, "the first sleep asks for a rating");
		Tap(Main.hudCamera, "xButton");

		// The skip-sleep dialog's video: explained, played, and its 50 fill the sleep.
		Tap(Main.hudCamera, "SkipSleepVideoButton");
		Assert.True(Main.dialogs[(int)DialogController.DialogMode.WatchVideo].activeSelf);
		Tap(Main.hudCamera, "WatchVideoButton");
		Player.Frames(2);
		// Two frames after WatchVideoButton, PustiVideoReklame must have been called with
		// "spavanje", the pet must be awake with OstavljenDaSpava "ne", and within a further
		// second the skip dialog must be closed.
		Assert.True(Called("PustiVideoReklame", "spavanje"));
		Assert.False(Constants.spavaAvatar);
		Assert.Equal("ne", PlayerPrefs.GetString("OstavljenDaSpava"));
		Player.Run(1f);
		Assert.False(Main.manager.skipSleepDialog.activeSelf);
		NoExceptions();
	}

	/// <summary>Lights off for a returning player who has rated the game, until the skip-sleep dialog shows.</summary>
	static void SleepUntilTheSkipDialog(int diamonds)
	{
		// GameRated "rated" keeps Rate1 from opening, so after 4.5 s of sleep at energy 20 the
		// skip-sleep dialog is the one asserted open.
		PlayerPrefs.SetString("GameRated", "rated");
		PlayerPrefs.SetFloat("EnergijaSpavacaSoba", 20f);
		MainScene(diamonds: diamonds);
		GoTo("BedRoom");
		Tap(Main.camera, "BedroomLightsCollider");
		Player.Run(4.5f);
		Assert.True(Main.manager.skipSleepDialog.activeSelf);
	}

	[Fact]
	public void B9_SkipSleepForDiamondsWakesThePet()
	{
		// One diamond more than cenaPreskakanjaSpavanja: paying leaves exactly 1, the pet wakes,
		// and sleep energy becomes 100.
		SleepUntilTheSkipDialog(Constants.cenaPreskakanjaSpavanja + 1);
		Tap(Main.hudCamera, "SkipSleepDiamondsButton");
		Assert.Equal(1, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.False(Constants.spavaAvatar);
		Assert.Equal(100f, Main.energy.ReturnSleepingRoomEnergy());
		NoExceptions();
	}

	[Fact]
	public void B9_TooFewDiamondsToSkipSleepOpenTheDiamondsDialog()
	{
		// One diamond short: the balance is untouched, NotEnoughD opens, and the pet keeps
		// sleeping.
		SleepUntilTheSkipDialog(Constants.cenaPreskakanjaSpavanja - 1);
		Tap(Main.hudCamera, "SkipSleepDiamondsButton");
		Assert.Equal(Constants.cenaPreskakanjaSpavanja - 1, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.True(Main.dialogs[(int)DialogController.DialogMode.NotEnoughD].activeSelf);
		Assert.True(Constants.spavaAvatar);
		NoExceptions();
	}

	[Fact]
	public void B9_ARestedPetCannotSleep()
	{
		PlayerPrefs.SetFloat("EnergijaSpavacaSoba", 100f);
		MainScene();
		GoTo("BedRoom");
		// At sleep energy 100, the lights tap must leave spavaAvatar false.
		Tap(Main.camera, "BedroomLightsCollider");
		Assert.False(Constants.spavaAvatar);
	}

	[Fact]
	public void B9_APetLeftAsleepAndRestedWakesOnLaunch()
	{
		PlayerPrefs.SetString("OstavljenDaSpava", "da");
		PlayerPrefs.SetFloat("EnergijaSpavacaSoba", 100f);
		// A pet stored as asleep with sleep energy already at 100 is woken by the scene start
		// itself, which rewrites OstavljenDaSpava to "ne".
		MainScene();
		Assert.False(Constants.spavaAvatar);
		Assert.Equal("ne", PlayerPrefs.GetString("OstavljenDaSpava"));
		NoExceptions();
	}

	[Fact]
	public void B10_NeedsFallOverTimeCatchUpAfterAPauseAndAreSaved()
	{
		PlayerPrefs.SetInt("EnergijaKuhinja", 12);
		MainScene();
		// From kitchen energy 12, twenty seconds give living-room energy 59 and kitchen energy 11,
		// so the kitchen bar's fill is 11/100 = 0.11, inside 0.1 to 0.12.
		Player.Run(20f);
		Assert.Equal(59, Main.energy.ReturnLivingRoomEnergy());
		Assert.Equal(11, Main.energy.ReturnKitchenEnergy());
		Assert.InRange(Main.energy.kitchenButton.progressBar.fillAmount, 0.1f, 0.12f);

		// Pausing saves the living-room value 59 to EnergijaSobaIgra. Moving StaroVremeIzlaz 41 s
		// back before resuming makes the resume charge that time: both needs fall by 2 more, to 57
		// and 9, and gladanJe becomes true.
		Player.Pause(true);
		Assert.Equal(59, PlayerPrefs.GetInt("EnergijaSobaIgra"));
		PlayerPrefs.SetString("StaroVremeIzlaz", System.DateTime.Now.AddSeconds(-41).ToBinary().ToString());
		Player.Pause(false);
		Assert.Equal(57, Main.energy.ReturnLivingRoomEnergy());
		Assert.Equal(9, Main.energy.ReturnKitchenEnergy());
		Assert.True(Constants.gladanJe);

		// After a relaunch, living-room energy reads back as the saved 57.
		Relaunch();
		Assert.Equal(57, Main.energy.ReturnLivingRoomEnergy());
		NoExceptions();
	}

	[Theory]
	[InlineData("EnergijaKuhinja", 20, MusicController.Themes.Hungry_Theme_1)]
	[InlineData("EnergijaSpavacaSoba", 25, MusicController.Themes.Sleepy_Theme_1)]
	[InlineData("EnergijaZaWC", 16, MusicController.Themes.Toilet_Theme_1)]
	public void B11_MoodPicksTheIdleAnimationAndTheMusic(string need, int animation, MusicController.Themes theme)
	{
		// Each row sets its need to 5. The kitchen key is written as an int and the sleep and
		// toilet keys as floats, as the other tests in this class write them.
		if (need == "EnergijaKuhinja") PlayerPrefs.SetInt(need, 5); else PlayerPrefs.SetFloat(need, 5f);
		MainScene();
		// The low need must pick the row's AnimationID and unmute the row's theme, while
		// Default_Theme_1 stays muted.
		Assert.Equal(animation, AnimationId());
		Assert.False(Main.music.allMusicTracks[(int)theme].musicTrack.mute);
		Assert.True(Main.music.allMusicTracks[(int)MusicController.Themes.Default_Theme_1].musicTrack.mute);
	}

	[Fact]
	public void A6_SplashTransitionAndTheSponsoredScreenFromTheSecondSession()
	{
		MainScene();
		// randomSplash is 0, 1 or 2. The first session has no NativeOnContinue under MainHUD, and
		// 2.5 s later both MainSplash and Transition are gone.
		Assert.InRange(Constants.randomSplash, 0, 2);
		Assert.False(GameObject.Find("MainHUD/NativeOnContinue") != null, "the first time the sponsored screen is skipped");
		Player.Run(2.5f);
		Assert.Null(GameObject.Find("MainSplash"));
		Assert.Null(GameObject.Find("Transition"));

		Relaunch();
		// In the second session nativeNaContinue is set. Device.Calls is cleared before the tap,
		// so Single sees only the tap's PrikaziInterstitalReklamu call, whose first argument is
		// "native_on_continue"; the screen then closes.
		Assert.True(Constants.nativeNaContinue);
		Device.Calls.Clear();
		Tap(Main.hudCamera, "ShowNativeButton");
		Assert.Equal("native_on_continue", PhoneCalls("PrikaziInterstitalReklamu").Single()[0]);
		Assert.Null(GameObject.Find("MainHUD/NativeOnContinue"));
	}

	[Fact]
	public void F6_NoUpdateLinkMeansNoUpdate()
	{
		MainScene();
		ForcedUpdateHelper update = GameObject.Find("Komunikacija").GetComponent<ForcedUpdateHelper>();
		// With no update set up, one second after InitializeUpdateCheck imaUpdate is false and
		// CheckUpdateRequired returns false.
		update.InitializeUpdateCheck();
		Player.Run(1f);
		Assert.False(Constants.imaUpdate);
		Assert.False(update.CheckUpdateRequired());
		NoExceptions();
	}

	static object[][] PhoneCalls(string method)
	{
		// Each Device.Calls entry carries the method name in Item2 and its argument array in
		// Item3. This returns one argument array per call to the named method, in recorded order.
		return Device.Calls.Where(c => c.Item2 == method).Select(c => c.Item3).ToArray();
	}

	[Fact]
	public void F8_PauseSchedulesLocalizedRemindersWithEmojis()
	{
		// All three churn flags are "da", so each pause is expected to schedule three
		// PredictionNotifikacija calls.
		PlayerPrefs.SetString("AktivirajChurnNotifikacije1", "da");
		PlayerPrefs.SetString("AktivirajChurnNotifikacije2", "da");
		PlayerPrefs.SetString("AktivirajChurnNotifikacije3", "da");
		var xml = new XmlDocument();
		// The English notification texts come from Resources. The expected standard text is the
		// second child of the XML document's first node.
		xml.LoadXml(((TextAsset)Resources.Load("Lokalizacija/Notifikacije/Engleski")).text);

		// Reminders are on by default: sessions that never open the settings schedule them.
		for (int session = 0; session < 3; session++)
		{
			// Three sessions of four pauses each. Clearing Device.Calls before every pause leaves
			// only that pause's calls to inspect.
			if (session == 0) MainScene(); else Relaunch();
			for (int pause = 0; pause < 4; pause++)
			{
				Device.Calls.Clear();
				Player.Pause(true);

				// Single with this predicate requires exactly one NotifikacijaStandardna call with
				// id 101. Its text is the XML text between the two escaped sequences, and its
				// delay 864000 s is 10 × 86400 s, ten days.
				object[] tenDays = PhoneCalls("NotifikacijaStandardna").Single(a => (int)a[1] == 101);
				Assert.Equal("\U0001F436 " + xml.FirstChild.ChildNodes[1].InnerText + " \u2764\uFE0F", tenDays[0]);
				Assert.Equal(864000, tenDays[2]);
				// The three churn reminders pick three different texts.
				Assert.Equal(3, PhoneCalls("PredictionNotifikacija").Select(a => a[0]).Distinct().Count());
				Player.Pause(false);
			}
		}
		NoExceptions();
	}

	[Fact]
	public void F8_NotificationsOffOnlyCancel()
	{
		// NotificationOn 2 turns reminders off: a pause must make exactly one OtkaziNotifikacije
		// call and no standard notification.
		PlayerPrefs.SetInt("NotificationOn", 2);
		MainScene();
		Device.Calls.Clear();
		Player.Pause(true);
		Assert.Single(PhoneCalls("OtkaziNotifikacije"));
		Assert.Empty(PhoneCalls("NotifikacijaStandardna"));
	}

	[Fact]
	public void B1_ADueDailyRewardIsTheOnlyDialogAfterSevenDaysAway()
	{
		// Both first-session keys and ShowedDailyRewardForFirstSession are set, with dayEntered 0,
		// the daily mission time 25 hours back and the exit 8 days back. Only dailyReward may
		// open, and the 200 coins of the seven-day test stay unpaid.
		PlayerPrefs.SetString("SetTimeFirstTime", "time");
		PlayerPrefs.SetString("SetTimeFirstTime2", "set");
		PlayerPrefs.SetString("ShowedDailyRewardForFirstSession", "session");
		PlayerPrefs.SetInt("dayEntered", 0);
		PlayerPrefs.SetString("OldTimeDailyMission", System.DateTime.Now.AddHours(-25).ToBinary().ToString());
		PlayerPrefs.SetString("StaroVremeIzlaz", System.DateTime.Now.AddDays(-8).ToBinary().ToString());
		MainScene();
		Assert.True(Main.dialogs[(int)DialogController.DialogMode.dailyReward].activeSelf);
		Assert.Equal(1, Main.dialogs.Count(d => d.activeSelf));
		Assert.Equal(0, PlayerPrefs.GetInt("brojKoina"));
	}

	[Fact]
	public void B3_AMissedDropPutsTheFoodBack()
	{
		PlayerPrefsX.SetIntArray("foodAmountDrinks", new[] { 2, 0, 0, 0, 0, 0 });
		PlayerPrefs.SetInt("EnergijaKuhinja", 50);
		MainScene();
		GoTo("KitchenRoom");
		GameObject food = GameObject.Find("FoodDrinks0");
		Vector3 start = food.transform.position;
		// The drop lands 2 units right of the mouth and misses. Count and energy stay unchanged,
		// and the item returns to its start position, still active.
		Drag(Main.hudCamera, food, Main.manager.mouthPosition.position + new Vector3(2f, 0f, 0f));
		Assert.Equal(2, PlayerPrefsX.GetIntArray("foodAmountDrinks", 0, 6)[0]);
		Assert.Equal(50, Main.energy.ReturnKitchenEnergy());
		Assert.Equal(start, food.transform.position);
		Assert.True(food.activeSelf);
	}

	[Fact]
	public void A6_TheFirstEverStartSkipsTheSponsoredScreen()
	{
		// A player back for a second session whose main scene never started before.
		PlayerPrefs.SetInt("Sesija", 1);
		// Sesija goes from 1 to 2, yet nativeNaContinue stays false and the sponsored screen is
		// absent because the main scene had never started. The NativeOnContinue key is still
		// written.
		MainScene();
		Assert.Equal(2, PlayerPrefs.GetInt("Sesija"));
		Assert.False(Constants.nativeNaContinue);
		Assert.Null(GameObject.Find("MainHUD/NativeOnContinue"));
		Assert.True(PlayerPrefs.HasKey("NativeOnContinue"));
	}
}
