// Scenes 2 (the intro: the pet asleep in its bag) and 12 (the tutorial: pet, feed, toilet, bedroom, lights).
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Registers the two builders under build indices 2 and 12. Start.Main describes a scene only
	/// when the active index is 3 or 12, so the tutorial has to keep index 12 for
	/// DescribeTutorial's output to be printed.
	/// </summary>
	static partial void RegisterIntroAndTutorial()
	{
		UnityEngine.StandIn.Player.RegisterScene(2, "2.Intro", Intro);
		UnityEngine.StandIn.Player.RegisterScene(12, "12.Tutorial", Tutorial);
	}

	static void Intro()
	{
		// TapTheIntro returns while Camera.main is null, and it converts the bag's position to a
		// screen point through Camera.main, so the intro needs this camera before the bag can be
		// tapped.
		MakeCamera("Main Camera", new Vector3(0f, 0f, -10f), "MainCamera");
		// Start.TapTheIntro finds this object by the exact name "IntroCollider" and taps it every
		// 60 frames, so renaming it stops the intro from being played.
		Button("IntroCollider", null, 0f, 0f, 2f);
		GameObject prefabs = Obj("IntroPrefabs", (Transform)null, false);

		IntroAnimationController intro = Add<IntroAnimationController>("IntroAnimationController");
		intro.animation = PetAnimations(false, true);
		intro.soundController = PetSounds();
		PetMusic();
		// effects and effectLocations are both walked with the same index up to 7, so effects[i]
		// pairs with effectLocations[i]. Objs has to return at least 7 objects, or the loop below
		// throws.
		intro.effects = Objs("Effect", prefabs, 7);
		intro.effectLocations = new Transform[7];
		for (int i = 0; i < 7; i++)
		{
			intro.effects[i].AddComponent<ParticleSystem>();
			intro.effectLocations[i] = Obj("EffectLocation" + i).transform;
		}
		intro.aura = Add<ParticleSystem>("Aura", prefabs).gameObject;
		intro.tapToContinue = Obj("TapToContinue");
		intro.handPointerTut = Obj("HandPointerTut", (Transform)null, false);
		// Transition builds a new TransitionController each time it is called, so the intro and
		// the tutorial each get their own.
		intro.transitionObject = Transition();

		// The loader is handed to the intro controller only as its GameObject, through
		// intro.loaderIntro.
		LoaderIntro loader = Add<LoaderIntro>("LoaderIntro", (Transform)null, false);
		loader.splash = Add<SpriteRenderer>("Splash", loader.gameObject);
		loader.logo = Add<SpriteRenderer>("Logo", loader.gameObject);
		intro.loaderIntro = loader.gameObject;
	}

	static void Tutorial()
	{
		// The main camera gets an Animator. The HUD camera below sits at x 100, where TutorialHUD
		// and SkipSleepDialog are also placed, so their children line up with it.
		Camera main = MakeCamera("Main Camera", new Vector3(0f, 0f, -10f), "MainCamera");
		main.gameObject.AddComponent<Animator>();
		Camera hud = MakeCamera("HUDCamera", new Vector3(100f, 0f, -10f));
		SoundController sounds = PetSounds();
		PetMusic();

		// The 3D world, through the main camera: the pet's body, the toilet and the bedroom's light switch.
		GameObject world = Obj("All3D");
		// These x and y values come back in the pointer table below: the body (0, 0.5) is pointer
		// 0, the toilet (0.7, 3.5) is pointer 4 and the light switch (-1.4, 3.5) is pointers 6 and
		// 7.
		Button("BodyCollider", world, 0f, 0.5f, 0.6f);
		Button("PeeCollider", world, 0.7f, 3.5f, 0.5f);
		Button("BedroomLightsCollider", world, -1.4f, 3.5f, 0.5f);

		// The HUD, through the HUD camera: the room buttons in step order (each with its need bar), the food,
		// the pet's mouth and the skip button; none under another, nor over a 3D collider.
		GameObject tutorialHud = Obj("TutorialHUD");
		tutorialHud.transform.position = new Vector3(100f, 0f, 0f);
		string[] roomNames = { "LivingRoom", "KitchenRoom", "ToiletRoom", "BedRoom" };
		RoomButton[] rooms = new RoomButton[4];
		for (int i = 0; i < 4; i++)
		{
			// x = -2.2 + 1.1 * i gives -2.2, -1.1, 0 and 1.1 for living room, kitchen, toilet room
			// and bedroom. Pointers 1, 3 and 5 use -1.1, 0 and 1.1, so the room order and the
			// pointer table must change together.
			rooms[i] = Button(roomNames[i], tutorialHud, -2.2f + 1.1f * i, -4.5f, 0.8f).AddComponent<RoomButton>();
			rooms[i].progressBar = Add<Image>("ProgressBar", rooms[i].gameObject);
		}
		// The name must stay "Food". PlayTheTutorial raycasts at the active pointer and compares
		// hit.transform.name with "Food" to decide whether to drag the press to the mouth before
		// letting go.
		Button("Food", tutorialHud, -1.5f, -1.5f, 0.6f);
		GameObject mouth = Obj("MouthPosition", tutorialHud);
		// The mouth is a child of TutorialHUD, so it ends up at world (100, 1, 0). PlayTheTutorial
		// converts that point to the screen through the HUD camera as the release point of a food
		// drag.
		mouth.transform.localPosition = new Vector3(0f, 1f, 0f);
		Button("SkipTutorialButton", tutorialHud, 2.2f, 4.5f, 0.8f);

		ScreenFlowControllerTutorial flow = Add<ScreenFlowControllerTutorial>("ScreenFlowControllerTutorial");
		flow.animManager = PetAnimations(true, false);
		flow.commonForRooms = new[] { rooms[0].gameObject, rooms[1].gameObject, rooms[2].gameObject, rooms[3].gameObject };
		// One hand pointer per step, over what the step asks for: the body, the kitchen, the food, the toilet room,
		// the toilet, the bedroom, the lights off and on.
		GameObject pointers = Obj("HandPointers", tutorialHud);
		// There are eight pointers and eight entries in the table, and the loop uses the same
		// count. PlayTheTutorial presses the first pointer that is active in the hierarchy.
		flow.allHandPointers = Objs("HandPointer", pointers, 8, false);
		Vector2[] pointed = { new Vector2(0f, 0.5f), new Vector2(-1.1f, -4.5f), new Vector2(-1.5f, -1.5f), new Vector2(0f, -4.5f),
			new Vector2(0.7f, 3.5f), new Vector2(1.1f, -4.5f), new Vector2(-1.4f, 3.5f), new Vector2(-1.4f, 3.5f) };
		// Each Vector2 converts to a Vector3 with z 0, so each pointer lies in the HUD plane at
		// the offset of the button or collider it points to.
		for (int i = 0; i < 8; i++) flow.allHandPointers[i].transform.localPosition = pointed[i];
		flow.speechBubble = Obj("SpeechBubble", (Transform)null, false);
		flow.speechBubbleTutorial = flow.speechBubble.AddComponent<SpeechBubbleTutorial>();
		flow.speechBubbleTutorial.bubbleHolder = Obj("BubbleHolder", flow.speechBubble);
		flow.speechBubbleTutorial.speechBubbleText = new GameObject[6];
		// The six bubble texts are children of bubbleHolder and are stored by index in
		// speechBubbleText.
		for (int i = 0; i < 6; i++) flow.speechBubbleTutorial.speechBubbleText[i] = Label("Text" + i, flow.speechBubbleTutorial.bubbleHolder, false).gameObject;
		flow.transitionObject = Transition();

		LoaderMiniIgre loader = Add<LoaderMiniIgre>("Loader", (Transform)null, false);
		loader.splash = Add<SpriteRenderer>("Splash", loader.gameObject);
		loader.logo = Add<SpriteRenderer>("Logo", loader.gameObject);
		flow.loader = loader.gameObject;

		EnergyControllerTutorial energy = Add<EnergyControllerTutorial>("EnergyControllerTutorial");
		// These four buttons are the ones DescribeTutorial reads. Each has the progressBar made in
		// the room loop, and its fillAmount is printed as a percentage.
		energy.livingRoomButton = rooms[0];
		energy.kitchenButton = rooms[1];
		energy.toiletRoomButton = rooms[2];
		energy.sleepingRoomButton = rooms[3];

		GameObject dialog = Obj("SkipSleepDialog", (Transform)null, false);
		// The dialog is moved to x 100 like the HUD. Its hand at local (0, -3) and SkipSleepButton
		// at (0, -3) coincide, so a press on the hand lands on the button.
		dialog.transform.position = new Vector3(100f, 0f, 0f);
		dialog.AddComponent<Animator>();
		MainControllerTutorial mainController = Add<MainControllerTutorial>("MainControllerTutorial");
		mainController.skipSleepDialog = dialog;
		// PlayTheTutorial reaches the pointers, the dialog, the HUD camera and the mouth only
		// through this controller's fields, so every field it reads is set here.
		mainController.screenFlowControllerTutorial = flow;
		mainController.energyControllerTutorial = energy;
		mainController.animManager = flow.animManager;
		mainController.soundControler = sounds;
		mainController.hudCamera = hud;
		mainController.mouthPosition = mouth.transform;
		// The component goes on the dialog object itself, because PlayTheTutorial calls
		// GetComponent on skipSleepDialog. When its handTutorial is active, that hand takes
		// precedence over the flow's pointers.
		SkipSleepDialogTutorial skip = dialog.AddComponent<SkipSleepDialogTutorial>();
		skip.hudCamera = hud;
		skip.mainCamera = main;
		skip.screenFlowControllerTutorial = flow;
		skip.mainControllerTutorial = mainController;
		skip.text = Label("TimerText", dialog);
		skip.handTutorial = Obj("HandTutorial", dialog, false);
		skip.handTutorial.transform.localPosition = new Vector3(0f, -3f, 0f);
		Button("SkipSleepButton", dialog, 0f, -3f, 2f);
	}

	/// <summary>What a player sees of the tutorial: the pet's mood, the four bars and the skip-sleep dialog.</summary>
	public static string DescribeTutorial()
	{
		MainControllerTutorial tutorial = Object.FindObjectOfType<MainControllerTutorial>();
		// Returning the empty string without this controller matches what Start.Main uses outside
		// scenes 3 and 12.
		if (tutorial == null) return "";
		EnergyControllerTutorial energy = tutorial.energyControllerTutorial;
		// The first true flag wins. If the pet is asleep and also hungry, the mood reads "asleep".
		string mood = Constants.spavaAvatar ? "asleep" : Constants.umoranJe ? "tired" : Constants.piskiMuSe ? "needs the toilet" : Constants.gladanJe ? "hungry" : "happy";
		// Each fillAmount is scaled by 100 and printed with no decimals, so a fill of 0.456 prints
		// as 46.
		return string.Format("tutorial: pet {0}, bars: play {1:F0}, food {2:F0}, toilet {3:F0}, sleep {4:F0}, dialog {5}", mood,
			energy.livingRoomButton.progressBar.fillAmount * 100f, energy.kitchenButton.progressBar.fillAmount * 100f,
			energy.toiletRoomButton.progressBar.fillAmount * 100f, energy.sleepingRoomButton.progressBar.fillAmount * 100f,
			tutorial.skipSleepDialog.activeSelf ? "skipSleep" : "none");
	}

	/// <summary>The pet's animation list (every id the game plays) on an Animator.</summary>
	static AnimationsController PetAnimations(bool tutorial, bool intro)
	{
		AnimationsController animations = Add<AnimationsController>("AnimationsController");
		animations.tutorial = tutorial;
		animations.intro = intro;
		animations.avatarAnimator = Add<Animator>("Avatar", animations.gameObject);
		animations.animation_array = new AnimationsController.ElementList();
		// number_animation equals the list position for all 80 entries (Animation0 to
		// Animation79), so looking one up by id or by index gives the same entry.
		for (int i = 0; i < 80; i++) animations.animation_array.Add(new AnimationsController.Animation { name_animation = "Animation" + i, number_animation = i });
		return animations;
	}

	/// <summary>The scene's sound list: one AudioSource child per sound id, with its clip.</summary>
	static SoundController PetSounds()
	{
		SoundController sounds = Add<SoundController>("SoundController");
		// allSounds is sized from clips.Length, so it stays in step with however many AudioSources
		// Many returns.
		AudioSource[] clips = Many<AudioSource>("Sound", sounds.gameObject, 112);
		sounds.allSounds = new SoundController.Sounds[clips.Length];
		for (int i = 0; i < clips.Length; i++)
		{
			// Resources.Load returns null when there is no clip at that path, leaving the source
			// without a clip.
			clips[i].clip = Resources.Load<AudioClip>("Zvuci/" + i);
			// Unlike the main scene's list, animationName here is each AudioSource's object name.
			sounds.allSounds[i] = new SoundController.Sounds { animationName = clips[i].name, clip = clips[i] };
		}
		return sounds;
	}

	static void PetMusic()
	{
		MusicController music = Add<MusicController>("MusicController");
		music.allMusicTracks = new MusicController.AllMusicTracks();
		// There is a single Default track at volume 100, where the main scene builds 23 tracks at
		// volume 80.
		music.allMusicTracks.Add(new MusicController.MusicTracks { trackName = "Default", musicTrack = Add<AudioSource>("Default", music.gameObject), volume = 100f, themes = MusicController.Themes.Default_Theme_1 });
	}

	/// <summary>The transition over the screen, with its splash.</summary>
	static GameObject Transition()
	{
		TransitionController transition = Add<TransitionController>("Transition", (Transform)null, false);
		transition.transitionAnim = transition.gameObject.AddComponent<Animator>();
		transition.splash = Add<SpriteRenderer>("TransitionSplash", transition.gameObject).gameObject;
		return transition.gameObject;
	}
}
