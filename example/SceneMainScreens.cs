// Scene 3's dialogs and full screens: the 30 dialogs of DialogController.DialogMode, the fridge, the
// mini-games list and the coin/diamond shop, the dress-up room with its outfit data, the wheel of
// fortune, the daily reward and the mission cards' prefab. MainScreens() runs inside the main scene's
// builder after the core (cameras, HUD, managers) exists, and joins both ways, as Unity's inspector does.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static partial class Main
{
	/// <summary>
	/// Set by Fridge, which also uses the same component for the fridge screen's own entries in the
	/// type table.
	/// </summary>
	public static FoodShop foodShop;
	/// <summary>
	/// Set by Shop; the shop's share and follow offers come from the dialogs built before it.
	/// </summary>
	public static ShopCoinsEkran shop;
	/// <summary>
	/// Set by DressUp in HUD room 1; UnlockNowDialog gets its game object only after that call.
	/// </summary>
	public static DressUpRoom dressUp;
	/// <summary>
	/// Set by DressUpLogic before any dialog is built, because DressUp and its rotation component
	/// read it later.
	/// </summary>
	public static DressUpCharacter dress;
	/// <summary>
	/// Set by MiniGamesList to the inactive list screen itself, not to its controller.
	/// </summary>
	public static GameObject miniGames;
	/// <summary>
	/// Set by DailyRewardDialog; the controller sits directly under screensRoot, apart from the
	/// dialog it drives.
	/// </summary>
	public static DailyRewardController dailyReward;
	/// <summary>
	/// Set by Wheel; the component lives on the 3D wheel object, not on the wheel's UI.
	/// </summary>
	public static SpinTheWheelController wheel;
	/// <summary>
	/// Found in the scene rather than built here, so an object named "LanguageControl" must already
	/// exist before MainScreens runs.
	/// </summary>
	public static LanguageControlScript language;
}

public static partial class Scenes
{
	// The screens' own components by type, for the fields that point at them.
	static Dictionary<Type, Component> mine;
	/// <summary>
	/// Made again on each MainScreens call; every screen, the daily reward controller, the dress-up
	/// logic and the feedback database are parented under it.
	/// </summary>
	static GameObject screensRoot;

