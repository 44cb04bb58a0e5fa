/*
 * Runs the in-game food shop shown while the fridge is open. It lets the player browse six food
 * categories on a sliding shelf, change quantities, and buy items with coins, diamonds or a
 * rewarded video. Update turns a mouse press and release on the same object into a click and sends
 * it to ClickOn2DObject or ClickOn3DObject. Those change the active category through
 * SetActiveFood, which sets currentScreen, or buy through BuyFood, which spawns falling food and
 * adds to per-category counts. The counts are loaded from PlayerPrefsX in OnEnable and saved in
 * OnDisable. The shelf slides in FixedUpdate toward positions set by the arrow clicks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FoodShop : MonoBehaviour
{
	public ScreenFlowController screenFlowController;

	public CoinsController coinsController;

	public MainSceneManager mainSceneManager;

	public Transform boughtFoodHolder;

	public Camera hudCamera;

	public Camera mainCamera;

	/// <summary>
	/// Object names hit by the 3D and HUD rays on mouse press; Update compares them with the names
	/// hit on release.
	/// </summary>
	private string res3DCamera;

	private string res2DCamera;

	public FoodShop.FoodType[] foodType;

	/// <summary>
	/// Item index saved when a rewarded video starts, so WathedVideoAdForFood knows which item to
	/// grant.
	/// </summary>
	private int currentFoodForVideo;

	public Animator basketAnim;

	public Animator screenAnim;

	public Animator fridgeCamAnim;

	public GameObject switchCamera;

	/// <summary>
	/// While true, Update ignores all input, including Escape. It is set during the open animation
	/// and after an exit starts.
	/// </summary>
	private bool blockClick;

	private bool blockSlider;

	public Text categoryName;

	public XmlParserKojiVracaText xmlParser;

	/// <summary>
	/// SetActiveFood sets at most one of these six flags. BoughtFood uses them to pick which amount
	/// array a purchase goes into.
	/// </summary>
	private bool activeFoodDrinks;

	private bool activeFoodFastFood;

	private bool activeFoodFruits;

	private bool activeFoodMeals;

	private bool activeFoodSweets;

	private bool activeFoodVeggies;

	[Header("Food Shop Elements")]
	public Transform foodShelfs;

	public Transform cubeLeft;

	public Transform cubeRight;

	/// <summary>
	/// Shelf position recorded on the first open after the "fridge" key is cleared. The right-arrow
	/// wrap lerps back here.
	/// </summary>
	private Vector3 foodShelfPosition;

	private Vector3 startingFoodShopPosition;

	/// <summary>
	/// Number of steps the shelf has slid from its start. Right arrows add one and left arrows
	/// subtract one. At 6 it wraps to 0, and below 0 it wraps to 5.
	/// </summary>
	private int foodShelfCounter;

	private bool som;

	private bool blockSliderLeft;

	private bool activateShelfLerpRight;

	private bool activateShelfLerpLeft;

	private Vector3 shelfPos;

	private float distanceLeft;

	private float distanceRight;

	/// <summary>
	/// Horizontal distance between cubeLeft and cubeRight, used as the width of one shelf step.
	/// </summary>
	private float abs;

	private Vector3 targetPosition;

	private Vector3 leftResetPos;

	private GameObject buttonAnim;

	/// <summary>
	/// Bought amounts per item for each category, six slots each, indexed by item. They persist
	/// under matching PlayerPrefsX keys.
	/// </summary>
	private int[] foodAmountDrinks = new int[6];

	private int[] foodAmountFastFood = new int[6];

	private int[] foodAmountFruits = new int[6];

	private int[] foodAmountsVeggies = new int[6];

	private int[] foodAmountMeals = new int[6];

	private int[] foodAmountSweets = new int[6];

	/// <summary>
	/// Index into foodType of the shown category. It stays -1 until the first SetActiveFood call
	/// with a known name.
	/// </summary>
	private int currentScreen = -1;

	/// <summary>
	/// The order matches the indices SetActiveFood assigns (0 drinks through 5 sweets), so
	/// screenNames[i] selects foodType[i].
	/// </summary>
	private string[] screenNames = new string[]
	{
		"DrinksButton",
		"FruitsButton",
		"VeggiesButton",
		"HealthyButton",
		"FastFB",
		"SweetsButton"
	};

	/// <summary>
	/// Holds the name of the HUD object pressed, so the release unpresses that same object.
	/// </summary>
	private string pom = string.Empty;

	private void Start()
	{
	}

	private void Awake()
	{
		this.CheckABVersion();
	}

	/// <summary>
	/// Unity calls Awake before OnEnable, so under Constants.BTest the B prices and energies
	/// replace the defaults before SetFoodPrices shows them.
	/// </summary>
	private void CheckABVersion()
	{
		if (Constants.BTest)
		{
			for (int i = 0; i < this.foodType.Length; i++)
			{
				for (int j = 0; j < this.foodType[i].setFood.Length; j++)
				{
					this.foodType[i].setFood[j].foodPrice = this.foodType[i].setFood[j].foodPriceTestB;
					this.foodType[i].setFood[j].foodEnergy = this.foodType[i].setFood[j].foodEnergyTestB;
				}
			}
		}
		else
		{
			Debug.Log("Current Test Version is A ========>>>> Food Shop");
		}
	}

	/// <summary>
	/// Plays the open animations and unlocks input after 1.5 seconds. Before that, it records the
	/// shelf start only if the "fridge" key is missing; exiting deletes that key, so each fresh
	/// open records it again.
	/// </summary>
	private IEnumerator StartAnimatingScreen()
	{
		this.AnimateScreen(true);
		this.AnimateFridgeCamera(true);
		yield return new WaitForSeconds(1.5f);
		if (!PlayerPrefs.HasKey("fridge"))
		{
			this.foodShelfPosition = this.foodShelfs.position;
			this.startingFoodShopPosition = this.foodShelfs.position;
			PlayerPrefs.SetString("fridge", "friz");
		}
		this.blockClick = false;
		yield break;
	}

	/// <summary>
	/// StartCoroutine runs the open routine only up to its first wait. Setting blockClick to true
	/// right after still holds, because the routine clears it only after 1.5 seconds. Missing count
	/// arrays load as six zeros.
	/// </summary>
	private void OnEnable()
	{
		Constants.otvorenJeFrizider = true;
		this.mainSceneManager.FoodBowlsController("3D");
		base.StopCoroutine("StartAnimatingScreen");
		base.StartCoroutine("StartAnimatingScreen");
		this.blockClick = true;
		this.foodAmountDrinks = PlayerPrefsX.GetIntArray("foodAmountDrinks", 0, 6);
		this.foodAmountFastFood = PlayerPrefsX.GetIntArray("foodAmountFastFood", 0, 6);
		this.foodAmountFruits = PlayerPrefsX.GetIntArray("foodAmountFruits", 0, 6);
		this.foodAmountMeals = PlayerPrefsX.GetIntArray("foodAmountMeals", 0, 6);
		this.foodAmountSweets = PlayerPrefsX.GetIntArray("foodAmountSweets", 0, 6);
		this.foodAmountsVeggies = PlayerPrefsX.GetIntArray("foodAmountsVeggies", 0, 6);
		SoundController.soundController.PlayInterfaceSound(SoundType.cashout);
		// Lock state must be set before TurnOnRandomFoodType, because SetActiveFood reads
		// lockedFood to choose button modes and the category title.
		this.SetLockedFood();
		this.SetFoodPrices();
		this.TurnOnRandomFoodType("random");
	}

	/// <summary>
	/// Saves the six count arrays so purchases made during this visit survive the next load in
	/// OnEnable.
	/// </summary>
	private void OnDisable()
	{
		PlayerPrefsX.SetIntArray("foodAmountDrinks", this.foodAmountDrinks);
		PlayerPrefsX.SetIntArray("foodAmountFastFood", this.foodAmountFastFood);
		PlayerPrefsX.SetIntArray("foodAmountFruits", this.foodAmountFruits);
		PlayerPrefsX.SetIntArray("foodAmountMeals", this.foodAmountMeals);
		PlayerPrefsX.SetIntArray("foodAmountSweets", this.foodAmountSweets);
		PlayerPrefsX.SetIntArray("foodAmountsVeggies", this.foodAmountsVeggies);
		this.blockClick = false;
		Constants.otvorenJeFrizider = false;
	}

	private void AnimateScreen(bool state)
	{
		this.screenAnim.SetBool("FoodShopState", state);
	}

	private void AnimateFridgeCamera(bool state)
	{
		this.fridgeCamAnim.SetBool("activateFoodShopCamera", state);
	}

	/// <summary>
	/// Closes the shop. The shelf reset and room switch wait in GettingOut until the 1.1-second
	/// close animation has played.
	/// </summary>
	private void Exit()
	{
		this.blockClick = true;
		this.AnimateScreen(false);
		this.AnimateFridgeCamera(false);
		this.screenFlowController.TurnOffFoodShopUI();
		base.StopCoroutine("GettingOut");
		base.StartCoroutine("GettingOut");
		SoundController.soundController.PlayInterfaceSound(SoundType.close);
	}

	/// <summary>
	/// Does the same shelf and category reset as GettingOut, but at once and without switching to
	/// the kitchen. The bowls stay in 3D mode.
	/// </summary>
	public void QuitFoodShopWhenBuyingDiamonds()
	{
		this.blockClick = true;
		this.AnimateScreen(false);
		this.AnimateFridgeCamera(false);
		this.screenFlowController.TurnOffFoodShopUI();
		this.foodShelfs.position = this.startingFoodShopPosition;
		this.activateShelfLerpLeft = false;
		this.activateShelfLerpRight = false;
		this.SetActiveFood(this.screenNames[0]);
		this.foodShelfs.position = new Vector3(-0.813f, this.foodShelfs.position.y, this.foodShelfs.position.z);
		this.foodShelfCounter = 0;
		PlayerPrefs.DeleteKey("fridge");
		this.mainSceneManager.FoodBowlsController("3D");
	}

	/// <summary>
	/// After the close delay, shows the kitchen and puts the shelf, counter and category back on
	/// drinks. It deletes the "fridge" key so the next open re-records the shelf start, then
	/// switches the bowls to 2D.
	/// </summary>
	private IEnumerator GettingOut()
	{
		yield return new WaitForSeconds(1.1f);
		this.screenFlowController.TurnOnKitchenRoom();
		this.foodShelfs.position = this.startingFoodShopPosition;
		this.activateShelfLerpLeft = false;
		this.activateShelfLerpRight = false;
		this.SetActiveFood(this.screenNames[0]);
		this.foodShelfs.position = new Vector3(-0.813f, this.foodShelfs.position.y, this.foodShelfs.position.z);
		this.foodShelfCounter = 0;
		PlayerPrefs.DeleteKey("fridge");
		this.DelayBowlSwitch();
		yield break;
	}

	private void DelayBowlSwitch()
	{
		this.mainSceneManager.FoodBowlsController("2D");
	}

	/// <summary>
	/// Adds the amount to slot whatFood of the active category's array. For example, buying 3 of
	/// item 2 while drinks is active raises foodAmountDrinks[2] by 3. It then opens the basket.
	/// </summary>
	private void BoughtFood(int whatFood, int amount)
	{
		if (this.activeFoodDrinks)
		{
			this.foodAmountDrinks[whatFood] += amount;
		}
		else if (this.activeFoodFastFood)
		{
			this.foodAmountFastFood[whatFood] += amount;
		}
		else if (this.activeFoodFruits)
		{
			this.foodAmountFruits[whatFood] += amount;
		}
		else if (this.activeFoodMeals)
		{
			this.foodAmountMeals[whatFood] += amount;
		}
		else if (this.activeFoodSweets)
		{
			this.foodAmountSweets[whatFood] += amount;
		}
		else if (this.activeFoodVeggies)
		{
			this.foodAmountsVeggies[whatFood] += amount;
		}
		this.AnimateBasket(true);
	}

	/// <summary>
	/// A category is locked while its unlock level is above the player level. For example, with
	/// lockedFoodTillLevel 4 it is locked at levels 1 to 3 and unlocked from level 4 up.
	/// </summary>
	private void SetLockedFood()
	{
		for (int i = 0; i < this.foodType.Length; i++)
		{
			for (int j = 0; j < this.foodType[i].setFood.Length; j++)
			{
				if (this.foodType[i].lockedFoodTillLevel > Constants.level)
				{
					this.foodType[i].lockedFood = true;
				}
				else
				{
					this.foodType[i].lockedFood = false;
				}
			}
		}
	}

	/// <summary>
	/// Puts each item button of the category in its mode: Locked for a locked category, otherwise
	/// Coin or Video as configured. It greys the item images with RGB 144 when locked and restores
	/// full white when unlocked.
	/// </summary>
	private void SetDifferentWaysForBuyingFood(int whatScreen)
	{
		for (int i = 0; i < this.foodType[whatScreen].setFood.Length; i++)
		{
			if (this.foodType[whatScreen].lockedFood)
			{
				this.foodType[whatScreen].notifLockedFood.SetActive(false);
				if (this.foodType[whatScreen].setFood[i].unlockingType == FoodShop.BuyingFoodType.Coin)
				{
					this.foodType[whatScreen].setFood[i].foodPlaceHolder.GetComponent<SetUpFoodButton>().TurnOnButton(FoodShop.BuyingFoodType.Locked);
				}
				else if (this.foodType[whatScreen].setFood[i].unlockingType == FoodShop.BuyingFoodType.Video)
				{
					this.foodType[whatScreen].setFood[i].foodPlaceHolder.GetComponent<SetUpFoodButton>().TurnOnButton(FoodShop.BuyingFoodType.Locked);
				}
				Image[] componentsInChildren = this.foodType[this.currentScreen].setFood[i].jumpingOutPosition.GetComponentsInChildren<Image>();
				for (int j = 0; j < componentsInChildren.Length; j++)
				{
					componentsInChildren[j].color = new Color32(144, 144, 144, byte.MaxValue);
				}
			}
			else
			{
				this.foodType[whatScreen].notifLockedFood.SetActive(false);
				if (this.foodType[whatScreen].setFood[i].unlockingType == FoodShop.BuyingFoodType.Coin)
				{
					this.foodType[whatScreen].setFood[i].foodPlaceHolder.GetComponent<SetUpFoodButton>().TurnOnButton(FoodShop.BuyingFoodType.Coin);
				}
				else if (this.foodType[whatScreen].setFood[i].unlockingType == FoodShop.BuyingFoodType.Video)
				{
					this.foodType[whatScreen].setFood[i].foodPlaceHolder.GetComponent<SetUpFoodButton>().TurnOnButton(FoodShop.BuyingFoodType.Video);
				}
				Image[] componentsInChildren2 = this.foodType[this.currentScreen].setFood[i].jumpingOutPosition.GetComponentsInChildren<Image>();
				for (int k = 0; k < componentsInChildren2.Length; k++)
				{
					componentsInChildren2[k].color = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);
				}
			}
		}
	}

	/// <summary>
	/// Deactivates every category header, then activates only the chosen one, so exactly one header
	/// looks selected.
	/// </summary>
	private void SetButtonState(int whatScreen)
	{
		for (int i = 0; i < this.foodType.Length; i++)
		{
			this.foodType[i].holderButtons.GetComponent<SetUpHeaderButton>().SetActiveButton(false);
		}
		this.foodType[whatScreen].holderButtons.GetComponent<SetUpHeaderButton>().SetActiveButton(true);
	}

	/// <summary>
	/// Shows each item's base price and resets the pending quantity to 1 and the pending price to
	/// the base price, so quantities chosen on a previous visit are discarded.
	/// </summary>
	private void SetFoodPrices()
	{
		for (int i = 0; i < this.foodType.Length; i++)
		{
			for (int j = 0; j < this.foodType[i].setFood.Length; j++)
			{
				this.foodType[i].setFood[j].foodPlaceHolder.GetComponent<SetUpFoodButton>().SetPrices(this.foodType[i].setFood[j].foodPrice);
				this.foodType[i].setFood[j].foodPlaceHolder.GetComponent<SetUpFoodButton>().ResetAllAmounts();
				this.foodType[i].setFood[j].tempFoodAmount = 1;
				this.foodType[i].setFood[j].tempFoodPrice = this.foodType[i].setFood[j].foodPrice;
			}
		}
	}

	/// <summary>
	/// A click counts only when press and release hit objects with the same name, so dragging off a
	/// button cancels it. If both rays miss, the empty names match, but no handler acts on an empty
	/// name.
	/// </summary>
	private void Update()
	{
		if (this.blockClick)
		{
			return;
		}
		if (Input.GetKeyUp(KeyCode.Escape) && !Constants.Chartboost)
		{
			this.Exit();
		}
		if (Input.GetMouseButtonDown(0))
		{
			this.res3DCamera = this.RaycastFunct3DCamera(Input.mousePosition);
			this.res2DCamera = this.RaycastFunct2DCamera(Input.mousePosition);
			this.buttonAnim = this.RaycastFunct3DCameraAnim(Input.mousePosition);
			this.ButtonAnimation(this.buttonAnim, 0);
			this.ButtonAnimation2D(this.res2DCamera, 0);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string released3D = this.RaycastFunct3DCamera(Input.mousePosition);
			string released2D = this.RaycastFunct2DCamera(Input.mousePosition);
			if (this.res3DCamera == released3D)
			{
				this.ClickOn3DObject(released3D);
			}
			if (this.res2DCamera == released2D)
			{
				this.ClickOn2DObject(released2D);
			}
			this.ButtonAnimation(this.buttonAnim, 1);
			this.ButtonAnimation2D(this.res2DCamera, 1);
		}
	}

	/// <summary>
	/// FixedUpdate uses Time.deltaTime, which here equals the fixed step. At 0.02 s, a factor of 10
	/// moves the shelf 20% of the remaining distance each step. At step 6 on the right or below 0
	/// on the left, it lerps to the wrap position instead and schedules the counter reset 0.5 s
	/// later, only once.
	/// </summary>
	private void FixedUpdate()
	{
		if (this.activateShelfLerpRight)
		{
			if (this.foodShelfCounter == 6)
			{
				this.foodShelfs.position = Vector3.Lerp(this.foodShelfs.position, this.foodShelfPosition, Time.deltaTime * 15f);
				if (!this.blockSlider)
				{
					base.Invoke("ResetPositions", 0.5f);
					this.blockSlider = true;
				}
			}
			else
			{
				this.foodShelfs.transform.position = Vector3.Lerp(this.foodShelfs.transform.position, this.targetPosition, Time.deltaTime * 10f);
			}
		}
		else if (this.activateShelfLerpLeft)
		{
			if (this.foodShelfCounter < 0)
			{
				this.foodShelfs.position = Vector3.Lerp(this.foodShelfs.position, this.leftResetPos, Time.deltaTime * 15f);
				if (!this.blockSliderLeft)
				{
					base.Invoke("ResetPositionsLeft", 0.5f);
					this.blockSliderLeft = true;
				}
			}
			else
			{
				this.foodShelfs.transform.position = Vector3.Lerp(this.foodShelfs.transform.position, this.targetPosition, Time.deltaTime * 10f);
			}
		}
	}

	/// <summary>
	/// Ends the right-side wrap. The shelf is back at its start, so the counter returns to 0 and
	/// arrows unblock.
	/// </summary>
	private void ResetPositions()
	{
		this.activateShelfLerpRight = false;
		this.foodShelfCounter = 0;
		this.blockSlider = false;
	}

	/// <summary>
	/// Ends the left-side wrap. The shelf sits on the last of the six steps, so the counter becomes
	/// 5.
	/// </summary>
	private void ResetPositionsLeft()
	{
		this.activateShelfLerpLeft = false;
		this.foodShelfCounter = 5;
		this.blockSliderLeft = false;
	}

	/// <summary>
	/// Arrows on the HUD both slide the shelf and change category. Both blockSlider flags must be
	/// clear, so no arrow works during a wrap.
	/// </summary>
	public void ClickOn2DObject(string objName)
	{
		if (objName == "LeftArrowButtonF" && !this.blockSliderLeft && !this.blockSlider)
		{
			// If the previous left slide is still moving, jump to its target first, so each click
			// steps exactly one shelf width from a settled position.
			if (this.activateShelfLerpLeft)
			{
				this.activateShelfLerpLeft = false;
				this.foodShelfs.transform.position = this.targetPosition;
			}
			SoundController.soundController.PlayInterfaceSound(SoundType.up);
			this.distanceLeft = this.cubeLeft.position.x;
			this.distanceRight = this.cubeRight.position.x;
			this.shelfPos = this.foodShelfs.transform.position;
			this.abs = Mathf.Abs(this.distanceRight - this.distanceLeft);
			// For example, with cubes at x -1 and 1, abs is 2, and a shelf at x 0 gets target x 2.
			this.targetPosition = new Vector3(this.shelfPos.x + this.abs, this.foodShelfs.transform.position.y, this.foodShelfs.transform.position.z);
			this.currentScreen--;
			if (this.currentScreen < 0)
			{
				this.currentScreen = this.foodType.Length - 1;
			}
			// Going left from counter 0 gives -1. FixedUpdate then ignores targetPosition and
			// lerps to leftResetPos instead.
			this.foodShelfCounter--;
			this.SetActiveFood(this.screenNames[this.currentScreen]);
			this.activateShelfLerpLeft = true;
			this.activateShelfLerpRight = false;
			// Saves the shown category so RestoreActiveFoodAfterQuitingCoinShop can select it
			// again.
			PlayerPrefs.SetString("CurrentFood", this.screenNames[this.currentScreen]);
			// Computed from the position before the slide. From the start x0 with abs 2 this gives
			// x0 - 10, which is the position five right-steps away, the same step
			// ResetPositionsLeft assigns as counter 5.
			this.leftResetPos = new Vector3(this.foodShelfs.position.x - 5f * this.abs, this.foodShelfs.position.y, this.foodShelfs.position.z);
		}
		else if (objName == "RightArrowButtonF" && !this.blockSlider && !this.blockSliderLeft)
		{
			if (this.activateShelfLerpRight)
			{
				this.activateShelfLerpRight = false;
				this.foodShelfs.transform.position = this.targetPosition;
			}
			SoundController.soundController.PlayInterfaceSound(SoundType.up);
			this.distanceLeft = this.cubeLeft.position.x;
			this.distanceRight = this.cubeRight.position.x;
			this.shelfPos = this.foodShelfs.transform.position;
			this.abs = Mathf.Abs(this.distanceRight - this.distanceLeft);
			// Mirror of the left case. The shelf moves one width in negative x, and the category
			// index wraps from the last to 0.
			this.targetPosition = new Vector3(this.shelfPos.x - this.abs, this.foodShelfs.transform.position.y, this.foodShelfs.transform.position.z);
			this.currentScreen++;
			if (this.currentScreen > this.foodType.Length - 1)
			{
				this.currentScreen = 0;
			}
			this.foodShelfCounter++;
			this.SetActiveFood(this.screenNames[this.currentScreen]);
			this.activateShelfLerpRight = true;
			this.activateShelfLerpLeft = false;
			PlayerPrefs.SetString("CurrentFood", this.screenNames[this.currentScreen]);
		}
		else if (objName == "QuitFoodShop")
		{
			this.Exit();
		}
	}

	/// <summary>
	/// The 3D arrows change the category without moving the shelf or the counter. Purchase names
	/// carry the item index after a fixed prefix.
	/// </summary>
	public void ClickOn3DObject(string objName)
	{
		if (objName == "Close Food Shop")
		{
			this.Exit();
		}
		else if (objName == "LeftArrowButtonF")
		{
			SoundController.soundController.PlayInterfaceSound(SoundType.up);
			this.currentScreen--;
			if (this.currentScreen < 0)
			{
				this.currentScreen = this.foodType.Length - 1;
			}
			this.SetActiveFood(this.screenNames[this.currentScreen]);
		}
		else if (objName == "RightArrowButtonF")
		{
			SoundController.soundController.PlayInterfaceSound(SoundType.up);
			this.currentScreen++;
			if (this.currentScreen > this.foodType.Length - 1)
			{
				this.currentScreen = 0;
			}
			this.SetActiveFood(this.screenNames[this.currentScreen]);
		}
		else if (objName == "DrinksButton")
		{
			this.SetActiveFood(objName);
		}
		else if (objName == "FastFB")
		{
			this.SetActiveFood(objName);
		}
		else if (objName == "FruitsButton")
		{
			this.SetActiveFood(objName);
		}
		else if (objName == "HealthyButton")
		{
			this.SetActiveFood(objName);
		}
		else if (objName == "SweetsButton")
		{
			this.SetActiveFood(objName);
		}
		else if (objName == "VeggiesButton")
		{
			this.SetActiveFood(objName);
		}
		else if (objName.Contains("Plus Button"))
		{
			// "Plus Button " is 12 characters, so a name like "Plus Button 3" gives 3. A
			// non-numeric suffix makes int.Parse throw FormatException.
			int type = int.Parse(objName.Substring(12));
			this.IncreaseFoodAmount(type);
		}
		else if (objName.Contains("Minus Button"))
		{
			// "Minus Button " is 13 characters, so "Minus Button 2" gives 2.
			int type2 = int.Parse(objName.Substring(13));
			this.DecreaseFoodAmount(type2);
		}
		else if (objName.Contains("Hrana"))
		{
			// Takes whatever follows the first five characters, so "Hrana4" gives item 4. This
			// assumes the name begins with that prefix.
			int foodIndex = int.Parse(objName.Substring(5));
			this.BuyFood(foodIndex);
		}
	}

	/// <summary>
	/// Reselects the category saved under "CurrentFood". If the key is missing, GetString returns
	/// an empty string, SetActiveFood matches no name, and the current index is kept.
	/// </summary>
	public void RestoreActiveFoodAfterQuitingCoinShop()
	{
		string currentFood = PlayerPrefs.GetString("CurrentFood");
		this.SetActiveFood(currentFood);
		Debug.Log(string.Concat(new object[]
		{
			"Active Food Is: ",
			currentFood,
			", And Current Shekf Is: ",
			this.foodShelfCounter
		}));
	}

	/// <summary>
	/// Uses the pending quantity and total price from the plus and minus buttons. The three type
	/// checks are separate ifs, but an item has only one unlockingType, so at most one branch runs.
	/// A failed payment sets Constants.shopIzFrizidera and opens the matching not-enough dialog.
	/// </summary>
	private void BuyFood(int whatFood)
	{
		Debug.Log("BuyFood: " + whatFood);
		int price = 0;
		int amount = 0;
		if (this.foodType[this.currentScreen].lockedFood)
		{
			SoundController.soundController.PlayInterfaceSound(SoundType.locked);
			Debug.Log("Food is locked, can't be bought!");
		}
		else
		{
			price = this.foodType[this.currentScreen].setFood[whatFood].tempFoodPrice;
			amount = this.foodType[this.currentScreen].setFood[whatFood].tempFoodAmount;
			if (this.foodType[this.currentScreen].setFood[whatFood].unlockingType == FoodShop.BuyingFoodType.Coin)
			{
				if (this.coinsController.CheckIfThereIsEnoughCoinsAndBuy(price))
				{
					SoundController.soundController.PlayInterfaceSound(SoundType.closeDrawer);
					this.InstantiateFood(whatFood, amount);
					this.BoughtFood(whatFood, amount);
				}
				else
				{
					Constants.shopIzFrizidera = true;
					SoundController.soundController.PlayInterfaceSound(SoundType.reject);
					this.screenFlowController.TurnOnNotEnoughCoinsDialog();
				}
			}
			if (this.foodType[this.currentScreen].setFood[whatFood].unlockingType == FoodShop.BuyingFoodType.Diamond)
			{
				if (this.coinsController.CheckIfThereIsEnoughDiamondsAndBuy(price))
				{
					SoundController.soundController.PlayInterfaceSound(SoundType.closeDrawer);
					this.InstantiateFood(whatFood, amount);
					this.BoughtFood(whatFood, amount);
				}
				else
				{
					Constants.shopIzFrizidera = true;
					SoundController.soundController.PlayInterfaceSound(SoundType.reject);
					this.screenFlowController.TurnOnNotEnoughDiamondsDialog();
				}
			}
			// Video items grant one unit later, through WathedVideoAdForFood. The first video
			// purchase only shows the explanation dialog and sets its PlayerPrefs key. Later
			// purchases start the ad through the Komunikacija object, if it exists.
			if (this.foodType[this.currentScreen].setFood[whatFood].unlockingType == FoodShop.BuyingFoodType.Video)
			{
				if (Constants.dialogActive)
				{
					return;
				}
				if (!Constants.ImaNet)
				{
					this.screenFlowController.NoInternetConnectionDialog();
					return;
				}
				if (Constants.imaVideoReklame)
				{
					this.currentFoodForVideo = whatFood;
					if (!PlayerPrefs.HasKey("WatchVideoDialogFoodShop"))
					{
						Constants.gledajVideoZaHranu = true;
						this.screenFlowController.WatchVideoDialog();
						PlayerPrefs.SetString("WatchVideoDialogFoodShop", "foodshop");
					}
					else if (GameObject.Find("Komunikacija") != null)
					{
						GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("hrana");
						GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("rw_hrana_start");
					}
				}
				else
				{
					Debug.Log("No video commercials!");
				}
			}
		}
	}

	/// <summary>
	/// Restarting ReturnBasket on each purchase means the basket closes two seconds after the last
	/// purchase, not the first.
	/// </summary>
	private void AnimateBasket(bool state)
	{
		this.basketAnim.SetBool("basketState", state);
		base.StopCoroutine("ReturnBasket");
		base.StartCoroutine("ReturnBasket");
	}

	private IEnumerator ReturnBasket()
	{
		yield return new WaitForSeconds(2f);
		this.basketAnim.SetBool("basketState", false);
		yield break;
	}

	/// <summary>
	/// Called after a completed video. It grants a single unit of the saved item from the category
	/// shown at that moment, then clears the saved index to 0.
	/// </summary>
	public void WathedVideoAdForFood()
	{
		Debug.Log("Watched Video Ad dor food");
		this.InstantiateFood(this.currentFoodForVideo, 1);
		this.BoughtFood(this.currentFoodForVideo, 1);
		this.currentFoodForVideo = 0;
	}

	private void InstantiateFood(int whatFood, int foodAmount)
	{
		base.StartCoroutine(this.InstantiateMultipleFood(whatFood, foodAmount));
	}

	/// <summary>
	/// Clones the item's jumpingOutPosition object once per unit, 0.1 s apart, so 3 units spawn
	/// over about 0.2 s. Each clone goes under boughtFoodHolder as its first child, at unit scale,
	/// with a FallFood component added.
	/// </summary>
	private IEnumerator InstantiateMultipleFood(int whatFood, int amount)
	{
		for (int i = 0; i < amount; i++)
		{
			GameObject forInstatiating = this.foodType[this.currentScreen].setFood[whatFood].jumpingOutPosition.gameObject;
			Vector3 pos = this.foodType[this.currentScreen].setFood[whatFood].jumpingOutPosition.position;
			this.boughtFoodHolder.position = new Vector3(pos.x, pos.y, pos.z);
			GameObject pomGame = UnityEngine.Object.Instantiate<GameObject>(forInstatiating, pos, Quaternion.identity, this.boughtFoodHolder);
			pomGame.AddComponent<FallFood>();
			pomGame.transform.SetAsFirstSibling();
			pomGame.transform.localScale = Vector3.one;
			yield return new WaitForSeconds(0.1f);
		}
		yield break;
	}

	/// <summary>
	/// Raises the pending quantity and recomputes the total as quantity times base price. For
	/// example, base 15 at quantity 3 gives 45. Locked categories ignore the press.
	/// </summary>
	private void IncreaseFoodAmount(int type)
	{
		if (this.foodType[this.currentScreen].lockedFood)
		{
			Debug.Log("Food is locked, cannot be bought!");
			return;
		}
		int amount = this.foodType[this.currentScreen].setFood[type].tempFoodAmount;
		amount++;
		this.foodType[this.currentScreen].setFood[type].tempFoodAmount = amount;
		this.foodType[this.currentScreen].setFood[type].foodPlaceHolder.GetComponent<SetUpFoodButton>().SetAmount(amount);
		int price = amount * this.foodType[this.currentScreen].setFood[type].foodPrice;
		this.foodType[this.currentScreen].setFood[type].tempFoodPrice = price;
		this.foodType[this.currentScreen].setFood[type].foodPlaceHolder.GetComponent<SetUpFoodButton>().SetPrices(price);
	}

	/// <summary>
	/// Lowers the pending quantity but never below 1. A press at 1 leaves quantity 1 and the base
	/// price.
	/// </summary>
	private void DecreaseFoodAmount(int type)
	{
		if (this.foodType[this.currentScreen].lockedFood)
		{
			Debug.Log("Food is locked, cannot be bought!");
			return;
		}
		int amount = this.foodType[this.currentScreen].setFood[type].tempFoodAmount;
		amount--;
		this.foodType[this.currentScreen].setFood[type].tempFoodAmount = amount;
		if (amount < 1)
		{
			this.foodType[this.currentScreen].setFood[type].tempFoodAmount = 1;
			amount = 1;
		}
		this.foodType[this.currentScreen].setFood[type].foodPlaceHolder.GetComponent<SetUpFoodButton>().SetAmount(amount);
		int price = amount * this.foodType[this.currentScreen].setFood[type].foodPrice;
		this.foodType[this.currentScreen].setFood[type].tempFoodPrice = price;
		this.foodType[this.currentScreen].setFood[type].foodPlaceHolder.GetComponent<SetUpFoodButton>().SetPrices(price);
	}

	/// <summary>
	/// Any argument other than "random" does nothing. "random" always selects the first category,
	/// drinks.
	/// </summary>
	public void TurnOnRandomFoodType(string arg)
	{
		if (arg == "random")
		{
			this.SetActiveFood(this.screenNames[0]);
			return;
		}
	}

	/// <summary>
	/// Hides every category screen, then shows only the chosen one.
	/// </summary>
	private void TurnOnFoodType(int arg)
	{
		for (int i = 0; i < this.foodType.Length; i++)
		{
			this.foodType[i].foodScreens.SetActive(false);
		}
		this.foodType[arg].foodScreens.SetActive(true);
	}

	/// <summary>
	/// Clears all six flags first, so an unknown name leaves none set and keeps the current index.
	/// It then refreshes the screen, header and buttons for that index. A locked category's title
	/// becomes interface text 9 followed by its unlock level.
	/// </summary>
	private void SetActiveFood(string arg)
	{
		this.activeFoodDrinks = false;
		this.activeFoodFastFood = false;
		this.activeFoodFruits = false;
		this.activeFoodMeals = false;
		this.activeFoodSweets = false;
		this.activeFoodVeggies = false;
		if (arg == "DrinksButton")
		{
			this.activeFoodDrinks = true;
			this.currentScreen = 0;
		}
		else if (arg == "FastFB")
		{
			this.activeFoodFastFood = true;
			this.currentScreen = 4;
		}
		else if (arg == "FruitsButton")
		{
			this.activeFoodFruits = true;
			this.currentScreen = 1;
		}
		else if (arg == "HealthyButton")
		{
			this.activeFoodMeals = true;
			this.currentScreen = 3;
		}
		else if (arg == "SweetsButton")
		{
			this.activeFoodSweets = true;
			this.currentScreen = 5;
		}
		else if (arg == "VeggiesButton")
		{
			this.activeFoodVeggies = true;
			this.currentScreen = 2;
		}
		this.TurnOnFoodType(this.currentScreen);
		this.SetButtonState(this.currentScreen);
		this.SetDifferentWaysForBuyingFood(this.currentScreen);
		if (!this.foodType[this.currentScreen].lockedFood)
		{
			this.categoryName.text = this.xmlParser.VratiMiTekstInterfejs(this.foodType[this.currentScreen].xmlCategoryNameIndex);
		}
		else
		{
			string text = this.xmlParser.VratiMiTekstInterfejs(9);
			text = text + " " + this.foodType[this.currentScreen].lockedFoodTillLevel.ToString();
			this.categoryName.text = text;
		}
	}

	/// <summary>
	/// Reads energy by category and item index. After CheckABVersion this is the B value when
	/// Constants.BTest is set.
	/// </summary>
	public int ReturnEnergyOfTheCurrentFood(int type, int arg)
	{
		int foodEnergy = this.foodType[type].setFood[arg].foodEnergy;
		return foodEnergy;
	}

	public TypeOfDressElement ReturnGlobalType(int category)
	{
		return TypeOfDressElement.Hrana;
	}

	/// <summary>
	/// Lists the categories that unlock exactly at the given level. Categories with unlock level 1
	/// or lower are never listed, so starting content is not announced.
	/// </summary>
	public List<LevelElement> ReturnElementsOnLevel(int level)
	{
		List<LevelElement> list = new List<LevelElement>();
		for (int i = 0; i < this.foodType.Length; i++)
		{
			if (this.foodType[i].lockedFoodTillLevel == level && this.foodType[i].lockedFoodTillLevel > 1)
			{
				LevelElement levelElement = new LevelElement();
				levelElement.level = level;
				levelElement.nameOfElementIndex = this.foodType[i].xmlCategoryNameIndex;
				levelElement.sizeOfName = 1f;
				levelElement.typeOfElement = this.ReturnGlobalType(i);
				list.Add(levelElement);
			}
		}
		return list;
	}

	/// <summary>
	/// On press, records and animates the pressed HUD object by name. On release, it unpresses the
	/// recorded name. Objects without an Animator are skipped.
	/// </summary>
	private void ButtonAnimation2D(string arg, int on)
	{
		Debug.Log("ButtonAnimation: " + arg + " : " + on);
		if (on == 0)
		{
			this.pom = arg;
			if (GameObject.Find(this.pom) != null && GameObject.Find(this.pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(this.pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else if (GameObject.Find(this.pom) != null && GameObject.Find(this.pom).GetComponent<Animator>() != null)
		{
			GameObject.Find(this.pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
		}
	}

	/// <summary>
	/// Same press and release animation for an object found by the 3D ray. A null argument, meaning
	/// the ray missed, does nothing.
	/// </summary>
	private void ButtonAnimation(GameObject arg, int on)
	{
		if (arg == null)
		{
			return;
		}
		if (on == 0)
		{
			if (arg.GetComponent<Animator>() != null)
			{
				arg.GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else if (arg.GetComponent<Animator>() != null)
		{
			arg.GetComponent<Animator>().SetBool("dugmePritisnuto", false);
		}
	}

	/// <summary>
	/// Returns the object itself rather than its name, so ButtonAnimation can reach its Animator
	/// without a name lookup. The ray stops at 30 units.
	/// </summary>
	private GameObject RaycastFunct3DCameraAnim(Vector3 tach)
	{
		RaycastHit raycastHit = default(RaycastHit);
		Ray ray = this.mainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out raycastHit, 30f))
		{
			return raycastHit.transform.gameObject;
		}
		return null;
	}

	private string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit raycastHit = default(RaycastHit);
		Ray ray = this.mainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out raycastHit, 30f))
		{
			return raycastHit.transform.name;
		}
		return string.Empty;
	}

	/// <summary>
	/// Casts from the HUD camera to find the HUD object under the pointer. It returns an empty name
	/// when nothing is within 30 units.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 touch)
	{
		RaycastHit raycastHit = default(RaycastHit);
		Ray ray = this.hudCamera.ScreenPointToRay(touch + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out raycastHit, 30f))
		{
			return raycastHit.transform.name;
		}
		return string.Empty;
	}

	/// <summary>
	/// Settings for one item. tempFoodAmount and tempFoodPrice hold the quantity and total chosen
	/// before buying. SetFoodPrices resets them to 1 and the base price.
	/// </summary>
	[Serializable]
	public class FoodSettings
	{
		public string foodName;

		public FoodShop.BuyingFoodType unlockingType;

		public int foodPrice;

		public int foodPriceTestB;

		public int foodEnergy;

		public int foodEnergyTestB;

		public Transform foodPlaceHolder;

		public Transform jumpingOutPosition;

		public int tempFoodAmount = 1;

		public int tempFoodPrice = 1;
	}

	/// <summary>
	/// Settings for one category. lockedFood is recomputed from lockedFoodTillLevel on every open,
	/// and setFood holds its items by index.
	/// </summary>
	[Serializable]
	public class FoodType
	{
		public string foodType;

		public GameObject foodScreens;

		public Transform holderButtons;

		public bool lockedFood;

		public int lockedFoodTillLevel;

		public int xmlCategoryNameIndex;

		public GameObject notifLockedFood;

		public FoodShop.FoodSettings[] setFood;
	}

	/// <summary>
	/// Locked is never an item's purchase type in the shown code; it is only a display mode passed
	/// to item buttons for locked categories.
	/// </summary>
	public enum BuyingFoodType
	{
		Coin,
		Diamond,
		Video,
		Locked
	}
}
