/*
 * Controls which rooms, full screens, dialogs and bubbles the main scene shows, working mostly
 * through FullScreenController, HUDScreenController, DialogController and the room GameObjects.
 * Start runs at scene load and picks at most one dialog. It takes one of three paths: coming back
 * from a mini game, the avatar left sleeping, or a normal launch. Its choice rests on PlayerPrefs
 * keys, static Constants flags and the time since the stored "StaroVremeIzlaz" stamp. OnResume
 * makes a narrower choice when the app returns, using the pause time that OnApplicationPause
 * records. Nearly every dialog opener first calls SetBeforeActivatingDialog to pause the waiting
 * animation and, if asked, stop all sounds, then passes a DialogMode to DialogController.
 */
using System.Collections;
using UnityEngine;

public class ScreenFlowController : MonoBehaviour
{
    public FullScreenController fullScreensController;
    public HUDScreenController hudControll;
    public CoinsController coinsController;
    public AnimationsController animation;
    public DialogController dialogController;
    public FoodShop foodShop;
    public DailyRewardController dailyRewardController;
    public MainSceneManager mainSceneManager;
    public BubblesController bubbleController;
    public LevelController levelController;
    public GameObject commonForRooms;
    public GameObject kitchenRoom;
    public GameObject foodShopUI;
    public GameObject dressUpRoom;
    public GameObject all3D;
    bool pause;
    float exitTime;
    float returnTime;

    public GameObject dailyBonus;
    public GameObject loaderTutorial;
    public GameObject transitionObject;

    public UnityEngine.UI.Text rewardTextCoins;
    public UnityEngine.UI.Text rewardTextDiamonds;
    public GameObject[] rewardDialogIcons;

    void Awake()
    {
        // When the scene is being entered from a mini game, the transition object is hidden at
        // once.
        if (Constants.izMiniIgrica)
        {
            transitionObject.SetActive(false);
        }
        // On first run this seeds both time stamps as DateTime.ToBinary strings, so later reads of
        // "StaroVremeIzlaz" in Start parse a real date. The "SetTimeFirstTime2" key makes this
        // happen only once per install.
        if (!PlayerPrefs.HasKey("SetTimeFirstTime2"))
        {
            PlayerPrefs.SetString("SetTimeFirstTime2", "set");
            PlayerPrefs.SetString("StaroVremeIzlaz", System.DateTime.Now.ToBinary().ToString());
            PlayerPrefs.SetString("OldTimeDailyMission", System.DateTime.Now.ToBinary().ToString());
        }
    }

    public void OnResume()
    {
        // exitTime comes from OnApplicationPause, and both values use realtimeSinceStartup
        // seconds. For example, a pause at 300 s and a resume at 450 s give 150, which passes the
        // 120 s special-offer test. If no pause was recorded since Start, exitTime is still 0 and
        // the difference equals the whole uptime.
        returnTime = Time.realtimeSinceStartup;
        float difference = returnTime - exitTime;
        if (dailyRewardController != null)
        {
            dailyRewardController.SetDailyRewards();
        }

        // Because of the else, at most one dialog opens on resume, and the daily reward comes
        // first. The flag is cleared before the dialog opens, so the same pending reward is not
        // shown again on the next resume.
        if (Constants.upaliDnevneNagradeEkran && AllowDialogOnResume())
        {
            Constants.upaliDnevneNagradeEkran = false;
            TurnOnDailyRewardDialog();
        }
        else
        if (difference > 120f && Constants.prikaziSpecial && !PlayerPrefs.HasKey("KupioSpecialOfferDijamanti") && AllowDialogOnResume())
        {
            TurnOnSpecialOfferDialog();
        }
    }

