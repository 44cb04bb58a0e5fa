/*
 * Declares the game's shared enums, such as level limits and targets, collectable items, game
 * states and item and square types, and the Constants class. Constants is a set of mutable public
 * static fields that scripts in any scene read and assign directly to pass state between screens.
 * None of these fields is written to storage here. They keep their values only in memory, survive
 * scene loads within one run, and start again from the initializers shown here on the next launch.
 */
using UnityEngine;
using UnityEngine.iOS;
using System.Security.Cryptography;

/// <summary>
/// Picks whether a level is bounded by moves or by time. MOVES is 0, so it is also the value of any
/// field of this type that was never assigned.
/// </summary>
public enum LIMIT
{
    MOVES,
    TIME
}
/// <summary>
/// The goal kinds a level can ask for. An unassigned field of this type reads as SCORE, the first
/// member.
/// </summary>
public enum Target
{

    SCORE,
    COLLECT,
    ITEMS,
    BLOCKS,
    CAGES,
    BOMBS
}
/// <summary>
/// None is 0, so a zero-filled field means no item. Item1 to Item6 carry their own numbers, 1 to 6.
/// </summary>
public enum CollectItems
{
    None = 0,
    Item1 = 1,
    Item2 = 2,
    Item3 = 3,
    Item4 = 4,
    Item5 = 5,
    Item6 = 6
}
/// <summary>
/// Follows the same scheme as CollectItems: None is 0 and the four ingredients are numbered 1 to 4.
/// </summary>
public enum Ingredients
{
    None = 0,
    Ingredient1 = 1,
    Ingredient2 = 2,
    Ingredient3 = 3,
    Ingredient4 = 4
}

/// <summary>
/// Each value equals its star count, from 1 to 3, and no member has the value 0.
/// </summary>
public enum CollectStars
{
    STAR_1 = 1,
    STARS_2 = 2,
    STARS_3 = 3,
}

/// <summary>
/// Values follow declaration order, with Map as 0 and the default. Any code that stores or compares
/// these as integers depends on this order staying fixed.
/// </summary>
public enum GameState
{
    Map,
    PrepareGame,
    PrepareBoosts,
    Playing,
    Highscore,
    GameOver,
    Pause,
    PreWinAnimations,
    Win,
    WaitForPopup,
    WaitAfterClose,
    BlockedGame,
    Tutorial,
    PreTutorial,
    WaitForPotion,
    PreFailed,
    PreFailedBomb,
    RegenLevel
}

/// <summary>
/// NONE is 0 and is the value an unassigned field holds.
/// </summary>
public enum ItemsTypes
{
    NONE,
    VERTICAL_STRIPPED,
    HORIZONTAL_STRIPPED,
    PACKAGE,
    CHOCOBOMB,
    INGREDIENT,
    BOMB
}

/// <summary>
/// NONE (0, the default) and EMPTY are separate members, so an unassigned square does not compare
/// equal to EMPTY.
/// </summary>
public enum SquareTypes
{
    NONE,
    EMPTY,
    BLOCK,
    WIREBLOCK,
    SOLIDBLOCK,
    DOUBLESOLIDBLOCK,
    DOUBLEBLOCK,
    UNDESTROYABLE,
    THRIVING
}

/// <summary>
/// NONE is the default, and the other two members are the only directions.
/// </summary>
public enum FindSeparating
{
    NONE,
    HORIZONTAL,
    VERTICAL
}

/// <summary>
/// The values are pinned explicitly at 0, 1 and 2, so reordering the members does not change them.
/// </summary>
public enum TipPrefs
{
    FLOATING = 0, INTEGER = 1, STRINGTYPE = 2
}

/// <summary>
/// The game's shared state and settings, read and written by the scripts of every scene.
/// Flags that only the platform bridge, the coins and level controllers set start false, 0 or empty.
/// </summary>
public class Constants
{
    /// <summary>
    /// How a dress element is unlocked. Lvl is the plain unlock by level; the order is the one the
    /// element data is saved in.
    /// </summary>
    public enum DayType
    {
        /// <summary>
        /// Values run in declaration order from Lvl = 0 to PremiumChes7Days = 15.
        /// </summary>
        Lvl,
        Diamonds,
        Video,
        Chest1,
        Chest2,
        Chest3,
        InstallGame1,
        InstallGame2,
        Day5,
        Day10,
        Day15,
        Day20,
        Day25,
        Day30,
        PremiumChestCode,
        PremiumChes7Days
    }

