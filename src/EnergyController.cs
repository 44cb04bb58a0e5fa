/*
 * Tracks five need values (living room, kitchen, bathroom, sleeping, toilet), shows them on
 * RoomButton bars and sets static Constants flags when one drops below 10. A once-per-second Timer
 * nudges each value by one point, and public add and decrease methods let other controllers change
 * them, most of them awarding points through levelController. On quit, pause and disable the
 * values and a wall-clock timestamp are written to PlayerPrefs. Awake reads the values back, and
 * CheckAfterTimePause then subtracts decay for the time elapsed since that timestamp. Most changes
 * clamp to 0..100, and Update eases the displayed bars toward the real values.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnergyController : MonoBehaviour
{

    /// <summary>
    /// Seconds per one-point change. The Check* methods divide elapsed seconds by these, so the
    /// Range minimum of 1 keeps Inspector values from producing a zero divisor.
    /// </summary>
    [Range(1, 500)] public int secondsForDecreasingLivingRoom = 20;
    /// <summary>
    /// Timer only uses this to wrap the living room counter; while petting, the increase itself
    /// happens on every tick.
    /// </summary>
    [Range(1, 500)] public int secondsForIncreasingLivingRoom = 20;
    [Range(1, 500)] public int secondsForDecreasingKitchen = 20;
    [Range(1, 500)] public int secondsForDecreasingBathRoom = 20;

    [Range(1, 500)] public int secondsForDecreasingSleepingRoom = 20;
    [Range(1, 500)] public int secondsForIncreasingSleepingRoom = 20;

    [Range(1, 500)] public int secondsForDecreasingToiletRoom = 20;

    /// <summary>
    /// Tick counters advanced once per second by Timer and reset to 0 when they reach their room's
    /// interval.
    /// </summary>
    private int secondsCounterLivingRoom;
    private int secondsCounterKitchen;
    private int secondsCounterBathRoom;
    private int secondsCounterSleepingRoom;
    private int secondsCounterToiletRoom;

    /// <summary>
    /// The real values. Toilet and sleeping are floats because they receive fractional steps: +0.5
    /// per frame in ToiletEnergyIncreaseDelay, and float gains in AddSleepingEnergy. The initial
    /// 100s are replaced in Awake.
    /// </summary>
    private int livingRoomEnergy = 100;
    private int kitchenRoomEnergy = 100;
    private int bathRoomEnergy = 100;
    private float toiletRoomEnergy = 100;
    private float sleepingRoomEnergy = 100;

    /// <summary>
    /// Set true in Start. OnApplicationPause does nothing while it is false, so pause events before
    /// Start are ignored.
    /// </summary>
    private bool pause;

    /// <summary>
    /// Displayed values that Update lerps toward the real ones. Starting at -1 makes them differ
    /// from any loaded value, so every bar animates up from empty on the first frames.
    /// </summary>
    private float currentLivingRoomEnergy = -1;
    private float currentKitchenRoomEnergy = -1;
    private float currentBathRoomEnergy = -1;
    private float currentSleepingRoomEnergy = -1;
    private float currentToiletRoomEnergy = -1;





    /// <summary>
    /// Fraction of the remaining gap covered per frame. For example, going from 0 toward 60, the
    /// displayed value is 6, then 11.4, then 16.26, and so on.
    /// </summary>
    private float lerpSpeed = 0.1f;

    public RoomButton livingRoomButton;
    public RoomButton kitchenButton;
    public RoomButton bathRoomButton;
    public RoomButton sleepingRoomButton;
    public RoomButton toiletRoomButton;

    public ScreenFlowController screenFlowController;
    public MainSceneManager mainSceneManager;
    public LevelController levelController;
    public NotificationController notifController;
    public SoundController soundController;
    public SkipSleepDialog skipSleepDialog;



    /// <summary>
    /// While washingActive is set, DecreaseBathroomBy1 skips its decrement, and peeingActive does
    /// the same for the toilet. secondTime becomes true 2 s after Awake and gates ReturnEnergies.
    /// </summary>
    private bool washingActive;
    private bool peeingActive;
    private bool secondTime;

    public GameObject hungryEffect;

    /// <summary>
    /// Writes the current values and the exit moment. Awake reads the values back, and the Check*
    /// methods measure offline time from the StaroVremeIzlaz timestamp.
    /// </summary>
    public void SaveEnergyAndTimeExit()
    {
        // The DateTime is stored as ToBinary text because PlayerPrefs has no long type. The Check*
        // methods parse it back with Convert.ToInt64 and DateTime.FromBinary.
        PlayerPrefs.SetString("StaroVremeIzlaz", System.DateTime.Now.ToBinary().ToString());
        Debug.Log("Energy has been saved!");
        PlayerPrefs.SetInt("EnergijaSobaIgra", livingRoomEnergy);
        PlayerPrefs.SetInt("EnergijaKuhinja", kitchenRoomEnergy);
        PlayerPrefs.SetFloat("EnergijaSpavacaSoba", sleepingRoomEnergy);
        PlayerPrefs.SetInt("trenutnaVrednostCistoce", bathRoomEnergy);
        PlayerPrefs.SetFloat("EnergijaZaWC", toiletRoomEnergy);
    }

    /// <summary>
    /// Saves before quitting. OstavljenDaSpava tells CheckSleepingRoom on the next start whether to
    /// add or subtract sleep energy. PlayerPrefs.Save runs before Application.Quit so everything is
    /// flushed.
    /// </summary>
    public void QuitGameSafely()
    {

        SaveEnergyAndTimeExit();

        if (Constants.spavaAvatar)
        {
            PlayerPrefs.SetString("OstavljenDaSpava", "da");
        }
        else
        {
            PlayerPrefs.SetString("OstavljenDaSpava", "ne");
        }
        float prethodnoVremeVisi = PlayerPrefs.GetFloat("ukupnoVremeUApplikaciji", 0.0f);
        // Adds this session's run time to the stored total. For example, a stored 120 plus 30
        // seconds this session gives 150.
        prethodnoVremeVisi = prethodnoVremeVisi + Time.realtimeSinceStartup;
        PlayerPrefs.SetFloat("ukupnoVremeUApplikaciji", prethodnoVremeVisi);
        if(notifController != null)
        {
            notifController.RegisterAllNotifications();
        }

        PlayerPrefs.Save();
        Application.Quit();

    }

    /// <summary>
    /// Also refreshes the timestamp whenever the component is disabled or destroyed, for example on
    /// a scene change.
    /// </summary>
    private void OnDisable()
    {
        SaveEnergyAndTimeExit();
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Loads the saved values. With no save, the defaults are 60, 80, 40, 50 and 30.
    /// </summary>
    private void Awake()
    {
        int livingRoomTemp = PlayerPrefs.GetInt("EnergijaSobaIgra", 60);
        livingRoomEnergy = livingRoomTemp;

        int tempKitchenEnergy = PlayerPrefs.GetInt("EnergijaKuhinja", 80);
        kitchenRoomEnergy = tempKitchenEnergy;

        float tempSleepingEnergy = PlayerPrefs.GetFloat("EnergijaSpavacaSoba", 40f);
        sleepingRoomEnergy = tempSleepingEnergy;

        int tempBathRoomEnergy = PlayerPrefs.GetInt("trenutnaVrednostCistoce", 50);
        bathRoomEnergy = tempBathRoomEnergy;

        float tempToiletRoomEnergy = PlayerPrefs.GetFloat("EnergijaZaWC", 30f);
        toiletRoomEnergy = tempToiletRoomEnergy;


        // Shows the loaded values at once; Update then re-animates the bars from its -1 starting
        // point.
        if (livingRoomButton != null)
            livingRoomButton.SetProgress(livingRoomEnergy);

        if (kitchenButton != null)
            kitchenButton.SetProgress(kitchenRoomEnergy);

        if (sleepingRoomButton != null)
            sleepingRoomButton.SetProgress(sleepingRoomEnergy);

        if (bathRoomButton != null)
            bathRoomButton.SetProgress(bathRoomEnergy);

        if (toiletRoomButton != null)
            toiletRoomButton.SetProgress(toiletRoomEnergy);

        if (levelController != null)
            levelController.LoadOnAwakeFromEneryController();

        // Applies offline decay 0.1 s later, after the loaded values have been pushed to the
        // buttons.
        Invoke("CheckAfterTimePause", 0.1f);

        // Stopping by name first ensures only one delay coroutine runs.
        StopCoroutine("DelayReturningEnergy");
        StartCoroutine("DelayReturningEnergy");

    }


    /// <summary>
    /// After 2 seconds, allows ReturnEnergies to take effect.
    /// </summary>
    IEnumerator DelayReturningEnergy()
    {
        yield return new WaitForSeconds(2.0f);
        secondTime = true;
    }

    /// <summary>
    /// Re-pushes the real values to the buttons and the level controller. It does nothing during
    /// the first 2 seconds after Awake.
    /// </summary>
    public void ReturnEnergies()
    {
        if (secondTime)
        {
            if (livingRoomButton != null)
                livingRoomButton.SetProgress(livingRoomEnergy);

            if (kitchenButton != null)
                kitchenButton.SetProgress(kitchenRoomEnergy);

            if (sleepingRoomButton != null)
                sleepingRoomButton.SetProgress(sleepingRoomEnergy);

            if (bathRoomButton != null)
                bathRoomButton.SetProgress(bathRoomEnergy);

            if (toiletRoomButton != null)
                toiletRoomButton.SetProgress(toiletRoomEnergy);

            if (levelController != null)
                levelController.LoadOnAwakeFromEneryController();
        }

    }
    void Start()
    {
        pause = true;
        washingActive = false;
        peeingActive = false;
        // Timer first fires 1 second after Start and then every second.
        InvokeRepeating("Timer", 1, 1);

    }

    /// <summary>
    /// Each room check reads the same StaroVremeIzlaz timestamp, which only SaveEnergyAndTimeExit
    /// rewrites, so every call measures from the last save. Once all decays are applied, the
    /// threshold checks refresh the Constants flags.
    /// </summary>
    void CheckAfterTimePause()
    {
        // Records the resume moment under its own key, separate from the exit timestamp.
        PlayerPrefs.SetString("VremeUlazaNotifikacije", System.DateTime.Now.ToBinary().ToString());
        CheckLivingRoom();
        CheckKitchen();
        CheckSleepingRoom();
        CheckBathroom();
        CheckToiletRoom();

        CheckLivingEnergy();
        CheckKitchenEnergy();
        CheckSleepingEnergy();
        CheckBathroomEnergy();
        CheckToiletEnergy();
    }

    /// <summary>
    /// A value of 9 sets the flag and 10 clears it. The four checks below use the same threshold of
    /// 10.
    /// </summary>
    void CheckLivingEnergy()
    {
        if (livingRoomEnergy < 10)
        {
            Constants.smorenJe = true;
        }
        else
        {
            Constants.smorenJe = false;
        }
    }

    void CheckKitchenEnergy()
    {
        if (kitchenRoomEnergy < 10)
        {
            Constants.gladanJe = true;
        }
        else
        {
            Constants.gladanJe = false;
        }
    }

    void CheckSleepingEnergy()
    {
        if (sleepingRoomEnergy < 10f)
        {
            Constants.umoranJe = true;
        }
        else
        {
            Constants.umoranJe = false;
        }

        // A sleeping avatar is woken through mainSceneManager once sleep energy reaches full.
        if (sleepingRoomEnergy >= 100f && Constants.spavaAvatar)
        {

            mainSceneManager.WakeUpAvatarWhenTheEnergyIsFull();
        }

        // This is the only upper clamp on the paths through DecreaseEnergySleepingRoom.
        if (sleepingRoomEnergy >= 100f)
        {
            sleepingRoomEnergy = 100f;
        }
    }

    void CheckBathroomEnergy()
    {
        if (bathRoomEnergy < 10)
        {
            Constants.prljavJe = true;
        }
        else
        {
            Constants.prljavJe = false;
        }
    }

    void CheckToiletEnergy()
    {
        if (toiletRoomEnergy < 10)
        {
            Constants.piskiMuSe = true;
        }
        else
        {
            Constants.piskiMuSe = false;
        }
    }

    /// <summary>
    /// Right after a mini-game, energy changes depend on time spent playing rather than on
    /// wall-clock offline time.
    /// </summary>
    void CheckLivingRoom()
    {

        if (Constants.odigraoMiniIgricu)
        {
            float timeFromPlay = Time.time - Constants.vremePaljenjaMiniIgrice;

            // For example, 40 seconds of play gives 20 points of living room energy and takes 2
            // points each from kitchen and sleeping. Mathf.RoundToInt rounds .5 to the even
            // integer.
            int energyGainFromPlaying = Mathf.RoundToInt(timeFromPlay / 2);

            int energyLossFromPlaying = Mathf.RoundToInt(timeFromPlay / 20);

            AddEnergyLivingRoom(energyGainFromPlaying);
            DecreaseEnergyKitchen(energyLossFromPlaying);
            DecreaseEnergySleepingRoom(energyLossFromPlaying);
        }
        else
        {
            System.DateTime timeNow = System.DateTime.Now;
            // If no timestamp is saved, the fallback is now, so the difference is about zero and
            // nothing is lost.
            long temp = System.Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz", System.DateTime.Now.ToBinary().ToString()));
            System.DateTime oldDate = System.DateTime.FromBinary(temp);
            System.TimeSpan difference = timeNow.Subtract(oldDate);
            // The seconds are cast to int before integer division. For example, 130 s with an
            // interval of 20 costs 6 points.
            int energyLossSoba = (int)(difference.TotalSeconds) / secondsForDecreasingLivingRoom;
            DecreaseEnergyLivingRoom(energyLossSoba);
        }

        // Clearing both flags makes the next resume use wall-clock decay again.
        Constants.poceoMiniIgricu = false;
        Constants.odigraoMiniIgricu = false;

    }
    void CheckKitchen()
    {
        System.DateTime timeNow = System.DateTime.Now;
        long temp = System.Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz", System.DateTime.Now.ToBinary().ToString()));
        System.DateTime oldDate = System.DateTime.FromBinary(temp);
        System.TimeSpan difference = timeNow.Subtract(oldDate);
        int energyLossKuhinja = (int)(difference.TotalSeconds) / secondsForDecreasingKitchen;
        DecreaseEnergyKitchen(energyLossKuhinja);

    }

    /// <summary>
    /// The saved sleep state decides the direction. "ne", which is also the default, subtracts
    /// energy and marks the avatar awake. Any other value marks it asleep and adds energy as a
    /// float; for example, 50 s at 20 s per point adds 2.5.
    /// </summary>
    void CheckSleepingRoom()
    {
        System.DateTime timeNow = System.DateTime.Now;
        long temp = System.Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz", System.DateTime.Now.ToBinary().ToString()));
        System.DateTime oldDate = System.DateTime.FromBinary(temp);
        System.TimeSpan difference = timeNow.Subtract(oldDate);
        string ostavljenDaSpava = PlayerPrefs.GetString("OstavljenDaSpava", "ne");
        if (ostavljenDaSpava == "ne")
        {
            Constants.spavaAvatar = false;
            int energyLossSpavacaSoba = (int)(difference.TotalSeconds) / secondsForDecreasingSleepingRoom;
            DecreaseEnergySleepingRoom(energyLossSpavacaSoba);
        }
        else
        {
            Constants.spavaAvatar = true;

            float energyGaintSleepingRoom = (float)(difference.TotalSeconds) / secondsForIncreasingSleepingRoom;

            AddSleepingEnergy(energyGaintSleepingRoom);
        }
    }

  /// <summary>
  /// Restarts the sleep tick count, so the next sleep change comes a full interval later.
  /// </summary>
  public void ResetCounterForSleepTime()
    {
        secondsCounterSleepingRoom = 0;
    }
    void CheckBathroom()
    {
        System.DateTime timeNow = System.DateTime.Now;
        long temp = System.Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz", System.DateTime.Now.ToBinary().ToString()));
        System.DateTime oldDate = System.DateTime.FromBinary(temp);
        System.TimeSpan difference = timeNow.Subtract(oldDate);
        int energyLossBathroom = (int)(difference.TotalSeconds) / secondsForDecreasingBathRoom;
        DecreaseEnergyBathroom(energyLossBathroom);

    }

    void CheckToiletRoom()
    {
        System.DateTime timeNow = System.DateTime.Now;
        long temp = System.Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz", System.DateTime.Now.ToBinary().ToString()));
        System.DateTime oldDate = System.DateTime.FromBinary(temp);
        System.TimeSpan difference = timeNow.Subtract(oldDate);
        int energyLossToiletRoom = (int)(difference.TotalSeconds) / secondsForDecreasingToiletRoom;
        DecreaseEnergyToiletRoom(energyLossToiletRoom);
    }

    /// <summary>
    /// Every counter advances each second. While petting (Constants.mazisAvatara), living room
    /// energy rises by 1 on every tick; otherwise it drops by 1 once per interval. Sleep rises or
    /// falls depending on Constants.spavaAvatar. Counters carry over when the mode switches, so the
    /// first step after a switch can come early.
    /// </summary>
    void Timer()
    {
        secondsCounterLivingRoom++;
        secondsCounterKitchen++;
        secondsCounterBathRoom++;
        secondsCounterSleepingRoom++;
        secondsCounterToiletRoom++;

        if (Constants.mazisAvatara)
        {
            IncreaseLivingBy1();
            if (secondsCounterLivingRoom >= secondsForIncreasingLivingRoom)
            {
                secondsCounterLivingRoom = 0;
            }
        }
        else
        {
            if (secondsCounterLivingRoom >= secondsForDecreasingLivingRoom)
            {
                secondsCounterLivingRoom = 0;
                DecreaseLivingBy1();
            }
        }

        if (secondsCounterKitchen >= secondsForDecreasingKitchen)
        {
            secondsCounterKitchen = 0;
            DecreaseKitchenBy1();
        }

        if (secondsCounterBathRoom >= secondsForDecreasingBathRoom)
        {
            secondsCounterBathRoom = 0;
            DecreaseBathroomBy1();
        }

        if (secondsCounterToiletRoom >= secondsForDecreasingToiletRoom)
        {
            secondsCounterToiletRoom = 0;
            DecreaseToiletBy1();
        }

        if (Constants.spavaAvatar)
        {
            if (secondsCounterSleepingRoom >= secondsForIncreasingSleepingRoom)
            {
                secondsCounterSleepingRoom = 0;
                IncreaseSleepingBy1();
            }
        }
        else
        {
            if (secondsCounterSleepingRoom >= secondsForDecreasingSleepingRoom)
            {
                secondsCounterSleepingRoom = 0;
                DecreaseSleepingBy1();
            }
        }

    }

    /// <summary>
    /// Adds 3 and caps at 100. For example, 98 becomes 101 and is then set to 100.
    /// </summary>
    public void IncreaseLivingWhenSwinging()
    {
        if (livingRoomEnergy < 100)
        {
            livingRoomEnergy += 3;
        }

        if (livingRoomEnergy >= 100)
        {
            livingRoomEnergy = 100;
        }



        CheckLivingEnergy();
    }

    /// <summary>
    /// The +1 and -1 steps clamp to 0..100 and refresh the matching flag.
    /// </summary>
    void DecreaseLivingBy1()
    {
        if (livingRoomEnergy > 0)
        {
            livingRoomEnergy -= 1;
        }

        if (livingRoomEnergy <= 0)
        {
            livingRoomEnergy = 0;
        }



        CheckLivingEnergy();
    }

    void IncreaseLivingBy1()
    {
        if (livingRoomEnergy < 100)
        {
            livingRoomEnergy += 1;
        }

        if (livingRoomEnergy >= 100)
        {
            livingRoomEnergy = 100;
        }



        CheckLivingEnergy();
    }

    void DecreaseKitchenBy1()
    {
        if (kitchenRoomEnergy > 0)
        {
            kitchenRoomEnergy -= 1;
        }

        if (kitchenRoomEnergy <= 0)
        {
            kitchenRoomEnergy = 0;
        }



        CheckKitchenEnergy();
    }


    /// <summary>
    /// No decrement while washing. Only negative values are raised to 0.
    /// </summary>
    void DecreaseBathroomBy1()
    {
        if (bathRoomEnergy > 0 && !washingActive)
        {
            bathRoomEnergy -= 1;
        }

        if (bathRoomEnergy < 0)
        {
            bathRoomEnergy = 0;
        }



        CheckBathroomEnergy();
    }

    /// <summary>
    /// No decrement while peeing.
    /// </summary>
    void DecreaseToiletBy1()
    {
        if (toiletRoomEnergy > 0 && !peeingActive)
        {
            toiletRoomEnergy -= 1;
        }

        if (toiletRoomEnergy <= 0)
        {
            toiletRoomEnergy = 0;
        }



        CheckToiletEnergy();
    }

    void DecreaseSleepingBy1()
    {
        if (sleepingRoomEnergy > 0)
        {
            sleepingRoomEnergy -= 1;
        }

        if (sleepingRoomEnergy <= 0)
        {
            sleepingRoomEnergy = 0;
        }


        CheckSleepingEnergy();
    }

    void IncreaseSleepingBy1()
    {
        if (sleepingRoomEnergy < 100)
        {
            sleepingRoomEnergy += 1;
        }

        if (sleepingRoomEnergy >= 100)
        {
            sleepingRoomEnergy = 100;
        }

        CheckSleepingEnergy();
    }

    /// <summary>
    /// Runs every frame, so the easing speed depends on frame rate. Each bar stops updating once
    /// within 0.01 of its real value.
    /// </summary>
    void Update()
    {
        if (Mathf.Abs(currentLivingRoomEnergy - livingRoomEnergy) > 0.01f)
        {
            currentLivingRoomEnergy = Mathf.Lerp(currentLivingRoomEnergy, livingRoomEnergy, lerpSpeed);
            livingRoomButton.SetProgress(currentLivingRoomEnergy);
        }

        if (Mathf.Abs(currentKitchenRoomEnergy - kitchenRoomEnergy) > 0.01f)
        {
            currentKitchenRoomEnergy = Mathf.Lerp(currentKitchenRoomEnergy, kitchenRoomEnergy, lerpSpeed);
            kitchenButton.SetProgress(currentKitchenRoomEnergy);
        }

        if (Mathf.Abs(currentBathRoomEnergy - bathRoomEnergy) > 0.01f)
        {
            currentBathRoomEnergy = Mathf.Lerp(currentBathRoomEnergy, bathRoomEnergy, lerpSpeed);
            bathRoomButton.SetProgress(currentBathRoomEnergy);
        }

        if (Mathf.Abs(currentToiletRoomEnergy - toiletRoomEnergy) > 0.01f)
        {
            currentToiletRoomEnergy = Mathf.Lerp(currentToiletRoomEnergy, toiletRoomEnergy, lerpSpeed);
            toiletRoomButton.SetProgress(currentToiletRoomEnergy);
        }

        if (Mathf.Abs(currentSleepingRoomEnergy - sleepingRoomEnergy) > 0.01f)
        {
            currentSleepingRoomEnergy = Mathf.Lerp(currentSleepingRoomEnergy, sleepingRoomEnergy, lerpSpeed);
            sleepingRoomButton.SetProgress(currentSleepingRoomEnergy);
        }
    }



    /// <summary>
    /// Points equal en clamped to 0..101, so a negative en awards nothing. Points are awarded even
    /// when energy is already full; for example, at 95 with en 10, energy becomes 100 and 10 points
    /// are awarded.
    /// </summary>
    public void AddEnergyLivingRoom(int en)
    {
        livingRoomEnergy += en;

        if (livingRoomEnergy > 100)
        {
            livingRoomEnergy = 100;
        }

        if (livingRoomEnergy < 0)
        {
            livingRoomEnergy = 0;
        }

        levelController.IncrementPoints(Mathf.Clamp(en, 0, 101));


        CheckLivingEnergy();
    }

    /// <summary>
    /// A negative en raises energy, so both bounds are clamped.
    /// </summary>
    public void DecreaseEnergyLivingRoom(int en)
    {
        livingRoomEnergy -= en;
        if (livingRoomEnergy < 0)
        {
            livingRoomEnergy = 0;
        }

        if (livingRoomEnergy > 100)
        {
            livingRoomEnergy = 100;
        }


        CheckLivingEnergy();
    }

    public void AddKitchenEnergy(int en)
    {
        kitchenRoomEnergy += en;
        if (kitchenRoomEnergy > 100)
        {
            kitchenRoomEnergy = 100;
        }

        if (kitchenRoomEnergy < 0)
        {
            kitchenRoomEnergy = 0;
        }

        // After the clamp above the value is at most 100, so points are awarded on every call.
        if (kitchenRoomEnergy <= 100)
        {
            levelController.IncrementPoints(Mathf.Clamp(en, 0, 101));
        }
        CheckKitchenEnergy();
    }

    public void DecreaseEnergyKitchen(int en)
    {
        kitchenRoomEnergy -= en;

        if (kitchenRoomEnergy < 0)
        {
            kitchenRoomEnergy = 0;
        }

        if (kitchenRoomEnergy > 100)
        {
            kitchenRoomEnergy = 100;
        }
        CheckKitchenEnergy();
    }

    /// <summary>
    /// Washing pauses bathroom decay until StopedWashing or Washed clears the flag.
    /// </summary>
    public void StartedWashing()
    {
        washingActive = true;
    }

    public void StopedWashing()
    {
        washingActive = false;
    }

    /// <summary>
    /// Fills cleanliness to 100. The 15 points are awarded only if it was below 100.
    /// </summary>
    public void Washed()
    {
        washingActive = false;
        if (bathRoomEnergy < 100)
        {
            levelController.IncrementPoints(15);
        }

        bathRoomEnergy = 100;
        CheckBathroomEnergy();
    }

    /// <summary>
    /// Soap only works below 61 and caps at 60. For example, 55 plus 10 gives 60, while a value of
    /// 61 or more is left unchanged.
    /// </summary>
    public void PuttingSoapIncreaseEnergy(int en)
    {
        if (bathRoomEnergy >= 61)
        {
            return;
        }


        bathRoomEnergy += en;
        if (bathRoomEnergy < 0)
        {
            bathRoomEnergy = 0;
        }
        if (bathRoomEnergy > 60)
        {
            bathRoomEnergy = 60;
        }
        CheckBathroomEnergy();
    }

    public void DecreaseEnergyBathroom(int en)
    {
        bathRoomEnergy -= en;
        if (bathRoomEnergy < 0)
        {
            bathRoomEnergy = 0;
        }

        if (bathRoomEnergy > 100)
        {
            bathRoomEnergy = 100;
        }
        CheckBathroomEnergy();
    }

    public void DecreaseEnergyToiletRoom(int en)
    {
        toiletRoomEnergy -= en;
        if (toiletRoomEnergy < 0)
        {
            toiletRoomEnergy = 0;
        }

        if (toiletRoomEnergy > 100)
        {
            toiletRoomEnergy = 100;
        }
        CheckToiletEnergy();
    }

    public void StartedPeeing()
    {
        peeingActive = true;
    }

    public void StopedPeeing()
    {
        peeingActive = false;
    }

    /// <summary>
    /// The 15 points are awarded only if the toilet value was below 100. The coroutine then refills
    /// the value over about 7 seconds.
    /// </summary>
    public void FinishedPeeing()
    {
        peeingActive = false;
        if (toiletRoomEnergy < 100)
        {
            levelController.IncrementPoints(15);
        }

        StartCoroutine(ToiletEnergyIncreaseDelay(7));

        CheckToiletEnergy();
    }

    /// <summary>
    /// For points, en is truncated to int; for example, 2.5 awards 2 points while adding 2.5
    /// energy.
    /// </summary>
    public void AddSleepingEnergy(float en)
    {
        sleepingRoomEnergy += en;

        if (sleepingRoomEnergy > 100)
        {
            sleepingRoomEnergy = 100;
        }

        if (sleepingRoomEnergy < 0)
        {
            sleepingRoomEnergy = 0;
        }

        if (kitchenRoomEnergy <= 100)
        {
            levelController.IncrementPoints(Mathf.Clamp((int)en, 0, 101));
        }



        CheckSleepingEnergy();
    }

    /// <summary>
    /// Only the lower bound is clamped here; CheckSleepingEnergy caps the top at 100.
    /// </summary>
    public void DecreaseEnergySleepingRoom(int en)
    {
        sleepingRoomEnergy -= en;


        if (sleepingRoomEnergy < 0)
        {
            sleepingRoomEnergy = 0;
        }

        CheckSleepingEnergy();
    }

    /// <summary>
    /// Points are awarded before the value is added and only when below 100. For example, 90 plus
    /// 30 awards 30 points and caps energy at 100.
    /// </summary>
    public void SkipedSleeping(int arg)
    {
        if (sleepingRoomEnergy < 100)
        {
            levelController.IncrementPoints(arg);
        }
        sleepingRoomEnergy += arg;

        if (sleepingRoomEnergy > 100)
        {
            sleepingRoomEnergy = 100;
        }

        CheckSleepingEnergy();
    }

    public void DeactivateAllEffectsWhenExitingKitchen()
    {
        if (hungryEffect != null)
        {
            hungryEffect.SetActive(false);
        }
    }

    /// <summary>
    /// On pause it saves like QuitGameSafely, but without adding session time or quitting. On
    /// resume it applies offline decay and clears the mini-game flags.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (pause)
        {
            if (paused)
            {

                SaveEnergyAndTimeExit();

                if (Constants.spavaAvatar)
                {
                    PlayerPrefs.SetString("OstavljenDaSpava", "da");
                }
                else
                {
                    PlayerPrefs.SetString("OstavljenDaSpava", "ne");
                }

                PlayerPrefs.Save();

                if(notifController != null)
                {
                    notifController.RegisterAllNotifications();
                }

            }
            else
            {
                CheckAfterTimePause();

                Constants.poceoMiniIgricu = false;
                Constants.odigraoMiniIgricu = false;

                // When moguNotifikacije is false, OnResume is skipped once; the flag is then set
                // back to true for the next resume.
                if (Constants.moguNotifikacije)
                {
                    screenFlowController.OnResume();
                }

                Constants.moguNotifikacije = true;

                if(notifController != null)
                {
                    notifController.DeleteOldNotifications();
                }
                

            }
        }
    }

    /// <summary>
    /// Getters let other components read the current values.
    /// </summary>
    public int ReturnBathroomEnergy()
    {
        return bathRoomEnergy;
    }
    public int ReturnLivingRoomEnergy()
    {
        return livingRoomEnergy;
    }

    public int ReturnKitchenEnergy()
    {
        return kitchenRoomEnergy;
    }

    public float ReturnSleepingRoomEnergy()
    {
        return sleepingRoomEnergy;
    }

    public float ReturnToiletEnergy()
    {
        return toiletRoomEnergy;
    }

    /// <summary>
    /// Getters for the configured intervals.
    /// </summary>
    public int ReturnSecondsForDecreasingLivingRoom()
    {
        return secondsForDecreasingLivingRoom;
    }

    public int ReturnSecondsForDecreasingKitchen()
    {
        return secondsForDecreasingKitchen;
    }

    public int ReturnSecondsForDecreasingBathroom()
    {
        return secondsForDecreasingBathRoom;
    }

    public int ReturnSecondsForDecreasingToilet()
    {
        return secondsForDecreasingToiletRoom;

    }


    public int ReturnSecondsForDecreasingSleepingRoom()
    {
        return secondsForDecreasingSleepingRoom;
    }

    public int ReturnSecondsForIncreasingSleepingRoom()
    {
        return secondsForIncreasingSleepingRoom;
    }

    /// <summary>
    /// Adds 0.5 per frame until the accumulated deltaTime exceeds time, then forces the value to
    /// 100. At 60 fps it reaches 100 within about 200 frames. The do-while runs at least one step.
    /// </summary>
    IEnumerator ToiletEnergyIncreaseDelay(float time)
    {
        float currentTime = 0f;

        do
        {
            toiletRoomEnergy += 0.5f;
            if (toiletRoomEnergy > 100)
            {
                toiletRoomEnergy = 100;
            }
            currentTime += Time.deltaTime;
            yield return null;
        } while (currentTime <= time);


        toiletRoomEnergy = 100;
        CheckToiletEnergy();
    }
}