	/// <summary>
	/// The order of the steps matters: screensRoot must exist before Services parents to it,
	/// Main.language before the dialogs read its texts, Main.dress before DressUp, and the share
	/// and follow dialogs before Shop looks them up in the type table. Linking runs last, when the
	/// table holds every screen.
	/// </summary>
	static partial void MainScreens()
	{
		// Reset on each call, so a second run of the builder starts from an empty table and the
		// lookups cannot reach components from an earlier run.
		mine = new Dictionary<Type, Component>();
		// Every 2D screen sits a little in front of the HUD camera, so its buttons are hit before the HUD's.
		screensRoot = Obj("Screens");
		// With z of +1 the screens sit one unit further along world z than the HUD camera.
		screensRoot.transform.position = Main.hudCamera.transform.position + new Vector3(0f, 0f, 1f);

		// GameObject.Find returns null for a missing or inactive object, and GetComponent on that
		// null would throw here.
		Main.language = GameObject.Find("LanguageControl").GetComponent<LanguageControlScript>();
		// Each service is added only when none exists yet, so calling this again does not
		// duplicate them.
		Services();
		Main.dress = DressUpLogic();
		// The array is indexed by (int)DialogController.DialogMode, so the order of these 30
		// entries must follow that enum's order exactly. A dialog inserted out of place would
		// shift every later index, such as the dailyReward, UnlockNow and Missions lookups below.
		Main.dialogs = new GameObject[]
		{
			LanguagesDialog(), LegalDialog(), RewardDialog(), SettingsDialog(), Simple<QuitDialog>("QuitDialog", "xButton", "YesButton", "NoButton"),
			Simple<NotEnoughDiamondsDialog>("NotEnoughDiamondsDialog", "xButtonNotEnoughDiamonds", "GoButtonDiamonds"), ExchangeDialog(),
			Simple<NotEnoughCoinsDialog>("NotEnoughCoinsDialog", "xButtonNotEnoughCoins", "GoButtonCoins"), TooTiredDialog(), ShareScreenshotDialog(),
			LevelUpDialog(), DailyRewardDialog(), Simple<AfterTheFirstDailyRewardDialog>("AfterTheFirstDailyRewardDialog", "xButton", "OkButtonAfterDailyReward"),
			SpecialOfferDialog(), AboutDeveloperDialog(), MissionsDialog(), Simple<Rate1Dialog>("Rate1Dialog", "xButton", "YesButton", "NoButton"),
			Simple<Rate2Dialog>("Rate2Dialog", "xButton", "5starsButton", "CancelButton"), Rate3Dialog(), ShareOffers(), FollowOffers(),
			Simple<VolumeAndroidDialog>("VolumeAndroidDialog", "OkButtonVolume"), WatchVideoDialog(),
			Simple<NoInternetConnectionDialog>("NoInternetConnectionDialog", "OkButton", "xInternetButon"), UnlockNowDialog(), BestLookRewardDialog(),
			PredictionDialog1(), PredictionDialog2(), Obj("SuccessGameSaveDialog", screensRoot, false), Obj("ErrorGameSaveDialog", screensRoot, false)
		};
		// The fridge, the mini-games list and the shop are built after the dialogs, because Shop
		// reads the ShareOffersDialog and FollowOffersDialog from the type table and the indexer
		// throws if either is missing.
		Main.fullScreens = new GameObject[] { Fridge(), MiniGamesList(), Shop() };
		// The dress-up room and the wheel are the HUD's rooms 1 and 2.
		DressUp(Main.hudRooms[1]);
		// Wheel adds its controller to Main.wheelOfFortune, so that object must exist before this
		// call.
		Wheel(Main.hudRooms[2]);
		// The mission card is registered under the path its builder's summary names, while its
		// holder keeps it out of the live scene.
		Player.RegisterResource("Misije/DugmeMisije", MissionCard());

		// The core's fields that point at these screens.
		Main.flow.foodShopUI = Main.foodShop.transform.Find("FoodShopUI").gameObject;
		// Relies on the dialog order above: the entry at the dailyReward index must be the one
		// DailyRewardDialog built.
		Main.flow.dailyBonus = Main.dialogs[(int)DialogController.DialogMode.dailyReward];
		// Needs DressUp to have run first, since Main.dressUp is assigned there.
		Main.dialogs[(int)DialogController.DialogMode.UnlockNow].GetComponent<UnlockNowDialog>().dressUpSoba = Main.dressUp.gameObject;
		// Finds the "Slider" child that MissionsDialog made; the mission controller then uses that
		// same transform as the holder it animates.
		Main.missionController.sliderHolder = Main.dialogs[(int)DialogController.DialogMode.Missions].transform.Find("Slider");
		Main.missionController.missionHolderAnim = Main.missionController.sliderHolder;
		// First pass: every active MonoBehaviour in the scene gets only this file's own
		// components. FindObjectsOfType skips inactive objects, so the screens, which are mostly
		// made inactive, are not reached by this pass.
		foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>()) Link(b, false);
		// Second pass: GetComponentsInChildren with true also visits inactive children, so every
		// screen's component, including those in the two HUD rooms and on the 3D wheel, gets the
		// full set of links.
		foreach (GameObject g in new[] { screensRoot, Main.hudRooms[1], Main.hudRooms[2], Main.wheelOfFortune })
			foreach (Component c in g.GetComponentsInChildren<MonoBehaviour>(true)) Link(c, true);
	}

	/// <summary>
	/// Fills the empty fields that point at these screens' controllers and, for the screens themselves
	/// (all), at the core's controllers and cameras, as the inspector holds them.
	/// </summary>
	static void Link(Component c, bool all)
	{
		// Only public instance fields are filled, and a field is matched only when its declared
		// type is exactly the one looked up; a field typed as a base class or interface finds
		// nothing in the table.
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			// The cast gives null for fields that are not Unity objects and for destroyed objects,
			// so both fall through. Fields of types such as int or string still match none of the
			// branches below and stay untouched.
			if ((f.GetValue(c) as Object) != null) continue;
			Component found;
			if (!all)
			{
				// In the first pass only the table is used, so core scripts get links to these
				// screens but no cameras or scene searches.
				if (mine.TryGetValue(f.FieldType, out found)) f.SetValue(c, found);
			}
			else if (f.FieldType == typeof(Camera))
				f.SetValue(c, f.Name.ToLower().Contains("hud") ? Main.hudCamera : Main.camera);
			else if (mine.TryGetValue(f.FieldType, out found))
				f.SetValue(c, found);
			else if (typeof(MonoBehaviour).IsAssignableFrom(f.FieldType) && f.FieldType.Assembly == typeof(Constants).Assembly)
				f.SetValue(c, Object.FindObjectOfType(f.FieldType));
		}
	}

	/// <summary>
	/// Keyed by the static type argument; a later call with the same type replaces the earlier
	/// entry, so only the last component of each type is linked.
	/// </summary>
	static T Mine<T>(T c) where T : Component
	{
		mine[typeof(T)] = c;
		return c;
	}

	/// <summary>Tappable children in a grid, one collider each, so no two of a screen overlap.</summary>
	static GameObject[] Grid(GameObject parent, params string[] names)
	{
		var all = new GameObject[names.Length];
		// Five columns 1.1 apart from x = -2.2 and rows 1.1 apart from y = 4. For example, i = 7
		// is column 2 of row 1, so it sits at (0, 2.9); the language dialog's 27th name, i = 26,
		// lands at (-1.1, -1.5).
		for (int i = 0; i < names.Length; i++) all[i] = Button(names[i], parent, -2.2f + (i % 5) * 1.1f, 4f - (i / 5) * 1.1f, 1f);
		return all;
	}

	static GameObject Screen(string name, params string[] buttons)
	{
		// Screens start inactive under screensRoot; the grid puts their buttons in the top rows,
		// clear of the buttons the dialog builders place by hand near y = 0.
		GameObject g = Obj(name, screensRoot, false);
		Grid(g, buttons);
		return g;
	}

	static GameObject Simple<T>(string name, params string[] buttons) where T : Component
	{
		GameObject g = Screen(name, buttons);
		// Registering here is what lets Link and the Shop's lookups find the dialog's controller
		// by its type.
		Mine(g.AddComponent<T>());
		return g;
	}

	static Text[] Labels(string prefix, GameObject parent, int count)
	{
		// Text labels under one parent; callers index the result, so count must cover the highest
		// index they read.
		return Many<Text>(prefix, parent, count);
	}

	// ---- dialogs ----

	/// <summary>The language's fonts and texts, the project's assets, given where LanguageControl is made.</summary>
	static void Language(LanguageControlScript ls)
	{
		// Resources.Load returns null when an asset path is missing, and the field is then left
		// empty.
		ls.standardFont = Resources.Load<Font>("Fontovi/Standard");
		ls.specialFont = Resources.Load<Font>("Fontovi/Special");
		ls.thaiFont = Resources.Load<Font>("Fontovi/Thai");
		// One text of each file, by its place in the file.
		ls.allUITexts = new[] { Text(0) };
		ls.allItemsText = new[] { Text(0) };
		ls.allMiniGamesText = new[] { Text(0) };
		ls.allNotificationText = new[] { Text(0) };
	}

	/// <summary>Sign-in and cloud save, and the feedback database, kept as their scripts keep themselves.</summary>
	static void Services()
	{
		// A GameObject named "Komunikacija" must already exist, or GetComponent on the null result
		// throws.
		if (GameObject.Find("GooglePlay") == null) Add<GooglePlayScript>("GooglePlay").kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		if (SaveLoadControll.control == null) Add<SaveLoadControll>("SaveLoadControll");
		// Unlike the other two services, the feedback database is parented under screensRoot, so
		// screensRoot must be made before this call.
		if (FirebaseSve._instanca == null) Add<FirebaseSve>("FirebaseSve", screensRoot);
	}

	static ScriptableText Text(int numberInXml)
	{
		// A fresh asset is made on each call, so no two lists share a text entry.
		ScriptableText t = ScriptableObject.CreateInstance<ScriptableText>();
		t.numberInXml = numberInXml;
		return t;
	}

	static GameObject LanguagesDialog()
	{
		// 26 language buttons plus the close button. The "00" format gives names from
		// LanguageButton00 to LanguageButton25, and the close button takes index 26 so it lands
		// last in the grid.
		var names = new string[27];
		for (int i = 0; i < 26; i++) names[i] = "LanguageButton" + i.ToString("00");
		names[26] = "xButtonLanguage";
		GameObject g = Screen("LanguageDialog", names);
		LanguageDialog d = Mine(g.AddComponent<LanguageDialog>());
		// One flag per language button, in the same order.
		d.countryFlags = Many<Image>("Flag", g, 26);
		d.greenColor = Color.green;
		d.brownColor = new Color(0.5f, 0.3f, 0.1f, 1f);
		d.arabicText = Label("ArabicText", g);
		d.arabicText.text = "العربية";
		// The dialog's reference to the language controller is set here rather than by Link.
		d.ls = Main.language;
		return g;
	}

	static GameObject LegalDialog()
	{
		return Simple<LegalAndSupportDialog>("LegalAndSupportDialog", "xButtonLegal", "PrivacyPolicyButton", "FAQButton", "CreditsButton", "AboutDeveloper");
	}

	static GameObject RewardDialog()
	{
		GameObject g = Simple<RewardDialogController>("RewardDialog", "DialogCloseButtonReward", "ContinueRewardDialogBtn");
		// These reward labels and icons belong to the core flow controller, which shows them in
		// this dialog.
		Main.flow.rewardTextCoins = Label("RewardTextCoins", g);
		Main.flow.rewardTextDiamonds = Label("RewardTextDiamonds", g);
		Main.flow.rewardDialogIcons = Objs("RewardIcon", g, 2);
		return g;
	}

	static GameObject SettingsDialog()
	{
		// The close button comes first among the grid names, so it takes the top-left cell.
		GameObject g = Simple<SettingsScreenController>("2.SettingsDialog", "xButton", "EditButton", "SoundButton", "NotificationsButton", "LanguageButton",
			"LegalAndSupportButton", "HowToPlayButton", "MoreGamesButton");
		// Simple already added the controller, so GetComponent returns that same instance.
		SettingsScreenController s = g.GetComponent<SettingsScreenController>();
		s.checkMusic = Obj("CheckMusic", g);
		s.checkNotif = Obj("CheckNotif", g);
		s.countryFlags = Objs("Flag", g, 26);
		s.input = Add<InputField>("NameInput", g);
		// The placeholder label is a child of the input field's own object.
		s.input.placeholder = Label("Placeholder", s.input.gameObject);
		// This needs Main.language.allUITexts to be filled and non-empty before the settings
		// dialog is built.
		Label("Title", g).gameObject.AddComponent<TextToLocalize>().textContainer = Main.language.allUITexts[0];
		return g;
	}

	static GameObject ExchangeDialog()
	{
		GameObject g = Simple<ExchangeDialog>("ExchangeDialog", "xButtonExchange", "ExchangButton");
		ExchangeDialog d = g.GetComponent<ExchangeDialog>();
		d.tradeText = Label("TradeText", g);
		d.diamondsText = Label("DiamondsText", g);
		// Each dialog that reads localized text gets its own parser component on its own object.
		d.xmlParser = g.AddComponent<XmlParserKojiVracaText>();
		return g;
	}

	static GameObject TooTiredDialog()
	{
		// The dialog's type differs from its object's name, so Screen and Mine are called
		// separately instead of Simple.
		GameObject g = Screen("ToTiredDialog", "xButtonToTired");
		ToTiredDialog d = Mine(g.AddComponent<ToTiredDialog>());
		// Placed by hand below the grid's rows, with the second button 1.1 under the first, so
		// their colliders do not overlap.
		d.videoButton = Button("ToTiredWatchVideoButton", g, 0f, 0f);
		d.simpleButton = Button("GoToSleepButton", g, 0f, -1.1f);
		return g;
	}

	static GameObject ShareScreenshotDialog()
	{
		GameObject g = Screen("ShareScreenshotDialog", "ScreenshotButtonLeft", "ScreenshotButtonRight", "xButton", "DeleteButton", "FaceButton",
			"InstagramButton", "TwitterButton", "DefaultButton");
		ShareScreenController d = Mine(g.AddComponent<ShareScreenController>());
		// The RectTransform casts need each object to carry one; adding a RawImage, a UI graphic,
		// gives it one.
		d.image1 = (RectTransform)Add<RawImage>("Image1", g).transform;
		d.image2 = (RectTransform)Add<RawImage>("Image2", g).transform;
		d.frame1 = (RectTransform)Obj("Frame1", g).transform;
		d.frame2 = (RectTransform)Obj("Frame2", g).transform;
		d.anim1Image = d.image1.gameObject.AddComponent<Animator>();
		d.anim2Image = d.image2.gameObject.AddComponent<Animator>();
		// Transform.Find looks only at direct children by name, so these names must match the grid
		// names given above.
		d.leftArraow = g.transform.Find("ScreenshotButtonLeft").gameObject;
		d.rightArrow = g.transform.Find("ScreenshotButtonRight").gameObject;
		return g;
	}

	static GameObject LevelUpDialog()
	{
		// No grid buttons here; the two buttons below are placed by hand at (0, 0) and (0, -1.1).
		GameObject g = Screen("LevelUpScreen");
		LevelUpScreen d = Mine(g.AddComponent<LevelUpScreen>());
		d.watchVideoButton = Button("DoubleCoinsVideoBtn", g, 0f, 0f);
		d.continueLvlButton = Button("ContinueLvlButton", g, 0f, -1.1f);
		ElementsToUnlockInterface unlock = Mine(Add<ElementsToUnlockInterface>("NewItems", g));
		unlock.dressUpIcon = Obj("DressUpIcon", unlock.gameObject, false);
		unlock.foodIcons = Objs("FoodIcon", unlock.gameObject, 6, false);
		// Slot 0 is the dress-up icon and slots 1 to 6 are the six food icons, copied in the order
		// Objs made them.
		unlock.icons = new GameObject[7];
		unlock.icons[0] = unlock.dressUpIcon;
		Array.Copy(unlock.foodIcons, 0, unlock.icons, 1, 6);
		unlock.text = Labels("FoodName", unlock.gameObject, 1);
		return g;
	}

	static GameObject DailyRewardDialog()
	{
		GameObject g = Screen("DailyRewardDialog", "SakupiNagraduDugme", "CloseDugmeDnevneNagrade");
		DailyRewardDialog d = Mine(g.AddComponent<DailyRewardDialog>());
		// Found by its grid name rather than built again, so the grid and this field share one
		// object.
		d.closeButton = g.transform.Find("CloseDugmeDnevneNagrade").gameObject;
		d.chest = Obj("Chest", g);
		d.chest.AddComponent<Animator>();
		d.openChest = Obj("OpenChest", d.chest);
		d.closedChest = Obj("ClosedChest", d.chest);
		d.coinHolder = Obj("Coins", g, false).transform;
		d.diamondHolder = Obj("Diamonds", g, false).transform;
		foreach (Transform holder in new[] { d.coinHolder, d.diamondHolder })
			for (int i = 0; i < 3; i++) Add<Animator>("Piece" + i, holder);
		d.hand = Obj("Hand", g);
		d.hand2 = Obj("Hand2", g);
		d.logText = Label("Log", g);
		d.fieldHolder = Obj("Fields", g).transform;
		// Seven day fields, one per day of the week's rewards, under one holder that the
		// controller also uses as its slider.
		d.fields = new SetFieldsDailyBonus[7];
		for (int i = 0; i < 7; i++)
		{
			SetFieldsDailyBonus f = d.fields[i] = Add<SetFieldsDailyBonus>("Day" + i, d.fieldHolder);
			// The active state of a day is its tappable object.
			f.fieldStateC = new GameObject[4];
			f.fieldStateD = new GameObject[4];
			for (int s = 0; s < 4; s++)
			{
				// For day i the active button sits at x = -2.2 + 0.7i, so day 6 is at x = 2.0.
				// List C and list D each get their own button of the same name at the same place,
				// and states 1 to 3 are plain objects.
				f.fieldStateC[s] = s == 0 ? Button("AktivnoStanje" + i, f.gameObject, -2.2f + i * 0.7f, 1f, 0.6f, false) : Obj("StateC" + s, f.gameObject, false);
				f.fieldStateD[s] = s == 0 ? Button("AktivnoStanje" + i, f.gameObject, -2.2f + i * 0.7f, 1f, 0.6f, false) : Obj("StateD" + s, f.gameObject, false);
			}
			f.valueText = Label("Value", f.gameObject);
			f.rewardAnimation = Obj("RewardAnimation", f.gameObject, false);
			f.checkMark = Obj("Check", f.gameObject, false);
			f.checkMark2 = Obj("Check2", f.gameObject, false);
			// This day has a single reward text, its value label.
			f.allRewardFiledTexts = new[] { f.valueText };
			f.dayText = Label("DayText", f.gameObject);
			f.missedText = Label("MissedText", f.gameObject);
		}
		// The controller of the week's rewards: seven days of one card each, coins in list A and B alike.
		DailyRewardController c = Main.dailyReward = Mine(Add<DailyRewardController>("DailyRewardController", screensRoot));
		c.dailyRewardDialog = d;
		c.slider = d.fieldHolder;
		c.valueText = Label("CollectedValue", g);
		c.valueText.gameObject.AddComponent<NicerOutline>();
		c.rewardListA = new DailyRewardController.RewardsFinal();
		c.rewardListB = new DailyRewardController.RewardsFinal();
		for (int i = 0; i < 7; i++)
		{
			// Day i + 1 pays 50 × (i + 1) coins and i + 1 diamonds, so Day1 gives 50 and 1 while
			// Day7 gives 350 and 7.
			var day = new DailyRewardController.Rewards { whatDay = "Day" + (i + 1), allCards = new[] { new DailyRewardController.Card { cardName = "Day" + (i + 1), coinNumber = 50 * (i + 1), diamondNumber = i + 1 } } };
			c.rewardListA.Add(day);
			// The same Rewards instance goes into both lists, so a change to a day through list A
			// also shows in list B.
			c.rewardListB.Add(day);
		}
		return g;
	}

	static GameObject SpecialOfferDialog()
	{
		GameObject g = Simple<SpecialOfferDialog>("SpecialOfferDialog", "xButtonSpecialOffer", "BuySpecialOfferButton");
		// The timer label is made but not stored in any field here.
		Label("Timer", g);
		return g;
	}

	static GameObject AboutDeveloperDialog()
	{
		GameObject g = Simple<AboutDeveloperDialog>("AboutDeveloperDialog", "BackButton", "Website", "PlayStore", "AppStore", "WindowsStoreDugme", "Amazon",
			"Mail", "Facebook", "Twitter", "Linkedin", "Instagram", "Youtube", "GooglePlus", "Behance", "RateUs", "MoreGames", "ShareThisGame", "UpdateThisGame",
			"CoinsBalanceShop", "DiamondsBalanceShop");
		AboutDeveloperDialog d = g.GetComponent<AboutDeveloperDialog>();
		// Found by its grid name, so it is the same object as the RateUs grid button.
		d.rateUsButton = g.transform.Find("RateUs").gameObject;
		d.updateButtonUnavailable = Obj("UpdateUnavailable", g);
		return g;
	}

	static GameObject MissionsDialog()
	{
		GameObject g = Simple<MissionsDialog>("MissionsDialog", "CloseButtonMissions");
		// MainScreens later finds this child by the name "Slider" for the mission controller, so
		// the name must not change.
		Obj("Slider", g);
		return g;
	}

	static GameObject Rate3Dialog()
	{
		GameObject g = Simple<Rate3Dialog>("Rate3Dialog", "xButton", "SendButton");
		// The feedback input is added to the dialog's own object, next to its grid buttons.
		g.GetComponent<Rate3Dialog>().input = Add<InputField>("FeedbackInput", g);
		return g;
	}

	static GameObject ShareOffers()
	{
		GameObject g = Screen("ShareOffersDialog", "xButtonShare");
		ShareOffersDialog d = Mine(g.AddComponent<ShareOffersDialog>());
		d.shareDialogScale = Obj("Scale", g);
		d.sorterA = new ShareOffersDialog.SorterFinal();
		string[] actions = { "DefaultShareSlikeIzShopa", "FaceShareIzShopa", "TwitterShareIzShopa" };
		CheckExternalApps.appList[] apps = { CheckExternalApps.appList.DefaultShare, CheckExternalApps.appList.Facebook, CheckExternalApps.appList.Twitter };
		for (int i = 0; i < actions.Length; i++)
		{
			// Three rows across the top, at x = -2.2, -1.1 and 0 with y = 2.9; each row is itself
			// a button holding its labels and icons.
			GameObject row = Button("Field" + (i + 1), d.shareDialogScale, -2.2f + i * 1.1f, 2.9f);
			// The actions and apps arrays are read in parallel by index, and every offer pays 500
			// coins or 5 diamonds.
			d.sorterA.Add(new ShareOffersDialog.Sorter { shareAction = actions[i], type = apps[i], currentNumber = i, coinAmountValue = 500, diamondAmountValue = 5,
				valueTXT = Label("Value", row), icoCoin = Obj("IcoCoin", row), icoDiamonds = Obj("IcoDiamonds", row), buttonHolder = row });
		}
		// Test B gets the same list object, not a copy, so both tests see the same three offers.
		d.sorterB = d.sorterA;
		return g;
	}

	static GameObject FollowOffers()
	{
		GameObject g = Screen("FollowOffersDialog", "xButtonFollow");
		FollowOffersDialog d = Mine(g.AddComponent<FollowOffersDialog>());
		d.followDialogScale = Obj("Scale", g);
		d.sorterA = new FollowOffersDialog.SorterFinal();
		string[] names = { "LikeTaldevo", "LikePets", "YTSubscribe", "TWFollow", "ViberFollow", "VKFollow", "LineFollow", "InstaFollow" };
		CheckExternalApps.appList[] apps = { CheckExternalApps.appList.Facebook, CheckExternalApps.appList.Facebook, CheckExternalApps.appList.Youtube,
			CheckExternalApps.appList.Twitter, CheckExternalApps.appList.Viber, CheckExternalApps.appList.VK, CheckExternalApps.appList.Line, CheckExternalApps.appList.Instagram };
		// The loop runs over names, so apps must be at least as long; both hold eight entries.
		for (int i = 0; i < names.Length; i++)
		{
			// Five per row: i = 5 to 7 wrap to y = 1.8 at x = -2.2, -1.1 and 0.
			GameObject row = Button("Field" + (i + 1), d.followDialogScale, -2.2f + (i % 5) * 1.1f, 2.9f - (i / 5) * 1.1f);
			d.sorterA.Add(new FollowOffersDialog.Sorter { name_element = names[i], type = apps[i], currentNumber = i, coinAmountValue = 500, diamondAmountValue = 5,
				valueTXT = Label("Value", row), icoCoin = Obj("IcoCoin", row), icoDiamonds = Obj("IcoDiamonds", row), buttonHolder = row });
		}
		// As with the share offers, the two tests share one list.
		d.sorterB = d.sorterA;
		return g;
	}

	static GameObject WatchVideoDialog()
	{
		// No grid names are passed, so this dialog's only buttons are the two placed below.
		GameObject g = Simple<WatchVideoDialog>("WatchVideoDialog");
		WatchVideoDialog d = g.GetComponent<WatchVideoDialog>();
		// Low on the screen, clear of the HUD's buttons, the fridge's shelves and the pet.
		Button("WatchVideoButton", g, 1.1f, -1.5f);
		Button("xWatchVideoButton", g, 2.2f, -1.5f);
		d.dressUpObj = Obj("DressUpItem", g);
		d.dressUpText = Label("DressUpText", d.dressUpObj);
		d.shortText = Obj("ShortText", g);
		d.xml = g.AddComponent<XmlParserKojiVracaText>();
		return g;
	}

	static GameObject UnlockNowDialog()
	{
		GameObject g = Simple<UnlockNowDialog>("UnlockNowDialog", "xUnlockDressNOW", "UnlockDressNOWButton");
		UnlockNowDialog d = g.GetComponent<UnlockNowDialog>();
		d.diamondsText = Label("DiamondsText", g);
		d.lockedText = Label("LockedText", g);
		d.xmlParser = g.AddComponent<XmlParserKojiVracaText>();
		return g;
	}

	static GameObject BestLookRewardDialog()
	{
		GameObject g = Simple<BestLookRewardDialog>("BestLookRewardDialog", "CloseBestLookRewardButton", "ClaimRewardButton");
		g.GetComponent<BestLookRewardDialog>().prizeTXT = Label("Prize", g);
		return g;
	}

	static GameObject PredictionDialog1()
	{
		GameObject g = Simple<PredictionDialogNo1>("PredictionDialogNo1", "xPredictionButton", "CollectGiftButton");
		PredictionDialogNo1 d = g.GetComponent<PredictionDialogNo1>();
		d.rewardText = Label("Reward", g);
		// The first prediction dialog is set to 100 and the second to 200.
		d.rewardValue = 100;
		return g;
	}

	static GameObject PredictionDialog2()
	{
		GameObject g = Simple<PredictionDialogNo2>("PredictionDialogNo2", "xPredictionButton", "CollectGiftButton");
		PredictionDialogNo2 d = g.GetComponent<PredictionDialogNo2>();
		d.rewardText = Label("Reward", g);
		d.rewardValue = 200;
		return g;
	}

	// ---- full screens ----

	/// <summary>The fridge: six shelves of six foods, bought with coins (0-3), diamonds (4) or a video (5); the last two shelves open at level 3 and 5.</summary>
	static GameObject Fridge()
	{
		// Falls back to the main camera when the manager has no fridge camera. Every fridge
		// placement below is relative to whichever camera is chosen.
		Camera fridgeCamera = Main.manager.foodShopCamera != null ? Main.manager.foodShopCamera : Main.camera;
		GameObject g = Obj("FoodShop", screensRoot, false);
		FoodShop shop = Main.foodShop = Mine(g.AddComponent<FoodShop>());
		shop.mainCamera = fridgeCamera;
		shop.basketAnim = Add<Animator>("Basket", g);
		shop.screenAnim = g.AddComponent<Animator>();
		// Uses the camera's own Animator when it has one; otherwise a stand-alone Animator object
		// under the fridge screen is used.
		shop.fridgeCamAnim = fridgeCamera.GetComponent<Animator>() != null ? fridgeCamera.GetComponent<Animator>() : Add<Animator>("FridgeCameraAnim", g);
		shop.switchCamera = Obj("SwitchCamera", g);
		shop.xmlParser = g.AddComponent<XmlParserKojiVracaText>();
		shop.boughtFoodHolder = Obj("BoughtFood", g).transform;
		// The effect where bought food lands.
		shop.boughtFoodHolder.gameObject.AddComponent<InstantiateFoodEffect>().effect = Obj("FoodEffect", shop.boughtFoodHolder.gameObject, false);
		GameObject ui = Obj("FoodShopUI", g, false);
		// The fridge's own buttons sit on FoodShopUI, which MainScreens later finds by name and
		// hands to the flow controller.
		Grid(ui, "LeftArrowButtonF", "RightArrowButtonF", "QuitFoodShop");
		shop.categoryName = Label("CategoryName", ui);
		// The shelves are seen through the fridge camera.
		GameObject shelves = Obj("Shelves", g);
		// Two units along z from the fridge camera.
		shelves.transform.position = fridgeCamera.transform.position + new Vector3(0f, 0f, 2f);
		shop.foodShelfs = shelves.transform;
		shop.cubeLeft = Obj("CubeLeft", shelves).transform;
		shop.cubeRight = Obj("CubeRight", shelves).transform;
		// The gap between the cubes, 5, equals the spacing of the shelves below.
		shop.cubeRight.localPosition = new Vector3(5f, 0f, 0f);
		string[] types = { "Drinks", "Fruits", "Veggies", "Healthy", "FastFood", "Sweets" };
		string[] headers = { "DrinksButton", "FruitsButton", "VeggiesButton", "HealthyButton", "FastFB", "SweetsButton" };
		int[] names = { 46, 43, 44, 47, 67, 45 }; // the category names' entries in Lokalizacija/Interfejs
		// The category headers stay in front of the fridge camera, under the HUD's arrows.
		GameObject headerRow = Obj("Headers", g);
		// The header row starts at the shelves' position and does not move with them as they
		// slide.
		headerRow.transform.position = shelves.transform.position;
		shop.foodType = new FoodShop.FoodType[6];
		for (int t = 0; t < 6; t++)
		{
			// A slide moves the shelves by the gap between the cubes, so each shelf sits that far from the last.
			GameObject screen = Obj(types[t], shelves, false);
			// Shelf t sits at x = 5t, so the Sweets shelf, t = 5, is at x = 25.
			screen.transform.localPosition = new Vector3(5f * t, 0f, 0f);
			// Shelves 0 to 3 open at level 1, FastFood (t = 4) at level 3, and Sweets (t = 5) at
			// level 5.
			FoodShop.FoodType type = shop.foodType[t] = new FoodShop.FoodType { foodType = types[t], foodScreens = screen, lockedFoodTillLevel = t < 4 ? 1 : t == 4 ? 3 : 5,
				xmlCategoryNameIndex = names[t], notifLockedFood = Obj("Locked", screen, false), setFood = new FoodShop.FoodSettings[6] };
			// Headers are 0.9 apart from x = -2.2, so the sixth one sits at 2.3.
			GameObject header = Button(headers[t], headerRow, -2.2f + t * 0.9f, 3f, 0.8f);
			type.holderButtons = header.transform;
			header.AddComponent<SetUpHeaderButton>().active = Obj("Active", header, false);
			for (int f = 0; f < 6; f++)
			{
				// Each food has a button at y = 2, with its plus button at y = 1 and its minus
				// button at y = 0.5 in the same column.
				GameObject food = Button("Hrana" + f, screen, -2.2f + f * 0.9f, 2f, 0.8f);
				Button("Plus Button " + f, screen, -2.2f + f * 0.9f, 1f, 0.4f);
				Button("Minus Button " + f, screen, -2.2f + f * 0.9f, 0.5f, 0.4f);
				SetUpFoodButton buttons = food.AddComponent<SetUpFoodButton>();
				// The order of the three state objects is buy, video, then lock.
				buttons.foodButtons = new[] { Obj("Buy", food), Obj("Video", food), Obj("Lock", food) };
				buttons.prices = Label("Price", food);
				// The jump-out point must exist before the Find in the food settings below, which
				// looks it up by the same name.
				Add<Image>("Picture", Obj("JumpOut" + f, screen).transform);
				// Foods 0 to 3 cost 10, 15, 20 and 25 coins (12, 17, 22 and 27 in test B), food 4
				// costs 2 diamonds (3 in test B), and food 5 is unlocked by video. Energy runs
				// from 10 to 20 in steps of 2 and is the same in both tests.
				type.setFood[f] = new FoodShop.FoodSettings { foodName = types[t] + f, unlockingType = f == 5 ? FoodShop.BuyingFoodType.Video : f == 4 ? FoodShop.BuyingFoodType.Diamond : FoodShop.BuyingFoodType.Coin,
					foodPrice = f == 4 ? 2 : 10 + 5 * f, foodPriceTestB = f == 4 ? 3 : 12 + 5 * f, foodEnergy = 10 + 2 * f, foodEnergyTestB = 10 + 2 * f,
					foodPlaceHolder = food.transform, jumpingOutPosition = screen.transform.Find("JumpOut" + f) };
			}
		}
		return g;
	}

	/// <summary>The list of mini-games: one field per game scene (4 to 11), each with its play button; its coins open the shop.</summary>
	static GameObject MiniGamesList()
	{
		// The screen object, not its controller, is what Main.miniGames holds.
		GameObject g = Main.miniGames = Obj("MiniGamesScreen", screensRoot, false);
		Grid(g, "CloseMiniGames", "CoinsBalanceShop");
		MiniGamesScreenFixer fixer = g.AddComponent<MiniGamesScreenFixer>();
		fixer.scroll = Add<ScrollRect>("Scroll", g);
		// Two row templates, a normal one and a wide one, both cast to RectTransform.
		fixer.transformElement = new[] { (RectTransform)Obj("Row", g).transform, (RectTransform)Obj("WideRow", g).transform };
		fixer.titleTXT = Labels("Title", g, 1);
		string[] games = { "CatchTheCake", "TheBigGuyJumps", "JuicySplash", "DrawLines", "TapTheColor", "StarJump", "Tower", "TicTacToe" };
		MiniGamesScreenController list = Mine(g.AddComponent<MiniGamesScreenController>());
		list.miniGames = new MiniGamesScreenController.MiniGame[games.Length];
		for (int i = 0; i < games.Length; i++)
		{
			// The field's collider is sized in canvas units (about 1600 x 615), so the field is scaled down as the canvas is.
			MiniGameField field = Add<MiniGameField>("MiniGameField" + i, g);
			// Fields go down 0.8 apart from y = 3, so the eighth game sits at y = -2.6.
			field.transform.localPosition = new Vector3(0f, 3f - i * 0.8f, 0f);
			field.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
			field.icon = Add<Image>("Icon", field.gameObject);
			field.gameNameTXT = Label("Name", field.gameObject);
			// Each field's button is named after its game, and its play, download and install
			// objects are children of that button.
			field.buttonHolder = Button(games[i], field.gameObject, 0f, 0f);
			field.buttonPlay = Obj("Play", field.buttonHolder);
			field.buttonDownload = Obj("Download", field.buttonHolder, false);
			field.buttonInstall = Obj("Install", field.buttonHolder, false);
			field.adChoice = Obj("AdChoice", field.gameObject, false);
			field.adChoice2 = Obj("AdChoice2", field.gameObject, false);
			field.installText = Label("InstallText", field.gameObject);
			// The scene number is 4 plus the game's index, so TicTacToe, at index 7, loads scene
			// 11.
			list.miniGames[i] = new MiniGamesScreenController.MiniGame { name = games[i], title = games[i], scene = 4 + i, field = field };
		}
		return g;
	}

	/// <summary>The coin and diamond shop: its offers in ShopCoinsEkran.ItemType order, the same for the A and B tests.</summary>
	static GameObject Shop()
	{
		GameObject g = Screen("ShopScreen", "CoinsTabButton", "DiamondsTabButton", "BackButton");
		ShopCoinsEkran shop = Main.shop = Mine(g.AddComponent<ShopCoinsEkran>());
		shop.coinsActiveTab = Obj("CoinsActive", g);
		shop.diamondsActiveTab = Obj("DiamondsActive", g, false);
		// Uses the manager's bowls only when it has at least two; otherwise two placeholder bowls
		// are made under the shop.
		shop.foodBowls = Main.manager.foodBowls != null && Main.manager.foodBowls.Length > 1 ? Main.manager.foodBowls : Objs("Bowl", g, 2);
		shop.shopOffersA = new ShopCoinsEkran.Shop();
		string[] buttons = { "DugmeShopItemSpecial", "ButtonBuyWatchOffer", "ButtonBuyHandfullOffer", "ButtonBuyPileOffer", "ButtonBuyBagOffer", "ButtonBuyChestOffer",
			"ButtonBuySafeOffer", "ButtonBuyShareOffer", "ButtonBuyFollowOffer" };
		// One price per button, by index; entries at 0 mark offers that are not bought with
		// diamonds.
		int[] diamondPrices = { 0, 0, 50, 110, 250, 550, 1950, 0, 0 };
		for (int i = 0; i < buttons.Length; i++)
		{
			GameObject row = Obj("Offer" + i, g);
			// Five per row from (-2.2, 2.9); offers 5 to 8 wrap to the second row at y = 1.8.
			GameObject button = Button(buttons[i], row, -2.2f + (i % 5) * 1.1f, 2.9f - (i / 5) * 1.1f);
			// The index is cast to ShopCoinsEkran.ItemType, so the order of the buttons must
			// follow that enum.
			shop.shopOffersA.Add(new ShopCoinsEkran.ShopItems { Name = buttons[i], itemType = (ShopCoinsEkran.ItemType)i, items = new[] { row }, cenaCoinaZaDijamante = diamondPrices[i],
				priceText = Label("Price", row), diamondPriceText = Label("DiamondPrice", row), valueTextCoins = Label("Coins", row), valueTextDiamonds = Label("Diamonds", row),
				specialOfferOldValueText = Label("OldValue", row), timerTxt = Label("Timer", row), specialOfferItem = row });
		}
		// The video offer is the row the first entry shows while a video is there.
		shop.shopOffersA[0].items = new[] { g.transform.Find("Offer1").gameObject };
		// After this, entry 0 shows the Offer1 row as its item and keeps Offer0 as its special
		// offer row, so the Offer1 row is referenced by two entries.
		shop.shopOffersA[0].specialOfferItem = g.transform.Find("Offer0").gameObject;
		// Test B shares the same list object with test A.
		shop.shopOffersB = shop.shopOffersA;
		// These indexers throw when a key is missing, which is why ShareOffers and FollowOffers
		// must be built before this method runs.
		shop.sharePonude = (ShareOffersDialog)mine[typeof(ShareOffersDialog)];
		shop.followPonude = (FollowOffersDialog)mine[typeof(FollowOffersDialog)];
		return g;
	}

	// ---- dress-up ----

	/// <summary>
	/// The outfit data: nine categories (eyes, fur, costumes, glasses, hats, face paint, shoes, upper and lower outfit),
	/// each with a free default (worn at first), a coin item, a diamond item, a video item (with a best-look reward)
	/// and one locked until level 10. Costumes have nine more: the seven-day reward's item (5), the code's item (6),
	/// coin items (7-12) and a diamond item (13) that the welcome-back gift gives.
	/// </summary>
	static DressUpCharacter DressUpLogic()
	{
		// Parented under screensRoot; this runs before the dialogs, so Main.dress is ready for the
		// dress-up room.
		DressUpCharacter d = Mine(Add<DressUpCharacter>("DressUpLogic", screensRoot));
		d.eyesMat = Resources.Load<Material>("Avatar/Materijali/Oci");
		d.avatarMatTelo = Resources.Load<Material>("Avatar/Materijali/Telo");
		d.avatarFacepaint = Resources.Load<Material>("Avatar/Materijali/FacePaint");
		d.maskaZaItem = Obj("Mask", d.gameObject, false);
		d.MainDressUpBadge = Obj("DressUpBadge", d.gameObject, false);
		d.bestLookRewardNotification = Obj("BestLookNotification", d.gameObject, false);
		d.newElementsCountBadge = Label("BadgeCount", d.MainDressUpBadge);
		d.dressLocalization = d.gameObject.AddComponent<DressUpLocalization>();
		DressUpCharacter.Category.Type[] types = { DressUpCharacter.Category.Type.EyeColor, DressUpCharacter.Category.Type.Furs, DressUpCharacter.Category.Type.Costumes,
			DressUpCharacter.Category.Type.Glasses, DressUpCharacter.Category.Type.Hats, DressUpCharacter.Category.Type.FacePaint, DressUpCharacter.Category.Type.Cipele,
			DressUpCharacter.Category.Type.OutFitsUpper, DressUpCharacter.Category.Type.OutFitsLower };
		// Nine categories, in the order of the types array, which also fixes the localization
		// indexes below.
		d.dogArray = new DressUpCharacter.Category[types.Length];
		for (int c = 0; c < types.Length; c++)
		{
			var category = d.dogArray[c] = new DressUpCharacter.Category { categoryName = types[c].ToString(), categoryType = types[c], elements = new DressUpCharacter.ElementList() };
			// The kinds and prices arrays are indexed by element number; categories other than
			// costumes use only entries 0 to 4.
			Constants.DayType[] kinds = { Constants.DayType.Lvl, Constants.DayType.Lvl, Constants.DayType.Diamonds, Constants.DayType.Video, Constants.DayType.Lvl,
				Constants.DayType.PremiumChes7Days, Constants.DayType.PremiumChestCode, Constants.DayType.Lvl, Constants.DayType.Lvl, Constants.DayType.Lvl,
				Constants.DayType.Lvl, Constants.DayType.Lvl, Constants.DayType.Lvl, Constants.DayType.Diamonds };
			int[] prices = { 0, 100, 20, 0, 300, 0, 0, 100, 100, 100, 100, 100, 100, 30 };
			// Costumes (c = 2) get all 14 elements; every other category gets 5.
			for (int e = 0; e < (c == 2 ? kinds.Length : 5); e++)
			{
				// Costumes, glasses, hats, shoes and outfits are parts on the model; element 0 of these is "none".
				bool parts = c >= 2 && c != 5 && e > 0;
				// Only element 0 starts active. Element 4 unlocks at level 10, elements 5 and 6 at
				// level 0, and the rest at level 1. Only element 3 gives the best-look reward of
				// 100 coins. The localization index is 5c + e for the first five elements, so hats
				// (c = 4) element 3 uses 23; later costume elements use 40 + e, so element 13 uses
				// 53.
				category.elements.Add(new DressUpCharacter.Element { elementName = category.categoryName + e, sortEl = e, tipOtklj = kinds[e], tipOtkljTestB = kinds[e],
					unlockAtLvl = e == 4 ? 10 : e == 5 || e == 6 ? 0 : 1, price = prices[e], priceTestB = prices[e], active = e == 0, localizationIndex = e < 5 ? c * 5 + e : 40 + e,
					bestLookReward = e == 3, coinsReward = e == 3 ? 100 : 0,
					materialID = "M" + e, materialID2 = "M" + e, materialID3 = "M" + e, materialID4 = "M" + e, materialID5 = "M" + e,
					partsOfCostumes = parts ? new[] { Obj(category.categoryName + "Part" + e, d.gameObject, false) } : new GameObject[0] });
			}
		}
		return d;
	}

	static void DressUp(GameObject hudRoom)
	{
		GameObject g = Obj("DressUpRoomUI", hudRoom);
		// Placed at the same world position as the 2D screens, although it is parented to the HUD
		// room.
		g.transform.position = screensRoot.transform.position;
		DressUpRoom room = Main.dressUp = Mine(g.AddComponent<DressUpRoom>());
		// Twenty names make four grid rows; the field assignments below read them by position, so
		// both lists must keep the same order.
		GameObject[] b = Grid(g, "btn_Oci", "btn_Krzna", "btn_Naocare", "btn3_Kostimi", "btn_UpperOutfit", "btn_LowerOutfit", "btn_FacePaint", "btn3_KapeKose",
			"btn_OgrliceDugme", "btn_CipeleDugme", "btnLeft", "btnRight", "CloseDuggme", "btnSelect", "btnSminkanje", "btnManikir", "btnVisit", "btnScreenshot",
			"btnshopZaCoins", "btnshopZaDiamonds");
		room.btn_Oci = b[0].transform; room.btn_Krzna = b[1].transform; room.btn_Naocare = b[2].transform; room.btn3_Kostimi = b[3].transform;
		room.btn_UpperOutfit = b[4].transform; room.btn_LowerOutfit = b[5].transform; room.btn_FacePaint = b[6].transform; room.btn3_KapeKose = b[7].transform;
		room.btn_OgrliceDugme = b[8].transform; room.btn_CipeleDugme = b[9].transform; room.btnLeft = b[10].transform; room.btnRight = b[11].transform;
		room.btnExit = b[12].transform; room.btnSelect = b[13].transform; room.btnSminkanje = b[14].transform; room.btnManikir = b[15].transform;
		room.btnVisit = b[16].transform; room.btnScreenshot = b[17].transform; room.btnshopZaCoins = b[18].transform; room.btnshopZaDiamonds = b[19].transform;
		SelectButtonInterface select = room.btnSelect.gameObject.AddComponent<SelectButtonInterface>();
		// Ten state objects, indexed by SelectButtonInterface.SelectButtonType values, so every
		// value the room uses must be below 10.
		select.stateObjects = Objs("State", room.btnSelect.gameObject, 10, false);
		select.buyPriceText = Label("Price", select.stateObjects[(int)SelectButtonInterface.SelectButtonType.Buy]);
		select.buyPriceTextDiamonds = Label("Price", select.stateObjects[(int)SelectButtonInterface.SelectButtonType.Diamonds]);
		select.unlockAtLevelText = Label("Level", select.stateObjects[(int)SelectButtonInterface.SelectButtonType.LockedUntilLevel]);
		room.logicScript = Main.dress;
		room.activeButtons = Objs("ActiveMark", g, 9, false);
		// Nine badges, each with an icon and a count label of its own.
		room.newItemBadges = new GameObject[9];
		for (int i = 0; i < 9; i++)
		{
			room.newItemBadges[i] = Obj("NewBadge" + i, g, false);
			Obj("Icon", room.newItemBadges[i]);
			Label("Count", room.newItemBadges[i]);
		}
		room.newItemDugme = Obj("NewItem", g, false);
		room.strelica = Obj("Arrow", g, false);
		room.ElementName = Label("ElementName", g);
		// The room holds the core flow and coins objects' transforms, set here rather than by
		// Link.
		room.ControlFlow = Main.flow.transform;
		room.ControlCoins = Main.coins.transform;
		room.zvezdica = Obj("Star", g, false);
		// The seven-day reward and the code buttons, with the seven-day countdown.
		SpecialButtonsController special = Add<SpecialButtonsController>("SpecialButtons", g);
		special.dressUpRoom = g;
		special.sevenDaysButton = Obj("SevenDaysButton", special.gameObject);
		special.codeSystemButton = Obj("CodeSystemButton", special.gameObject);
		special.buttonWithTimer = Obj("WithTimer", special.sevenDaysButton);
		// The button starts with its timer shown and the timerless version off.
		special.buttonWithoutTimer = Obj("WithoutTimer", special.sevenDaysButton, false);
		special.timerTXT = Label("Timer", special.buttonWithTimer);
		DressUpRotationModel rotation = g.AddComponent<DressUpRotationModel>();
		// The rotation component turns the dress-up logic's transform.
		rotation.rotationModel = Main.dress.transform;
	}

	// ---- wheel of fortune, special offer, missions ----

	static void Wheel(GameObject hudRoom)
	{
		GameObject g = Obj("WheelUI", hudRoom);
		g.transform.position = screensRoot.transform.position;
		// The wheel's four buttons are grid cells; the controller's fields below find them again
		// by these names.
		Grid(g, "StopTheWheelButton", "CollectPrizeButton", "WatchDugmeSpin", "CloseWheelOfFortune");
		// The controller is on the 3D wheel, which its close turns off after leaving the HUD room.
		SpinTheWheelController spin = Main.wheel = Mine(Main.wheelOfFortune.AddComponent<SpinTheWheelController>());
		WheelOfFortune wheel = Mine(Add<WheelOfFortune>("Wheel", g));
		wheel.wheelAnim = wheel.gameObject.AddComponent<Animator>();
		wheel.bulbs = Add<Animator>("Bulbs", g);
		wheel.spinTheWheel = spin;
		spin.wheel = wheel;
		spin.fields = new Transform[8];
		// Eight fields on the UI wheel; the controller keeps their transforms in the same order.
		for (int i = 0; i < 8; i++)
		{
			FieldSettingsOnWheel f = Add<FieldSettingsOnWheel>("Field" + i, wheel.gameObject);
			f.coinField = Obj("Coin", f.gameObject, false);
			f.diamondField = Obj("Diamond", f.gameObject, false);
			f.coinRewardText = Label("CoinText", f.coinField);
			f.diamondRewardText = Label("DiamondText", f.diamondField);
			spin.fields[i] = f.transform;
		}
		spin.watchButton = g.transform.Find("WatchDugmeSpin").gameObject;
		spin.closeVideoButton = g.transform.Find("CloseWheelOfFortune").gameObject;
		spin.stopSpinButton = g.transform.Find("StopTheWheelButton").gameObject;
		spin.rewardAnimator = Add<Animator>("Reward", g);
		spin.handForStop = Obj("Hand", g, false);
		spin.icoCoin = Obj("IcoCoin", spin.rewardAnimator.gameObject);
		spin.icoDiamond = Obj("IcoDiamond", spin.rewardAnimator.gameObject);
		// Two reward labels under the reward animator; their game objects are also kept as a
		// separate array.
		spin.rewardText = Labels("RewardText", spin.rewardAnimator.gameObject, 2);
		spin.rewardTxtObjects = new[] { spin.rewardText[0].gameObject, spin.rewardText[1].gameObject };
	}

	/// <summary>The mission card of Resources/Misije/DugmeMisije, kept out of the scene under an inactive holder.</summary>
	static GameObject MissionCard()
	{
		// The holder has no parent, so the card stays out of the screens' hierarchy.
		GameObject holder = Obj("Prefabs", (Transform)null, false);
		GameObject card = Obj("DugmeMisije", holder);
		card.AddComponent<Animator>();
		PodesiDugmeZaMisije p = card.AddComponent<PodesiDugmeZaMisije>();
		p.grafikaNijeUzetaNagrada = Obj("NotCollected", card, false);
		p.grafikaUzetaNagrada = Obj("Collected", card);
		p.loaderBar = Add<Image>("LoaderBar", card);
		p.loaderBarDesno = (RectTransform)Obj("LoaderBarRight", card).transform;
		p.imeMisije2TXT = Label("Name", card);
		p.loaderOdnos2TXT = Label("Progress", card);
		// Four reward labels, read in order into the four count fields.
		Text[] counts = Labels("Reward", card, 4);
		p.brojDijamanataTXT = counts[0]; p.brojDijamanata2TXT = counts[1]; p.brojDijamanata3TXT = counts[2]; p.brojDijamanata4TXT = counts[3];
		// The collect button is a child of the not-collected graphic, placed at (2.2, -4).
		p.collectDugme = Button("CollectDugme", p.grafikaNijeUzetaNagrada, 2.2f, -4f);
		p.collectDugme.AddComponent<Animator>();
		p.collectDiamonds = Obj("CollectDiamonds", card, false);
		p.collectCoins = Obj("CollectCoins", card, false);
		p.rewardTXT = Label("RewardText", card);
		p.collectTXT = Label("CollectText", card);
		p.progressbarNotFull = Obj("NotFull", card);
		p.progressbarFull = Obj("Full", card, false);
		p.dijamantiNijePokupljena = Obj("DiamondsNotCollected", card, false);
		p.dijamantiNijeIspunjena = Obj("DiamondsNotDone", card, false);
		p.novciciNijePokupljena = Obj("CoinsNotCollected", card, false);
		p.novciciNijeIspunjena = Obj("CoinsNotDone", card, false);
		return card;
	}
}