    // Settings
    public static int level = 1;
    // Diamonds added for each level still missing before an element's unlock level.
    public static int cenaNivoaUDijamantima = 5;
    // Coins per diamond, the rate DressUpRoom uses for a shortfall (100 coins per diamond).
    public static int cenaDijamantaUKoinima = 100;
    // Diamonds the skip-sleep dialog's diamond button costs.
    public static int cenaPreskakanjaSpavanja = 5;
    public static int mogucManikirNivo = 1;
    public static int moguceSminkanjeNivo = 1;
    // Indexed by ShopCoinsEkran.ItemType: special, video, handfull, pile, bag, chest, safe.
    public static int[] dobitakCoinShop = new int[] { 0, 100, 5000, 11000, 25000, 55000, 195000 };
    /// <summary>
    /// Holds the display strings kept index by index in step with dobitakCoinShop. Changing an
    /// amount means editing both arrays, because nothing derives one from the other.
    /// </summary>
    public static string[] dobitakCoinShopFormated = new string[] { "", "100", "5000", "11000", "25000", "55000", "195000" };
    /// <summary>
    /// Holds seven display strings, the same length as the coin arrays. There is no numeric array
    /// beside them in this class.
    /// </summary>
    public static string[] dobitakDiamondsShopFormated = new string[] { "1100", "5", "200", "550", "1250", "2000", "6500" };
    public static string dobitakDiamondsShopSpecialOfferOldValue = "550";
    /// <summary>
    /// The display version string and the integer trenutnaVerzijaIgre are separate fields, and
    /// nothing here keeps them in step.
    /// </summary>
    public static string gameVersionNumber = "1.0";
    public static int trenutnaVerzijaIgre = 1;

    // Set by the platform bridge
    public static bool ATest;
    public static bool BTest;
    public static bool Chartboost;
    public static bool ImaNet;
    public static bool imaVideoReklame;
    public static bool imaNativeAd;
    public static bool imaNativeAdMiniGames;
    /// <summary>
    /// These ad text fields start as empty strings rather than null, so reading them before
    /// anything assigns them does not throw.
    /// </summary>
    public static string adAdChoiceUrl = "";
    public static string adAdChoiceUrlMiniGames = "";
    public static string adCalltoAction = "";
    public static string adCalltoActionMiniGames = "";
    public static string adDescription = "";
    public static string adDescriptionMiniGames = "";
    public static string adtitle = "";
    public static string adtitleMiniGames = "";
    public static string putanjaDoLogoa = "";
    public static string putanjaDoLogoaMiniGames = "";
    /// <summary>
    /// cenaSpecialOfferD and paketD1 to paketD5 also start empty and hold only what other code
    /// assigns.
    /// </summary>
    public static string cenaSpecialOfferD = "";
    public static string paketD1 = "";
    public static string paketD2 = "";
    public static string paketD3 = "";
    public static string paketD4 = "";
    public static string paketD5 = "";
    public static bool dnevniBonustest;
    public static bool sedamDanaTest;
    public static bool fullGame;
    public static bool imaNovaGarderoba;
    public static bool imaNoveHrana;
    public static bool zakazanaGiftNotifikacijaPrva;
    public static bool zakazanaGiftNotifikacijaDruga;

    // Coins and level
    public static int brojKoina;
    public static int brojDijamanata;
    public static bool poceoLevelUp;

