// Scene 3 "3.MainScene", its core: the cameras, the HUD (coins, level, room buttons, plate), the pet with its
// colliders, the rooms and their tap colliders, and the managers that drive them. MainScreens()
// (SceneMainScreens.cs) adds the dialogs and full screens. Also the objects that live through every scene
// (PersistentObjects), which scene 0 makes and this scene makes too when it is loaded directly.
//
// Layout for taps: the 3D world is around the origin, seen by "Main Camera" (yard at y 2) and the room
// cameras; its tap colliders sit at y 2.8..3.5 (the pet's below y 1.5). The HUD is at x 100, seen by
// "HUD Camera"; its buttons sit in the top and bottom rows, away from where the 3D colliders fall on screen.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

public static partial class Main
{
	/// <summary>
	/// These statics are overwritten on every MainScene build, so they always refer to the objects
	/// of the latest build.
	/// </summary>
	public static Camera camera, hudCamera, kitchenCamera, wheelCamera;
	public static GameObject pet, hud, all3D, commonForRooms, kitchenRoom, bedroom, wheelOfFortune, dressUpRoom;
	/// <summary>The HUD rooms of HUDScreenController: 0 main, 1 dress-up, 2 wheel of fortune, 3 kitchen.</summary>
	public static GameObject[] hudRooms;
	public static MainSceneManager manager;
	public static ScreenFlowController flow;
	public static EnergyController energy;
	public static AnimationsController animations;
	public static CoinsController coins;
	public static LevelController level;
	public static ItemsController items;
	public static DialogController dialogController;
	public static FullScreenController fullScreenController;
	public static HUDScreenController hudController;
	public static SoundController sound;
	public static MusicController music;
	public static BubblesController bubbles;
	public static RewardedPresent present;
	public static ScreenShotController screenShot;
	public static NotificationController notifications;
	public static SpecialOfferController specialOffer;
	public static MissionController missionController;
	public static FoodControlForOnePlate plate;
}

public static partial class Scenes
{
	static partial void RegisterMainScene()
	{
		Player.RegisterScene(3, "3.MainScene", MainScene);
	}

	/// <summary>
	/// The objects the game finds by name or instance in every scene: Komunikacija (with CheckExternalApps and
	/// ForcedUpdateHelper on it), the language, and the missions with their list. A second call adds nothing.
	/// </summary>
	public static void PersistentObjects()
	{
		GameObject komunikacija = GameObject.Find("Komunikacija");
		if (komunikacija == null)
		{
			// The object and each of its components are checked separately, so a Komunikacija
			// found without CheckExternalApps or ForcedUpdateHelper still gets the missing one.
			komunikacija = Obj("Komunikacija");
			komunikacija.AddComponent<Komunikacija>();
		}
		if (komunikacija.GetComponent<CheckExternalApps>() == null)
		{
			CheckExternalApps apps = komunikacija.AddComponent<CheckExternalApps>();
			apps.extApps = new CheckExternalApps.ExternalAppsFinal();
			foreach (CheckExternalApps.appList app in Enum.GetValues(typeof(CheckExternalApps.appList)))
			{
				// Every enum member gets an entry in enum order with the bundle "app." plus its
				// name and an empty iOS bundle. Only DefaultShare has defaultHas set, and the four
				// lines below replace the bundle for four members.
				var e = new CheckExternalApps.ExternalApps { appName = app, appBundle = "app." + app, appBundleIOS = "", defaultHas = app == CheckExternalApps.appList.DefaultShare };
				if (app == CheckExternalApps.appList.Emma) e.appBundle = "com.example.petgameone";
				if (app == CheckExternalApps.appList.Oscar) e.appBundle = "com.example.petgametwo";
				if (app == CheckExternalApps.appList.Masha) e.appBundle = "com.example.petgamethree";
				if (app == CheckExternalApps.appList.LadyDog) e.appBundle = "com.example.petgamefour";
				apps.extApps.Add(e);
			}
		}
		if (komunikacija.GetComponent<ForcedUpdateHelper>() == null)
			komunikacija.AddComponent<ForcedUpdateHelper>();

		// Either the static instance or an object with this name is enough to skip creation, so at
		// most one language object is made by this code.
		if (LanguageControlScript._instance == null && GameObject.Find("LanguageControl") == null)
			Language(Add<LanguageControlScript>("LanguageControl"));

		if (MissionsMainController.missionControl == null && GameObject.Find("MissionsMainController") == null)
		{
			MissionsMainController missions = Add<MissionsMainController>("MissionsMainController");
			missions.missionList = new MissionsMainController.MissionsFinal();
			// Targets read from each mission's name; a target of 1 is a one-time mission.
			int[] targets = { 1, 3, 20, 1, 10, 20, 1, 50, 5, 50, 5, 5, 5, 5, 70, 1, 70, 10, 1, 5, 5, 5, 5, 100, 10, 1, 10, 1,
				5, 5, 1, 10, 1, 3, 15, 10, 10, 5, 10, 10, 15, 1, 15, 1, 10, 20, 20, 7, 100, 1, 30, 20, 1, 50, 40, 1 };
			for (int i = 0; i < targets.Length; i++)
			{
				// The id is the cast index, so the targets array has to follow missionName's
				// order.
				var id = (MissionsMainController.missionName)i;
				// Every fourth mission, i = 3, 7, 11 and so on, pays 2 diamonds and the rest pay
				// 50 coins. For example, i = 3 has target 1, so it is a one-time diamond mission,
				// while i = 2 has target 20, so it repeats and pays coins.
				bool diamonds = i % 4 == 3;
				missions.missionList.Add(new MissionsMainController.Missions
				{
					mission_name = id.ToString(), missionID = id, xmlNumberForMission = i,
					onlyOneMission = targets[i] == 1, multipleSameMissions = targets[i] > 1, missionNumberToComplete = targets[i],
					rewardType = diamonds ? MissionsMainController.missionRewardType.Diamonds : MissionsMainController.missionRewardType.Coins,
					rewardAmount = diamonds ? 2 : 50
				});
			}
		}
	}