    bool AllowDialogOnResume()
    {
        // Returns true only when all ten listed flags are false. Any one of them being set blocks
        // every resume dialog.
        if (!Constants.dialogActive && !Constants.dialogOverDialogActive && !Komunikacija.pozvanInApp && !Constants.dressUpSobaAktivna && !Constants.fullScreenActive && !Constants.poceoLevelUp && !Constants.poceoIdleZaTusiranje && !Constants.poceoIdleZaJedenje && !Constants.zakazanaGiftNotifikacijaPrva && !Constants.zakazanaGiftNotifikacijaDruga)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    void LevelUpAfterTutorial()
    {
        // The key string is the persisted marker, so this level increment runs at most once per
        // install. Changing the key text would run it again for existing players.
        if (!PlayerPrefs.HasKey("LevelUpAfeterTutorial"))
        {
            SoundController.soundController.StopAllSounds();
            levelController.IncrementLevelAfterTutorial();
            PlayerPrefs.SetString("LevelUpAfeterTutorial", "tut");  
        }
    }

    void Start()
    {
        // Resets timeScale to 1, so a time scale left at another value by an earlier scene does
        // not carry over. It also keeps the screen from dimming while the scene is open.
        Time.timeScale = 1f;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Setting this lets OnApplicationPause start recording exitTime.
        pause = true;
        Constants.toTiredIzMiniGames = false;
        Constants.prethodnaSoba = 0;
        Constants.moguNotifikacije = true;
        System.DateTime nowTime = System.DateTime.Now;
        // If the key is missing, the fallback is the current time, so the difference is about
        // zero. Both counts are truncated: 6.9 days gives numOfDays 6, and 23.9 hours gives 23,
        // which is still under the 24-hour limit.
        long tempTimer = System.Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz", System.DateTime.Now.ToBinary().ToString()));
        System.DateTime oldDate = System.DateTime.FromBinary(tempTimer);
        System.TimeSpan difference = nowTime.Subtract(oldDate);
        int numOfDays;
        numOfDays = (int)difference.TotalDays;
        int zbirSatimnaDifference = (int)difference.TotalHours;

        if (dailyRewardController != null)
        {
            dailyRewardController.SetDailyRewards();
        }
        // Return-from-mini-game path. It restores the dog's position for the first idle flag that
        // is set, checked in the order eating, peeing, showering, swinging, house. It then reopens
        // the mini-games screen and clears izMiniIgrica, so a later Start takes another path.
        if (Constants.izMiniIgrica)
        {
            // Frees assets no longer referenced before the scene is set up again.
            Resources.UnloadUnusedAssets();
            if (Constants.poceoIdleZaJedenje)
            {
                mainSceneManager.PositionsWhileTheDogIsEating();
                SoundController.soundController.StopAllSounds();
            }
            else if (Constants.poceoIdleZaWC)
            {
                mainSceneManager.PositionWhileTheDogIsPeeing();
                SoundController.soundController.StopAllSounds();
            }
            else if (Constants.poceoIdleZaTusiranje)
            {
                mainSceneManager.PositionWhileTheDogIsShowering();
                SoundController.soundController.StopAllSounds();
            }
            else if (Constants.poceloLjuljanje)
            {
                mainSceneManager.PositionsWhileTheDogIsSwinging();
                SoundController.soundController.StopAllSounds();
            }
            else if (Constants.uKuciciJe)
            {
                mainSceneManager.PositionWhileTheDogIsInTheHouse();
                SoundController.soundController.StopAllSounds();
            }
            TurnOnMiniGames();
            Constants.izMiniIgrica = false;
        }
        else if (PlayerPrefs.GetString("OstavljenDaSpava") == "da")
        {
            Constants.spavaAvatar = true;
            if (PlayerPrefs.HasKey("PredictionDialogNo1") && zbirSatimnaDifference < 24)
            {
                PlayerPrefs.DeleteKey("WelcomeBackDialog");
                PlayerPrefs.DeleteKey("PredictionDialogNo1");
                PlayerPrefs.DeleteKey("AktivirajChurnNotifikacije1");
                PredictionDialogNo1();
            }
            else if (PlayerPrefs.HasKey("PredictionDialogNo2") && zbirSatimnaDifference >= 24)
            {
                // Before showing the second prediction, this also deletes the first prediction's
                // keys if "WelcomeBackDialog" is still present.
                if (PlayerPrefs.HasKey("WelcomeBackDialog"))
                {
                    PlayerPrefs.DeleteKey("WelcomeBackDialog");
                    PlayerPrefs.DeleteKey("PredictionDialogNo1");
                    PlayerPrefs.DeleteKey("AktivirajChurnNotifikacije1");
                }
                PlayerPrefs.DeleteKey("WelcomeBackDialog2");
                PlayerPrefs.DeleteKey("PredictionDialogNo2");
                PlayerPrefs.DeleteKey("AktivirajChurnNotifikacije2");
                PlayerPrefs.DeleteKey("AktivirajChurnNotifikacije3");
                PredictionDialogNo2();
            }
            else if (Constants.upaliDnevneNagradeEkran)
            {
                Constants.upaliDnevneNagradeEkran = false;
                TurnOnDailyRewardDialog();
            }
        }
        else
        {
            // Only the first set notification flag in this chain is cleared; the others stay set
            // until a later Start.
            if (Constants.upaliDnevnuSobuIzNotif)
            {
                Constants.upaliDnevnuSobuIzNotif = false;
            }
            else if (Constants.upaliKuhinjuSobuIzNotif)
            {
                Constants.upaliKuhinjuSobuIzNotif = false;
            }
            else if (Constants.upaliKupatiloobuIzNotif)
            {
                Constants.upaliKupatiloobuIzNotif = false;
            }
            else if (Constants.upaliSpavacuSobuIzNotif)
            {
                Constants.upaliSpavacuSobuIzNotif = false;
            }
            // Priority on a normal launch: prediction 1, prediction 2, daily reward, special
            // offer, seven-day reward, then the volume dialog. At most one of them opens.
            if (PlayerPrefs.HasKey("PredictionDialogNo1") && zbirSatimnaDifference < 24)
            {
                PlayerPrefs.DeleteKey("WelcomeBackDialog");
                PlayerPrefs.DeleteKey("PredictionDialogNo1");
                PlayerPrefs.DeleteKey("AktivirajChurnNotifikacije1");
                PredictionDialogNo1();
            }
            else if (PlayerPrefs.HasKey("PredictionDialogNo2") && zbirSatimnaDifference >= 24)
            {
                if (PlayerPrefs.HasKey("WelcomeBackDialog"))
                {
                    PlayerPrefs.DeleteKey("WelcomeBackDialog");
                    PlayerPrefs.DeleteKey("PredictionDialogNo1");
                    PlayerPrefs.DeleteKey("AktivirajChurnNotifikacije1");
                }
                PlayerPrefs.DeleteKey("WelcomeBackDialog2");
                PlayerPrefs.DeleteKey("PredictionDialogNo2");
                PlayerPrefs.DeleteKey("AktivirajChurnNotifikacije2");
                PlayerPrefs.DeleteKey("AktivirajChurnNotifikacije3");
                PredictionDialogNo2();
            }
            else if (Constants.upaliDnevneNagradeEkran)
            {
                Constants.upaliDnevneNagradeEkran = false;
                TurnOnDailyRewardDialog();
            }
            else if (Constants.prikaziSpecial && !Constants.prikaziSpecialDijalogJednomPoSesiji && !PlayerPrefs.HasKey("KupioSpecialOfferDijamanti") && (PlayerPrefs.GetInt("Sesija", 0) > 1))
            {
                Constants.prikaziSpecialDijalogJednomPoSesiji = true;
                TurnOnSpecialOfferDialog();
            }
            else if (numOfDays >= 7)
            {
                coinsController.IncreaseNumberOfCoins(200);
                SetRewardDialog(200, true);
                RewardDialog();
            }
            else if (Constants.upaliVolumeEkran)
            {
                // The flag is cleared whether or not the dialog opens, and the
                // "PrikazaoVolumeDijalog" key allows the dialog once per install.
                Constants.upaliVolumeEkran = false;
                if (!PlayerPrefs.HasKey("PrikazaoVolumeDijalog"))
                {
                    PlayerPrefs.SetString("PrikazaoVolumeDijalog", "volumeD");
                    TurnOnVolumeDialog();
                }
            }
        }
        // Invoke uses the method name as a string, so renaming LevelUpAfterTutorial would stop
        // this call without a compile error.
        Invoke("LevelUpAfterTutorial", 1f);
        MissionController.missionController.SetMissions();
        if (MissionsMainController.missionControl != null)
        {
            // The tutorial mission is reported with amount 1 on every Start where the missions
            // controller exists.
            MissionsMainController.missionControl.MissionCompleted(MissionsMainController.missionName.Mission0_Go_through_the_tutorial, 1);
        }
    }

    public bool IsDailyBonusActive()
    {
        // activeInHierarchy is also false when a parent of dailyBonus is inactive, even if the
        // object itself is enabled.
        if (dailyBonus.activeInHierarchy)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Unity calls this with true when the app goes to the background. The time is recorded only
    /// after Start has set pause, and OnResume later subtracts it.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (pause && paused)
        {
            exitTime = Time.realtimeSinceStartup;
        }
    }

    /// <summary>
    /// Used when entering mini games: pauses the waiting animation, hides the shared room objects
    /// and turns off the whole HUD.
    /// </summary>
    void TurnOffRooms(bool turnOffAllSounds)
    {
        animation.PauseWaiting(1);
        commonForRooms.SetActive(false);
        hudControll.TurnOffAll();
    }

    void TurnOffRoomsSpecial(bool turnOffSounds, int room)
    {
        if (turnOffSounds)
        {
        }
        animation.PauseWaiting(1);
        commonForRooms.SetActive(false);
    }

    /// <summary>
    /// Unlike TurnOffRooms, this leaves the HUD alone.
    /// </summary>
    public void TurnOnRefrigerator()               //kada se ukljuci soba za kvar ili za pripremu hrane
    {
        TurnOffRoomsSpecial(false, 1);
        fullScreensController.TurnOnScreen((int)FullScreenController.screenMode.foodRoom);
        // Stopping first means repeated calls restart the 1.5 s delay instead of running several
        // timers. Stopping by name only affects coroutines started by name, which is why
        // StartCoroutine also uses the string.
        StopCoroutine("WaitForAnimationToFinish");
        StartCoroutine("WaitForAnimationToFinish");
    }

    IEnumerator WaitForAnimationToFinish()       //need it because the game wouldnt have finished when the player starts interacting with the game
    {
        yield return new WaitForSeconds(1.5f);
        foodShopUI.SetActive(true);
    }

    public void TurnOnMainScene()
    {         //kada se ukljuci glavna scena
        fullScreensController.TurnOffScreens();
        commonForRooms.SetActive(true);
        hudControll.ChangeRoom(0);
    }

    public void TurnOnDressUp()                  //kada se ukljuci dress up soba
    {                                            
        fullScreensController.TurnOffScreens();
        animation.PauseWaiting(1);
        commonForRooms.SetActive(false);
        hudControll.ChangeRoom(1);
    }

    //iskljucivanje soba idle, spavanje
    public void TurnOnPreviousRoom()
    {
        // Restores the scene after a full screen closes, with poceoDressUp first, then eating,
        // then everything else. In the eating case, shopIzFrizidera picks between the food room
        // screen and the kitchen room.
        fullScreensController.TurnOffScreens();
        if (Constants.poceoDressUp)
        {
            dressUpRoom.SetActive(true);
            animation.PlayDressUpIdle();
            SoundController.soundController.PlaySound(21);
        }
        else if (Constants.poceoIdleZaJedenje)
        {
            if (Constants.shopIzFrizidera)
            {
                fullScreensController.TurnOnScreen((int)FullScreenController.screenMode.foodRoom);
                foodShop.RestoreActiveFoodAfterQuitingCoinShop();
            }
            else
            {
                kitchenRoom.SetActive(true);
                commonForRooms.SetActive(true);
            }
            SoundController.soundController.PlaySound(21);
        }
        else
        {
            commonForRooms.SetActive(true);
            if (Constants.poceoIdleZaJedenje)
            {
                animation.PlayAnimation(23);
                SoundController.soundController.PlaySound(21);
            }
            else if (Constants.poceloLjuljanje)
            {
                animation.PlayAnimation(24);
                SoundController.soundController.PlaySound(21);
            }
            else if (Constants.spavaAvatar)
            {
                animation.SleepingLoop();
            }
            else
            {
                animation.PlayIdle(string.Empty);
            }
        }
    }

    public void TurnOffFoodShopUI()
    {
        foodShopUI.SetActive(false);
    }

    public void TurnOnKitchenRoom()                  //kada se ukljuci soba za hranu
    {
        fullScreensController.TurnOffScreens();
        commonForRooms.SetActive(true);
        kitchenRoom.SetActive(true);                //DODATO SAMO ZA SOBU KADA JEDE  
    }

    public void TurnOnTutorial()
    {
        // The transition object shows at once and the tutorial loader 0.8 s later. Invoke is by
        // name, so the method name must stay as it is.
        Invoke("SceneTransitionEffect", 0.8f);
        transitionObject.SetActive(true);
    }
    void SceneTransitionEffect()
    {
        loaderTutorial.SetActive(true);
    }

    public void TurnOnCoinsShop()                    //kada se ukljuci shop screen
    {
        // Both shops open the same shopScreen, and this pair of flags is the only thing telling
        // them apart. The coins shop sets coinsShop true and diamondsShop false; the diamonds shop
        // sets the reverse.
        Constants.coinsShop = true;
        Constants.diamondsShop = false;
        commonForRooms.SetActive(false);
        fullScreensController.TurnOnScreen((int)FullScreenController.screenMode.shopScreen);
        // The dress-up room is hidden separately from commonForRooms. TurnOnPreviousRoom turns it
        // back on when poceoDressUp is still set.
        if (Constants.poceoDressUp)
        {
            dressUpRoom.SetActive(false);
        }
        SoundController.soundController.StopAllSounds();
    }

    public void TurnOnDiamondsShop()                    //kada se ukljuci shop screen
    {
        Constants.coinsShop = false;
        Constants.diamondsShop = true;
        commonForRooms.SetActive(false);
        fullScreensController.TurnOnScreen((int)FullScreenController.screenMode.shopScreen);
        if (Constants.poceoDressUp)
        {
            dressUpRoom.SetActive(false);
        }
        SoundController.soundController.StopAllSounds();
    }

    public void TurnOnMiniGames()                       //kada se ukljuci mini game
    {
        // The turnOffAllSounds argument passed to TurnOffRooms has no effect on what it does.
        TurnOffRooms(false);
        fullScreensController.TurnOnScreen((int)FullScreenController.screenMode.miniGame);
    }

    //DIALOGS
    void SetBeforeActivatingDialog(bool turnOffSounds)
    {
        // Every dialog opener passes through here. true stops all sounds before the dialog
        // appears, and false leaves current sounds playing.
        animation.PauseWaiting(1);
        if (turnOffSounds)
        {
            SoundController.soundController.StopAllSounds();
        }
    }

    public void TurnOffAllDialogs()
    {
        dialogController.TurnOffDialogs();
    }

    public void TurnOFfAllDialogsWithoutPlayingAnimation() // for buttons in wellcome back diaog see below
    {
        dialogController.TurnOffDialogsWithoutPlayingAnimation();
    }

    //pravilo da se common for room oce uvek ukljuciti kada se ukljuci dijalog wellcome back da bi se video skinuti kuce
    public void TurnOnCommonForRoomsForSleeping()
    {
        commonForRooms.SetActive(true);
    }

    //rewardDialog
    public void SetRewardDialog(int valueCoins, bool status, int valueDiamonds = 0)
    {
        // With the default of 0 diamonds, the diamond text reads "+ 0". rewardDialogIcons needs at
        // least two entries: index 0 is shown for status true, index 1 for false.
        rewardTextCoins.text = "+ " + valueCoins.ToString();
        rewardTextDiamonds.text = "+ " + valueDiamonds.ToString();
        // A pending level-up reward takes priority: both icons are shown and the flag is cleared,
        // so it applies to one call only.
        if (Constants.dialogIzLevelUp)
        {
            Constants.dialogIzLevelUp = false;
            rewardDialogIcons[0].SetActive(true);
            rewardDialogIcons[1].SetActive(true);
        }
        else if (status)
        {
            rewardDialogIcons[0].SetActive(true);
            rewardDialogIcons[1].SetActive(false);
        }
        else
        {
            rewardDialogIcons[1].SetActive(true);
            rewardDialogIcons[0].SetActive(false);
        }
    }

    //OTVARANJE DIJALOGA
    public void ChangeLanguageDialog()
    {
        SetBeforeActivatingDialog(false);
        dialogController.ShowDialog((int)DialogController.DialogMode.languages);                   //sets active language dialog
    }

    public void LegalSuportDialog()
    {
        // Full screens are closed first, so the legal dialog opens over the room rather than over
        // a full screen.
        fullScreensController.TurnOffScreens();
        SetBeforeActivatingDialog(false);
        dialogController.ShowDialog((int)DialogController.DialogMode.legalSupport);
    }

    public void RewardDialog()
    {
        SetBeforeActivatingDialog(false);
        dialogController.ShowDialog((int)DialogController.DialogMode.reward);
    }

    public void TurnOnSettings()
    {
        SetBeforeActivatingDialog(true);                                  //do turning off sounds
        dialogController.ShowDialog((int)DialogController.DialogMode.settingsQuit);
    }

    public void QuitDialog()
    {
        SetBeforeActivatingDialog(true);                                  //do turning off sounds
        dialogController.ShowDialog((int)DialogController.DialogMode.quit);
    }

    public void TurnOnNotEnoughDiamondsDialog()
    {
        SetBeforeActivatingDialog(true);
        dialogController.ShowDialog((int)DialogController.DialogMode.NotEnoughD);
        // The chime plays after sounds were stopped in SetBeforeActivatingDialog. Reversing the
        // order would cut the chime off.
        SoundController.soundController.PlayInterfaceSound(interfeceSound.chime2);
    }

    public void TurnOnExchangeDialog()
    {
        SetBeforeActivatingDialog(true);
        dialogController.ShowDialog((int)DialogController.DialogMode.ExchangeD);
        SoundController.soundController.PlayInterfaceSound(interfeceSound.chime2);
    }

    public void TurnOnNotEnoughCoinsDialog()
    {
        SetBeforeActivatingDialog(true);
        dialogController.ShowDialog((int)DialogController.DialogMode.NotEnoughC);
        SoundController.soundController.PlayInterfaceSound(interfeceSound.chime2);
    }

    public void TurnOnToTiredDialog()
    {
        SetBeforeActivatingDialog(true);
        dialogController.ShowDialog((int)DialogController.DialogMode.tooTired);
    }

    public void ShareScreenshotDialog()
    {
        SetBeforeActivatingDialog(true);
        dialogController.ShowDialog((int)DialogController.DialogMode.shareScreenshot);
    }

    public void TurnOnLevelUpDialog()
    {
        SetBeforeActivatingDialog(true);
        dialogController.ShowDialog((int)DialogController.DialogMode.levelUp);
    }

    public void TurnOnDailyRewardDialog()
    {
        SetBeforeActivatingDialog(true);
        dialogController.ShowDialog((int)DialogController.DialogMode.dailyReward);
    }

    public void TurnOnAfterTheFirstDailyRewardDialog()
    {
        SetBeforeActivatingDialog(true);
        dialogController.ShowDialog((int)DialogController.DialogMode.afterTheFirstDailyReward);
    }

    public void TurnOnSpecialOfferDialog()
    {
        SetBeforeActivatingDialog(true);
        dialogController.ShowDialog((int)DialogController.DialogMode.SpecialOffer);
    }

    public void TurnOnAboutDeveloperDialog()
    {
        SetBeforeActivatingDialog(true);
        dialogController.ShowDialog((int)DialogController.DialogMode.AboutDeveloper);
        // This dialog also makes sure the shared room objects are visible, turning them on if they
        // were hidden.
        if (commonForRooms.activeInHierarchy == false)
        {
            commonForRooms.SetActive(true);
        }
    }

    public void TurnOnMissionsDialog()
    {
        SetBeforeActivatingDialog(true);
        dialogController.ShowDialog((int)DialogController.DialogMode.Missions);
    }

    public void TurnOnRate1Dialog()
    {
        SetBeforeActivatingDialog(false);
        dialogController.ShowDialog((int)DialogController.DialogMode.Rate1);
    }

    public void TurnOnRate2Dialog()
    {
        SetBeforeActivatingDialog(false);
        dialogController.ShowDialog((int)DialogController.DialogMode.Rate2);
    }

    public void TurnOnRate3Dialog()
    {
        SetBeforeActivatingDialog(false);
        dialogController.ShowDialog((int)DialogController.DialogMode.Rate3);
    }

    public void TurnOnWheelOfFortuneDialog()
    {
        // This dialog does not go through DialogController; it switches the HUD to room index 2.
        SetBeforeActivatingDialog(true);
        hudControll.ChangeRoom(2);
    }

    public void TurnOnShareDialog()
    {
        SetBeforeActivatingDialog(false);
        dialogController.ShowDialog((int)DialogController.DialogMode.Share);
        // Full screens are closed after the dialog is requested, for both Share and Follow.
        fullScreensController.TurnOffScreens();
    }

    public void TurnOnFollowDialog()
    {
        SetBeforeActivatingDialog(false);
        dialogController.ShowDialog((int)DialogController.DialogMode.Follow);
        fullScreensController.TurnOffScreens();
    }

    public void TurnOnVolumeDialog()
    {
        SetBeforeActivatingDialog(true);
        dialogController.ShowDialog((int)DialogController.DialogMode.Volume);
    }

    public void WatchVideoDialog()
    {
        SetBeforeActivatingDialog(true);
        dialogController.ShowDialog((int)DialogController.DialogMode.WatchVideo);
    }

    public void NoInternetConnectionDialog()
    {
        SetBeforeActivatingDialog(true);
        dialogController.ShowDialog((int)DialogController.DialogMode.NoInternetConnection);
    }

    public void TurnOnUnlockNowDialog()
    {
        SetBeforeActivatingDialog(true);

        dialogController.ShowDialog((int)DialogController.DialogMode.UnlockNow);
        SoundController.soundController.PlayInterfaceSound(interfeceSound.chime2);
    }

    public void TurnOnBestLookRewardDialog()
    {
        SetBeforeActivatingDialog(true);
        dialogController.ShowDialog((int)DialogController.DialogMode.BestLookReward);
        SoundController.soundController.PlayInterfaceSound(interfeceSound.chime2);
    }

    public void PredictionDialogNo1()
    {
        SetBeforeActivatingDialog(true);
        dialogController.ShowDialog((int)DialogController.DialogMode.PredictionDialogNo1);
    }

    public void PredictionDialogNo2()
    {
        SetBeforeActivatingDialog(true);
        dialogController.ShowDialog((int)DialogController.DialogMode.PredictionDialogNo2);
    }

    public void SuccessfullySavedOnCloud()
    {
        SetBeforeActivatingDialog(true);
        dialogController.ShowDialog((int)DialogController.DialogMode.SuccessGameSave);
    }

    public void ErrorWhenSavingOnCloud()
    {
        SetBeforeActivatingDialog(true);
        dialogController.ShowDialog((int)DialogController.DialogMode.ErrorGameSave);
    }

    public void TurnOffAllBubbles()
    {
        if (bubbleController != null)
        {
            bubbleController.TurnOffAllBubbles();
        }
    }

    public void TurnOnBubble(int arg)
    {
        // Both the regular and the bedroom bubble sets are cleared first, so the new bubble
        // replaces any bubble shown through these methods.
        TurnOffAllBubbles();
        TurnOffAllBubblesForBedroom();
        bubbleController.TurnOnBubble(arg);
    }

    //bubles bedroom
    public void TurnOnBubbleForBedroom(int arg)
    {
        TurnOffAllBubbles();
        TurnOffAllBubblesForBedroom();
        bubbleController.TurnOnBubbleForBedroom(arg);
    }

    public void TurnOffAllBubblesForBedroom()
    {
        if (bubbleController != null)
        {
            bubbleController.TurnOffAllBubblesForBedroom();
        }
    }

    public bool IsThereActiveBubble()
    {
        // Simply passes on BubbleController.ExternalBubbleActive.
        if (bubbleController.ExternalBubbleActive())
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
