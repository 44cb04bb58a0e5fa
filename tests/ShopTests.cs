// C. Coins, diamonds, shops and rewards in the main scene: the fridge, the coin/diamond shop, the wheel,
// the daily reward, the welcome-back gifts and the reward dialog.
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

/// <summary>
/// Shop and reward tests in the main scene. The helpers open the fridge or the wheel, or set up a
/// returning player; the assertions read brojKoina, brojDijamanata and the dialog for a DialogMode.
/// </summary>
public class ShopTests : GameTest
{
	static GameObject Dialog(DialogController.DialogMode mode)
	{
		// Indexes Main.dialogs by the mode's integer value, the same order PetCareTests relies on.
		return Main.dialogs[(int)mode];
	}

	static void OpenFridge()
	{
		// Enters the kitchen and waits 2 s, then taps FridgeButton and waits 1.6 s. After that,
		// callers tap food items through foodShop.mainCamera.
		Tap(Main.hudCamera, "KitchenRoom");
		Player.Run(2f);
		Tap(Main.hudCamera, "FridgeButton");
		Player.Run(1.6f);
	}

	[Fact]
	public void C2_FridgeFoodCostsAmountTimesPriceAndIsStored()
	{
		MainScene(coins: 100);
		OpenFridge();
		// Two Plus taps make an amount of 3 for Hrana0. The purchase costs 3 × 10 = 30 of the 100
		// coins, and the 3 drinks appear in foodAmountDrinks[0] after QuitFoodShop.
		Tap(Main.foodShop.mainCamera, "Plus Button 0");
		Tap(Main.foodShop.mainCamera, "Plus Button 0");
		Tap(Main.foodShop.mainCamera, "Hrana0");
		Assert.Equal(70, PlayerPrefs.GetInt("brojKoina"));
		Tap(Main.hudCamera, "QuitFoodShop");
		Player.Run(1.5f);
		Assert.Equal(3, PlayerPrefsX.GetIntArray("foodAmountDrinks", 0, 6)[0]);
		NoExceptions();
	}

	[Fact]
	public void C2_NotEnoughCoinsOpensTheDialogThatLeadsToTheCoinShop()
	{
		MainScene(coins: 5);
		OpenFridge();
		// 5 coins are too few for one Hrana0: nothing is charged, NotEnoughC opens, and
		// GoButtonCoins leads to the shop with coinsShop set.
		Tap(Main.foodShop.mainCamera, "Hrana0");
		Assert.Equal(5, PlayerPrefs.GetInt("brojKoina"));
		Assert.True(Dialog(DialogController.DialogMode.NotEnoughC).activeSelf);
		Tap(Main.hudCamera, "GoButtonCoins");
		Assert.True(Main.shop.gameObject.activeInHierarchy);
		Assert.True(Constants.coinsShop);
		NoExceptions();
	}

	[Fact]
	public void C3_DiamondFoodCostsDiamonds()
	{
		MainScene(diamonds: 10);
		OpenFridge();
		// 10 diamonds become 8, so one Hrana4 costs 2 diamonds.
		Tap(Main.foodShop.mainCamera, "Hrana4");
		Assert.Equal(8, PlayerPrefs.GetInt("brojDijamanata"));
		NoExceptions();
	}

	[Fact]
	public void C4_VideoFoodGivesOneItemAfterTheVideoAndNeedsTheNetwork()
	{
		MainScene();
		OpenFridge();
		// Hrana5 is paid by video. WatchVideo opens, and after the video CurrentFood is still the
		// default DrinksButton; one item lands in drinks slot 5 and none in fruits slot 5.
		Tap(Main.foodShop.mainCamera, "Hrana5");
		Assert.True(Dialog(DialogController.DialogMode.WatchVideo).activeSelf);
		Tap(Main.hudCamera, "WatchVideoButton");
		Player.Frames(3);
		Assert.Equal("DrinksButton", PlayerPrefs.GetString("CurrentFood", "DrinksButton"));
		Tap(Main.hudCamera, "QuitFoodShop");
		Player.Run(1.5f);
		Assert.Equal(1, PlayerPrefsX.GetIntArray("foodAmountDrinks", 0, 6)[5]);
		Assert.Equal(0, PlayerPrefsX.GetIntArray("foodAmountFruits", 0, 6)[5]);

		// The phone loses its network while the game is in the background.
		Player.internetReachability = NetworkReachability.NotReachable;
		// The kitchen is still open after the shop closes, so the fridge is reopened by
		// FridgeButton alone. Hrana5 must then open NoInternetConnection.
		Player.Pause(true);
		Player.Pause(false);
		Player.Frames(2);
		Tap(Main.hudCamera, "FridgeButton");
		Player.Run(1.6f);
		Tap(Main.foodShop.mainCamera, "Hrana5");
		Assert.True(Dialog(DialogController.DialogMode.NoInternetConnection).activeSelf);
		NoExceptions();
	}