	static void MainScene()
	{
		PersistentObjects();
		// Both arrays are cleared so the check after MainScreens can tell whether this build
		// filled them, rather than finding arrays left over from an earlier build.
		Main.dialogs = null;
		Main.fullScreens = null;

		// ---- managers (EnergyController first: the pet's Awake reads its energies) ----
		EnergyController energy = Main.energy = Add<EnergyController>("EnergyController");
		ScreenFlowController flow = Main.flow = Add<ScreenFlowController>("ScreenFlowController");
		LevelController level = Main.level = Add<LevelController>("LevelController");
		ItemsController items = Main.items = Add<ItemsController>("ItemsController");
		DialogController dialogController = Main.dialogController = Add<DialogController>("DialogController");
		FullScreenController fullScreens = Main.fullScreenController = Add<FullScreenController>("FullScreenController");
		HUDScreenController hudController = Main.hudController = Add<HUDScreenController>("HUDScreenController");
		SoundController sound = Main.sound = Add<SoundController>("SoundController");
		MusicController music = Main.music = Add<MusicController>("MusicController");
		NotificationController notifications = Main.notifications = Add<NotificationController>("NotificationController");
		notifications.gameObject.AddComponent<Emojis>();
		SpecialOfferController specialOffer = Main.specialOffer = Add<SpecialOfferController>("SpecialOfferController");
		ScreenShotController screenShot = Main.screenShot = Add<ScreenShotController>("ScreenShotController");
		MissionController missionController = Main.missionController = Add<MissionController>("MissionController");

		// Sounds: SoundController indexes allSounds up to 111 and its children up to 21.
		sound.allSounds = new SoundController.Sounds[112];
		// There are 112 entries, each with its own AudioSource child named SoundN and an empty
		// animationName.
		for (int i = 0; i < sound.allSounds.Length; i++)
		{
			AudioSource source = Add<AudioSource>("Sound" + i, sound.gameObject);
			source.clip = Resources.Load<AudioClip>("Zvuci/" + i);
			sound.allSounds[i] = new SoundController.Sounds { animationName = "", clip = source };
		}
		// Music: one track per theme, then the ambient tracks (21 and 22 are the passing cars).
		music.allMusicTracks = new MusicController.AllMusicTracks();
		// Index i takes theme i up to Ambient's value, and every later index is also Ambient.
		for (int i = 0; i < 23; i++)
		{
			AudioSource track = Add<AudioSource>("Track" + i, music.gameObject);
			track.loop = true;
			music.allMusicTracks.Add(new MusicController.MusicTracks
			{
				trackName = "Track" + i, musicTrack = track, volume = 80,
				themes = i <= (int)MusicController.Themes.Ambient ? (MusicController.Themes)i : MusicController.Themes.Ambient
			});
		}
		music.carHorns = new AudioSource[] { Add<AudioSource>("CarHorn0", music.gameObject), Add<AudioSource>("CarHorn1", music.gameObject) };

		// ---- cameras ----
		Camera mainCamera = Main.camera = MakeCamera("Main Camera", new Vector3(0f, 2f, -10f), "MainCamera");
		mainCamera.gameObject.AddComponent<Animator>();
		Camera hudCamera = Main.hudCamera = MakeCamera("HUD Camera", new Vector3(100f, 0f, -10f));
		// The kitchen and wheel cameras are built like the main camera and then switched off. The
		// wheel camera's x of 50 matches the WheelOfFortune object placed at x 50.
		Camera kitchenCamera = Main.kitchenCamera = MakeCamera("KitchenCamera", new Vector3(-1f, 2f, -10f), "MainCamera");
		kitchenCamera.gameObject.SetActive(false);
		Camera wheelCamera = Main.wheelCamera = MakeCamera("WheelOfFortuneCamera", new Vector3(50f, 0f, -10f), "MainCamera");
		wheelCamera.gameObject.SetActive(false);
		GameObject cameraPlaces = Obj("CameraPlaces", (Transform)null, false);
		// This helper makes a Camera under CameraPlaces at the given x and y with z -10. The
		// manager's room camera fields below are filled from it.
		Func<string, float, float, Camera> place = (name, x, y) =>
		{
			Camera c = Add<Camera>(name, cameraPlaces);
			c.transform.position = new Vector3(x, y, -10f);
			return c;
		};

		// ---- the 3D world ----
		GameObject all3D = Main.all3D = Obj("All3D");
		GameObject yard = Obj("Yard", all3D);
		// The yard's tap colliders run along y 3.5 at x -2.1, -1.4, -0.7, 0 and 0.7, 0.7 apart.
		GameObject showerEntry = Button("ShowerColliderEntry", yard, -2.1f, 3.5f, 0.5f);
		Button("HouseCollider", yard, -1.4f, 3.5f, 0.5f);
		GameObject bowl3D = Obj("Bowl3D", yard);
		Button("BowlCollider", bowl3D, -0.7f, 3.5f, 0.5f);
		Button("SwingCollider", yard, 0f, 3.5f, 0.5f);
		Button("PeeCollider", yard, 0.7f, 3.5f, 0.5f);
		GameObject leaf = Obj("Leaf", yard);
		leaf.AddComponent<Animator>();
		GameObject butterfly = Obj("Butterfly", yard);
		butterfly.AddComponent<Animator>();
		Animator butterflyPath = Add<Animator>("ButterflyPath", yard);
		Animator car1 = Add<Animator>("Car1", yard), car2 = Add<Animator>("Car2", yard);
		GameObject swingDog = Obj("SwingWithDog", yard, false), swingBack = Obj("Swing", yard);
		GameObject cameraTarget = Obj("CameraTarget", yard);
		GameObject farLeft = Obj("FarLeftCamPosition", yard), farRight = Obj("FarRightCamPosition", yard);
		farLeft.transform.localPosition = new Vector3(-3f, 0f, 0f);
		// These points sit 3 units to either side of the yard's origin and are handed to the
		// manager as farLeftCamPosition and farRightCamPosition.
		farRight.transform.localPosition = new Vector3(3f, 0f, 0f);
		GameObject boneLight = Obj("BoneLight", yard), dust = Obj("DustParticles", yard), shadow = Obj("MopsShadow", yard);
		GameObject peeEffects = Obj("EffectsWhenPeeing", yard, false);

		GameObject kitchenRoom = Main.kitchenRoom = Obj("KitchenRoom3D", all3D);
		GameObject bathroom = Obj("Bathroom", all3D);
		// The bathroom colliders sit lower, at y 2.8, with the shower at x 1.4 and the sponge at
		// -1.4. The sponge object also serves as the manager's soapTransform.
		GameObject showerCollider = Button("ShowerCollider", bathroom, 1.4f, 2.8f, 0.5f);
		GameObject sponge = Button("SpongeCollider", bathroom, -1.4f, 2.8f, 0.5f);
		GameObject foamHolder = Obj("FoamHolder", bathroom);
		GameObject showerValve = Obj("ShowerValve", bathroom);
		GameObject showerWater = Obj("ShowerWater", bathroom);
		showerWater.AddComponent<ParticleSystem>();
		GameObject bedroom = Main.bedroom = Obj("Bedroom", all3D);
		// At x -19 the lights collider is near BedroomCamera, which is placed at x -20.
		Button("BedroomLightsCollider", bedroom, -19f, 3.5f, 0.5f);
		GameObject dogScale = Obj("DogScaleInBedroom", bedroom);
		dogScale.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		GameObject wheel = Main.wheelOfFortune = Obj("WheelOfFortune", all3D, false);
		wheel.transform.position = new Vector3(50f, 0f, 0f);
		GameObject dressUpRoom = Main.dressUpRoom = Obj("DressUpRoom", all3D, false);

		// The present: RewardedPresent on the holder, the box (BoxControl) tapped through Camera.main.
		RewardedPresent present = Main.present = Add<RewardedPresent>("RewardedPresent", yard);
		// The box is also the object BoxControl is added to, and the present's presentObj.
		GameObject box = Button("Present", present.gameObject, 1.4f, 3.5f, 0.5f);
		box.AddComponent<Animator>();
		BoxControl boxControl = box.AddComponent<BoxControl>();
		boxControl.balloons = new GameObject[] { Obj("Balloons", box, false) };
		boxControl.objectToTurnOff = new GameObject[] { Obj("PresentModel", box) };
		present.presentObj = box;

		// Foam pieces the sponge spawns (each with a child to scale); they fade after 3 s.
		GameObject prefabs = Obj("MainScenePrefabs", (Transform)null, false);
		GameObject[] foam = new GameObject[3];
		for (int i = 0; i < foam.Length; i++)
		{
			foam[i] = Obj("Foam" + i, prefabs);
			Obj("FoamBubble", foam[i]);
			// There are three foam pieces, and each one's Destroy component gets a time of 3. The
			// whole array becomes manager.foamPrefab.
			foam[i].AddComponent<Destroy>().time = 3f;
		}

		// The pet: MainSceneManager moves this object between the rooms.
		GameObject pet = Main.pet = Obj("Pet", all3D);
		Animator petAnimator = pet.AddComponent<Animator>();
		AnimationsController animations = Main.animations = pet.AddComponent<AnimationsController>();
		SetButtonForVideo videoCheck = pet.AddComponent<SetButtonForVideo>();
		// The pet's Animator, AnimationsController, SetButtonForVideo and MainSceneManager all sit
		// on the one Pet object.
		MainSceneManager manager = Main.manager = pet.AddComponent<MainSceneManager>();
		// The four pet colliders all sit below y 1.5, so they stay clear of the yard row at 3.5.
		Button("BodyCollider", pet, 0f, 0.5f, 0.6f);
		Button("HeadCollider", pet, 0f, 1.2f, 0.5f);
		Button("LegColliderLeft", pet, -0.4f, 0.1f, 0.2f);
		Button("LegColliderRight", pet, 0.4f, 0.1f, 0.2f);
		GameObject listening = Obj("ObjectForListening", pet, false);
		// Every animation id the game plays, each one going back to idle.
		animations.animation_array = new AnimationsController.ElementList();
		// The list holds ids 0 to 77, numbered by position, named AnimN and with blockClick false
		// for all of them.
		for (int i = 0; i < 78; i++)
			animations.animation_array.Add(new AnimationsController.Animation { name_animation = "Anim" + i, number_animation = i, blockClick = false });

		// ---- the HUD ----
		GameObject hud = Main.hud = Obj("MainHUD");
		// The HUD root at x 100 matches the HUD camera's x, as in the tutorial.
		hud.transform.position = new Vector3(100f, 0f, 0f);
		GameObject mainRoomHud = Obj("MainRoomHUD", hud);
		GameObject dressUpHud = Obj("DressUpHUD", hud, false);
		GameObject wheelHud = Obj("WheelOfFortuneHUD", hud, false);
		GameObject kitchenHud = Obj("KitchenHUD", hud, false);
		Main.hudRooms = new GameObject[] { mainRoomHud, dressUpHud, wheelHud, kitchenHud };
		GameObject common = Main.commonForRooms = Obj("CommonForRooms", hud);

		CoinsController coins = Main.coins = Add<CoinsController>("CoinsController", mainRoomHud);
		// The top HUD row is y 4.5 with x running from -2.2 to 2.2 in steps of 1.1, and the second
		// row below it is y 3.8.
		coins.coinsText = Label("CoinsText", Button("Coins", mainRoomHud, -2.2f, 4.5f, 0.8f));
		coins.diamondsText = Label("DiamondsText", Button("Diamonds", mainRoomHud, -1.1f, 4.5f, 0.8f));
		Image levelBar = Add<Image>("LevelBar", Button("LevelButton", mainRoomHud, 0f, 4.5f, 0.8f));
		Button("SettingsButton", mainRoomHud, 1.1f, 4.5f, 0.8f);
		GameObject missionButton = Button("MissionButton", mainRoomHud, 2.2f, 4.5f, 0.8f);
		GameObject missionBadge = Obj("MissionBadge", missionButton, false);
		Add<Animator>("MisijeNotifikacija", mainRoomHud);
		Button("ShopButton", mainRoomHud, -2.2f, 3.8f, 0.6f);
		GameObject videoButton = Button("VideoButton", mainRoomHud, -1.1f, 3.8f, 0.6f);
		Animator videoButtonAnimator = videoButton.AddComponent<Animator>();
		GameObject specialOfferButton = Button("SpecialOfferButton", mainRoomHud, 0f, 3.8f, 0.6f);
		specialOfferButton.AddComponent<SpecialOfferButtonTimer>().timerTXT = Label("Timer", specialOfferButton);
		Button("CameraBtn", mainRoomHud, 1.1f, 3.8f, 0.6f);
		GameObject miniGamesButton = Button("MiniGamesButton", mainRoomHud, 2.2f, 3.8f, 0.6f);

		// Room buttons (yard, kitchen, bath, bedroom, toilet), each with its need bar and on/off images.
		string[] roomNames = { "LivingRoom", "KitchenRoom", "BathRoom", "BedRoom", "ToiletRoom" };
		RoomButton[] roomButtons = new RoomButton[5];
		Transform[] mainButtons = new Transform[8];
		GameObject[] imgOn = new GameObject[5], imgOff = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			// The room order here is yard, kitchen, bath, bedroom, toilet, which differs from the
			// tutorial's. The energy assignments further down rely on these indices, with 2 for
			// bath and 4 for toilet.
			GameObject b = Button(roomNames[i], common, -2.2f + 1.1f * i, -4.5f, 0.8f);
			roomButtons[i] = b.AddComponent<RoomButton>();
			roomButtons[i].progressBar = Add<Image>("Bar", b);
			// imgOn, imgOff and mainButtons share the index i with roomButtons.
			imgOn[i] = Obj("ON", b, false);
			imgOff[i] = Obj("OFF", b);
			mainButtons[i] = b.transform;
		}
		GameObject swingButton = Button("Swing Button", common, -2.2f, -3.8f, 0.6f);
		GameObject dressUpButton = Button("DressUp Button", common, -1.1f, -3.8f, 0.6f);
		GameObject fridgeButton = Button("FridgeButton", common, 0f, -3.8f, 0.6f);
		mainButtons[5] = swingButton.transform;
		mainButtons[6] = dressUpButton.transform;
		// mainButtons ends with swing, dress-up and mini-games at 5 to 7. The fridge button is not
		// part of it and goes to manager.fridgeButton.
		mainButtons[7] = miniGamesButton.transform;

