// D. The dress-up room: browse, equip, buy with coins or diamonds, trade diamonds for coins, unlock by video.
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

/// <summary>
/// Each test opens the dress-up room on the glasses through GlassesItem, with the coins and
/// diamonds passed to MainScene, and then taps btnSelect. It checks the coins, the diamonds, the
/// boughtCharacter arrays and the characterActive keys in PlayerPrefs. The select button's state
/// objects show whether an item is to buy or already selected, and the trade, missing-diamond and
/// no-network dialogs are read through Main.dialogs.
/// </summary>
public class DressUpTests : GameTest
{
	// The room on the glasses (category 3): element 1 costs 100 coins, 2 costs 20 diamonds, 3 is a video item.
	static void GlassesItem(int element, int coins = 0, int diamonds = 0)
	{
		// Stored before the scene starts; the room then gets half a second before the glasses tab
		// is tapped.
		PlayerPrefs.SetString("strelicaDressUpPrviPut", "sss");
		MainScene(coins, diamonds);
		Tap(Main.hudCamera, "DressUp Button");
		Player.Run(0.5f);
		Tap(Main.hudCamera, "btn_Naocare");
		// The glasses open on element 1, so element - 1 taps on btnRight are needed:
		// GlassesItem(3) taps twice.
		for (int i = 1; i < element; i++) Tap(Main.hudCamera, "btnRight");
	}

	static bool[] Bought(int category)
	{
		// Returns five owned flags for a category, false where nothing is stored.
		return PlayerPrefsX.GetBoolArray("boughtCharacter" + category, false, 5);
	}

	static GameObject SelectState(SelectButtonInterface.SelectButtonType type)
	{
		// Returns the select button's state object for a type, indexed by the enum value; the
		// active one shows what select will do.
		return Main.dressUp.btnSelect.GetComponent<SelectButtonInterface>().stateObjects[(int)type];
	}

	[Fact]
	public void D1_BrowsingShowsTheItemAndSelectEquipsAnOwnedOne()
	{
		GlassesItem(1);
		Assert.Equal(1, Main.dress.getCurrentElementIndex(3));
		Assert.True(SelectState(SelectButtonInterface.SelectButtonType.Buy).activeSelf);
		Tap(Main.hudCamera, "btnLeft");
		Assert.Equal(0, Main.dress.getCurrentElementIndex(3));
		Assert.True(SelectState(SelectButtonInterface.SelectButtonType.Selected).activeSelf);
		Tap(Main.hudCamera, "btnSelect");
		Assert.True(PlayerPrefs.HasKey("characterActive3"));
		Assert.Equal(0, PlayerPrefs.GetInt("characterActive2"));
		NoExceptions();
	}

	[Fact]
	public void D2_CoinItemIsBoughtAndWorn()
	{
		GlassesItem(1, coins: 150);
		Tap(Main.hudCamera, "btnSelect");
		// 150 coins less the item's 100 leaves 50.
		Assert.Equal(50, PlayerPrefs.GetInt("brojKoina"));
		Assert.True(Bought(3)[1]);
		Assert.Equal(1, PlayerPrefs.GetInt("characterActive3"));
		NoExceptions();
	}

	[Fact]
	public void D2_MissingCoinsAreTradedForDiamonds()
	{
		// Exactly the one diamond the trade asks for is enough.
		GlassesItem(1, coins: 40, diamonds: 1);
		Tap(Main.hudCamera, "btnSelect");
		Assert.True(Main.dialogs[(int)DialogController.DialogMode.ExchangeD].activeSelf);
		Tap(Main.hudCamera, "ExchangButton");
		// The 40 coins plus the 60 missing, bought with the single diamond, leave both counts at
		// 0.
		Assert.Equal(0, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(0, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.True(Bought(3)[1]);
		NoExceptions();
	}

	[Fact]
	public void D3_DiamondItemCostsDiamondsOrOpensTheDialog()
	{
		// 5 diamonds are short of the 20 the item costs.
		GlassesItem(2, diamonds: 5);
		Tap(Main.hudCamera, "btnSelect");
		Assert.True(Main.dialogs[(int)DialogController.DialogMode.NotEnoughD].activeSelf);
		Assert.False(Bought(3)[2]);
		NoExceptions();
	}

	[Fact]
	public void D5_VideoItemIsBoughtAfterTheVideo()
	{
		PlayerPrefs.SetString("WatchVideoDialogDressUp", "dressup");
		GlassesItem(3);
		Tap(Main.hudCamera, "btnSelect");
		// Three frames let the video's reward finish before ownership is checked.
		Player.Frames(3);
		Assert.True(Bought(3)[3]);
		Assert.True(SelectState(SelectButtonInterface.SelectButtonType.Selected).activeSelf);
		NoExceptions();
	}

	[Fact]
	public void D1_GlassesTakeOffTheCostumeAndACostumeTakesOffTheGlasses()
	{
		PlayerPrefs.SetInt("characterActive2", 1);
		PlayerPrefsX.SetBoolArray("boughtCharacter2", new[] { true, true, false, false, false });
		PlayerPrefsX.SetBoolArray("boughtCharacter3", new[] { true, true, false, false, false });
		GlassesItem(1);
		Tap(Main.hudCamera, "btnSelect");
		Assert.Equal(1, PlayerPrefs.GetInt("characterActive3"));
		Assert.Equal(0, PlayerPrefs.GetInt("characterActive2"));
		Tap(Main.hudCamera, "btn3_Kostimi");
		// Steps through the costumes up to 14 times until element 1 shows.
		for (int i = 0; i < 14 && Main.dress.getCurrentElementIndex(2) != 1; i++) Tap(Main.hudCamera, "btnRight");
		Tap(Main.hudCamera, "btnSelect");
		Assert.Equal(1, PlayerPrefs.GetInt("characterActive2"));
		Assert.Equal(0, PlayerPrefs.GetInt("characterActive3"));
		NoExceptions();
	}

	[Fact]
	public void D2_TooFewDiamondsForTheTradeOpenTheDiamondsDialog()
	{
		GlassesItem(1, coins: 40);
		Tap(Main.hudCamera, "btnSelect");
		// With no diamonds the trade is skipped: NotEnoughD opens, ExchangeD stays closed, and
		// nothing is spent.
		Assert.True(Main.dialogs[(int)DialogController.DialogMode.NotEnoughD].activeSelf);
		Assert.False(Main.dialogs[(int)DialogController.DialogMode.ExchangeD].activeSelf);
		Assert.Equal(40, PlayerPrefs.GetInt("brojKoina"));
		Assert.False(Bought(3)[1]);
		NoExceptions();
	}

	[Fact]
	public void D5_WithoutNetworkTheVideoItemShowsTheDialog()
	{
		Player.internetReachability = NetworkReachability.NotReachable;
		GlassesItem(3);
		Tap(Main.hudCamera, "btnSelect");
		Player.Frames(3);
		Assert.True(Main.dialogs[(int)DialogController.DialogMode.NoInternetConnection].activeSelf);
		Assert.False(Bought(3)[3]);
		NoExceptions();
	}
}