	[Fact]
	public void C2_OneTapOnAnArrowOrAHeaderMovesOneShelfAndItsFoodIsInFront()
	{
		MainScene(coins: 100);
		OpenFridge();
		// The first item's screen point is kept. After RightArrowButtonF switches to FruitsButton,
		// a tap there buys the fruit now in front for 10 coins (100 to 90), and the VeggiesButton
		// header replaces Fruits with Veggies.
		Vector3 firstFood = Main.foodShop.mainCamera.WorldToScreenPoint(GameObject.Find("Hrana0").transform.position);
		Tap(Main.hudCamera, "RightArrowButtonF");
		Player.Run(1f);
		Assert.Equal("FruitsButton", PlayerPrefs.GetString("CurrentFood"));
		TapAt(firstFood);
		Assert.Equal(90, PlayerPrefs.GetInt("brojKoina"));
		Tap(Main.foodShop.mainCamera, "VeggiesButton");
		Assert.True(GameObject.Find("Veggies") != null && GameObject.Find("Fruits") == null);
		Tap(Main.hudCamera, "QuitFoodShop");
		Player.Run(1.5f);
		Assert.Equal(1, PlayerPrefsX.GetIntArray("foodAmountFruits", 0, 6)[0]);
		NoExceptions();
	}

	[Fact]
	public void C5_CoinPackCostsDiamondsAndGivesItsCoins()
	{
		MainScene(diamonds: 60);
		Tap(Main.hudCamera, "Coins");
		Tap(Main.hudCamera, "ButtonBuyHandfullOffer");
		// From 60 diamonds the Handfull pack costs 50, leaving 10, and pays dobitakCoinShop[2]
		// coins. With 10 left, the Pile pack opens NotEnoughD and takes nothing.
		Assert.Equal(10, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.Equal(Constants.dobitakCoinShop[2], PlayerPrefs.GetInt("brojKoina"));

		Tap(Main.hudCamera, "ButtonBuyPileOffer");
		Assert.True(Dialog(DialogController.DialogMode.NotEnoughD).activeSelf);
		Assert.Equal(10, PlayerPrefs.GetInt("brojDijamanata"));
		NoExceptions();
	}

	[Fact]
	public void C6_DiamondPackAnsweredUnpaidGrantsNothing()
	{
		MainScene();
		Tap(Main.hudCamera, "Diamonds");
		Tap(Main.hudCamera, "ButtonBuyHandfullOffer");
		Player.Frames(3);
		// The store call for PaketDijamanti1 is answered without payment, so diamonds stay 0 and
		// pozvanInApp is false.
		Assert.True(Called("InAppKupovina", "PaketDijamanti1"));
		Assert.Equal(0, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.False(global::Komunikacija.pozvanInApp);
		NoExceptions();
	}

	[Fact]
	public void C7_ShopVideoGivesCoinsAfterTheVideo()
	{
		MainScene();
		Tap(Main.hudCamera, "ShopButton");
		Player.Run(1.1f);
		Tap(Main.hudCamera, "ButtonBuyWatchOffer");
		Player.Frames(3);
		// The watch offer pays dobitakCoinShop at ItemType.video's index after the video, and the
		// reward dialog opens.
		Assert.Equal(Constants.dobitakCoinShop[(int)ShopCoinsEkran.ItemType.video], PlayerPrefs.GetInt("brojKoina"));
		Assert.True(Dialog(DialogController.DialogMode.reward).activeSelf);
		NoExceptions();
	}

	[Fact]
	public void C7_WithoutNetworkTheShopShowsTheToastAndGivesNothing()
	{
		Player.internetReachability = NetworkReachability.NotReachable;
		MainScene();
		Tap(Main.hudCamera, "ShopButton");
		Player.Run(1.1f);
		Tap(Main.hudCamera, "ButtonBuyWatchOffer");
		Player.Frames(3);
		// Without network only NemaNetToast is called: no PustiVideoReklame "shop" call and no
		// coins.
		Assert.True(Called("RazneFunkcije", "NemaNetToast"));
		Assert.False(Called("PustiVideoReklame", "shop"));
		Assert.Equal(0, PlayerPrefs.GetInt("brojKoina"));
		NoExceptions();
	}

	[Fact]
	public void C10_ShopTabsAndBackToTheMainRoom()
	{
		MainScene();
		Tap(Main.hudCamera, "ShopButton");
		Tap(Main.hudCamera, "DiamondsTabButton");
		// The diamonds tab sets diamondsShop and shows diamondsActiveTab. BackButton hides the
		// shop and shows commonForRooms.
		Assert.True(Constants.diamondsShop);
		Assert.True(Main.shop.diamondsActiveTab.activeSelf);
		Tap(Main.hudCamera, "BackButton");
		Assert.False(Main.shop.gameObject.activeInHierarchy);
		Assert.True(Main.commonForRooms.activeSelf);
		NoExceptions();
	}

	[Fact]
	public void C10_TheMiniGamesListsCoinsOpenTheShopWhoseBackReturnsToTheList()
	{
		MainScene();
		Tap(Main.hudCamera, "MiniGamesButton");
		Tap(Main.hudCamera, "CoinsBalanceShop");
		// Opened from the mini-games list, the shop returns to that list both by its BackButton
		// and by the device Back, without the quit dialog. A second Back leaves the list for the
		// room with ShopButton.
		Assert.True(Main.shop.gameObject.activeSelf);
		Assert.True(Constants.coinsShop);
		Tap(Main.hudCamera, "BackButton");
		Assert.True(Main.miniGames.activeSelf);
		Assert.False(Main.shop.gameObject.activeSelf);
		Tap(Main.hudCamera, "CoinsBalanceShop");
		Back();
		Assert.True(Main.miniGames.activeSelf);
		Assert.False(Active(DialogController.DialogMode.quit));
		Back();
		Assert.False(Main.miniGames.activeSelf);
		Assert.True(GameObject.Find("ShopButton") != null);
		Assert.False(Active(DialogController.DialogMode.quit));
		NoExceptions();
	}

	// The present's video opens the wheel of fortune.
	static void OpenWheel()
	{
		MainScene();
		Tap(Main.camera, "Present");
		Tap(Main.hudCamera, "WatchVideoButton");
		Player.Run(0.5f);
		// 0.5 s after the present's video is accepted, wheelOfFortuneActive must be true.
		Assert.True(Constants.wheelOfFortuneActive);
	}

	[Fact]
	public void C11_WheelStopsCollectsItsFieldAndCloses()
	{
		OpenWheel();
		Tap(Main.hudCamera, "StopTheWheelButton");
		// After Stop, 3 s let the wheel halt before collecting. Starting from zero, the one field
		// won gives either coins in [100, 300) or diamonds in [2, 12); Scenes.Describe() is the
		// failure message.
		Player.Run(3f);
		Tap(Main.hudCamera, "CollectPrizeButton");
		int coins = PlayerPrefs.GetInt("brojKoina"), diamonds = PlayerPrefs.GetInt("brojDijamanata");
		Assert.True((coins >= 100 && coins < 300) || (diamonds >= 2 && diamonds < 12), Scenes.Describe());

		Tap(Main.hudCamera, "CloseWheelOfFortune");
		Player.Run(1f);
		// Closing clears wheelOfFortuneActive, hides the wheel, and shows the main camera and
		// hudRooms[0] again.
		Assert.False(Constants.wheelOfFortuneActive);
		Assert.False(Main.wheelOfFortune.activeSelf);
		Assert.True(Main.camera.gameObject.activeSelf);
		Assert.True(Main.hudRooms[0].activeSelf);
		NoExceptions();
	}

	// A player back after so many hours, for whom the game left a welcome-back gift.
	static void BackAfter(int hours, string gift)
	{
		// The gift key is "da", the game counts as started before, the exit lies the given hours
		// back, and the balance is 10 coins.
		PlayerPrefs.SetString(gift, "da");
		PlayerPrefs.SetString("SetTimeFirstTime2", "set");
		PlayerPrefs.SetString("StaroVremeIzlaz", System.DateTime.Now.AddHours(-hours).ToBinary().ToString());
		MainScene(coins: 10);
	}

	[Fact]
	public void C13_WelcomeBackGiftAddsTheReward()
	{
		BackAfter(2, "PredictionDialogNo1");
		Assert.True(Dialog(DialogController.DialogMode.PredictionDialogNo1).activeSelf);
		Tap(Main.hudCamera, "CollectGiftButton");
		// Two hours away with PredictionDialogNo1: collecting takes 10 coins to 110 and closes the
		// dialog.
		Assert.Equal(110, PlayerPrefs.GetInt("brojKoina"));
		Assert.False(Dialog(DialogController.DialogMode.PredictionDialogNo1).activeSelf);
		NoExceptions();
	}

	[Fact]
	public void C13_TheSecondGiftAddsTheRewardAndACostume()
	{
		BackAfter(30, "PredictionDialogNo2");
		Assert.True(Dialog(DialogController.DialogMode.PredictionDialogNo2).activeSelf);
		Tap(Main.hudCamera, "CollectGiftButton");
		// Thirty hours away with PredictionDialogNo2: coins go from 10 to 210, and index 13 of the
		// 14-entry boughtCharacter2 array becomes true.
		Assert.Equal(210, PlayerPrefs.GetInt("brojKoina"));
		Assert.True(PlayerPrefsX.GetBoolArray("boughtCharacter2", false, 14)[13]);
		Assert.False(Dialog(DialogController.DialogMode.PredictionDialogNo2).activeSelf);
		NoExceptions();
	}

	[Fact]
	public void C15_ClosingTheShopVideosRewardReturnsToTheShopAndItsBackToTheRoom()
	{
		MainScene();
		Tap(Main.hudCamera, "ShopButton");
		Player.Run(1.1f);
		Tap(Main.hudCamera, "ButtonBuyWatchOffer");
		Player.Frames(3);
		// The reward dialog shows "+ " and the video's coin amount. Continue closes it, clears
		// dialogActive and leaves the shop open.
		Assert.Equal("+ " + Constants.dobitakCoinShop[(int)ShopCoinsEkran.ItemType.video], Main.flow.rewardTextCoins.text);
		Tap(Main.hudCamera, "ContinueRewardDialogBtn");
		Assert.False(Dialog(DialogController.DialogMode.reward).activeSelf);
		Assert.False(Constants.dialogActive);
		Assert.True(Main.shop.gameObject.activeSelf);
		Player.Run(1.1f);
		Tap(Main.hudCamera, "ButtonBuyWatchOffer");
		Player.Frames(3);
		// The device Back closes the second reward dialog the same way. BackButton then returns to
		// the room without the quit dialog.
		Back();
		Assert.False(Dialog(DialogController.DialogMode.reward).activeSelf);
		Assert.True(Main.shop.gameObject.activeSelf);
		Tap(Main.hudCamera, "BackButton");
		Assert.False(Main.shop.gameObject.activeSelf);
		Assert.True(Main.commonForRooms.activeSelf);
		Assert.False(Active(DialogController.DialogMode.quit));
		NoExceptions();
	}

	[Fact]
	public void C3_NotEnoughDiamondsOpensTheDiamondsDialog()
	{
		MainScene(diamonds: 1);
		OpenFridge();
		Tap(Main.foodShop.mainCamera, "Hrana4");
		// One diamond is short of Hrana4's price of 2: the balance stays 1 and NotEnoughD opens.
		Assert.Equal(1, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.True(Dialog(DialogController.DialogMode.NotEnoughD).activeSelf);
		NoExceptions();
	}

	[Fact]
	public void C6_WithoutNetworkTheDiamondPackShowsTheToast()
	{
		Player.internetReachability = NetworkReachability.NotReachable;
		MainScene();
		Tap(Main.hudCamera, "Diamonds");
		Tap(Main.hudCamera, "ButtonBuyHandfullOffer");
		// Without network the diamond pack shows the toast and never calls InAppKupovina.
		Assert.True(Called("RazneFunkcije", "NemaNetToast"));
		Assert.False(Called("InAppKupovina", "PaketDijamanti1"));
		NoExceptions();
	}

	[Fact]
	public void C11_NothingIsCollectedWhileTheWheelSpins()
	{
		OpenWheel();
		// Collecting before StopTheWheelButton pays neither coins nor diamonds.
		Tap(Main.hudCamera, "CollectPrizeButton");
		Assert.Equal(0, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(0, PlayerPrefs.GetInt("brojDijamanata"));
		NoExceptions();
	}
}