		// The plate in the kitchen: the owned food, one item at a time, dragged to the pet's mouth.
		GameObject plateObj = Obj("Plate2D", common, false);
		plateObj.transform.localPosition = new Vector3(0f, -2.5f, 0f);
		FoodControlForOnePlate plate = Main.plate = plateObj.AddComponent<FoodControlForOnePlate>();
		plate.foodSlot = Obj("FoodSlot", plateObj).transform;
		plate.emptyPlate = Button("EmptyPlateButton", plateObj, 0f, 0f, 0.6f, false);
		plate.arrows = Obj("Arrows", plateObj, false);
		Button("LeftArrowButton", plate.arrows, -1f, 0f, 0.6f);
		Button("RightArrowButton", plate.arrows, 1f, 0f, 0.6f);
		plate.numberOfFoodText = Label("NumberOfFood", plateObj);
		GameObject storage = Obj("FoodStorage", hud);
		// The storage gets the same local offset (0, -2.5) as the plate, placed under the HUD root
		// instead of CommonForRooms.
		storage.transform.localPosition = new Vector3(0f, -2.5f, 0f);
		plate.emptySlot = storage.transform;
		string[] foodKinds = { "FoodDrinks", "FoodFast", "FoodFruits", "FoodMeals", "FoodSweets", "FoodVeggies" };
		plate.allFood = new Transform[36];
		for (int i = 0; i < 36; i++)
			plate.allFood[i] = Button(foodKinds[i / 6] + (i % 6), storage, 0f, 0f, 0.6f, false).transform;
		GameObject mouth = Obj("MouthPosition", hud);
		mouth.transform.localPosition = new Vector3(0f, 1f, 0f);

