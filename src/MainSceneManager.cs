/*
 * Runs the main scene of a pet game in Unity. Every left-button press and release is raycast
 * against the HUD camera and the main camera, and the name of the object hit is routed to petting,
 * head following, food dragging, soaping, showering, room changes or HUD buttons. Room changes go
 * through the On...ButtonClick methods, which call AdjustConsts to set the shared static Constants
 * flags and this class's own room booleans, then start DelayDogsMovement to move the dog model and
 * copy a room camera onto the main camera; OnReturnToMainSceneButtonClick reverses this through
 * DelayDogsReturn. Update also pans a follow object between two fixed x limits, while FixedUpdate
 * drags the soap and spawns foam. Sleep is read back from PlayerPrefs in Awake through
 * CheckSleeping and saved when the bedroom lights are tapped, so the Constants flags, these
 * booleans and the saved keys must change together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// The component's own transform is the dog model that every room method moves and rescales. Start
/// reads an Animator from the same GameObject, and the room and sleep methods call a
/// SetButtonForVideo component there, so both must sit on this object.
/// </summary>
public class MainSceneManager : MonoBehaviour
{
    [Space(10)]
    public AnimationsController animManager;
    public ScreenFlowController screenFlowController;
    public FoodControlForOnePlate foodControl;
    public FoodShop foodShop;
    public EnergyController energyController;
    public ScreenShotController screenShotController;
    public RewardedPresent rewardedPresent;
    public LevelController levelController;
    public CoinsController coinsController;
    public HUDScreenController hudController;
    public BubblesMainController mainBubbleController;

    [Header("------ MainBubble Object")]
    public GameObject mainBubble;

    [Header("------ Misc Objects ------")]
    public GameObject mainSplash;
    public Image lvlProgressBar;
    /// <summary>
    /// Fetched in Start from this GameObject; FollowTheFingerHorizontal and FollowTheFingerVertical
    /// write the head-turn floats on it, so calling them before Start would hit a null reference.
    /// </summary>
    private Animator anim;

    [Header("------ Main Scene Object Animations ------")]
    public Animator leafAnim;
    public Animator butterflyAnim;
    public Animator butterflyFollowPath;
    public Animator carAnimation1;
    public Animator carAnimation2;

    [Header("------ Scrolling Camera Speed ------")]
    public float cameraMovementSpeed;

    [Header("------ Dog Mouth Position ------")]
    public Transform mouthPosition;

    [Header("------ Fixed Camera Positions ------")]
    public Transform farLeftCamPosition;
    public Transform farRightCamPosition;

    [Header("------ Interactable GameObjects ------")]
    public GameObject swingObjectDog;
    public GameObject swingObjectBack;
    public GameObject kitchenRoom;
    public GameObject fridgeButton;
    public GameObject commonButtons;
    public GameObject boneLight;
    public Transform butterfly;
    public GameObject leaf;
    public GameObject wheelOfFortune;
    float butterflyDistanceFromMouth;
    /// <summary>
    /// Index 0 is shown in every state but one; index 1 is shown only when FoodBowlsController gets
    /// "2D" while Constants.poceoIdleZaJedenje is set, which AdjustConsts("eat") does.
    /// </summary>
    public GameObject[] foodBowls;

    [Header("------ Main Buttons ------")]
    public Transform[] mainButtons;
    /// <summary>
    /// Parallel to mainButtons by index: ButtonImageControll shows the ON image only for the
    /// selected index and the OFF image for every other one.
    /// </summary>
    public GameObject[] mainButtonsImgON;
    public GameObject[] mainButtonsImgOFF;
    /// <summary>
    /// Hidden when the bedroom lights are tapped off and shown again on waking, either in
    /// CheckSleeping or after WaitBeforeTurninOffSkipDialog's half-second delay.
    /// </summary>
    public GameObject[] buttonsOffWhenSleeping;

    [Header("------ Skip Sleep Video Buttons ------")]
    public GameObject skipSleepVideo;
    public GameObject skipSleepDiamonds;
    public GameObject skipSleepDialog;

    [Header("------ Camera Positions For Different Scenes ------")]
    public Camera hudCamera;
    public Camera mainCamera;
    public Camera showerCamera;
    public Camera swingCamera;
    public Camera backyardCamera;
    public Camera peeCamera;
    public Camera kitchenCamera;
    public Camera foodShopCamera;
    public Camera bedroomCamera;
    public Camera dressUpCamera;
    public Camera wheelOfFortuneCamera;

    [Header("------ Dog Scale And Position Inside The House ------")]
    public Transform bedroomDogModelScale;

    public GameObject dustParticles;

    /// <summary>
    /// Press state set on button-down and cleared on button-up. isDragging is set for empty swipes
    /// and food drags and makes Update write the head-turn parameters; emptySwipe and headFollow
    /// record whether the 0.3 s check in CheckIfTheSwipeIsEmpty has turned the swipe into head
    /// following.
    /// </summary>
    private bool isDragging;
    private bool endedDragging = true;
    private bool headFollow;
    private bool emptySwipe;
    private bool headPetting;
    private bool bellyPetting;
    /// <summary>
    /// Set only by CheckWhenToPanCamera, which first runs 0.1 s after a press, and only when the
    /// dog is in none of the rooms; release, room moves and petting clear it again.
    /// </summary>
    private bool isCameraPanning;
    /// <summary>
    /// Gates ReturnCamera: true while in the backyard after Awake or DelayDogsReturn, false once
    /// DelayDogsMovement, the tired-dialog path or the wheel opens.
    /// </summary>
    private bool returnCamera;

    /// <summary>
    /// Room booleans kept in step with the Constants room flags by AdjustConsts, which sets exactly
    /// one of them for each known scene name; they block panning, petting, head following and most
    /// taps outside the backyard.
    /// </summary>
    private bool onSwing;
    private bool isEating;
    private bool underShower;
    private bool isPeeing;
    private bool inTheHouse;
    private bool inDressUp;

    [Header("------ Consumables ------")]
    public Transform food;
    private bool startedChasingFood;
    private bool notHungry;
    /// <summary>
    /// Saved on press so the dragged food can be put back on release, whether it was eaten or
    /// rejected.
    /// </summary>
    private Vector3 foodStartingPosition;
    /// <summary>
    /// Updated each frame only while eating and dragging food, and read on release by
    /// EndedChasingFood; a release without a drag in between keeps the value from the previous
    /// drag.
    /// </summary>
    private float distanceFromMouth;

    /// <summary>
    /// True from a press on the sponge until release; FixedUpdate moves the soap only while this is
    /// set and the shower flag holds.
    /// </summary>
    private bool startedSoap;
    private bool soapOutOfCollision;
    /// <summary>
    /// Toggled by each release after a press on ShowerCollider. While true, the water particles
    /// play, the valve turns toward 170 degrees and CheckShowering runs once a second.
    /// </summary>
    private bool startedWashingFoam;

    [Header("------ Bathroom Objects ------")]
    public Transform soapTransform;
    public Transform foamHolder;
    public Transform showerValve;
    public GameObject showerWater;
    public GameObject[] foamPrefab;
    public GameObject[] showerColliders;
    /// <summary>
    /// The soap's pose on press, restored on release so it snaps back to its holder.
    /// </summary>
    private Vector3 soapStartingPosition;
    private Quaternion soapStartingRotation;
    /// <summary>
    /// Recomputed each physics step from the soap's displacement; foam only spawns while it is
    /// above zero, so a soap held still in the zone adds no foam.
    /// </summary>
    private float movementSpeedOfSoap;
    private int foamCounter;
    /// <summary>
    /// Set when the water stops so Update turns the valve back toward zero; EndValveRotation clears
    /// it one second later.
    /// </summary>
    private bool startValveReturn;
    /// <summary>
    /// Screen positions of press and release; CheckSwipeBellyOrHead treats a gap of under 20 pixels
    /// between them as a tap.
    /// </summary>
    private Vector3 startMousePosition;
    private Vector3 endMousePosition;

    private float MAX_X = 0.59f;
    private float MIN_X = -0.16f;

    private float pressCounter;
    private float cc;

    private Vector3 foodShelfPosition;
    private Vector3 lockerPosition;

    [Header("------ Car Textures And Material ------")]
    public Texture[] carTextures;
    /// <summary>
    /// Index 0 belongs to the first car and index 1 to the second; each appearance picks one of the
    /// two carTextures at even odds.
    /// </summary>
    public SkinnedMeshRenderer[] smr;
    
    [Header("------ Effects ------")]
    public GameObject effectsWhenPeeing;

    public GameObject mopsShadow;

    public SoundController soundControler;

    /// <summary>
    /// Set after the first soap release with no water running, so later ShowTutorial runs skip the
    /// shower pointer branch.
    /// </summary>
    private bool playShowerTutorialOnce;
    /// <summary>
    /// Set by ActiveSlider(true), or by UnblockClick 0.2 s after ActiveSlider(false) starts it on a
    /// press, and cleared at the end of each release. While it is true, ClickOn3DObject clears it
    /// and returns before the room colliders are handled, unless the dog is on the swing, peeing,
    /// in the house or eating.
    /// </summary>
    private bool activeSlider;
    /// <summary>
    /// Guards so the looping soap and shower sounds start only once per use and are stopped on
    /// release or when the water stops.
    /// </summary>
    bool soapSound;
    bool showerSound;
    bool allowShower;

    /// <summary>
    /// Cleared by CheckIfTheDogIsHungry when kitchen energy is full and set again at the end of
    /// EndedChasingFood.
    /// </summary>
    bool playHeIsNotHungrySoundOnce = true;

    /// <summary>
    /// Names hit on press, kept until release and compared with the names hit there, so a click
    /// fires only when press and release land on the same object. The raycast helpers return
    /// String.Empty when nothing is hit.
    /// </summary>
    string res2DCamera = String.Empty;
    string res3DCamera = String.Empty;

    private Vector3 lastPosObj;
    /// <summary>
    /// Screen positions from the previous and current frame while panning; their difference becomes
    /// the pan step.
    /// </summary>
    private Vector3 lastPanPosition;
    private Vector3 newPanPosition;
    /// <summary>
    /// The object moved by panning and pulled back toward x = 0 by ReturnCamera.
    /// </summary>
    public GameObject objForCameraToFollow;

    /// <summary>
    /// Number of presses on VideoButton, stored under "WatchVideoDialogButton" so the count
    /// survives restarts.
    /// </summary>
    int counter;

    public GameObject bedroomObj;

    /// <summary>
    /// activePetting is set by any press on the body or head. clickOnBelly and clickOnHead stay
    /// true only until the first CheckPetting call 0.3 s after the press, so a release before then
    /// is handled as a tap.
    /// </summary>
    bool activePetting;
    bool clickOnBelly;
    bool clickOnHead;

    /// <summary>
    /// Set when CheckPetting starts petting; a release at least 8 seconds later picks
    /// EndedPettingAfter8Sec instead of EndedPetting.
    /// </summary>
    float pettingStartTime;

    /// <summary>
    /// Starts at float.MaxValue on every axis, so the first distance IsItPetting measures is huge
    /// and counts as movement; after that it holds the pointer position from the previous call.
    /// </summary>
    Vector3 lastPos = Vector3.one * float.MaxValue;
    /// <summary>
    /// Name of the HUD object that got the pressed animation, so the release can reset the same
    /// object even when the pointer has moved off it.
    /// </summary>
    string pom = String.Empty;

    /// <summary>
    /// Sleep is restored from PlayerPrefs first; the backyard ambience (white light, falling leaf,
    /// butterfly, button 0 highlighted, recentring allowed) starts only when CheckSleeping left the
    /// dog awake.
    /// </summary>
    void Awake()
    {
        soundControler.InitializeSoundClass();

        CheckSleeping();

        if (Constants.spavaAvatar)
            mopsShadow.SetActive(false);
        else
        {
            returnCamera = true;
            RenderSettings.ambientLight = Color.white;
            leafAnim.SetTrigger("PadaList");
            // The leaf is hidden 14 s after its fall trigger; DelayDogsReturn uses the same delay
            // when it replays the fall.
            Invoke("RemoveLeaf", 14.0f);
            butterflyAnim.SetTrigger("LeptirLeti");
            butterflyFollowPath.SetTrigger("LeptirSeKrece");
            ButtonImageControll(0);
        }
    }

    void RemoveLeaf()
    {
        leaf.SetActive(false);
    }

    /// <summary>
    /// Hides the kitchen, water and fridge button so the scene opens in the backyard, starts the
    /// car loops and the delayed music, and schedules the main bubble unless a dialog or full
    /// screen is up.
    /// </summary>
    void Start()
    {
        anim = GetComponent<Animator>();
        kitchenRoom.SetActive(false);
        showerWater.SetActive(false);
        fridgeButton.SetActive(false);
        // The repeat interval is drawn once per run, between 20 and 50 s for each car. For
        // example, a draw of 33.4 makes the first car pass at 1 s, 34.4 s, 67.8 s and so on.
        InvokeRepeating("AnimateCar1", 1.0f, UnityEngine.Random.Range(20.0f,50.0f));
        InvokeRepeating("AnimateCar2", 3.0f, UnityEngine.Random.Range(20.0f, 50.0f));
        FoodBowlsController("3D");

        // The saved sound and reminder settings, read as the settings screen reads them.
        Constants.muzika = PlayerPrefs.GetInt("MuzikaOn", 1) == 1;
        AudioListener.volume = Constants.muzika ? 1 : 0;
        Constants.notifDozvojene = PlayerPrefs.GetInt("NotificationOn", 1) == 1;

        // Coroutines started by name are stopped by name first, here and below, so a second start
        // does not leave two copies running.
        StopCoroutine("DelayMusic");
        StartCoroutine("DelayMusic");

        if (!Constants.dialogActive && !Constants.fullScreenActive)
        {
            StopCoroutine("TurnOnMainBubble");
            StartCoroutine("TurnOnMainBubble");
        }

        // Index 0 is active outside the shower and index 1 only inside it; AdjustConsts("shower")
        // swaps them and every other scene swaps them back.
        showerColliders[0].SetActive(true);
        showerColliders[1].SetActive(false);
    }

     
    /// <summary>
    /// Waits 0.9 s before asking the music controller for the mood track.
    /// </summary>
    IEnumerator DelayMusic()
    {
        yield return new WaitForSeconds(0.9f);
        MusicController._instance.SetMusicForCurrentMood();        
    }

    /// <summary>
    /// Hides the bubble at once, then after 2 s shows it only if at least one of the five need
    /// flags is set and the dog is not in the house, dress-up or on the swing. When none of the
    /// five is set it only logs.
    /// </summary>
    IEnumerator TurnOnMainBubble()
    {
        mainBubble.SetActive(false);
        yield return new WaitForSeconds(2.0f);
        if (!Constants.piskiMuSe && !Constants.gladanJe && !Constants.umoranJe && !Constants.smorenJe && !Constants.prljavJe)
        {
            Debug.Log("All Energies Full");
        }
        else if (!Constants.uKuciciJe && !Constants.poceoDressUp && !Constants.poceloLjuljanje)
        {
            mainBubble.SetActive(true);
        }
    }

    /// <summary>
    /// Stops a pending TurnOnMainBubble as well, so a bubble already scheduled cannot appear after
    /// this call.
    /// </summary>
    public void TurnOffMainBubbles()
    {
        StopCoroutine("TurnOnMainBubble");
        if (mainBubble.activeInHierarchy)
        {
            mainBubble.SetActive(false);
        }
    }

    void TurnOffButtonImagesON()
    {
        for (int i = 0; i < mainButtonsImgON.Length; i++)
        {
            mainButtonsImgON[i].SetActive(false);
        }
    }

    void TurnOffButtonImagesOFF()
    {
        for (int i = 0; i < mainButtonsImgOFF.Length; i++)
        {
            mainButtonsImgOFF[i].SetActive(false);
        }
    }

    void TurnOnButtonImagesOFF()
    {
        for (int i = 0; i < mainButtonsImgOFF.Length; i++)
        {
            mainButtonsImgOFF[i].SetActive(true);
        }
    }

    /// <summary>
    /// Full size marks the selected button; UnscaleMainButtons sets the others to 0.86.
    /// </summary>
    void ScaleActiveButton(Transform button)
    {
        button.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    }

    void UnscaleMainButtons()
    {
        for (int i = 0; i < mainButtons.Length - 3; i++)
        {
            mainButtons[i].localScale = new Vector3(0.86f, 0.86f, 0.86f);
        }
    }

    public void TurnOffAllButtons()
    {
        for (int i = 0; i < mainButtons.Length - 3; i++)
        {
            mainButtons[i].gameObject.SetActive(false);
        }
    }

    public void TurnOnAllButtons()
    {
        for (int i = 0; i < mainButtons.Length - 3; i++)
        {
            mainButtons[i].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Shows every OFF image and hides every ON image, leaving no button marked; used when moving
    /// onto the swing, which has no index of its own.
    /// </summary>
    void ResetAllButtons()
    {
        TurnOnButtonImagesOFF();
        TurnOffButtonImagesON();

        for (int i = 0; i < mainButtonsImgOFF.Length; i++)
        {
            mainButtonsImgOFF[i].SetActive(true);
        }

        UnscaleMainButtons();
    }

    /// <summary>
    /// Marks one button: all ON images are hidden and all OFF images shown, then the chosen index
    /// swaps to its ON image and is scaled to full size while the others shrink.
    /// </summary>
    void ButtonImageControll(int button)
    {
        TurnOffButtonImagesON();
        TurnOnButtonImagesOFF();

        mainButtonsImgON[button].SetActive(true);
        mainButtonsImgOFF[button].SetActive(false);
        UnscaleMainButtons();
        ScaleActiveButton(mainButtons[button]);
    }

    /// <summary>
    /// Random.Range(0, 100) on ints returns 0 to 99, so values under 50 pick the first texture at
    /// even odds. The animator trigger starts the pass and the music controller fades a sound in
    /// and out over 7 s.
    /// </summary>
    void AnimateCar1()
    {
        int buzzChance = UnityEngine.Random.Range(0, 100);
        if (buzzChance < 50)
        {
            smr[0].material.SetTexture("_MainTex", carTextures[0]);
        }
        else
        {
            smr[0].material.SetTexture("_MainTex", carTextures[1]);
        }
        carAnimation1.SetTrigger("AnimateCar1");
        MusicController._instance.PlayFadeInAndOut(21, 7.0f);
    }

    void AnimateCar2()
    {
        int buzzChance = UnityEngine.Random.Range(0, 100);
        if (buzzChance < 50)
        {
            smr[1].material.SetTexture("_MainTex", carTextures[0]);
        }
        else
        {
            smr[1].material.SetTexture("_MainTex", carTextures[1]);
        }

        carAnimation2.SetTrigger("AnimateCar2");
        MusicController._instance.PlayFadeInAndOut(22, 7.0f);
    }

    /// <summary>
    /// Writes the horizontal head-turn float. Update passes the finger's x offset from the mouth
    /// divided by 1.5, negated while food is dragged: a finger 0.3 units right of the mouth gives
    /// -0.2 with food and 0.2 during an empty swipe.
    /// </summary>
    public void FollowTheFingerHorizontal(float args)
    {
        anim.SetFloat("PomeranjeGlaveX", args);
    }

    public void FollowTheFingerVertical(float args)
    {
        anim.SetFloat("PomeranjeGlaveY", args);
    }

    /// <summary>
    /// Does nothing while a dialog or full screen is up. Otherwise it hides all pointers and, for
    /// the first matching state in the order swing, shower (until the first soap release), toilet,
    /// house with sleeping energy below 90, shows that room's pointer after 2 or 5 s. Callers stop
    /// it by name first so only one wait is pending.
    /// </summary>
    IEnumerator ShowTutorial()
    {
        if (!Constants.dialogActive && !Constants.fullScreenActive)
        {
            if (Constants.poceloLjuljanje)
            {
                RoomTutorials._instance.TurnOffHandPointers();
                yield return new WaitForSeconds(5.0f);
                RoomTutorials._instance.SwingHandPointer("on");
            }
            else if (Constants.poceoIdleZaTusiranje && !playShowerTutorialOnce)
            {
                RoomTutorials._instance.TurnOffHandPointers();
                yield return new WaitForSeconds(2.0f);
                RoomTutorials._instance.ShowerHandPointer("on");
            }
            else if (Constants.poceoIdleZaWC)
            {
                RoomTutorials._instance.TurnOffHandPointers();
                yield return new WaitForSeconds(5.0f);
                RoomTutorials._instance.ToiletHandPointer("on");
            }
            else if (Constants.uKuciciJe && energyController.ReturnSleepingRoomEnergy() < 90)
            {
                RoomTutorials._instance.TurnOffHandPointers();
                yield return new WaitForSeconds(5.0f);
                RoomTutorials._instance.BedroomHandPointer("on");
            }
            else
            {
                RoomTutorials._instance.TurnOffHandPointers();
            }
        }
    }

    public void StopTutorialCoroutines()
    {
        StopCoroutine("ShowTutorial");
    }

    /// <summary>
    /// True takes effect at once; false does not clear the flag but starts UnblockClick, which sets
    /// it true 0.2 s later.
    /// </summary>
    public void ActiveSlider(bool arg)
    {
        if (arg)
        {
            activeSlider = arg;
        }
        else
        {
            StopCoroutine("UnblockClick");
            StartCoroutine("UnblockClick");
        }
    }

    IEnumerator UnblockClick()
    {
        yield return new WaitForSeconds(0.2f);
        activeSlider = true;
    }

    /// <summary>
    /// Handles press and release in that order, then per-frame panning, food and head following,
    /// valve turning and the Escape key. Press and release are ignored entirely while
    /// Constants.poceoLevelUp is set.
    /// </summary>
    void Update()
    {
        if (Input.GetMouseButtonDown(0) && !Constants.poceoLevelUp)
        {            
            lastPosObj = objForCameraToFollow.transform.position;
            lastPanPosition = Input.mousePosition;

            if (!activeSlider)
            {
                ActiveSlider(false);
            }            
            // Panning is only allowed from 0.1 s after the press, and CheckWhenToPanCamera repeats
            // once a second until the release cancels it.
            InvokeRepeating("CheckWhenToPanCamera", 0.1f, 1.0f);
            startMousePosition = Input.mousePosition;

            res2DCamera = RaycastFunct2DCamera(Input.mousePosition);

            res3DCamera = RaycastFunct3DCamera(Input.mousePosition);

            // A HUD hit takes priority: when the HUD ray hits something the 3D name is not
            // examined here, and only the press animation of that HUD object runs.
            if (res2DCamera == String.Empty)
            {
                // Any unblocked press on the body or head sets activePetting, but petting tracking
                // with CheckPetting 0.3 s later starts only in the backyard, with no room, eating,
                // shower, swing or dress-up flag set.
                if (res3DCamera == "BodyCollider" && !Constants.zabranaKlika)
                {
                    activePetting = true;
                    if (!Constants.poceoIdleZaJedenje && !Constants.poceoIdleZaTusiranje && !Constants.poceloLjuljanje && !Constants.uKuciciJe && !Constants.poceoDressUp)
                    {
                        bellyPetting = true;
                        clickOnBelly = true;
                        InvokeRepeating("CheckPetting", 0.3f, 1.0f);
                    }
                }
                else if (res3DCamera == "HeadCollider" && !Constants.zabranaKlika)
                {     
                    activePetting = true;
                    if (!Constants.poceoIdleZaJedenje && !Constants.poceoIdleZaTusiranje && !Constants.poceloLjuljanje && !Constants.uKuciciJe && !Constants.poceoDressUp)
                    {
                        headPetting = true;
                        clickOnHead = true;
                        InvokeRepeating("CheckPetting", 0.3f, 1.0f);
                    }
                                        
                }
                else if (res3DCamera == "ShowerCollider" && Constants.poceoIdleZaTusiranje && !Constants.zabranaKlika)
                {
                }
                else if (res3DCamera == "SpongeCollider" && Constants.poceoIdleZaTusiranje)
                {
                    startedSoap = true;
                    if (startedWashingFoam)
                        Debug.Log("Using sponge while showering!");
                    else
                        animManager.StartedPuttingSoap();
                    soapStartingPosition = soapTransform.position;
                    soapStartingRotation = soapTransform.rotation;

                    StopCoroutine("ShowTutorial");
                    RoomTutorials._instance.TurnOffHandPointers();
                    TurnOffMainBubbles();

                    if (!soapSound)
                    {
                        soapSound = true;
                        SoundController.soundController.PlaySound(95);
                    }                    
                }
                else if (res3DCamera == String.Empty && !Constants.zabranaKlika && !Constants.poceoIdleZaTusiranje && !Constants.poceoIdleZaJedenje && !Constants.poceloLjuljanje && !Constants.poceoDressUp && !Constants.spavaAvatar)
                {
                    emptySwipe = true;
                    isDragging = true;
                    StartCoroutine("CheckIfTheSwipeIsEmpty");
                    animManager.ResetNumberTimesHitWhenMissingCharacter();
                }    
            }
            else
            {
                ButtonAnimation(res2DCamera, 0);
            }


            // A HUD object whose name contains "Food" starts a food drag unless
            // Constants.otvorenJeFrizider is set. GameObject.Find fetches an active object with
            // that name, so the food items need unique names.
            if (res2DCamera.Contains("Food") && !Constants.otvorenJeFrizider)
            {
                animManager.PauseWaiting(1);
                StartCoroutine("CheckIfTheSwipeIsEmpty");
                isDragging = true;
                food = GameObject.Find(res2DCamera).transform;
                foodStartingPosition = food.position;
                startedChasingFood = true;
                StartedChasingFood();
                TurnOffMainBubbles();
            }
        }
        else if (Input.GetMouseButtonUp(0) && !Constants.poceoLevelUp)
        {
            CancelInvoke("CheckWhenToPanCamera");
            isCameraPanning = false;
            endMousePosition = Input.mousePosition;

            

            string res2DCamera1 = RaycastFunct2DCamera(Input.mousePosition);

            string res3DCamera1 = RaycastFunct3DCamera(Input.mousePosition);

            isDragging = false;
            activePetting = false;

            // EndedChasingFood decides from the last measured distance whether the food is eaten;
            // the food is put back at its starting spot in both cases.
            if (startedChasingFood)
            {
                EndedChasingFood();
                food.position = foodStartingPosition;
                startedChasingFood = false;
            }

            if (startedSoap)
            {
                startedSoap = false;
                soapSound = false;
                soapTransform.position = soapStartingPosition;
                soapTransform.rotation = soapStartingRotation;
                SoundController.soundController.StopOneSound(95);

                // Only a soap release without running water ends the soaping animation and
                // restarts the tutorial, and from then on the shower pointer is skipped.
                if (!startedWashingFoam)
                {
                    animManager.EndedPuttingSoap();
                    StopCoroutine("ShowTutorial");
                    StartCoroutine("ShowTutorial");
                    playShowerTutorialOnce = true;
                }
            }

            // With no HUD hit on press, the first matching case wins: belly petting, head petting,
            // empty swipe, head following, and otherwise a tap on the 3D object, which fires only
            // when press and release hit the same one.
            if (res2DCamera == String.Empty)
            {
                if (bellyPetting && !isEating && !onSwing && !underShower && !inTheHouse && !inDressUp)
                {
                    bellyPetting = false;
                    CancelInvoke("CheckPetting");
                    Constants.mazisAvatara = false;
                    // clickOnBelly still set means the first CheckPetting had not run yet, so the
                    // press lasted under 0.3 s and is checked as a tap instead of ending a petting
                    // session.
                    if (clickOnBelly)
                    {
                        clickOnBelly = false;
                        CheckSwipeBellyOrHead(true);
                    }
                    else
                    {
                        // For example, petting that started at 10.0 s and is released at 19.5 s
                        // lasted 9.5 s, which picks the longer ending animation.
                        if (Time.time - pettingStartTime >= 8f)
                            animManager.EndedPettingAfter8Sec();
                        else
                            animManager.EndedPetting();
                    }

                }
                else if (headPetting && !isEating && !onSwing && !underShower && !inTheHouse && !inDressUp)
                {
                    headPetting = false;
                    CancelInvoke("CheckPetting");
                    Constants.mazisAvatara = false;
                    if (clickOnHead)
                    {
                        clickOnHead = false;
                        CheckSwipeBellyOrHead(false);
                    }
                    else
                    {
                        if (Time.time - pettingStartTime >= 8f)
                            animManager.EndedPettingAfter8Sec();
                        else
                            animManager.EndedPetting();
                    }
                }
                else if (emptySwipe)
                {
                    emptySwipe = false;
                    EndEmptySwipe();
                }
                else if (headFollow)
                {
                    headFollow = false;
                    animManager.PlayIdle("pratioGlavom");
                }
                else
                {
                    // A tap on the same 3D object at press and release; nothing fires when the
                    // pointer was dragged onto a different object.
                    if (res3DCamera == res3DCamera1)
                    {
                        ClickOn3DObject(res3DCamera1);
                    }
                }

                // Each release after a press on ShowerCollider flips the water; the release
                // position is not checked here.
                if (res3DCamera == "ShowerCollider")
                {
                    if (startedWashingFoam)
                    {
                        startedWashingFoam = false;
                        startValveReturn = true;
                        // Stopping the water clears Constants.poceloIspiranjePene and sets the
                        // valve to turn back; CheckShowering sees the flag change on its next tick
                        // and ends itself.
                        ParticleSystem water = showerWater.GetComponent<ParticleSystem>();

                        Constants.poceloIspiranjePene = false;

                        water.Stop();
                        showerSound = false;
                        SoundController.soundController.StopOneSound(96);
                    }
                    else if (!startedWashingFoam)
                    {
                        // Starting the water also starts CheckShowering 0.3 s later and once a
                        // second after that, and clears tutorials and the main bubble.
                        startedWashingFoam = true;
                        ParticleSystem water = showerWater.GetComponent<ParticleSystem>();
                        water.Play();
                        InvokeRepeating("CheckShowering", 0.3f, 1.0f);
                        StopCoroutine("ShowTutorial");
                        RoomTutorials._instance.TurnOffHandPointers();
                        TurnOffMainBubbles();

                        if (!showerSound)
                        {
                            showerSound = true;
                            SoundController.soundController.PlaySound(96);
                        }                        
                    }
                }

            }
            else
            {
                // HUD clicks fire only when press and release hit the same HUD object; the press
                // animation is reset on release either way.
                if (res2DCamera == res2DCamera1)
                {
                    ClickOn2DObject(res2DCamera1);
                }
                ButtonAnimation(res2DCamera, 1);
            }
            // Cleared only after the tap has been routed, so ClickOn3DObject above still sees the
            // value set during the press.
            activeSlider = false;
        }

        // Panning runs only outside every room, dialog and wheel. Because of the && order,
        // IsItPetting is evaluated only while isCameraPanning is true, and a petting stroke found
        // there stops the pan.
        if (isCameraPanning && !IsItPetting() && !Constants.poceoIdleZaJedenje && !Constants.poceloLjuljanje && !Constants.poceoIdleZaTusiranje && !Constants.poceoIdleZaWC
                            && !Constants.uKuciciJe && !inDressUp && !Constants.dialogActive && !Constants.fullScreenActive
                            && !Constants.dialogOverDialogActive && !Constants.wheelOfFortuneActive)
        {
            CancelInvoke("ReturnCamera");
            newPanPosition = Input.mousePosition;

            // The screen delta between frames becomes a viewport fraction and then an x step. For
            // example, a 54 px drag left on a 1080 px wide screen is 0.05 of the view; at 60 fps
            // that moves the follow object about 0.05 × 0.0167 × 50 ≈ 0.042 units right, opposite
            // to the finger.
            Vector3 offset = Camera.main.ScreenToViewportPoint(lastPanPosition - newPanPosition);
            Vector3 moveCam = new Vector3(offset.x * Time.deltaTime * 50f, 0, 0);
            objForCameraToFollow.transform.Translate(moveCam, Space.World);
            // Keeps the follow object between the two fixed x limits; y and z are left unchanged.
            if (objForCameraToFollow.transform.position.x <= farLeftCamPosition.position.x)
            {
                objForCameraToFollow.transform.position = new Vector3(farLeftCamPosition.position.x, objForCameraToFollow.transform.position.y, objForCameraToFollow.transform.position.z);
            }
            if (objForCameraToFollow.transform.position.x >= farRightCamPosition.position.x)
            {
                objForCameraToFollow.transform.position = new Vector3(farRightCamPosition.position.x, objForCameraToFollow.transform.position.y, objForCameraToFollow.transform.position.z);
            }
            lastPanPosition = newPanPosition;
        }
        else
        {
            // Outside panning, ReturnCamera is scheduled two seconds ahead; the CancelInvoke at
            // the top of the panning branch drops any pending call as soon as panning resumes.
            InvokeRepeating("ReturnCamera", 2.0f, 0.0f);
        }

        if (isEating)
        {
            if (startedChasingFood)
            {
                // The food follows the finger on a plane 10 units in front of the HUD camera,
                // while the head tracks the finger with x negated so the head turns toward the
                // food.
                food.position = hudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));

                Vector2 mouth = new Vector2(mouthPosition.position.x, mouthPosition.position.y);
                Vector3 pos = hudCamera.ScreenToWorldPoint(Input.mousePosition);
                Vector2 mousePos = new Vector2(pos.x, pos.y);

                float x = mousePos.x - mouth.x;
                float y = mousePos.y - mouth.y;

                distanceFromMouth = Vector2.Distance(mouth, mousePos);

                FollowTheFingerHorizontal(-x / 1.5f);
                FollowTheFingerVertical(y / 1.5f);
            }
            
        }

        // Head following for empty swipes and food drags in the backyard; skipped while eating, on
        // the swing, in the shower, in dress-up or asleep.
        if (isDragging)
        {
            if (!isEating && !onSwing && !underShower && !inDressUp && !Constants.spavaAvatar)
            {
                Vector2 mouth = new Vector2(mouthPosition.position.x, mouthPosition.position.y);
                Vector3 pos = hudCamera.ScreenToWorldPoint(Input.mousePosition);
                Vector2 mousePos = new Vector2(pos.x, pos.y);

                float x = mousePos.x - mouth.x;
                float y = mousePos.y - mouth.y;

                FollowTheFingerHorizontal(x / 1.5f);
                FollowTheFingerVertical(y / 1.5f);
            }
        }

        if (startedWashingFoam)
        {
            // Each frame moves the valve about a tenth of the remaining angle toward 170 degrees,
            // so it eases in and slows near the end.
            showerValve.localRotation = Quaternion.Lerp(showerValve.localRotation, Quaternion.Euler(0f, 0f, 170f), 0.1f);
        }
        else if (startValveReturn)
        {
            // The return eases back to zero the same way. EndValveRotation is invoked again every
            // frame of this branch, and the first of those calls, one second after the water
            // stops, clears the flag and ends the turning.
            showerValve.localRotation = Quaternion.Lerp(showerValve.localRotation, Quaternion.Euler(0f, 0f, 0f), 0.1f);
            Invoke("EndValveRotation", 1.0f);
        }

        // Escape opens the quit dialog only when no dialog, level-up, fridge, wheel, dress-up
        // room, full screen or toilet flag is set.
        if (Input.GetKeyUp(KeyCode.Escape) && !Constants.dialogActive && !Constants.poceoLevelUp && !Constants.otvorenJeFrizider && !Constants.wheelOfFortuneActive
            && !Constants.dialogOverDialogActive && !Constants.dressUpSobaAktivna && !Constants.fullScreenActive && !Constants.uToaleteJe)
        {
            screenFlowController.QuitDialog();
            StopCoroutine("ShowTutorial");
            RoomTutorials._instance.TurnOffHandPointers();
        }
    }

    /// <summary>
    /// Soap movement and foam run at the physics step. The finger is projected 1.640808 units in
    /// front of the shower camera, y is clamped to between 0.05 and 5, and the soap sits 0.1 units
    /// nearer on z while its rotation eases toward a fixed tilt.
    /// </summary>
    void FixedUpdate()
    {
        if (startedSoap)
        {
            if (Constants.poceoIdleZaTusiranje)
            {
                Vector3 soapOldPos = soapTransform.position;

                Vector3 mousePos = showerCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1.640808f));
                mousePos.y = Mathf.Clamp(mousePos.y, 0.05f, 5f);
                soapTransform.position = new Vector3(mousePos.x, mousePos.y, mousePos.z - 0.1f);
                soapTransform.localRotation = Quaternion.Lerp(soapTransform.localRotation, Quaternion.Euler(12.3f, -65f, 7.25f), 0.1f);

                // Speed is displacement per step scaled by 0.05; inside FixedUpdate,
                // Time.deltaTime returns the fixed step. For example, moving 0.02 units in a 0.02
                // s step gives 0.05 × 1 = 0.05.
                movementSpeedOfSoap = 0.05f * Vector3.Distance(soapTransform.position, soapOldPos) / Time.deltaTime;

                // Foam spawns only while the soap is inside the box x 0.25 to 0.39 and y 0.05 to
                // 0.25, is moving, and foamHolder has fewer than 100 children; each spawn adds 3
                // to the energy through PuttingSoapIncreaseEnergy.
                if (soapTransform.position.x > 0.25f && soapTransform.position.x < 0.39f && soapTransform.position.y > 0.05f && soapTransform.position.y < 0.25f)
                {
                    foamCounter++;

                    if (foamCounter % 1 == 0 && movementSpeedOfSoap > 0.0f && foamHolder.childCount < 100)
                    {
                        soapOutOfCollision = false;
                        energyController.PuttingSoapIncreaseEnergy(3);
                        GameObject foam;
                        // Random.Range on ints excludes the upper bound, so one of the first three
                        // foam prefabs is picked. The clone is parented to foamHolder at its z,
                        // and its first child gets a uniform scale between 1 and 2.
                        int foamIndex = UnityEngine.Random.Range(0, 3);
                        foam = Instantiate(foamPrefab[foamIndex], new Vector3(soapTransform.position.x, soapTransform.position.y, foamHolder.position.z), Quaternion.identity);
                        foam.transform.parent = foamHolder;
                        foam.transform.position = new Vector3(foam.transform.position.x, foam.transform.position.y, foamHolder.transform.position.z);

                        float foamScale = UnityEngine.Random.Range(1f, 2.0f);
                        foam.transform.GetChild(0).localScale = new Vector3(foamScale, foamScale, foamScale);
                    }
                }
                else
                    soapOutOfCollision = true;
            }
        }
    }

    /// <summary>
    /// Stops running water when leaving for another room: same steps as the release-stop branch in
    /// Update, plus cancelling CheckShowering at once. Does nothing when the water is already off.
    /// </summary>
    void CancelShowerOnTransition()
    {
        if (startedWashingFoam)
        {
            CancelInvoke("CheckShowering");
            startedWashingFoam = false;
            startValveReturn = true;

            ParticleSystem water = showerWater.GetComponent<ParticleSystem>();

            Constants.poceloIspiranjePene = false;

            water.Stop();
            showerSound = false;
            SoundController.soundController.StopOneSound(96);
        }
    }

    /// <summary>
    /// Hungry means kitchen energy below 100; at 100 or more it returns false and clears
    /// playHeIsNotHungrySoundOnce.
    /// </summary>
    bool CheckIfTheDogIsHungry()
    {
        if (energyController.ReturnKitchenEnergy() >= 100)
        {
            if (playHeIsNotHungrySoundOnce)
            {                                
                playHeIsNotHungrySoundOnce = false;
            }
                                    
            return false;
        }
        return true;
    }

    /// <summary>
    /// Pauses waiting, picks finger-follow animation 600 when hungry and 700 when full, then stops
    /// every sound.
    /// </summary>
    void StartedChasingFood()
    {
        animManager.PauseWaiting(0);

        if (CheckIfTheDogIsHungry())
        {
            animManager.PlayAnimForFingerFollow(600);
        }
        else
        {
            animManager.PlayAnimForFingerFollow(700);
        }
        SoundController.soundController.StopAllSounds();
    }

    /// <summary>
    /// Eaten only when released within 0.6 units of the mouth while hungry: energy is added by food
    /// name, chewing starts, and the item is hidden and reported to the plate. Otherwise animation
    /// 23 and sound 21 play and the item is put back and shown. For example, 0.45 units at 70
    /// energy is eaten; 0.8 units, or a full dog, is rejected.
    /// </summary>
    void EndedChasingFood()
    {
        if (distanceFromMouth < 0.6f && CheckIfTheDogIsHungry())
        {
            if (energyController.ReturnKitchenEnergy() < 100)
            {
                EatenFoodWithName(food.name);
                food.position = foodStartingPosition;
                animManager.StartdChewing();
                food.gameObject.SetActive(false);
                foodControl.FoodEaten(food.name);
            }
            else
            {
                Debug.Log("Not Hungry");
            }            
        }
        else
        {
            animManager.PlayAnimation(23);
            SoundController.soundController.PlaySound(21);
            food.position = foodStartingPosition;
            food.gameObject.SetActive(true);
        }

        notHungry = false;

        playHeIsNotHungrySoundOnce = true;
    }

    /// <summary>
    /// Splits the food name into a category and the number after the prefix; Substring starts at
    /// the prefix length, so "FoodFruits7" gives 2 and 7. The checks do not stop at the first
    /// match, so a name containing two prefixes takes the later one, and a suffix that is not a
    /// plain integer makes int.Parse throw FormatException. Names matching no prefix add nothing.
    /// </summary>
    void EatenFoodWithName(string name)
    {
        if (name.Contains("FoodDrinks") || name.Contains("FoodFast") ||  name.Contains("FoodFruits") ||  name.Contains("FoodMeals") ||  name.Contains("FoodSweets") || name.Contains("FoodVeggies")  )
        {
            int foodType = 0;
            int foodNumber = 0;

            if (name.Contains("FoodDrinks"))
            {
                foodType = 0;
                foodNumber = int.Parse(name.Substring(10));
            }
            if (name.Contains("FoodFast"))
            {
                foodType = 1;
                foodNumber = int.Parse(name.Substring(8));

            }
            if (name.Contains("FoodFruits"))
            {
                foodType = 2;
                foodNumber = int.Parse(name.Substring(10));

            }
            if (name.Contains("FoodMeals"))
            {
                foodType = 3;
                foodNumber = int.Parse(name.Substring(9));
            }
            if (name.Contains("FoodSweets"))
            {
                foodType = 4;
                foodNumber = int.Parse(name.Substring(10));
            }
            if (name.Contains("FoodVeggies"))
            {
                foodType = 5;
                foodNumber = int.Parse(name.Substring(11));
            }

            // foodType runs 0 to 5 in the order Drinks, Fast, Fruits, Meals, Sweets, Veggies, and
            // foodNumber is the suffix from the name. Both are handed to the food shop, which
            // returns the energy for that item.
            energyController.AddKitchenEnergy(foodShop.ReturnEnergyOfTheCurrentFood(foodType, foodNumber));
        }
    }

    void EndValveRotation()
    {
        startValveReturn = false;
    }

    /// <summary>
    /// Brings the dog back to the backyard from the named place: each branch hides the main camera,
    /// sets the dog's x and z to 0 and copies the backyard camera pose, while house and dress-up
    /// also reset scale and field of view. A name matching no branch skips straight to the shared
    /// part. All work runs before the only yield, so it completes inside the StartCoroutine call.
    /// </summary>
    IEnumerator DelayDogsReturn(string whereHeIs)
    {
        if (whereHeIs == "swing")
        {
            mainCamera.gameObject.SetActive(false);
            animManager.EndedSwinging();
            animManager.ResetIdleCountersALL();
            this.transform.position = new Vector3(0.0f, transform.position.y, 0f);
            mainCamera.transform.position = backyardCamera.transform.position;
            mainCamera.transform.rotation = backyardCamera.transform.rotation;
        }
        else if (whereHeIs == "eating")
        {
            mainCamera.gameObject.SetActive(false);
            animManager.ResetIdleCountersALL();
            this.transform.position = new Vector3(0.0f, transform.position.y, 0f);
            mainCamera.transform.position = backyardCamera.transform.position;
            mainCamera.transform.rotation = backyardCamera.transform.rotation;
            kitchenRoom.SetActive(false);
            fridgeButton.SetActive(false);
        }
        else if (whereHeIs == "shower")
        {
            mainCamera.gameObject.SetActive(false);
            animManager.ResetIdleCountersALL();
            this.transform.position = new Vector3(0.0f, transform.position.y, 0f);
            mainCamera.transform.position = backyardCamera.transform.position;
            mainCamera.transform.rotation = backyardCamera.transform.rotation;
        }
        else if (whereHeIs == "pee")
        {
            mainCamera.gameObject.SetActive(false);
            animManager.ResetIdleCountersALL();
            this.transform.position = new Vector3(0.0f, transform.position.y, 0f);
            mainCamera.transform.position = backyardCamera.transform.position;
            mainCamera.transform.rotation = backyardCamera.transform.rotation;
        }
        else if (whereHeIs == "house")
        {
            mainCamera.gameObject.SetActive(false);
            animManager.ResetIdleCountersALL();
            this.transform.position = new Vector3(0.0f, 0f, 0f);
            this.transform.localScale = Vector3.one;
            mainCamera.transform.position = backyardCamera.transform.position;
            mainCamera.transform.rotation = backyardCamera.transform.rotation;
            mainCamera.transform.localScale = backyardCamera.transform.localScale;
            mainCamera.fieldOfView = backyardCamera.fieldOfView;
        }
        else if (whereHeIs == "dressUp")
        {
            mainCamera.gameObject.SetActive(false);
            this.transform.position = new Vector3(0.0f, 0f, 0f);
            // Dress-up leaves the dog turned 180 degrees about y, clears the dress-up room flag
            // and plays idle.
            this.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
            this.transform.localScale = Vector3.one;
            mainCamera.transform.position = backyardCamera.transform.position;
            mainCamera.transform.rotation = backyardCamera.transform.rotation;
            mainCamera.transform.localScale = backyardCamera.transform.localScale;
            mainCamera.fieldOfView = backyardCamera.fieldOfView;
            Constants.dressUpSobaAktivna = false;
            animManager.PlayIdle(String.Empty);
        }
        // Shared for every name: re-allows recentring, replays the leaf fall and butterfly,
        // re-enables the main camera over the kitchen camera, shows the present again and marks
        // button 0.
        returnCamera = true;

        leaf.SetActive(true);
        leafAnim.SetTrigger("PadaList");
        Invoke("RemoveLeaf", 14.0f);
        butterflyAnim.SetTrigger("LeptirLeti");
        butterflyFollowPath.SetTrigger("LeptirSeKrece");

        mainCamera.gameObject.SetActive(true);
        kitchenCamera.gameObject.SetActive(false);
        rewardedPresent.HidePresentObj(true);
        rewardedPresent.ResumeIdleAnimation();
        ButtonImageControll(0);

        yield return new WaitForSeconds(0.0f);
    }

    /// <summary>
    /// Moves to the house from a dialog. The swing and eating animations are ended first because
    /// the room booleans still describe the old room; PositionWhileTheDogIsInTheHouse then switches
    /// them with AdjustConsts("house").
    /// </summary>
    public void GoToBedroomFromToTiredDialog()
    {
        if(onSwing)
        {
            animManager.EndedSwinging();
        }

        if (isEating)
        {
            animManager.EndedEating();
        }

        this.transform.position = new Vector3(0.0f, 0f, 0f);
        mainCamera.transform.position = backyardCamera.transform.position;
        mainCamera.transform.rotation = backyardCamera.transform.rotation;
        mainCamera.fieldOfView = backyardCamera.fieldOfView;
        PositionWhileTheDogIsInTheHouse();

        ButtonImageControll(3);

        returnCamera = false;
    }

    /// <summary>
    /// Hides the shadow only for swing, eating or house; otherwise leaves it as it is.
    /// </summary>
    public void TurnOffMopsShadowFix()
    {
        if (Constants.poceloLjuljanje || Constants.poceoIdleZaJedenje || Constants.uKuciciJe)
        {
            mopsShadow.SetActive(false);
        }
    }

    /// <summary>
    /// Places the dog and cameras for the named room. Each branch first resets the dog's x and z
    /// (keeping y) and the backyard camera pose, then calls the room's Position method, which
    /// overrides that with the room camera. The shadow is turned off for swing, eating and house
    /// and on for shower, toilet and dress-up. Like DelayDogsReturn, everything runs before the
    /// single yield.
    /// </summary>
    IEnumerator DelayDogsMovement(string whereHeIs)
    {
        if (whereHeIs == "swing")
        {
            animManager.ClickedOnSwing();
            this.transform.localScale = Vector3.one;
            this.transform.position = new Vector3(0.0f, this.transform.position.y, 0f);
            mainCamera.transform.position = backyardCamera.transform.position;
            mainCamera.transform.rotation = backyardCamera.transform.rotation;
            mainCamera.fieldOfView = backyardCamera.fieldOfView;

            PositionsWhileTheDogIsSwinging();
            // The swing has no button index, so every button is unmarked.
            ResetAllButtons();
            mopsShadow.SetActive(false);
        }
        else if (whereHeIs == "eating")
        {
            if (onSwing)
            {
                animManager.EndedSwinging();
            }
            this.transform.localScale = Vector3.one;
            this.transform.position = new Vector3(0.0f, this.transform.position.y, 0f);
            mainCamera.transform.position = backyardCamera.transform.position;
            mainCamera.transform.rotation = backyardCamera.transform.rotation;
            mainCamera.fieldOfView = backyardCamera.fieldOfView;

            PositionsWhileTheDogIsEating();
            ButtonImageControll(1);
            mopsShadow.SetActive(false);
        }
        else if (whereHeIs == "shower")
        {
            if (isEating)
            {
                animManager.EndedEating();
            }

            if (onSwing)
            {
                animManager.EndedSwinging();
            }
            this.transform.localScale = Vector3.one;
            this.transform.position = new Vector3(0.0f, this.transform.position.y, 0f);
            mainCamera.transform.position = backyardCamera.transform.position;
            mainCamera.transform.rotation = backyardCamera.transform.rotation;
            mainCamera.fieldOfView = backyardCamera.fieldOfView;

            PositionWhileTheDogIsShowering();
            ButtonImageControll(2);
            mopsShadow.SetActive(true);
        }
        else if (whereHeIs == "pee")
        {
            if (onSwing)
            {
                animManager.EndedSwinging();
            }

            if (isEating)
            {
                animManager.EndedEating();
            }
            this.transform.localScale = Vector3.one;
            this.transform.position = new Vector3(0.0f, this.transform.position.y, 0f);
            mainCamera.transform.position = backyardCamera.transform.position;
            mainCamera.transform.rotation = backyardCamera.transform.rotation;
            mainCamera.fieldOfView = backyardCamera.fieldOfView;

            PositionWhileTheDogIsPeeing();
            ButtonImageControll(4);
            mopsShadow.SetActive(true);
        }
        else if (whereHeIs == "house")
        {
            if (onSwing)
            {
                animManager.EndedSwinging();
            }

            if (isEating)
            {
                animManager.EndedEating();
            }
            this.transform.position = new Vector3(0.0f, 0f, 0f);
            mainCamera.transform.position = backyardCamera.transform.position;
            mainCamera.transform.rotation = backyardCamera.transform.rotation;
            mainCamera.fieldOfView = backyardCamera.fieldOfView;

            PositionWhileTheDogIsInTheHouse();
            ButtonImageControll(3);
            mopsShadow.SetActive(false);
        }
        else if (whereHeIs == "dressUp")
        {
            if (onSwing)
            {
                animManager.EndedSwinging();
            }

            if (isEating)
            {
                animManager.EndedEating();
            }

            this.transform.localScale = Vector3.one;
            this.transform.position = new Vector3(0.0f, this.transform.position.y, 0f);
            mainCamera.transform.position = backyardCamera.transform.position;
            mainCamera.transform.rotation = backyardCamera.transform.rotation;
            mainCamera.fieldOfView = backyardCamera.fieldOfView;

            PositionWhileTheDogIsInDressUp();
            mopsShadow.SetActive(true);
        }
        returnCamera = false;
        yield return new WaitForSeconds(0.0f);
    }

    #region Camera Panning Methods
    /// <summary>
    /// The return value is ignored by InvokeRepeating; only the side effect matters, turning
    /// panning on while the dog is in no room.
    /// </summary>
    bool CheckWhenToPanCamera()
    {
        if (!onSwing && !isEating && !underShower && !isPeeing && !inTheHouse && !inDressUp)
        {
            isCameraPanning = true;
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Pulls the follow object toward x = 0, starting from the main camera's position, with t =
    /// deltaTime × 50. At 60 fps that is about 0.83 of the way; at 20 fps t is 2.5, which Lerp
    /// clamps to 1, so it lands at once.
    /// </summary>
    void ReturnCamera()
    {
        if (!onSwing && !isEating && !underShower && !isPeeing && !inTheHouse && !inDressUp && returnCamera)
        {
            objForCameraToFollow.transform.position = Vector3.Lerp(Camera.main.transform.position, new Vector3(0.0f, objForCameraToFollow.transform.position.y, objForCameraToFollow.transform.position.z), Time.deltaTime * 50f);
        }
    }
    #endregion
    /// <summary>
    /// Handles a tap on a 3D object. Head and leg reactions run only in the backyard with no drag
    /// in progress, before the activeSlider gate; the room colliders after it are reached only when
    /// that gate lets the tap through. No branch matches "BodyCollider", so a belly tap from
    /// CheckSwipeBellyOrHead reaches only the gate.
    /// </summary>
    void ClickOn3DObject(string objectName)
    {        
        if (!Constants.zabranaKlika)
        {
            if (objectName == "HeadCollider")
            {
                if (!isDragging && !onSwing && !isEating && !underShower && !inTheHouse && !inDressUp)
                {
                    animManager.ClickOnHead();
                    isCameraPanning = false;
                    
                }
            }
            else if (objectName == "LegColliderLeft" || objectName == "LegColliderRight")
            {
                if (!isDragging && !onSwing && !isEating && !underShower && !isPeeing && !inTheHouse && !inDressUp)
                {
                    animManager.TouchedFrontPaws();
                    isCameraPanning = false;
                }
            }
            
            Debug.Log("Clicking on 3D objects! ====================== " + activeSlider);

            if (activeSlider && !onSwing && !isPeeing && !inTheHouse && !isEating)
            {
                activeSlider = false;
                return;
            }

            // The swing flag is set before the move so states that check it see the swing at once.
            // When already on the swing, another tap pushes again and raises the swing energy.
            if (objectName == "SwingCollider")
            {
                if (!isDragging)
                {                 
                    Constants.poceloLjuljanje = true;                    
                    if (!onSwing)
                    {
                        OnSwingButtonClick();
                    }
                    else
                    {                        
                        animManager.ClickedOnSwing();

                        energyController.IncreaseLivingWhenSwinging();
                        StopCoroutine("ShowTutorial");
                        RoomTutorials._instance.TurnOffHandPointers();
                    }
                }
            }
            else if (objectName == "ShowerColliderEntry")
            {
                if (!isDragging)
                {                    
                    Constants.poceoIdleZaTusiranje = true;
                    if (!underShower)
                    {
                        OnShowerButtonClick();
                    }
                }
            }
            else if (objectName == "HouseCollider")
            {
                if (!isDragging && !Constants.poceoIdleZaJedenje)
                {
                    Constants.uKuciciJe = true;
                    if (!inTheHouse)
                    {
                        OnHouseButtonClick();
                    }
                }
            }
            else if (objectName == "PeeCollider")
            {
                if (!isDragging)
                {
                    // The first tap on the toilet moves the dog there; a tap while there starts
                    // the act. With Constants.piski set, the effect coroutine runs after 1 s;
                    // otherwise Shitting runs after 4 s.
                    if (!isPeeing)
                    {
                        OnToiletButtonClick();
                    }
                    else
                    {
                        animManager.GoingToPee();
                        Constants.uToaleteJe = true;
                        StopCoroutine("ShowTutorial");
                        RoomTutorials._instance.TurnOffHandPointers();
                        TurnOffMainBubbles();
                        if (Constants.piski)
                            Invoke("PeeEffectController", 1.0f);
                        else
                            Invoke("Shitting", 4.0f);
                    }
                }
            }
            else if (objectName == "BowlCollider")
            {
                if (!isDragging && !Constants.poceoIdleZaJedenje)
                {
                    OnFoodButtonClick();
                }
            }
            else if (objectName == "BedroomLightsCollider" && !isDragging && !Constants.spavaAvatar && IsSleepingAllowed())
            {
                SetSkipSleep(false);
                Constants.zabranaKlika = true;                
                RenderSettings.ambientLight = Color.gray;
                animManager.WhenLightsTurnOff();
                for (int i = 0; i < buttonsOffWhenSleeping.Length; i++)
                {
                    buttonsOffWhenSleeping[i].SetActive(false);
                }
                boneLight.SetActive(false);
                dustParticles.SetActive(false);
                Constants.spavaAvatar = true;
                PlayerPrefs.SetString("OstavljenDaSpava", "da");
                // The rate dialog opens 5 s later only the first time ever: the key is written
                // immediately, so later lights-outs skip it.
                if (!PlayerPrefs.HasKey("GameRated"))
                {
                    Invoke("ShowRateDialog", 5.0f);
                    PlayerPrefs.SetString("GameRated", "rated");
                }
                // The skip buttons are hidden and then shown again in the same call, so they end
                // up visible; the skip dialog itself opens 4.07 s later.
                SetButtonsWhenSleeping(false);
                TurnOnBubble();
                Invoke("TurnOnSkipSleepDialog", 4.070f);
                SetSkipSleep(true);
                MusicController._instance.ResetAllBools();
                MusicController._instance.MuteAllTracks();
                SoundController.soundController.PlayLoop(111);
                SoundController.soundController.PlaySound(104);
                StopCoroutine("ShowTutorial");
                RoomTutorials._instance.TurnOffHandPointers();
                
            }
        }
    }

    /// <summary>
    /// Refuses sleep above 98 sleeping energy: 98 is allowed, 98.5 is not.
    /// </summary>
    bool IsSleepingAllowed()
    {
        if (energyController.ReturnSleepingRoomEnergy() > 98)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    void ShowRateDialog()
    {
        screenFlowController.TurnOnRate1Dialog();
        Debug.Log("Show Rate DIALOG!");
    }

    /// <summary>
    /// Shows the effect for 3.5 s, then clears Constants.piskiMuSe; 2.5 s later it clears
    /// Constants.piski and Constants.uToaleteJe, which re-enables Escape and the shop and settings
    /// buttons.
    /// </summary>
    IEnumerator TurnOnEffects()
    {
        effectsWhenPeeing.SetActive(true);
        energyController.FinishedPeeing();
        yield return new WaitForSeconds(3.5f);
        effectsWhenPeeing.SetActive(false);
        Constants.piskiMuSe = false;
        yield return new WaitForSeconds(2.5f);
        Constants.piski = false;
        Constants.uToaleteJe = false;
    }

    /// <summary>
    /// Applies the same energy call as the effect path but clears only Constants.piskiMuSe;
    /// Constants.piski and Constants.uToaleteJe are left as they are.
    /// </summary>
    void Shitting()
    {
        energyController.FinishedPeeing();
        Constants.piskiMuSe = false;
    }

    /// <summary>
    /// Restarting by name keeps a single effect run even if taps repeat.
    /// </summary>
    void PeeEffectController()
    {
        StopCoroutine("TurnOnEffects");
        StartCoroutine("TurnOnEffects");
    }

    /// <summary>
    /// Handles a HUD tap by object name. The first Constants flag checked blocks every HUD tap
    /// while set; room buttons also need zabranaKlika clear, and shop, settings, level and mission
    /// buttons need uToaleteJe clear. Fridge, arrows, camera, empty plate, special offer,
    /// skip-sleep, video and the four external buttons have no such guard.
    /// </summary>
    void ClickOn2DObject(string objectName)
    {
        if (Constants.Chartboost)
            return;

        if (objectName == "Swing Button" && !Constants.zabranaKlika)
        {
            SoundController.soundController.PlayInterfaceSound(0);
            OnSwingButtonClick();
        }
        else if (objectName == "LivingRoom" && !Constants.zabranaKlika)
        {
            SoundController.soundController.PlayInterfaceSound(0);
            OnReturnToMainSceneButtonClick();
        }
        else if (objectName == "KitchenRoom" && !Constants.zabranaKlika)
        {
            SoundController.soundController.PlayInterfaceSound(0);
            OnFoodButtonClick();
        }
        else if (objectName == "BathRoom" && !Constants.zabranaKlika)
        {
            SoundController.soundController.PlayInterfaceSound(0);
            OnShowerButtonClick();
        }
        else if (objectName == "BedRoom" && !Constants.zabranaKlika)
        {
            SoundController.soundController.PlayInterfaceSound(0);
            OnHouseButtonClick();
        }
        else if (objectName == "ToiletRoom" && !Constants.zabranaKlika)
        {
            SoundController.soundController.PlayInterfaceSound(0);
            OnToiletButtonClick();
        }
        else if (objectName == "DressUp Button" && !Constants.zabranaKlika)
        {
            SoundController.soundController.PlayInterfaceSound(0);
            OnDressUpButtonClick();
            StopCoroutine("ShowTutorial");
            RoomTutorials._instance.TurnOffHandPointers();
        }
        else if (objectName == "Coins" && !Constants.uToaleteJe)
        {
            SoundController.soundController.PlayInterfaceSound(8);
            screenFlowController.TurnOnCoinsShop();
            rewardedPresent.StopPresentCoroutines();
            FoodBowlsController("3D");
            StopCoroutine("ShowTutorial");
            RoomTutorials._instance.TurnOffHandPointers();
        }
        else if (objectName == "Diamonds" && !Constants.uToaleteJe)
        {
            SoundController.soundController.PlayInterfaceSound(8);
            screenFlowController.TurnOnDiamondsShop();
            rewardedPresent.StopPresentCoroutines();
            StopCoroutine("ShowTutorial");
            RoomTutorials._instance.TurnOffHandPointers();
            FoodBowlsController("3D");
        }
        else if (objectName == "FridgeButton")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            screenFlowController.TurnOnRefrigerator();
            TurnOffMainBubbles();
        }
        else if (objectName == "RightArrowButton")
        {
            SoundController.soundController.PlayInterfaceSound(2);
            MoveRight();
        }
        else if (objectName == "LeftArrowButton")
        {
            SoundController.soundController.PlayInterfaceSound(2);
            MoveLeft();
        }
        else if (objectName == "CloseDuggme" && !Constants.animcijaDokMenjaStajlinge)
        {
            SoundController.soundController.PlayInterfaceSound(0);
            OnReturnToMainSceneButtonClick();
        }
        else if (objectName == "SettingsButton" && !Constants.uToaleteJe)
        {
            SoundController.soundController.PlayInterfaceSound(8);
            screenFlowController.TurnOnSettings();
            rewardedPresent.StopPresentCoroutines();
            StopCoroutine("ShowTutorial");
            RoomTutorials._instance.TurnOffHandPointers();
        }
        else if (objectName == "MiniGamesButton" && !Constants.uToaleteJe)
        {
            SoundController.soundController.PlayInterfaceSound(8);
            screenFlowController.TurnOnMiniGames();
            rewardedPresent.StopPresentCoroutines();
            StopCoroutine("ShowTutorial");
            RoomTutorials._instance.TurnOffHandPointers();
            FoodBowlsController("3D");
            TurnOffMainBubbles();
        }
        else if (objectName == "CameraBtn")
        {
            SoundController.soundController.PlayInterfaceSound(4);
            screenShotController.TakeScreenShot();
            rewardedPresent.StopPresentCoroutines();
            StopCoroutine("ShowTutorial");
            RoomTutorials._instance.TurnOffHandPointers();
            TurnOffMainBubbles();
        }
        else if (objectName == "EmptyPlateButton")
        {
            screenFlowController.TurnOnRefrigerator();
            TurnOffMainBubbles();
        }
        else if (objectName == "SpecialOfferButton")
        {
            SoundController.soundController.PlayInterfaceSound(8);
            Constants.pokreceSpecialOfferSaDugmeta = true;
            screenFlowController.TurnOnSpecialOfferDialog();
            rewardedPresent.StopPresentCoroutines();
            StopCoroutine("ShowTutorial");
            RoomTutorials._instance.TurnOffHandPointers();
        }
        else if (objectName == "ShopButton" && !Constants.uToaleteJe)
        {
            SoundController.soundController.PlayInterfaceSound(0);
            screenFlowController.TurnOnCoinsShop();
            rewardedPresent.StopPresentCoroutines();
            StopCoroutine("ShowTutorial");
            RoomTutorials._instance.TurnOffHandPointers();
            FoodBowlsController("3D");
        }
        else if (objectName == "LevelButton" && !Constants.uToaleteJe)
        {
            SoundController.soundController.PlayInterfaceSound(8);
            screenFlowController.TurnOnSettings();
            rewardedPresent.StopPresentCoroutines();
            StopCoroutine("ShowTutorial");
            RoomTutorials._instance.TurnOffHandPointers();
        }
        else if (objectName == "MissionButton" && !Constants.uToaleteJe)
        {
            SoundController.soundController.PlayInterfaceSound(8);
            screenFlowController.TurnOnMissionsDialog();
            rewardedPresent.StopPresentCoroutines();
            StopCoroutine("ShowTutorial");
            RoomTutorials._instance.TurnOffHandPointers();
        }
        else if (objectName == "SkipSleepVideoButton")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            Constants.gledajVideoZaSpavanje = true;
            screenFlowController.WatchVideoDialog();
        }
        else if (objectName == "SkipSleepDiamondsButton")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            // The rest of the night's sleep: the energy reaches full, which wakes the pet.
            if (coinsController.CheckIfThereIsEnoughDiamondsAndBuy(Constants.cenaPreskakanjaSpavanja))
                SkippedSleepOnButton(100 - (int)energyController.ReturnSleepingRoomEnergy());
            else
                screenFlowController.TurnOnNotEnoughDiamondsDialog();
        }
        else if (objectName == "VideoButton")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            StopCoroutine("ShowTutorial");
            RoomTutorials._instance.TurnOffHandPointers();

            // The first two presses open the watch-video dialog and raise the stored count; from
            // the third press on, the ad is requested directly through the "Komunikacija" object,
            // if one exists, and an event is logged.
            counter = PlayerPrefs.GetInt("WatchVideoDialogButton", 0);

            if (counter < 2)
            {
                Constants.gledajVideoNaDugme = true;
                screenFlowController.WatchVideoDialog();
                counter++;
                PlayerPrefs.SetInt("WatchVideoDialogButton", counter);
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("dugme");
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("rw_dugme_start");
                }
            }
            FoodBowlsController("3D");
        }
        else if (objectName == "emmaDugme")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.petgameone");
            screenFlowController.TurnOffAllBubblesForBedroom();
            StopCoroutine("ShowTutorial");
            RoomTutorials._instance.TurnOffHandPointers();
        }
        else if (objectName == "oscarDugme")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.petgametwo");
            screenFlowController.TurnOffAllBubblesForBedroom();
            StopCoroutine("ShowTutorial");
            RoomTutorials._instance.TurnOffHandPointers();
        }
        else if (objectName == "mashaDugme")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.petgamethree");
            screenFlowController.TurnOffAllBubblesForBedroom();
            StopCoroutine("ShowTutorial");
            RoomTutorials._instance.TurnOffHandPointers();
        }
        else if (objectName == "ladyDogDugme")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.petgamefour");
            screenFlowController.TurnOffAllBubblesForBedroom();
            StopCoroutine("ShowTutorial");
            RoomTutorials._instance.TurnOffHandPointers();
        }
    }

    /// <summary>
    /// Bowl 1 is shown only for "2D" while the eating flag is set. For example, "2D" in the
    /// backyard still shows bowl 0, and any other string in the kitchen leaves the bowls unchanged.
    /// </summary>
    public void FoodBowlsController(string state)
    {
        if (Constants.poceoIdleZaJedenje)
        {
            if (state == "3D")
            {
                foodBowls[0].SetActive(true);
                foodBowls[1].SetActive(false);
            }
            else if (state == "2D")
            {
                foodBowls[0].SetActive(false);
                foodBowls[1].SetActive(true);
            }
        }
        else
        {
            foodBowls[0].SetActive(true);
            foodBowls[1].SetActive(false);
        }
    }

    /// <summary>
    /// Toggles the wheel screen. Opening mutes sounds, hides whichever camera is in use, brightens
    /// and hides the bedroom while asleep, and stops panning and recentring. Closing unmutes and
    /// restores the view for the current state: the kitchen camera, the dress-up move again, or the
    /// main camera with sleep lighting, swing untouched, or idle.
    /// </summary>
    public void WheelOfFortuneCamera()
    {
        if (Constants.wheelOfFortuneActive)
        {
            SoundController.soundController.MuteAllSounds("unmute");

            Constants.wheelOfFortuneActive = false;
            wheelOfFortuneCamera.gameObject.SetActive(false);
            this.wheelOfFortune.SetActive(false);

            if (Constants.poceoIdleZaJedenje)
            {
                kitchenCamera.gameObject.SetActive(true);
                hudController.TurnOnKitchen(3);
            }
            else if (Constants.poceoDressUp)
            {
                this.AdjustConsts("dressUp");
                PlayRightTransitionAnimation();
                StartCoroutine("DelayDogsMovement", "dressUp");
            }
            else
            {
                mainCamera.gameObject.SetActive(true);

                if (Constants.spavaAvatar)
                {
                    RenderSettings.ambientLight = Color.gray;
                    bedroomObj.SetActive(true);

                    TurnOnBubble();
                }
                else if (Constants.poceloLjuljanje)
                {
                    //Do nothing
                }
                else
                {
                    animManager.PlayIdle(String.Empty);
                }
            }
        }
        else
        {
            SoundController.soundController.MuteAllSounds("mute");

            StopCoroutine("ShowTutorial");
            screenFlowController.TurnOnWheelOfFortuneDialog();
            if (Constants.poceoIdleZaJedenje)
            {
                kitchenCamera.gameObject.SetActive(false);
            }
            else
            {
                mainCamera.gameObject.SetActive(false);
            }

            if (Constants.spavaAvatar)
            {
                RenderSettings.ambientLight = Color.white;
                bedroomObj.SetActive(false);
                screenFlowController.TurnOffAllBubblesForBedroom();
            }
            wheelOfFortuneCamera.gameObject.SetActive(true);
            wheelOfFortune.SetActive(true);
            isCameraPanning = false;
            returnCamera = false;

            // Also cancels a pending bedroom bubble so it cannot appear over the wheel.
            if (Constants.spavaAvatar)
            {
                TurnOffBubbleForBedroom();
                StopCoroutine("TurnOnBubbleLater");
            }
        }
    }

    /// <summary>
    /// The kitchen is drawn by the kitchen camera: the main camera gets the kitchen position and
    /// scale but is switched off. The dog goes to a fixed spot in front of the kitchen and the
    /// video-ad button is refreshed.
    /// </summary>
    public void PositionsWhileTheDogIsEating()
    {
        TurnOffAllBubbles();
        Constants.poceoIdleZaJedenje = true;       
        kitchenRoom.SetActive(true);
        fridgeButton.SetActive(true);
        mainCamera.transform.position = kitchenCamera.transform.position;
        mainCamera.transform.position = kitchenCamera.transform.position;
        mainCamera.transform.localScale = kitchenCamera.transform.localScale;
        this.transform.position = new Vector3(-0.993f, 0.000f, -0.294f);
        isCameraPanning = false;
        isEating = true;
        AdjustConsts("eat");
        mainCamera.gameObject.SetActive(false);
        kitchenCamera.gameObject.SetActive(true);

        GetComponent<SetButtonForVideo>().CheckForVideoAds();       
        RoomTutorials._instance.TurnOffHandPointers();        
    }

    /// <summary>
    /// ShowTutorial is started here, and it runs synchronously up to its first wait, so it checks
    /// Constants.poceloLjuljanje at this moment; OnSwingButtonClick calls AdjustConsts("swing")
    /// before this, so the swing pointer branch is chosen.
    /// </summary>
    public void PositionsWhileTheDogIsSwinging()
    {
        TurnOffAllBubbles();
        RoomTutorials._instance.TurnOffHandPointers();
        StopCoroutine("ShowTutorial");
        StartCoroutine("ShowTutorial");
        mainCamera.transform.position = swingCamera.transform.position;
        mainCamera.transform.rotation = swingCamera.transform.rotation;
        mainCamera.transform.localScale = swingCamera.transform.localScale;
        this.transform.position = new Vector3(-2.043f, 0.000f, this.transform.position.z);
        swingObjectDog.SetActive(true);
        swingObjectBack.SetActive(false);
        isCameraPanning = false;
        onSwing = true;
        AdjustConsts("swing");
        mainCamera.gameObject.SetActive(true);
        kitchenCamera.gameObject.SetActive(false);

        GetComponent<SetButtonForVideo>().CheckForVideoAds();
    }

    /// <summary>
    /// The water object is enabled but its particles stopped; they only play after a tap on
    /// ShowerCollider.
    /// </summary>
    public void PositionWhileTheDogIsShowering()
    {
        TurnOffAllBubbles();
        Constants.poceoIdleZaTusiranje = true;
        Constants.uKuciciJe = false;
        mainCamera.transform.position = showerCamera.transform.position;
        mainCamera.transform.rotation = showerCamera.transform.rotation;
        mainCamera.transform.localScale = showerCamera.transform.localScale;        
        this.transform.position = new Vector3(0.248f, 0.000f, 0.543f);
        showerWater.SetActive(true);
        ParticleSystem water = showerWater.GetComponent<ParticleSystem>();
        water.Stop();
        isCameraPanning = false;
        underShower = true;
        AdjustConsts("shower");
        mainCamera.gameObject.SetActive(true);
        kitchenCamera.gameObject.SetActive(false);

        GetComponent<SetButtonForVideo>().CheckForVideoAds();
        RoomTutorials._instance.TurnOffHandPointers();
        StopCoroutine("ShowTutorial");
    }

    /// <summary>
    /// Sets the toilet flag before starting ShowTutorial so its toilet branch can match, provided
    /// the swing and shower flags were already cleared by AdjustConsts("pee").
    /// </summary>
    public void PositionWhileTheDogIsPeeing()
    {
        TurnOffAllBubbles();
        Constants.poceoIdleZaWC = true;
        Constants.uKuciciJe = false;
        RoomTutorials._instance.TurnOffHandPointers();
        StopCoroutine("ShowTutorial");
        StartCoroutine("ShowTutorial");
        mainCamera.transform.position = peeCamera.transform.position;
        mainCamera.transform.rotation = peeCamera.transform.rotation;
        mainCamera.transform.localScale = peeCamera.transform.localScale;
        this.transform.position = new Vector3(0.711f, 0.000f, -0.129f);
        isCameraPanning = false;
        isPeeing = true;
        AdjustConsts("pee");
        mainCamera.gameObject.SetActive(true);
        kitchenCamera.gameObject.SetActive(false);
    }

    /// <summary>
    /// Moves the dog to x = −20, out of the backyard, with the scale from bedroomDogModelScale and
    /// a 31 degree field of view on the main camera.
    /// </summary>
    public void PositionWhileTheDogIsInTheHouse()
    {
        TurnOffAllBubbles();
        Constants.uKuciciJe = true;
        mainCamera.transform.position = bedroomCamera.transform.position;
        mainCamera.transform.rotation = bedroomCamera.transform.rotation;
        mainCamera.transform.localScale = bedroomCamera.transform.localScale;        
        mainCamera.fieldOfView = 31f; 
        this.transform.position = new Vector3(-20.0f, 0.0750f, 0.0650f);
        this.transform.localScale = bedroomDogModelScale.transform.localScale;
        isCameraPanning = false;
        inTheHouse = true;
        AdjustConsts("house");
        mainCamera.gameObject.SetActive(true);
        kitchenCamera.gameObject.SetActive(false);
    }

    /// <summary>
    /// The same as the house placement but at x = 20, and it opens the dress-up screen.
    /// </summary>
    public void PositionWhileTheDogIsInDressUp()
    {
        TurnOffAllBubbles();
        Constants.poceoDressUp = true;
        Constants.uKuciciJe = false;
        mainCamera.transform.position = dressUpCamera.transform.position;
        mainCamera.transform.rotation = dressUpCamera.transform.rotation;
        mainCamera.transform.localScale = dressUpCamera.transform.localScale;
        mainCamera.fieldOfView = 31f;
        this.transform.position = new Vector3(20.0f, 0.0750f, 0.0650f);
        this.transform.localScale = bedroomDogModelScale.transform.localScale;
        isCameraPanning = false;
        inDressUp = true;
        screenFlowController.TurnOnDressUp();
        AdjustConsts("dressUp");
        mainCamera.gameObject.SetActive(true);
        kitchenCamera.gameObject.SetActive(false);

        RoomTutorials._instance.TurnOffHandPointers();
        StopCoroutine("ShowTutorial");
    }

    /// <summary>
    /// A tap counts when press and release are under 20 px apart: 12 px right and 5 px up is 13 px,
    /// so it is passed to ClickOn3DObject; 30 px is treated as a stroke and ignored.
    /// </summary>
    void CheckSwipeBellyOrHead(bool arg)
    {
        endMousePosition = Input.mousePosition;

        var dragVector = new Vector2(endMousePosition.x - startMousePosition.x, endMousePosition.y - startMousePosition.y);

        if (dragVector.magnitude < 20f)
        {
            if (arg)
                ClickOn3DObject("BodyCollider");
            else
                ClickOn3DObject("HeadCollider");
        }
    }

    /// <summary>
    /// After 0.3 s, a drag still flagged as empty becomes head following. The animation code comes
    /// from the first mood flag set, in the order smorenJe 400, tuzanJe 300, srecanJe 200, umoranJe
    /// 500, otherwise 100, plus 1 in the house and plus 0 with the toilet flag; in neither place
    /// none is played. For example, tuzanJe in the house gives 301.
    /// </summary>
    IEnumerator CheckIfTheSwipeIsEmpty()
    {
        yield return new WaitForSeconds(0.3f);
        endMousePosition = Input.mousePosition;

        if (isDragging && emptySwipe)
        {
            emptySwipe = false;
            headFollow = true;
            animManager.PauseWaiting(0);

            if (Constants.smorenJe)
            {
                if (Constants.uKuciciJe)
                {
                    animManager.PlayAnimForFingerFollow(401);
                }
                else if (Constants.poceoIdleZaWC)
                {
                    animManager.PlayAnimForFingerFollow(400);
                }
            }
            else if (Constants.tuzanJe)
            {
                if (Constants.uKuciciJe)
                {
                    animManager.PlayAnimForFingerFollow(301);
                }
                else if (Constants.poceoIdleZaWC)
                {
                    animManager.PlayAnimForFingerFollow(300);
                }
            }
            else if (Constants.srecanJe)
            {
                if (Constants.uKuciciJe)
                {
                    animManager.PlayAnimForFingerFollow(201);
                }
                else if (Constants.poceoIdleZaWC)
                {
                    animManager.PlayAnimForFingerFollow(200);
                }
            }
            else if (Constants.umoranJe)
            {
                if (Constants.uKuciciJe)
                {
                    animManager.PlayAnimForFingerFollow(501);
                }
                else if (Constants.poceoIdleZaWC)
                {
                    animManager.PlayAnimForFingerFollow(500);
                }
            }
            else
            {
                if (Constants.uKuciciJe)
                {
                    animManager.PlayAnimForFingerFollow(101);
                }
                else if (Constants.poceoIdleZaWC)
                {
                    animManager.PlayAnimForFingerFollow(100);
                }
            }
        }
    }

    void EndEmptySwipe()
    {
        StopCoroutine("CheckIfTheSwipeIsEmpty");
        headFollow = false;
    }

    /// <summary>
    /// Detects a stroke: the pointer moved at least 0.5 px since the previous call, the main-camera
    /// ray hits the body or head, the dog is in no room, and a body or head press is active.
    /// lastPos is updated on every call from Update or CheckPetting, so movement is measured from
    /// whichever call came last. A true result also stops panning.
    /// </summary>
    bool IsItPetting()
    {
        Vector3 mousePosition = Input.mousePosition;
        float distance = Vector3.Distance(lastPos, mousePosition);
        lastPos = mousePosition;
        if (distance >= 0.5f)
        {
            RaycastHit hit;

            Ray ray1 = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray1, out hit))
            {
                if (hit.collider.name == "BodyCollider" || hit.collider.name == "HeadCollider")
                {
                    if (!isEating && !onSwing && !underShower && !inTheHouse && !inDressUp)
                    {
                        if (activePetting)
                        {
                            isCameraPanning = false;
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Runs 0.3 s after a body or head press and then once a second. The first run clears the tap
    /// flags; a stroke starts petting once, guarded by Constants.mazisAvatara, and records the
    /// start time, while a still or off-target pointer plays the end of petting and lets panning
    /// run.
    /// </summary>
    void CheckPetting()
    {
        clickOnBelly = false;
        clickOnHead = false;

        if (IsItPetting() && !onSwing && !isEating && !underShower && !inTheHouse && !inDressUp)
        {
            if (!Constants.mazisAvatara)
            {
                pettingStartTime = Time.time;
                Constants.mazisAvatara = true;
                animManager.StartedPetting();
            }
        }
        else
        {
            animManager.EndedPetting();
            isCameraPanning = true;
        }

    }

    /// <summary>
    /// Cancels the petting checks and clears the shared flag without playing an end animation.
    /// </summary>
    public void StopPettingForLevelUp()
    {
        CancelInvoke("CheckPetting");
        Constants.mazisAvatara = false;
    }

    /// <summary>
    /// Runs once a second while the water runs. The first tick starts the showering animation;
    /// while the water runs and foamHolder has no children, Washed is called on every tick. Once
    /// the water is off, it ends the animation, cancels itself and calls Washed one last time if no
    /// foam is left.
    /// </summary>
    void CheckShowering()
    {
        if (startedWashingFoam)
        {
            if (!Constants.poceloIspiranjePene)
            {                
                animManager.StartedShowering();

                Constants.poceloIspiranjePene = true;
            }


            if (foamHolder.childCount < 1)
            {
                energyController.Washed();
            }
        }
        else
        {
            animManager.EndedShowering();
            CancelInvoke("CheckShowering");

            if (foamHolder.childCount < 1)
            {
                energyController.Washed();
            }
        }
    }
    /// <summary>
    /// Ray from the HUD camera through the screen point, limited to 30 units, returning the name of
    /// the transform of the nearest hit; HUD items therefore need 3D colliders.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 touch)
    {
        var ray = hudCamera.ScreenPointToRay(touch + Vector3.forward * 4.71f);
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;
        }
        else
            return String.Empty;
    }

    /// <summary>
    /// The same test through Camera.main, the enabled camera tagged MainCamera, so the result
    /// depends on which camera holds that tag at the time.
    /// </summary>
    string RaycastFunct3DCamera(Vector3 touch)
    {

        var ray = Camera.main.ScreenPointToRay(touch + Vector3.forward * 4.71f);
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;
        }
        else
            return String.Empty;

    }

    /// <summary>
    /// Any child under foamHolder counts as foam; every room change refuses to run while foam
    /// remains.
    /// </summary>
    bool IsThereFoamOnTheDog()
    {
        if (foamHolder.childCount < 1)
            return false;
        else
            return true;
    }

    void MoveLeft()
    {
        foodControl.LeftArrow();
    }

    void MoveRight()
    {
        foodControl.RightArrow();
    }

    /// <summary>
    /// Sets the Constants room flags and the matching booleans so only one room is active, and sets
    /// room objects to match: swing props, kitchen, fridge button, bowls and shower colliders.
    /// Every scene but the shower stops the present coroutines; the shower hides the present
    /// instead. An unknown name changes nothing.
    /// </summary>
    void AdjustConsts(string scene)
    {
        if (scene == "swing")
        {
            Constants.poceoIdleZaJedenje = false;
            Constants.poceoIdleZaTusiranje = false;
            Constants.poceoIdleZaWC = false;
            Constants.uKuciciJe = false;
            Constants.poceoDressUp = false;
            Constants.poceloLjuljanje = true;
            isEating = false;
            isPeeing = false;
            underShower = false;
            inTheHouse = false;
            inDressUp = false;
            onSwing = true;
            kitchenRoom.SetActive(false);
            fridgeButton.SetActive(false);
            FoodBowlsController("3D");
            showerColliders[0].SetActive(true);
            showerColliders[1].SetActive(false);
            rewardedPresent.StopPresentCoroutines();
        }
        else if (scene == "eat")
        {
            Constants.poceloLjuljanje = false;
            Constants.poceoIdleZaTusiranje = false;
            Constants.poceoIdleZaWC = false;
            Constants.uKuciciJe = false;
            Constants.poceoDressUp = false;
            Constants.poceoIdleZaJedenje = true;
            onSwing = false;
            isPeeing = false;
            underShower = false;
            inTheHouse = false;
            inDressUp = false;
            isEating = true;
            swingObjectDog.SetActive(false);
            swingObjectBack.SetActive(true);
            FoodBowlsController("2D");
            showerColliders[0].SetActive(true);
            showerColliders[1].SetActive(false);
            rewardedPresent.StopPresentCoroutines();
        }
        else if (scene == "pee")
        {
            Constants.poceloLjuljanje = false;
            Constants.poceoIdleZaTusiranje = false;
            Constants.poceoIdleZaJedenje = false;
            Constants.uKuciciJe = false;
            Constants.poceoDressUp = false;
            Constants.poceoIdleZaWC = true;
            onSwing = false;
            isEating = false;
            underShower = false;
            inTheHouse = false;
            inDressUp = false;
            isPeeing = true;
            swingObjectDog.SetActive(false);
            swingObjectBack.SetActive(true);
            kitchenRoom.SetActive(false);
            fridgeButton.SetActive(false);
            FoodBowlsController("3D");
            showerColliders[0].SetActive(true);
            showerColliders[1].SetActive(false);
            rewardedPresent.StopPresentCoroutines();
        }
        else if (scene == "shower")
        {
            Constants.poceloLjuljanje = false;
            Constants.poceoIdleZaWC = false;
            Constants.poceoIdleZaJedenje = false;
            Constants.uKuciciJe = false;
            Constants.poceoDressUp = false;
            Constants.poceoIdleZaTusiranje = true;
            onSwing = false;
            isEating = false;
            isPeeing = false;
            inTheHouse = false;
            inDressUp = false;
            underShower = true;            
            swingObjectDog.SetActive(false);
            swingObjectBack.SetActive(true);
            kitchenRoom.SetActive(false);
            fridgeButton.SetActive(false);
            rewardedPresent.HidePresentObj(false);
            showerColliders[1].SetActive(true);
            showerColliders[0].SetActive(false);
            FoodBowlsController("3D");
        }
        else if (scene == "house")
        {
            Constants.poceloLjuljanje = false;
            Constants.poceoIdleZaWC = false;
            Constants.poceoIdleZaJedenje = false;
            Constants.poceoIdleZaTusiranje = false;
            Constants.poceoDressUp = false;
            Constants.uKuciciJe = true;
            onSwing = false;
            isEating = false;
            isPeeing = false;
            underShower = false;
            inDressUp = false;
            inTheHouse = true;
            swingObjectDog.SetActive(false);
            swingObjectBack.SetActive(true);
            kitchenRoom.SetActive(false);
            fridgeButton.SetActive(false);
            FoodBowlsController("3D");
            showerColliders[0].SetActive(true);
            showerColliders[1].SetActive(false);
            rewardedPresent.StopPresentCoroutines();
        }
        else if (scene == "dressUp")
        {
            Constants.poceloLjuljanje = false;
            Constants.poceoIdleZaWC = false;
            Constants.poceoIdleZaJedenje = false;
            Constants.poceoIdleZaTusiranje = false;
            Constants.uKuciciJe = false;
            Constants.poceoDressUp = true;
            onSwing = false;
            isEating = false;
            isPeeing = false;
            underShower = false;
            inTheHouse = false;
            inDressUp = true;
            swingObjectDog.SetActive(false);
            swingObjectBack.SetActive(true);
            kitchenRoom.SetActive(false);
            fridgeButton.SetActive(false);
            FoodBowlsController("3D");
            showerColliders[0].SetActive(true);
            showerColliders[1].SetActive(false);
            rewardedPresent.StopPresentCoroutines();
        }
    }

    /// <summary>
    /// Hidden entirely with false; with true the diamond button is always shown and the video
    /// button only when Constants.imaVideoReklame is set.
    /// </summary>
    void SetSkipSleep(bool setSkip)
    {
        if (setSkip)
        {
            if(Constants.imaVideoReklame)
            {
                skipSleepVideo.SetActive(true);
                skipSleepDiamonds.SetActive(true);
            }
            else
            {
                skipSleepVideo.SetActive(false);
                skipSleepDiamonds.SetActive(true);
            }            
        }
        else
        {            
            skipSleepVideo.SetActive(false);
            skipSleepDiamonds.SetActive(false);
        }
    }

    void SetButtonsWhenSleeping(bool state)
    {
        if (state == false)
        {
            GetComponent<SetButtonForVideo>().MopsIsSleeping();
        }
        else
        {
            GetComponent<SetButtonForVideo>().ActivateCheck();
        }
    }

    /// <summary>
    /// Restores sleep from PlayerPrefs at start; a missing key does not equal "da", so the dog
    /// starts awake. For example, with "da" saved and sleeping energy at 100 the dog wakes at once
    /// into the house and the skip dialog slides away; at 60 it stays in the house in gray light
    /// with the sleeping loop and skip buttons.
    /// </summary>
    void CheckSleeping()
    {
        if (PlayerPrefs.GetString("OstavljenDaSpava") == "da")
        {
            Constants.spavaAvatar = true;
            SetButtonsWhenSleeping(false);
            skipSleepDialog.SetActive(true);
            StopCoroutine("ShowTutorial");
        }
        else
        {
            Constants.spavaAvatar = false;
            SetButtonsWhenSleeping(true);
        }

        
        TurnOffBubbleForBedroom();
        SetSkipSleep(false);

        if (Constants.spavaAvatar)
        {
            if (energyController.ReturnSleepingRoomEnergy() >= 100)
            {
                PlayerPrefs.SetString("OstavljenDaSpava", "ne");
                Constants.spavaAvatar = false;
                animManager.FinishedSleeping();

                for (int i = 0; i < buttonsOffWhenSleeping.Length; i++)
                {
                    buttonsOffWhenSleeping[i].SetActive(true);
                }

                TurnOffBubbleForBedroom();
                PositionWhileTheDogIsInTheHouse();
                Constants.zabranaKlika = false;
                PlayerPrefs.SetString("OstavljenDaSpava", "ne");
                skipSleepDialog.GetComponent<Animator>().SetInteger("moveSkipDialog", 2);
                Invoke("SkipSleepCameraDown", 0.2f);
            }
            else
            {
                Constants.spavaAvatar = true;
                PositionWhileTheDogIsInTheHouse();
                RenderSettings.ambientLight = Color.gray;
                animManager.PlayIdle(String.Empty);
                Constants.srecanJe = true;
                for (int i = 0; i < buttonsOffWhenSleeping.Length; i++)
                {
                    buttonsOffWhenSleeping[i].SetActive(false);
                }
                boneLight.SetActive(false);
                dustParticles.SetActive(false);
                ButtonImageControll(3);
                animManager.SleepingLoop();
                SetSkipSleep(true);
            }
        }
    }

    void TurnOffBubbleForBedroom()
    {
        screenFlowController.TurnOffAllBubblesForBedroom();
    }

    void TurnOffAllBubbles()
    {
        screenFlowController.TurnOffAllBubbles();
    }

    void TurnOnBubble()
    {
        StartCoroutine("TurnOnBubbleLater");
    }

    bool CheckForNativeAds()
    {
        if (Constants.imaNativeAd && !string.IsNullOrEmpty(Constants.adtitle) && !string.IsNullOrEmpty(Constants.adCalltoAction) && !string.IsNullOrEmpty(Constants.adDescription))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// After 5 s, unless the daily bonus is showing, it picks one bedroom bubble: index 4 for a
    /// native ad when its fields are filled and "BlokirajReklame" is unset, otherwise the first of
    /// the four CheckExternalApps entries not installed, tested in the order shown, giving 0, 2, 1
    /// or 3. When every entry is installed, no bubble opens.
    /// </summary>
    IEnumerator TurnOnBubbleLater()
    {
        yield return new WaitForSeconds(5.0f);
        if (this.screenFlowController.IsDailyBonusActive())
        {
            yield break;
        }
        if (CheckForNativeAds() && !PlayerPrefs.HasKey("BlokirajReklame"))
        {
            screenFlowController.TurnOnBubbleForBedroom(4);
        }
        else if (!CheckExternalApps._instance.ifAppInstalled(CheckExternalApps.appList.Emma))
        {
            screenFlowController.TurnOnBubbleForBedroom(0);
        }
        else if (!CheckExternalApps._instance.ifAppInstalled(CheckExternalApps.appList.Masha))
        {
            screenFlowController.TurnOnBubbleForBedroom(2);
        }
        else if (!CheckExternalApps._instance.ifAppInstalled(CheckExternalApps.appList.Oscar))
        {
            screenFlowController.TurnOnBubbleForBedroom(1);
        }
        else if (!CheckExternalApps._instance.ifAppInstalled(CheckExternalApps.appList.LadyDog))
        {
            screenFlowController.TurnOnBubbleForBedroom(3);
        }        
    }

    /// <summary>
    /// Adds the given sleeping energy through the energy controller, hides bubbles and switches
    /// music to the current mood.
    /// </summary>
    public void SkippedSleepOnButton(int energy)
    {
        energyController.SkipedSleeping(energy);
        TurnOffAllBubbles();
        MusicController._instance.SetMusicForCurrentMood();
    }

    /// <summary>
    /// Moves the sleep camera back, then after 0.5 s hides the skip dialog and shows the
    /// sleeping-hidden buttons again.
    /// </summary>
    void SkipSleepCameraDown()
    {
        mainCamera.GetComponent<Animator>().SetInteger("moveSleepCamera", 2);
        StopCoroutine("WaitBeforeTurninOffSkipDialog");
        StartCoroutine("WaitBeforeTurninOffSkipDialog");
    }

    IEnumerator WaitBeforeTurninOffSkipDialog()
    {
        yield return new WaitForSeconds(0.5f);
        skipSleepDialog.SetActive(false);
        for (int i = 0; i < buttonsOffWhenSleeping.Length; i++)
        {
            buttonsOffWhenSleeping[i].SetActive(true);
        }
    }

    void TurnOnSkipSleepDialog()
    {
        skipSleepDialog.SetActive(true);
    }

    /// <summary>
    /// Reverses the lights-out: white light, bone light and dust back, taps unblocked, "ne" saved
    /// so the next launch starts awake, and the skip dialog and camera animated away.
    /// </summary>
    public void WakeUpAvatarWhenTheEnergyIsFull()
    {
        TurnOffAllBubbles();
        PlayerPrefs.SetInt("IsHeSleeping", 0);
        RenderSettings.ambientLight = Color.white;
        animManager.FinishedSleeping();
        skipSleepDialog.GetComponent<Animator>().SetInteger("moveSkipDialog", 2);
        Invoke("SkipSleepCameraDown", 0.2f);
        boneLight.SetActive(true);
        dustParticles.SetActive(true);
        Constants.spavaAvatar = false;
        Constants.zabranaKlika = false;
        PlayerPrefs.SetString("OstavljenDaSpava", "ne");
        TurnOffBubbleForBedroom();
    }

    /// <summary>
    /// Press (0) stores the name and sets "dugmePritisnuto" on that object's Animator; release
    /// resets it on the stored name. Names containing "ButtonBuy" are skipped, and GameObject.Find
    /// does not see inactive objects, so a button hidden by its own press is not reset.
    /// </summary>
    void ButtonAnimation(string arg, int on)
    {
        if (!arg.Contains("ButtonBuy") && !Constants.fullScreenActive)
        {
            if (on == 0)
            {
                pom = arg;
                if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }
            else
            {
                if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }
    }

    /// <summary>
    /// Plays the first matching transition for the mood flags in the order piskiMuSe 73, gladanJe
    /// 75, umoranJe 72, smorenJe 74, otherwise 76. Each stops current sounds first; the first and
    /// third pick one of two delayed sounds at even odds.
    /// </summary>
    private void PlayRightTransitionAnimation()
    {
        if(Constants.piskiMuSe)
        {
            MusicController._instance.SetMusicForCurrentMood();
            animManager.PlayAnimation(73);
            SoundController.soundController.StopTheCoroutine();
            SoundController.soundController.StopAllSounds();
            int smorIzgledChange = UnityEngine.Random.Range(0, 100);
            if(smorIzgledChange < 50)
            {
                SoundController.soundController.PlaySoundWithDelayFunction(26, 0.2f);
            }
            else
            {
                SoundController.soundController.PlaySoundWithDelayFunction(27, 0.2f);
            }
            
        }
        else if(Constants.gladanJe)
        {
            MusicController._instance.SetMusicForCurrentMood();
            animManager.PlayAnimation(75);
            SoundController.soundController.StopTheCoroutine();
            SoundController.soundController.StopAllSounds();            
            SoundController.soundController.PlaySoundWithDelayFunction(30, 2.1f);
        }
        else if(Constants.umoranJe)
        {
            MusicController._instance.SetMusicForCurrentMood();
            animManager.PlayAnimation(72);
            SoundController.soundController.StopTheCoroutine();
            SoundController.soundController.StopAllSounds();
            int smorIzgledChange = UnityEngine.Random.Range(0, 100);
            if (smorIzgledChange < 50)
            {
                SoundController.soundController.PlaySoundWithDelayFunction(37, 0.2f);
            }
            else
            {
                SoundController.soundController.PlaySoundWithDelayFunction(38, 0.2f);
            }
        }
        else if(Constants.smorenJe)
        {
            MusicController._instance.SetMusicForCurrentMood();
            animManager.PlayAnimation(74);
            SoundController.soundController.StopTheCoroutine();
            SoundController.soundController.StopAllSounds();            
            SoundController.soundController.PlaySoundWithDelayFunction(28, 2.2f);
        }
        else
        {
            MusicController._instance.SetMusicForCurrentMood();
            animManager.PlayAnimation(76);
            SoundController.soundController.StopTheCoroutine();
            SoundController.soundController.StopAllSounds();
            SoundController.soundController.PlaySound(21);
        }
    }

    #region Buttons Functions
    /// <summary>
    /// Each room button checks that taps are not blocked, the dog is not already in that room and
    /// no foam is left. AdjustConsts runs before DelayDogsMovement so the move and any tutorial see
    /// the new flags; the main bubble is then rescheduled.
    /// </summary>
    public void OnSwingButtonClick()
    {
        if (!Constants.zabranaKlika && !onSwing && !IsThereFoamOnTheDog())
        {
            AdjustConsts("swing");
            StartCoroutine("DelayDogsMovement", "swing");
            soundControler.PlayStandardOnLoop(21, true);
            MusicController._instance.SwingingAndTheWheelMusicTheme();
            MusicController._instance.ResetAllBools();
            StopCoroutine("TurnOnMainBubble");
            StartCoroutine("TurnOnMainBubble");
        }
    }

    /// <summary>
    /// Entering the kitchen ends the swing animation and running water, stops all sounds and plays
    /// animation 77 before the move.
    /// </summary>
    public void OnFoodButtonClick()
    {
        if (!Constants.zabranaKlika && !isEating && !IsThereFoamOnTheDog())
        {
            if (onSwing)
            {
                animManager.EndedSwinging();
                MusicController._instance.SetMusicForCurrentMood();
            }

            AdjustConsts("eat");
            SoundController.soundController.StopTheCoroutine();
            SoundController.soundController.StopAllSounds();
            animManager.PlayAnimation(77);
            StartCoroutine("DelayDogsMovement", "eating");
            soundControler.PlayStandardOnLoop(21, true);
            CancelShowerOnTransition();
            StopCoroutine("TurnOnMainBubble");
            StartCoroutine("TurnOnMainBubble");
        }
    }

    public void OnShowerButtonClick()
    {
        if (!Constants.zabranaKlika && !underShower && !IsThereFoamOnTheDog())
        {
            if (onSwing)
            {
                animManager.EndedSwinging();
                MusicController._instance.SetMusicForCurrentMood();
            }
            AdjustConsts("shower");
            PlayRightTransitionAnimation();
            StartCoroutine("DelayDogsMovement", "shower");
            soundControler.PlayStandardOnLoop(21, false);
            StopCoroutine("TurnOnMainBubble");
            StartCoroutine("TurnOnMainBubble");
        }
    }

    public void OnToiletButtonClick()
    {
        if (!Constants.zabranaKlika && !isPeeing && !IsThereFoamOnTheDog())
        {
            if (onSwing)
            {
                animManager.EndedSwinging();
                MusicController._instance.SetMusicForCurrentMood();
            }


            AdjustConsts("pee");
            PlayRightTransitionAnimation();
            StartCoroutine("DelayDogsMovement", "pee");
            soundControler.PlayStandardOnLoop(21, false);
            CancelShowerOnTransition();
            StopCoroutine("TurnOnMainBubble");
            StartCoroutine("TurnOnMainBubble");
        }
    }

    public void OnHouseButtonClick()
    {
        if (!Constants.zabranaKlika && !inTheHouse && !IsThereFoamOnTheDog())
        {
            if (onSwing)
            {
                animManager.EndedSwinging();
                MusicController._instance.SetMusicForCurrentMood();
            }
            AdjustConsts("house");
            SoundController.soundController.StopAllSounds();
            animManager.PlayIdle(String.Empty);
            StartCoroutine("DelayDogsMovement", "house");
            soundControler.PlayStandardOnLoop(21, false);
            StopCoroutine("ShowTutorial");
            StartCoroutine("ShowTutorial");
            CancelShowerOnTransition();
            StopCoroutine("TurnOnMainBubble");
            StartCoroutine("TurnOnMainBubble");
        }
    }

    public void OnDressUpButtonClick()
    {
        if (!Constants.zabranaKlika && !inDressUp && !IsThereFoamOnTheDog())
        {
            if (onSwing)
            {
                animManager.EndedSwinging();
            }
            AdjustConsts("dressUp");
            PlayRightTransitionAnimation();

            StartCoroutine("DelayDogsMovement", "dressUp");
            soundControler.PlayStandardOnLoop(21, true);
            CancelShowerOnTransition();
            StopCoroutine("TurnOnMainBubble");
            StartCoroutine("TurnOnMainBubble");
        }
    }

    /// <summary>
    /// Clears the flags of whichever room is active, checked in the order swing, eating, shower,
    /// toilet, house, dress-up, wheel, then starts DelayDogsReturn. The shared tail after it runs
    /// even when no room matched: shadow on, kitchen camera off, mood transition, bowls reset and
    /// bubble rescheduled.
    /// </summary>
    public void OnReturnToMainSceneButtonClick()
    {
        if (!Constants.zabranaKlika && !IsThereFoamOnTheDog())
        {
            if (onSwing)
            {
                Constants.poceloLjuljanje = false;
                onSwing = false;
                swingObjectDog.SetActive(false);
                swingObjectBack.SetActive(true);
                StartCoroutine("DelayDogsReturn", "swing");
            }
            else if (isEating)
            {
                kitchenRoom.SetActive(false);
                Constants.poceoIdleZaJedenje = false;
                isEating = false;
                StartCoroutine("DelayDogsReturn", "eating");
            }
            else if (underShower)
            {
                showerColliders[0].SetActive(true);
                showerColliders[1].SetActive(false);
                underShower = false;
                Constants.poceoIdleZaTusiranje = false;
                showerWater.SetActive(false);
                StartCoroutine("DelayDogsReturn", "shower");
                CancelShowerOnTransition();
            }
            else if (isPeeing)
            {
                isPeeing = false;
                Constants.poceoIdleZaWC = false;
                StartCoroutine("DelayDogsReturn", "pee");
            }
            else if (inTheHouse)
            {
                Constants.uKuciciJe = false;
                inTheHouse = false;
                StartCoroutine("DelayDogsReturn", "house");
            }
            else if (inDressUp)
            {
                inDressUp = false;
                Constants.poceoDressUp = false;
                Constants.dressUpSobaAktivna = false;
                StartCoroutine("DelayDogsReturn", "dressUp");
            }
            else if (Constants.wheelOfFortuneActive)
            {
                mainSplash.SetActive(true);
                Constants.wheelOfFortuneActive = false;
                StartCoroutine("DelayDogsReturn", "wheel");
            }
            mopsShadow.SetActive(true);
            kitchenCamera.gameObject.SetActive(false);
            PlayRightTransitionAnimation();
            StopCoroutine("ShowTutorial");
            RoomTutorials._instance.TurnOffHandPointers();
            FoodBowlsController("3D");
            soundControler.PlayStandardOnLoop(21, false);
            StopCoroutine("TurnOnMainBubble");
            StartCoroutine("TurnOnMainBubble");
        }
    }

    /// <summary>
    /// These handlers only log; the fridge handler also opens the refrigerator screen.
    /// </summary>
    public void OnSettingsButtonClick()
    {
        Debug.Log("You are entering settings!");
    }

    public void OnScreenShotButtonClick()
    {
        Debug.Log("You are taking screen shot!");
    }

    public void OnAddCoinsButtonClick()
    {
        Debug.Log("You are buying coins!");
    }

    public void OnAddDiamondsButtonClick()
    {
        Debug.Log("You are buying diamonds!");
    }

    public void OnShopButtonClick()
    {
        Debug.Log("You are entering the shop!");
    }

    public void OnMakeupButtonClick()
    {
        Debug.Log("You are enetering makeup mode!");
    }

    public void OnPrizeButtonClick()
    {
        Debug.Log("You are entring prize screen!");
    }

    public void OnRefrigeratorButtonClick()
    {
        Debug.Log("Opening Fridge!");
        screenFlowController.TurnOnRefrigerator();
    }

    #endregion
}