    // Pet state
    public static bool gladanJe;
    public static bool umoranJe;
    public static bool smorenJe;
    public static bool prljavJe;
    public static bool prljaviZubi;
    public static bool piskiMuSe;
    public static bool piski;
    public static bool srecanJe;
    public static bool tuzanJe;
    public static bool spavaAvatar;
    public static bool mazisAvatara;
    public static bool uKuciciJe;
    public static bool uToaleteJe;
    public static bool poceloLjuljanje;
    public static bool poceoDressUp;
    public static bool poceoIdleZaJedenje;
    public static bool poceoIdleZaTusiranje;
    public static bool poceoIdleZaWC;
    public static bool poceloIspiranjePene;
    public static bool aktivnaPranjeZubaSoba;
    public static bool animcijaDokMenjaStajlinge;
    public static bool introAnimationStart;
    public static bool zabranaKlika;
    // Cleared when the tutorial's pet wakes up; set again when the tutorial is watched again.
    public static bool tutorial = true;
    public static bool drugiPutTutorial;
    /// <summary>
    /// ScreenFlowControllerTutorial.Start sets this back to false each time the tutorial scene
    /// starts.
    /// </summary>
    public static bool posleTutorijaFlag;

    // Screens and dialogs
    public static bool dialogActive;
    public static bool dialogOverDialogActive;
    public static bool dialogIzLevelUp;
    public static bool dialogIzShopa;
    public static bool fullScreenActive;
    public static bool dressUpSobaAktivna;
    public static bool wheelOfFortuneActive;
    public static bool otvorenJeFrizider;
    public static bool coinsShop;
    public static bool diamondsShop;
    public static bool shopIzAboutDeveloper;
    public static bool shopIzDressUp;
    public static bool shopIzFrizidera;
    public static bool upaliShopIzListeMiniIgrica;
    public static bool facebookEkranIzDressUp;
    public static bool manikirIzDressUp;
    public static bool sminkanjeIzDressUp;
    public static bool promenioOutFit;
    public static bool screenShotIzDressUp;
    public static bool screenShotIzSlikanjaSaKamerom;
    public static bool shareSlikeEkranIzSoba;
    public static bool izMiniIgrica;
    public static bool toTiredIzMiniGames;
    public static bool upaliDnevneNagradeEkran;
    public static bool upaliDnevnuSobuIzNotif;
    public static bool upaliKuhinjuSobuIzNotif;
    public static bool upaliKupatiloobuIzNotif;
    public static bool upaliSpavacuSobuIzNotif;
    public static bool upaliVolumeEkran;
    public static bool prikaziSpecial;
    public static bool prikaziSpecialDijalogJednomPoSesiji;
    public static bool pokreceSpecialOfferIzShopa;
    public static bool pokreceSpecialOfferSaDugmeta;
    public static bool dobijaNovciceDnevneNagrade;
    public static bool zatvaranjeTranzicija;
    // The very first loader shows splash 0 and clears this.
    public static bool prviPutNePodesavajSplash = true;
    public static int randomSplash;
    public static int prethodnaSoba;
    public static int brojKoinaKojiFaleDoCene;
    public static int brojDijamantaZaTrade;
    public static int brojDijamanataZaUnlockNow;
    public static int nagradaZaNajboljiIzgled;

    // Videos and ads
    public static bool gledajVideoNaDugme;
    public static bool gledajVideoNaPoklon;
    public static bool gledajVideoUProdavnici;
    public static bool gledajVideoZaHranu;
    public static bool gledajVideoZaOdecu;
    public static bool gledajVideoZaSpavanje;
    public static bool pustenVideoIzMiniIgrica;
    public static bool pustenVideoMiniIgre;
    public static bool pustenVideoNaKutiju;
    public static bool rewardedVideoPao;
    public static bool nativeNaContinue;
    public static bool odgledaoVideoCatch;
    public static bool odgledaoVideoClash;

    // Mini games
    public static bool odigraoMiniIgricu;
    public static bool poceoMiniIgricu;
    public static float vremePaljenjaMiniIgrice;
    public static int brojacPartijaMiniGames;
    public static bool aktiviranaPauzaCatchTheCake;

    // Settings screen
    public static bool muzika;
    public static bool notifDozvojene;
    public static bool moguNotifikacije;
    public static bool neStopirajUspavanku;
    public static bool imaSaveGame;
    public static bool imaUpdate;
    public static bool prijavljenNaGoogle;
}