		// Sleeping: the skip-sleep dialog and its buttons.
		GameObject skipSleep = Obj("SkipSleepDialog", hud, false);
		skipSleep.AddComponent<SkipSleepDialog>();
		skipSleep.AddComponent<Animator>();
		GameObject skipVideo = Button("SkipSleepVideoButton", skipSleep, -1f, -3f, 0.6f, false);
		GameObject skipDiamonds = Button("SkipSleepDiamondsButton", skipSleep, 1f, -3f, 0.6f, false);

		// Bubbles over the pet: the mood bubble with an icon per need, and the bedroom ones for other apps (4 is the native ad).
		GameObject mainBubble = Obj("MainBubble", hud, false);
		mainBubble.transform.localPosition = new Vector3(1.5f, 2.5f, 0f);
		BubblesMainController mainBubbleController = mainBubble.AddComponent<BubblesMainController>();
		// The need icons are stored in the order toilet, hungry, tired, bored, dirty.
		mainBubbleController.needIcons = new[] { Obj("Toilet", mainBubble), Obj("Hungry", mainBubble), Obj("Tired", mainBubble), Obj("Bored", mainBubble), Obj("Dirty", mainBubble) };
		BubblesController bubbles = Main.bubbles = Add<BubblesController>("Bubbles", hud);
		bubbles.bubbles = Objs("Bubble", bubbles.gameObject, 5, false);
		string[] bubbleButtons = { "emmaDugme", "oscarDugme", "mashaDugme", "ladyDogDugme", "nativeAdDugme" };
		bubbles.bubblesForBedroom = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			bubbles.bubblesForBedroom[i] = Obj("BedroomBubble" + i, bubbles.gameObject, false);
			// Each bedroom bubble holds one button at local (0, 2.5). Index 4 also gets
			// SetBubbleForNativeAd.
			Button(bubbleButtons[i], bubbles.bubblesForBedroom[i], 0f, 2.5f, 0.5f);
		}
		SetBubbleForNativeAd nativeAd = bubbles.bubblesForBedroom[4].AddComponent<SetBubbleForNativeAd>();
		nativeAd.hudCamera = hudCamera;
		nativeAd.screenFlowController = flow;
		nativeAd.titleTXT = Label("Title", nativeAd.gameObject);
		nativeAd.callToActionTXT = Label("CallToAction", nativeAd.gameObject);
		nativeAd.icon = Add<Image>("Icon", nativeAd.gameObject);

		RoomTutorials tutorials = Add<RoomTutorials>("MainRoomTutorials", hud);
		tutorials.swingHandPointer = Obj("SwingHandPointer", tutorials.gameObject, false);
		tutorials.showerHandPointer = Obj("ShowerHandPointer", tutorials.gameObject, false);
		tutorials.toiletHandPointer = Obj("ToiletHandPointer", tutorials.gameObject, false);
		tutorials.bedroomHandPointer = Obj("BedroomHandPointer", tutorials.gameObject, false);

		// Splash, transition and the sponsored screen shown when the scene opens.
		MainSceneSplashScreen splash = Add<MainSceneSplashScreen>("MainSplash");
		splash.splash = Add<SpriteRenderer>("Splash", splash.gameObject);
		splash.logo = Add<SpriteRenderer>("Logo", splash.gameObject);
		TransitionController transition = Add<TransitionController>("Transition");
		transition.transitionAnim = transition.gameObject.AddComponent<Animator>();
		transition.splash = Add<SpriteRenderer>("TransitionSplash", transition.gameObject).gameObject;
		NativeOnContinue native = Add<NativeOnContinue>("NativeOnContinue", hud);
		native.HUDCamera = hudCamera;
		native.nativeSplash = Add<SpriteRenderer>("NativeSplash", native.gameObject).gameObject;
		Button("ShowNativeButton", native.gameObject, 0f, 0f, 1f);
		LoaderTutorial loaderTutorial = Add<LoaderTutorial>("LoaderTutorial", (Transform)null, false);
		loaderTutorial.splash = Add<SpriteRenderer>("Splash", loaderTutorial.gameObject);
		loaderTutorial.logo = Add<SpriteRenderer>("Logo", loaderTutorial.gameObject);

		// ---- the core's references ----
		manager.animManager = animations;
		manager.screenFlowController = flow;
		manager.foodControl = plate;
		manager.energyController = energy;
		manager.screenShotController = screenShot;
		manager.rewardedPresent = present;
		manager.levelController = level;
		manager.coinsController = coins;
		manager.hudController = hudController;
		manager.mainBubbleController = mainBubbleController;
		manager.mainBubble = mainBubble;
		manager.mainSplash = splash.gameObject;
		manager.lvlProgressBar = levelBar;
		manager.leafAnim = leaf.GetComponent<Animator>();
		manager.butterflyAnim = butterfly.GetComponent<Animator>();
		manager.butterflyFollowPath = butterflyPath;
		manager.carAnimation1 = car1;
		manager.carAnimation2 = car2;
		manager.cameraMovementSpeed = 1f;
		manager.mouthPosition = mouth.transform;
		manager.farLeftCamPosition = farLeft.transform;
		manager.farRightCamPosition = farRight.transform;
		manager.swingObjectDog = swingDog;
		manager.swingObjectBack = swingBack;
		manager.kitchenRoom = kitchenRoom;
		manager.fridgeButton = fridgeButton;
		manager.commonButtons = common;
		manager.boneLight = boneLight;
		manager.butterfly = butterfly.transform;
		manager.leaf = leaf;
		manager.wheelOfFortune = wheel;
		manager.foodBowls = new GameObject[] { bowl3D, plateObj };
		manager.mainButtons = mainButtons;
		manager.mainButtonsImgON = imgOn;
		manager.mainButtonsImgOFF = imgOff;
		manager.buttonsOffWhenSleeping = new GameObject[] { swingButton, dressUpButton };
		manager.skipSleepVideo = skipVideo;
		manager.skipSleepDiamonds = skipDiamonds;
		manager.skipSleepDialog = skipSleep;
		manager.hudCamera = hudCamera;
		manager.mainCamera = mainCamera;
		// Each place call creates a new camera under CameraPlaces at the given x and y.
		manager.showerCamera = place("ShowerCamera", 0.3f, 1.5f);
		manager.swingCamera = place("SwingCamera", -2f, 2f);
		manager.backyardCamera = place("BackyardCamera", 0f, 2f);
		manager.peeCamera = place("PeeCamera", 0.7f, 2f);
		manager.kitchenCamera = kitchenCamera;
		manager.foodShopCamera = place("FoodShopCamera", -1f, 2f);
		manager.bedroomCamera = place("BedroomCamera", -20f, 2f);
		manager.dressUpCamera = place("DressUpCamera", 20f, 2f);
		manager.wheelOfFortuneCamera = wheelCamera;
		manager.bedroomDogModelScale = dogScale.transform;
		manager.dustParticles = dust;
		manager.soapTransform = sponge.transform;
		manager.foamHolder = foamHolder.transform;
		manager.showerValve = showerValve.transform;
		manager.showerWater = showerWater;
		manager.foamPrefab = foam;
		manager.showerColliders = new GameObject[] { showerEntry, showerCollider };
		// Resources.Load gives null for a missing texture, so a car can end up without one.
		manager.carTextures = new Texture[] { Resources.Load<Texture>("Auto0"), Resources.Load<Texture>("Auto1") };
		// Each car's Animator object gets a SkinnedMeshRenderer, and smr pairs by index with
		// carTextures.
		manager.smr = new SkinnedMeshRenderer[] { car1.gameObject.AddComponent<SkinnedMeshRenderer>(), car2.gameObject.AddComponent<SkinnedMeshRenderer>() };
		manager.effectsWhenPeeing = peeEffects;
		manager.mopsShadow = shadow;
		manager.soundControler = sound;
		manager.objForCameraToFollow = cameraTarget;
		manager.bedroomObj = bedroom;

		videoCheck.videoButton = videoButton;
		videoCheck.videoBtnAnim = videoButtonAnimator;

		animations.avatarAnimator = petAnimator;
		animations.objectForListening = listening;
		animations.All3D = all3D;

		// These assignments follow the room button indices above, so changing the room order means
		// changing them too.
		energy.livingRoomButton = roomButtons[0];
		energy.kitchenButton = roomButtons[1];
		energy.bathRoomButton = roomButtons[2];
		energy.sleepingRoomButton = roomButtons[3];
		energy.toiletRoomButton = roomButtons[4];
		energy.screenFlowController = flow;
		energy.mainSceneManager = manager;
		energy.levelController = level;
		energy.notifController = notifications;
		energy.soundController = sound;
		// This reads the SkipSleepDialog component that was added to the skip-sleep object
		// earlier.
		energy.skipSleepDialog = skipSleep.GetComponent<SkipSleepDialog>();

		flow.fullScreensController = fullScreens;
		flow.hudControll = hudController;
		flow.coinsController = coins;
		flow.animation = animations;
		flow.dialogController = dialogController;
		flow.mainSceneManager = manager;
		flow.bubbleController = bubbles;
		flow.levelController = level;
		flow.commonForRooms = common;
		flow.kitchenRoom = kitchenRoom;
		flow.all3D = all3D;
		flow.loaderTutorial = loaderTutorial.gameObject;
		flow.transitionObject = transition.gameObject;

		level.mainSceneManager = manager;
		level.screenFlowController = flow;
		level.itemsController = items;
		level.coinsController = coins;

		dialogController.animations = animations;
		dialogController.mainManager = manager;
		dialogController.all3D = all3D;
		fullScreens.mainManager = manager;
		hudController.rooms2D = Main.hudRooms;

		notifications.energyController = energy;
		specialOffer.dialogController = dialogController;
		specialOffer.buttonSpecialOffer = specialOfferButton;

		screenShot.hudCamera = hudCamera.gameObject;
		screenShot.screenFlowController = flow;
		screenShot.buttonsMainSceneForTurningOff = new GameObject[] { common, mainRoomHud };

		missionController.coinsController = coins;
		missionController.xmlParser = missionController.gameObject.AddComponent<XmlParserKojiVracaText>();
		missionController.sliderHolder = Obj("SliderHolder", missionController.gameObject).transform;
		missionController.missionHolderAnim = Obj("MissionHolderAnim", missionController.gameObject).transform;
		missionController.numberOfNotCollectedMissions = new GameObject[] { missionBadge };

		present.screenFlowController = flow;
		boxControl.anim = animations;
		boxControl.mainSceneManager = manager;

		// ---- the dialogs and full screens; their builder sets the core's fields that point to them ----
		MainScreens();
		if (Main.dialogs == null)
		{
			// If the arrays are still null, one placeholder per enum member, named after the
			// member, is made under the HUD. Indexing by (int)mode only works if the members are
			// numbered from 0 without gaps.
			Main.dialogs = new GameObject[Enum.GetValues(typeof(DialogController.DialogMode)).Length];
			for (int i = 0; i < Main.dialogs.Length; i++)
				Main.dialogs[i] = Obj(((DialogController.DialogMode)i).ToString(), hud, false);
		}
		if (Main.fullScreens == null)
		{
			Main.fullScreens = new GameObject[Enum.GetValues(typeof(FullScreenController.screenMode)).Length];
			for (int i = 0; i < Main.fullScreens.Length; i++)
				Main.fullScreens[i] = Obj(((FullScreenController.screenMode)i).ToString(), hud, false);
		}
		dialogController.dialogArray = Main.dialogs;
		fullScreens.fullScreens = Main.fullScreens;

		// What the screens hold, where their builder left it unset (or is not in yet), so the scene runs alone.
		GameObject reward = Main.dialogs[(int)DialogController.DialogMode.reward];
		// The food shop found here is shared by the manager, the flow and the items controller.
		if (manager.foodShop == null) manager.foodShop = InScreens<FoodShop>();
		if (flow.foodShop == null) flow.foodShop = manager.foodShop;
		if (items.foodShop == null) items.foodShop = manager.foodShop;
		if (flow.dressUpRoom == null)
		{
			DressUpRoom room = InScreens<DressUpRoom>();
			// If no DressUpRoom component is found, the flow gets the DressUpRoom object from the
			// 3D world instead.
			flow.dressUpRoom = room != null ? room.gameObject : dressUpRoom;
		}
		if (flow.dailyRewardController == null) flow.dailyRewardController = InScreens<DailyRewardController>();
		if (flow.dailyBonus == null) flow.dailyBonus = Main.dialogs[(int)DialogController.DialogMode.dailyReward];
		if (flow.foodShopUI == null) flow.foodShopUI = Obj("FoodShopUI", Main.fullScreens[(int)FullScreenController.screenMode.foodRoom], false);
		if (flow.rewardTextCoins == null) flow.rewardTextCoins = Label("RewardCoinsText", reward);
		if (flow.rewardTextDiamonds == null) flow.rewardTextDiamonds = Label("RewardDiamondsText", reward);
		// An empty icon array is replaced too, with two new RewardIcon objects under the reward
		// dialog.
		if (flow.rewardDialogIcons == null || flow.rewardDialogIcons.Length == 0) flow.rewardDialogIcons = Objs("RewardIcon", reward, 2);
		if (items.dressControll == null) items.dressControll = InScreens<DressUpCharacter>();
		if (items.elementsToUnlock == null) items.elementsToUnlock = InScreens<ElementsToUnlockInterface>();
		if (notifications.characterControll == null) notifications.characterControll = items.dressControll;
		// If nothing has been found by now, a new DressUpCharacter is created under DressUpRoom
		// and stored in both notifications and items.
		if (notifications.characterControll == null)
			notifications.characterControll = items.dressControll = Obj("DressUpCharacter", dressUpRoom, false).AddComponent<DressUpCharacter>();
		GameObject share = Main.dialogs[(int)DialogController.DialogMode.shareScreenshot];
		if (screenShot.pictureHolder == null) screenShot.pictureHolder = (RectTransform)Add<RawImage>("Picture", share).transform;
		if (screenShot.frame1 == null) screenShot.frame1 = (RectTransform)Obj("Frame", share).transform;
	}

	/// <summary>A component in the dialogs, full screens or dress-up room, active or not.</summary>
	static T InScreens<T>() where T : Component
	{
		// The search goes through the dialogs, then the full screens, then DressUpRoom,
		// WheelOfFortune and the HUD. The first object whose subtree holds a T, including inactive
		// children, wins, and null is returned when none does. The arrays must be non-null before
		// this runs, which the fallbacks above ensure.
		foreach (GameObject[] group in new[] { Main.dialogs, Main.fullScreens, new[] { Main.dressUpRoom, Main.wheelOfFortune, Main.hud } })
			foreach (GameObject g in group)
				if (g != null && g.GetComponentInChildren<T>(true) != null)
					return g.GetComponentInChildren<T>(true);
		return null;
	}
}
