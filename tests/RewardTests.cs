// C8, C9, C12, C14, D4, D6, D7: rewards and offers in the main scene: share/follow offers, the weekend
// special offer, the daily reward, the seven-day and code buttons, unlocking an item now, the best-look
// reward and the dress-up badges kept between sessions.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class RewardTests : GameTest
{
	static new void MainScene(int coins = 0, int diamonds = 0)
	{
		// Stored before every scene in this class, ahead of GameTest.MainScene.
		PlayerPrefs.SetString("strelicaDressUpPrviPut", "sss");
		GameTest.MainScene(coins, diamonds);
	}

	static bool Row(string name)
	{
		// Transform.Find returns null for a missing child, so a misnamed row throws instead of
		// counting as hidden. Only the row's own active flag is read.
		return Main.shop.transform.Find(name).gameObject.activeSelf;
	}

	[Fact]
	public void C8_ShareOfferPaysOnReturnAndItsRowIsHiddenAfter()
	{
		MainScene(coins: 10);
		Tap(Main.hudCamera, "ShopButton");
		Player.Frames(2);
		// Offer7 is the shop row that opens the share dialog.
		Assert.True(Row("Offer7"));
		Tap(Main.hudCamera, "ButtonBuyShareOffer");
		Assert.True(Active(DialogController.DialogMode.Share));
		// Field1 is the row with currentNumber 0, which is why the key below is ponudaShare0.
		Tap(Main.hudCamera, "Field1");
		Assert.True(Called("RazneFunkcije", "DefaultShareSlikeIzShopa"));
		// Pause then resume runs OnApplicationPause, and the 2.5 seconds cover the two-second wait
		// before payment.
		Player.Pause(true);
		Player.Pause(false);
		Player.Run(2.5f);
		// The 10 coins held plus 500 for the share.
		Assert.Equal(510, PlayerPrefs.GetInt("brojKoina"));
		Assert.True(PlayerPrefs.HasKey("ponudaShare0"));
		Assert.True(Active(DialogController.DialogMode.reward));
		Tap(Main.hudCamera, "ContinueRewardDialogBtn");
		Tap(Main.hudCamera, "ShopButton");
		Player.Frames(2);
		Assert.True(Main.shop.gameObject.activeInHierarchy);
		// With Field1 claimed and no other share app installed, no share offer is open and the
		// shop hides the row.
		Assert.False(Row("Offer7"));
		NoExceptions();
	}

	[Fact]
	public void C8_OffersOfAppsNotInstalledAreHidden()
	{
		MainScene();
		Tap(Main.hudCamera, "ShopButton");
		Player.Frames(2);
		Assert.False(Row("Offer8"));
		Tap(Main.hudCamera, "ButtonBuyShareOffer");
		// GameObject.Find finds only active objects, so a missing Field2 and Field3 means their
		// rows are switched off.
		Assert.True(GameObject.Find("Field1") != null);
		Assert.Null(GameObject.Find("Field2"));
		Assert.Null(GameObject.Find("Field3"));
		NoExceptions();
	}

	[Fact]
	public void C8_FollowOfferOfAnInstalledAppPaysOnReturn()
	{
		// One app is added to the installed list before the scene starts. That opens the first
		// follow offer but not Field3.
		Phone.PhoneStandIn.instaliraneAplikacije.Add("app.Facebook");
		MainScene(coins: 10);
		Tap(Main.hudCamera, "ShopButton");
		Player.Frames(2);
		Assert.True(Row("Offer8"));
		Tap(Main.hudCamera, "ButtonBuyFollowOffer");
		Assert.True(Active(DialogController.DialogMode.Follow));
		Assert.Null(GameObject.Find("Field3"));
		Tap(Main.hudCamera, "Field1");
		Assert.True(Called("RazneFunkcije", "CallFBLikeCompany"));
		Player.Pause(true);
		Player.Pause(false);
		Player.Run(2.5f);
		Assert.Equal(510, PlayerPrefs.GetInt("brojKoina"));
		// Follow claims use their own key: ponudaFollow plus the row number.
		Assert.True(PlayerPrefs.HasKey("ponudaFollow0"));
		Assert.True(Active(DialogController.DialogMode.reward));
		NoExceptions();
	}

	static string Stored(DateTime time)
	{
		// DateTime.ToBinary as a string, the form in which these tests store times for the game to
		// read.
		return time.ToBinary().ToString();
	}

	[Fact]
	public void C9_SpecialOfferShowsOnWeekendsWithItsCountdown()
	{
		PlayerPrefs.SetInt("Sesija", 2);
		MainScene();
		DayOfWeek day = DateTime.Now.DayOfWeek;
		bool weekend = day == DayOfWeek.Friday || day == DayOfWeek.Saturday || day == DayOfWeek.Sunday;
		GameObject button = Main.specialOffer.buttonSpecialOffer;
		Assert.Equal(weekend, Constants.prikaziSpecial);
		Assert.Equal(weekend, button.activeSelf);
		Player.Run(1f);
		if (weekend)
			Assert.Matches(@"^\d\d(d:\d\dh|h:\d\dm|m:\d\ds)$", button.GetComponent<SpecialOfferButtonTimer>().timerTXT.text);
		NoExceptions();
	}

	// The game reads the phone's clock: the offer and its dialog are there Friday to Sunday only.
	static bool Weekend()
	{
		DayOfWeek day = DateTime.Now.DayOfWeek;
		return day == DayOfWeek.Friday || day == DayOfWeek.Saturday || day == DayOfWeek.Sunday;
	}

	[Fact]
	public void C9_C6_TheOfferDialogOpensAtStartAndFromItsButtonBuysUnpaidAndClosesToTheRoom()
	{
		PlayerPrefs.SetInt("Sesija", 2);
		MainScene();
		if (!Weekend())
		{
			Assert.False(Active(DialogController.DialogMode.SpecialOffer));
			Assert.Null(GameObject.Find("SpecialOfferButton"));
			// On other days neither the dialog nor its button exists, and the test ends there.
			return;
		}
		Assert.True(Active(DialogController.DialogMode.SpecialOffer), "the session start opens the offer");
		// Back closes the offer without opening the quit dialog and clears dialogActive.
		Back();
		Assert.False(Active(DialogController.DialogMode.SpecialOffer));
		Assert.False(Active(DialogController.DialogMode.quit));
		Assert.False(Constants.dialogActive);

		Tap(Main.hudCamera, "SpecialOfferButton");
		Assert.True(Active(DialogController.DialogMode.SpecialOffer));
		Tap(Main.hudCamera, "BuySpecialOfferButton");
		Player.Frames(3);
		Assert.True(Called("InAppKupovina", "SpecialOfferDijamanti"));
		// The first purchase is requested but not paid, so there are no diamonds and no purchase
		// key.
		Assert.Equal(0, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.False(PlayerPrefs.HasKey("KupioSpecialOfferDijamanti"));
		Tap(Main.hudCamera, "xButtonSpecialOffer");
		Assert.False(Active(DialogController.DialogMode.SpecialOffer));
		Assert.False(Constants.dialogActive);
		Assert.True(Main.commonForRooms.activeSelf);

		// After PlatiSledecuKupovinu the same taps are paid: the special diamonds are credited,
		// the key is stored, the button hides and the reward dialog shows.
		Phone.PhoneStandIn.PlatiSledecuKupovinu();
		Tap(Main.hudCamera, "SpecialOfferButton");
		Tap(Main.hudCamera, "BuySpecialOfferButton");
		Player.Frames(3);
		Assert.Equal(int.Parse(Constants.dobitakDiamondsShopFormated[(int)ShopCoinsEkran.ItemType.special]), PlayerPrefs.GetInt("brojDijamanata"));
		Assert.True(PlayerPrefs.HasKey("KupioSpecialOfferDijamanti"));
		Assert.False(Main.specialOffer.buttonSpecialOffer.activeSelf);
		Assert.True(Active(DialogController.DialogMode.reward));
		NoExceptions();
	}

	[Fact]
	public void C9_BoughtOfferStaysHiddenForSixDays()
	{
		PlayerPrefs.SetInt("Sesija", 2);
		// Bought three days ago, so the key is kept and the offer stays hidden whatever the day.
		PlayerPrefs.SetString("KupioSpecialOfferDijamanti", Stored(DateTime.Now.AddDays(-3)));
		MainScene();
		Assert.False(Constants.prikaziSpecial);
		Assert.False(Main.specialOffer.buttonSpecialOffer.activeSelf);
		Assert.True(PlayerPrefs.HasKey("KupioSpecialOfferDijamanti"));
		NoExceptions();
	}

	// A returning player whose last daily reward was stored more than a day ago.
	static void DailyRewardDue(int dayEntered)
	{
		// Session 4 with the first-session keys stored, so only the due daily reward shows at
		// start.
		PlayerPrefs.SetInt("Sesija", 4);
		PlayerPrefs.SetString("SetTimeFirstTime", "time");
		PlayerPrefs.SetString("SetTimeFirstTime2", "set");
		PlayerPrefs.SetString("ShowedDailyRewardForFirstSession", "session");
		// The last reward was 25 hours ago, so one new day is due.
		PlayerPrefs.SetString("OldTimeDailyMission", Stored(DateTime.Now.AddHours(-25)));
		PlayerPrefs.SetInt("dayEntered", dayEntered);
		// Days 0 to dayEntered - 1 are marked collected; with 1, that is day 0 only.
		for (int i = 0; i < dayEntered; i++) PlayerPrefs.SetString("CollectedDailyReward" + i, "day");
	}

	[Fact]
	public void C12_TheDayIsCollectedAndTheWeekPaysItsTotal()
	{
		DailyRewardDue(1);
		// Collecting day 1 adds 100 to the week's total, so 50 becomes 150.
		PlayerPrefs.SetInt("currentNumberOfCollectedCoins", 50);
		MainScene(coins: 10);
		Assert.True(Active(DialogController.DialogMode.dailyReward));
		Tap(Main.hudCamera, "AktivnoStanje1");
		Player.Run(3f);
		Assert.True(PlayerPrefs.HasKey("CollectedDailyReward1"));
		Assert.Equal(2, PlayerPrefs.GetInt("dayEntered"));
		Assert.Equal(150, PlayerPrefs.GetInt("currentNumberOfCollectedCoins"));
		Assert.False(Active(DialogController.DialogMode.dailyReward));

		// Back six days later: the week is over and its total is paid.
		PlayerPrefs.SetString("OldTimeDailyMission", Stored(DateTime.Now.AddHours(-145)));
		Relaunch();
		Assert.True(Active(DialogController.DialogMode.dailyReward));
		Tap(Main.hudCamera, "SakupiNagraduDugme");
		Player.Run(2f);
		// The week's 150 is paid on top of the 10 coins held, giving 160. The week then restarts
		// at day 0 with its keys removed.
		Assert.Equal(160, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(0, PlayerPrefs.GetInt("dayEntered"));
		Assert.False(PlayerPrefs.HasKey("CollectedDailyReward1"));
		NoExceptions();
	}

	[Fact]
	public void C12_NothingMoreToCollectTheSameDay()
	{
		DailyRewardDue(2);
		PlayerPrefs.SetString("OldTimeDailyMission", Stored(DateTime.Now.AddHours(-5)));
		MainScene();
		Assert.False(Active(DialogController.DialogMode.dailyReward));
		Assert.Equal(2, PlayerPrefs.GetInt("dayEntered"));
		NoExceptions();
	}

	[Fact]
	public void C12_DaysAwayAreCountedOnceOverRelaunches()
	{
		// Three days away after collecting day 0: days 1 and 2 are skipped and day 3 is due.
		DailyRewardDue(1);
		PlayerPrefs.SetString("OldTimeDailyMission", Stored(DateTime.Now.AddHours(-73)));
		MainScene();
		Assert.True(Active(DialogController.DialogMode.dailyReward));
		Assert.Equal(3, PlayerPrefs.GetInt("dayEntered"));
		// A relaunch must not count the same absence again: dayEntered stays 3 and no skip is
		// recorded for day 3.
		Relaunch();
		Assert.True(Active(DialogController.DialogMode.dailyReward));
		Assert.Equal(3, PlayerPrefs.GetInt("dayEntered"));
		Assert.False(PlayerPrefs.HasKey("SkippedDay3"));
		NoExceptions();
	}

	static void DressUpRoom()
	{
		Tap(Main.hudCamera, "DressUp Button");
		Player.Run(1f);
	}

	[Fact]
	public void C14_OfflineTheSevenDayAndCodeButtonsAreHiddenAndNothingUnlocks()
	{
		// Offline, with the seven-day time already a day past, no reward may be given.
		Player.internetReachability = NetworkReachability.NotReachable;
		PlayerPrefs.SetString("Vreme7DanaUnapred", Stored(DateTime.UtcNow.AddDays(-1)));
		MainScene();
		DressUpRoom();
		Player.Run(3f);
		Assert.Null(GameObject.Find("SevenDaysButton"));
		Assert.Null(GameObject.Find("CodeSystemButton"));
		Assert.False(PlayerPrefs.HasKey("PokupioNagradaZa7danaTemp"));
		NoExceptions();
	}

	[Fact]
	public void C14_AfterSevenDaysThePremiumItemUnlocks()
	{
		MainScene();
		DressUpRoom();
		Player.Run(3f);
		Assert.NotNull(GameObject.Find("WithTimer"));
		// Item 5 of the 14-entry boughtCharacter2 array is the seven-day costume, and WithTimer
		// shows while it is locked.
		Assert.False(PlayerPrefsX.GetBoolArray("boughtCharacter2", false, 14)[5]);

		// Seven days later the costume of the seven-day reward is the player's.
		PlayerPrefs.SetString("Vreme7DanaUnapred", Stored(DateTime.UtcNow.AddMinutes(-1)));
		// The end time is one minute past, so the relaunch finds it elapsed and unlocks the item.
		Relaunch();
		DressUpRoom();
		Player.Run(3f);
		Assert.True(PlayerPrefsX.GetBoolArray("boughtCharacter2", false, 14)[5]);
		Assert.True(PlayerPrefs.HasKey("PokupioNagradaZa7danaTemp"));
		NoExceptions();
	}

	[Fact]
	public void C14_AResumeKeepsTheSevenDayCountdownAtOneSecondASecond()
	{
		// The end time is 20 seconds ahead, and 3 + 15 = 18 seconds run around the resume, so the
		// item must still be locked. A resume that moved the countdown on faster would unlock it.
		PlayerPrefs.SetString("Vreme7DanaUnapred", Stored(DateTime.UtcNow.AddSeconds(20)));
		MainScene();
		DressUpRoom();
		Player.Run(3f);
		Player.Pause(true);
		Player.Pause(false);
		Player.Run(15f);
		Assert.NotNull(GameObject.Find("WithTimer"));
		Assert.False(PlayerPrefsX.GetBoolArray("boughtCharacter2", false, 14)[5]);
		NoExceptions();
	}

	[Fact]
	public void C14_TheSessionAfterTheSevenDayRewardShowsTheCodeButtonAndTheCodesItem()
	{
		// A player who collected the seven-day reward in the last session.
		PlayerPrefs.SetString("PokupioNagradaZa7danaTemp", "temp");
		PlayerPrefs.SetInt("Sesija", 1);
		PlayerPrefs.SetInt("TrenutnaSesija", 1);
		MainScene();
		DressUpRoom();
		Player.Run(3f);
		Assert.Null(GameObject.Find("SevenDaysButton"));
		Assert.NotNull(GameObject.Find("CodeSystemButton"));
		Tap(Main.hudCamera, "btn3_Kostimi");
		// Up to 30 right taps to reach element 6 of category 2, the codes item, on which
		// maskaZaItem shows.
		for (int i = 0; i < 30 && Main.dress.getCurrentElementIndex(2) != 6; i++) Tap(Main.hudCamera, "btnRight");
		Assert.Equal(6, Main.dress.getCurrentElementIndex(2));
		Assert.True(Main.dress.maskaZaItem.activeSelf);
		NoExceptions();
	}

	// The dress-up room on glasses item 1..4 (2 is a diamond item, 4 opens at level 10).
	static void Glasses(int element)
	{
		DressUpRoom();
		Tap(Main.hudCamera, "btn_Naocare");
		// Starts at element 1, so element - 1 right taps reach the one asked for.
		for (int i = 1; i < element; i++) Tap(Main.hudCamera, "btnRight");
	}

	[Fact]
	public void D4_ALevelLockedItemIsUnlockedNowForDiamonds()
	{
		// Glasses 4 open at level 10: 9 levels at 5 diamonds, plus 300 coins as 3 diamonds, rounded up to 50.
		MainScene(diamonds: 60);
		Glasses(4);
		Tap(Main.hudCamera, "btnSelect");
		Assert.True(Active(DialogController.DialogMode.UnlockNow));
		Tap(Main.hudCamera, "UnlockDressNOWButton");
		// 60 − 50 leaves 10 diamonds, entry 4 of boughtCharacter3 is bought, and the dialog
		// closes.
		Assert.Equal(10, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.True(PlayerPrefsX.GetBoolArray("boughtCharacter3", false, 5)[4]);
		Assert.False(Active(DialogController.DialogMode.UnlockNow));
		NoExceptions();
	}

	[Fact]
	public void D4_NotEnoughDiamondsOpensTheDiamondShop()
	{
		MainScene(diamonds: 20);
		Glasses(4);
		Tap(Main.hudCamera, "btnSelect");
		Tap(Main.hudCamera, "UnlockDressNOWButton");
		// 20 diamonds are short of the 50 needed, so nothing is spent and the diamond shop opens
		// instead.
		Assert.Equal(20, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.True(Main.shop.gameObject.activeInHierarchy);
		Assert.True(Constants.diamondsShop);
		Assert.False(PlayerPrefsX.GetBoolArray("boughtCharacter3", false, 5)[4]);
		NoExceptions();
	}

	// The glasses' video item carries a best-look reward of 100 coins: got by a video, with 10 coins in hand.
	static void BestLookReward()
	{
		MainScene(coins: 10);
		Glasses(3);
		Tap(Main.hudCamera, "btnSelect");
		// Glasses item 3 is unlocked by a video, which also opens the best-look reward.
		Assert.True(Active(DialogController.DialogMode.WatchVideo));
		Tap(Main.hudCamera, "WatchVideoButton");
		Player.Run(2f);
		Assert.True(PlayerPrefsX.GetBoolArray("boughtCharacter3", false, 5)[3]);
		Assert.True(Active(DialogController.DialogMode.BestLookReward));
	}

	[Fact]
	public void D6_BestLookRewardIsPaidAfterTheVideo()
	{
		BestLookReward();
		Tap(Main.hudCamera, "ClaimRewardButton");
		Player.Frames(3);
		// Claiming plays another video tagged dressupbestlook, and the 100 coins follow: 10 + 100
		// = 110.
		Assert.True(Called("PustiVideoReklame", "dressupbestlook"));
		Assert.Equal(110, PlayerPrefs.GetInt("brojKoina"));
		Assert.False(Active(DialogController.DialogMode.BestLookReward));
		NoExceptions();
	}

	[Fact]
	public void D6_WithoutNetworkTheToastShowsAndNothingIsPaid()
	{
		BestLookReward();
		// The network is lost while the player is away from the game.
		Player.internetReachability = NetworkReachability.NotReachable;
		// The pause and resume let the game see the lost network before the claim.
		Player.Pause(true);
		Player.Pause(false);
		Player.Frames(2);
		Tap(Main.hudCamera, "ClaimRewardButton");
		Player.Frames(3);
		Assert.True(Called("RazneFunkcije", "NemaNetToast"));
		// Only the no-network toast appears, and the coins stay at 10.
		Assert.Equal(10, PlayerPrefs.GetInt("brojKoina"));
		NoExceptions();
	}

	[Fact]
	public void D7_SeenAndBoughtItemsAndTheBadgeCountAreKeptAfterARestart()
	{
		MainScene(coins: 150);
		// 150 coins to buy glasses item 1; the badge count read here must drop after the purchase.
		int fresh = int.Parse(Main.dress.newElementsCountBadge.text);
		Glasses(1);
		Tap(Main.hudCamera, "btnSelect");
		// 4.5 seconds for the purchase, then the close button and one more second before the badge
		// is read.
		Player.Run(4.5f);
		Tap(Main.hudCamera, "CloseDuggme");
		Player.Run(1f);
		int count = int.Parse(Main.dress.newElementsCountBadge.text);
		Assert.True(count < fresh);
		Assert.True(PlayerPrefsX.GetBoolArray("characterSeen3", false, 5)[1]);

		// After the relaunch, the bought and seen flags and the badge text must match what was
		// stored.
		Relaunch();
		Assert.True(Main.dress.dogArray[3].elements[1].bought);
		Assert.True(Main.dress.dogArray[3].elements[1].seen);
		Assert.Equal(count.ToString(), Main.dress.newElementsCountBadge.text);
		NoExceptions();
	}
}
