// B14-B18: photos of the pet and their share dialog, the bubbles over the pet, the present's video
// and the HUD video button.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

public class PhotoAndVideoTests : GameTest
{
	/// <summary>
	/// Folder the game writes photos to; MainScene clears it, and the tests check file names inside
	/// it.
	/// </summary>
	static string Photos { get { return Application.persistentDataPath + "/LouieThePug"; } }

	/// <summary>The main scene after its first second, with no photos left from an earlier run.</summary>
	static new void MainScene()
	{
		// The folder is removed recursively so each test starts numbering at Photo01. Because of
		// `new`, calls inside this class use this version.
		if (Directory.Exists(Photos)) Directory.Delete(Photos, true);
		PlayerPrefs.SetString("GameRated", "rate");
		GameTest.MainScene();
	}

	static void TakePhoto()
	{
		Tap(Main.hudCamera, "CameraBtn");
		// One second lets the photo be written and the share dialog open before the next step.
		Player.Run(1f);
	}

	static string Mission(int i)
	{
		// The enum name is the PlayerPrefs key for that mission's progress, which reads 1 after
		// one photo.
		return ((MissionsMainController.missionName)i).ToString();
	}

	[Fact]
	public void B14_CameraWritesThePhotoCountsTheMissionsAndSharesIt()
	{
		// Missions 29 and 35 among the five active ones: every earlier reward collected.
		for (int i = 0; i < 35; i++) if (i != 29) PlayerPrefs.SetInt("pokupioNagradu" + i, 1);
		MainScene();
		GameObject camera = GameObject.Find("CameraBtn");
		Tap(Main.hudCamera, camera);
		Tap(Main.hudCamera, camera);   // a second tap there while the first photo is taken
		Player.Run(1f);

		Assert.True(File.Exists(Photos + "/Photo01.png"));
		// Only one file exists, so the second tap made while the first photo was taken wrote
		// nothing.
		Assert.Single(Directory.GetFiles(Photos));
		Assert.Equal(1, PlayerPrefs.GetInt("number"));
		Assert.Equal(1, PlayerPrefs.GetInt(Mission(29)));
		Assert.Equal(1, PlayerPrefs.GetInt(Mission(35)));
		Assert.True(Active(DialogController.DialogMode.shareScreenshot));
		Assert.NotNull(Main.screenShot.pictureHolder.GetComponent<RawImage>().texture);
		// The gallery refresh call receives the path of the new file.
		Assert.True(Called("OsveziGaleriju", Photos + "/Photo01.png"));
		NoExceptions();
	}

	[Fact]
	public void B15_ShareDialogBrowsesSharesAndDeletesPhotos()
	{
		MainScene();
		TakePhoto();
		// Back closes the share dialog so the second photo can be taken.
		Back();
		TakePhoto();
		// The dialog opens on the newest photo, so this share sends Photo02. The left arrow then
		// moves to Photo01.
		Tap(Main.hudCamera, "FaceButton");
		Player.Run(0.6f);
		Assert.True(Called("FaceShareSlike", Photos + "/Photo02.png"));
		Tap(Main.hudCamera, "ScreenshotButtonLeft");
		Tap(Main.hudCamera, "DefaultButton");
		Player.Run(0.6f);
		Assert.True(Called("DefaultShareSlike", Photos + "/Photo01.png"));

		// Deleting removes the photo on show, here Photo01, and the dialog stays open because one
		// photo is left.
		Tap(Main.hudCamera, "DeleteButton");
		Assert.False(File.Exists(Photos + "/Photo01.png"));
		Assert.True(File.Exists(Photos + "/Photo02.png"));
		Assert.True(Active(DialogController.DialogMode.shareScreenshot));
		Assert.Null(GameObject.Find("ScreenshotButtonLeft"));   // one photo left: no arrows
		NoExceptions();
	}

	[Fact]
	public void B15_DeletingTheLastPhotoClosesTheDialog()
	{
		MainScene();
		TakePhoto();
		// The only photo is shown.
		Assert.NotNull(GameObject.Find("Image2").GetComponent<RawImage>().texture);
		Tap(Main.hudCamera, "DeleteButton");
		// With no photo left, the dialog closes within the second.
		Player.Run(1f);
		Assert.False(File.Exists(Photos + "/Photo01.png"));
		Assert.False(Active(DialogController.DialogMode.shareScreenshot));
		NoExceptions();
	}

	static void Sleep()
	{
		// Bedroom energy 50, then a tap on the lights: the setup used before bedroom bubbles are
		// checked.
		PlayerPrefs.SetFloat("EnergijaSpavacaSoba", 50f);
		MainScene();
		Tap(Main.hudCamera, "BedRoom");
		Player.Run(0.5f);
		Tap(Main.camera, "BedroomLightsCollider");
	}

