// The start: does Unity's part. It registers the scene builders, starts scene 0, runs the player loop
// for a bounded time and prints what a player would see change, then quits (which saves PlayerPrefs).
using System;
using UnityEngine;
using UnityEngine.StandIn;

public static class Start
{
	public static int Main(string[] args)
	{
		float seconds = args.Length > 0 ? float.Parse(args[0], System.Globalization.CultureInfo.InvariantCulture) : 60f;
		System.IO.TextWriter log = Console.Out;
		Debug.writer = System.IO.TextWriter.Null;
		Phone.PhoneStandIn.Install();
		Scenes.RegisterAll();
		int scene = -1;
		Player.Start(0);
		string said = "";
		for (float t = 0f; t < seconds; t += Player.FrameTime)
		{
			if (t > 0f) Player.Frame();
			TapTheIntro();
			PlayTheTutorial();
			int now = UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;
			if (now != scene)
			{
				scene = now;
				log.WriteLine(string.Format("{0,6:F1}s  scene {1} {2}", Time.time, now, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name));
			}
			string state = now == 3 ? Scenes.Describe() : now == 12 ? Scenes.DescribeTutorial() : "";
			if (state != said && Player.frameCount % 30 == 0)
			{
				said = state;
				log.WriteLine(string.Format("{0,6:F1}s  {1}", Time.time, state));
			}
		}
		Player.Quit();
		log.WriteLine(Player.Exceptions.Count + " exceptions in the game's code");
		foreach (Exception e in Player.Exceptions) log.WriteLine("  " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0]);
		return 0;
	}

	// The player's part in the intro: every two seconds a tap on the bag, which also taps to continue once the pet is up.
	static void TapTheIntro()
	{
		GameObject bag = GameObject.Find("IntroCollider");
		if (bag == null || Camera.main == null || Player.frameCount % 60 != 0) return;
		Vector3 screen = Camera.main.WorldToScreenPoint(bag.transform.position);
		Input.PressMouse(screen);
		Input.ReleaseMouse(screen);
	}

	static bool pressed;
	static Vector3 letGo;

	// The player's part in the tutorial: every two seconds a one-second press where a hand pointer points (on the
	// pet that is the hold it asks for; on the food the finger goes to the pet's mouth before it lets go).
	static void PlayTheTutorial()
	{
		MainControllerTutorial tutorial = UnityEngine.Object.FindObjectOfType<MainControllerTutorial>();
		if (tutorial == null) return;
		if (Player.frameCount % 60 == 0 && !pressed)
		{
			GameObject pointer = Array.Find(tutorial.screenFlowControllerTutorial.allHandPointers, p => p.activeInHierarchy);
			GameObject skipSleepHand = tutorial.skipSleepDialog.GetComponent<SkipSleepDialogTutorial>().handTutorial;
			if (skipSleepHand.activeInHierarchy) pointer = skipSleepHand;
			if (pointer == null) return;
			Vector3 screen = tutorial.hudCamera.WorldToScreenPoint(pointer.transform.position);
			RaycastHit hit;
			bool onFood = Physics.Raycast(tutorial.hudCamera.ScreenPointToRay(screen), out hit) && hit.transform.name == "Food";
			letGo = onFood ? tutorial.hudCamera.WorldToScreenPoint(tutorial.mouthPosition.position) : screen;
			Input.PressMouse(screen);
			pressed = true;
		}
		else if (Player.frameCount % 60 == 15 && pressed) Input.mousePosition = letGo;
		else if (Player.frameCount % 60 == 30 && pressed)
		{
			Input.ReleaseMouse(letGo);
			pressed = false;
		}
	}
}