	[Fact]
	public void B16_MoodBubbleForANeedAndTheNativeAdBubbleOpensTheAd()
	{
		// Kitchen energy 5 makes the pet hungry, so Hungry is the only need icon shown.
		PlayerPrefs.SetInt("EnergijaKuhinja", 5);
		MainScene();
		Player.Run(2f);
		Assert.True(Main.manager.mainBubble.activeSelf, "a hungry pet shows its mood bubble");
		Assert.Equal(new[] { "Hungry" }, Main.manager.mainBubbleController.needIcons.Where(i => i.activeSelf).Select(i => i.name));

		Sleep();
		// Fields are separated by '|' and the title comes second, which is the text the bubble
		// shows.
		Object.FindObjectOfType<Komunikacija>().SendMessage("NativeAdUcitan", "nativeAd|Ad title|About|Install|https://ads.example/|none.png");
		Player.Run(5.5f);
		// Index 4 of the bedroom bubbles is the native ad bubble.
		GameObject adBubble = Main.bubbles.bubblesForBedroom[4];
		Assert.True(adBubble.activeSelf);
		Assert.Equal("Ad title", adBubble.GetComponent<SetBubbleForNativeAd>().titleTXT.text);
		Tap(Main.hudCamera, "nativeAdDugme");
		// The tap requests the ad through OtvoriNativeAd and hides the bubble.
		Assert.True(Called("OtvoriNativeAd"));
		Assert.False(adBubble.activeSelf);
		NoExceptions();
	}

	[Fact]
	public void B16_NoBedroomBubbleWhileTheDailyBonusShows()
	{
		// A returning player with a welcome-back gift and the second day's reward due: the gift
		// shows at the start, the reward when the app comes back while the pet falls asleep.
		PlayerPrefs.SetInt("Sesija", 4);
		PlayerPrefs.SetString("SetTimeFirstTime", "time");
		PlayerPrefs.SetString("SetTimeFirstTime2", "set");
		PlayerPrefs.SetString("ShowedDailyRewardForFirstSession", "session");
		PlayerPrefs.SetString("OldTimeDailyMission", System.DateTime.Now.AddHours(-25).ToBinary().ToString());
		PlayerPrefs.SetInt("dayEntered", 1);
		PlayerPrefs.SetString("CollectedDailyReward0", "day");
		PlayerPrefs.SetString("PredictionDialogNo1", "gift");
		PlayerPrefs.SetFloat("EnergijaSpavacaSoba", 50f);
		MainScene();
		Tap(Main.hudCamera, "CollectGiftButton");
		Tap(Main.hudCamera, "BedRoom");
		Player.Run(0.5f);
		Tap(Main.camera, "BedroomLightsCollider");
		Player.Pause(true);
		Player.Pause(false);
		Player.Run(5.5f);
		Assert.True(Main.flow.IsDailyBonusActive());
		// No bedroom bubble is active while the daily bonus shows, even after the 5.5 seconds that
		// were enough in the test above.
		Assert.DoesNotContain(Main.bubbles.bubblesForBedroom, b => b.activeSelf);
		NoExceptions();
	}

	[Fact]
	public void B17_PresentVideoOpensTheWheelOncePerVisit()
	{
		MainScene();
		Tap(Main.camera, "Present");
		Assert.True(Active(DialogController.DialogMode.WatchVideo));
		Assert.False(Main.wheelOfFortune.activeSelf);
		Tap(Main.hudCamera, "WatchVideoButton");
		Player.Run(0.5f);
		Assert.True(Called("PustiVideoReklame", "kutija"));
		Assert.True(Main.wheelOfFortune.activeSelf);
		// This flag stays set after the wheel closes, and it keeps the present from offering a
		// second video on this visit.
		Assert.True(Constants.pustenVideoNaKutiju);

		// Back from the wheel to the yard: the present gives no second video on this visit.
		Tap(Main.hudCamera, "StopTheWheelButton");
		Player.Run(3f);
		Tap(Main.hudCamera, "CollectPrizeButton");
		Tap(Main.hudCamera, "CloseWheelOfFortune");
		Player.Run(1f);
		Assert.False(Main.wheelOfFortune.activeSelf);
		Tap(Main.camera, "Present");
		Assert.False(Active(DialogController.DialogMode.WatchVideo));
		NoExceptions();
	}

	[Fact]
	public void B18_VideoButtonExplainsTwiceThenPlaysAndPays()
	{
		MainScene();
		// The first two taps only open the explanation dialog, which is closed without a video.
		for (int i = 0; i < 2; i++)
		{
			Tap(Main.hudCamera, "VideoButton");
			Assert.True(Active(DialogController.DialogMode.WatchVideo));
			Tap(Main.hudCamera, "xWatchVideoButton");
			Player.Run(0.5f);
		}
		Assert.False(Called("PustiVideoReklame"));
		Tap(Main.hudCamera, "VideoButton");
		Assert.False(Active(DialogController.DialogMode.WatchVideo));
		// The third tap plays the video directly. Three frames let the call and the payment
		// happen, and the coin count must equal the video reward exactly.
		Player.Frames(3);
		Assert.True(Called("PustiVideoReklame", "dugme"));
		Assert.Equal(Constants.dobitakCoinShop[(int)ShopCoinsEkran.ItemType.video], PlayerPrefs.GetInt("brojKoina"));
		Assert.True(Active(DialogController.DialogMode.reward));
		NoExceptions();
	}

	[Fact]
	public void B18_NoVideoHidesTheButton()
	{
		Device.Responder phone = Device.Answer;
		// The earlier responder is saved first and still answers every other method.
		// ProveriVideoReklame is answered here with a null answer and true.
		Device.Answer = (string target, string method, object[] args, out object answer) =>
		{
			answer = null;
			return method == "ProveriVideoReklame" || phone(target, method, args, out answer);
		};
		MainScene();
		Tap(Main.hudCamera, "BathRoom");
		// Seven seconds in the bathroom give the video check time to run and hide the button.
		Player.Run(7f);
		Assert.False(Main.manager.GetComponent<SetButtonForVideo>().videoButton.activeSelf);
		NoExceptions();
	}
}
