/*
 * Shows a dialog of follow offers, where each row of the active list grants coins or diamonds
 * once. Awake picks sorterA or sorterB by Constants.ATest. OnEnable then labels each row with its
 * coin or diamond value, and SetOffers shows only rows whose PlayerPrefs claim key is unset and
 * whose app is installed, sizing the panel by how many there are. A tap on a Field raises a
 * started flag and asks the Komunikacija object to run the outside action. When the app later
 * resumes, OnApplicationPause turns the first raised flag into a delayed coroutine that writes the
 * claim key, adds the reward and refreshes the rows, with blockClick holding taps off meanwhile.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Malee;

public class FollowOffersDialog : MonoBehaviour {
	/// <summary>
	/// One offer row, as set in the inspector. currentNumber is the suffix of the row's claim key
	/// "ponudaFollow" + currentNumber, and the presence of that key in PlayerPrefs hides the row.
	/// name_element is the label FindButtonIndexAndReturnValue looks up, type goes to the
	/// installed-app check, and buttonHolder is shown or hidden by SetOffers.
	/// </summary>
	[System.Serializable]
	public class Sorter
	{
		public string name_element;
		public CheckExternalApps.appList type;
		public int currentNumber;
		public int coinAmountValue, diamondAmountValue;
		public Text valueTXT;
		public GameObject icoCoin, icoDiamonds, buttonHolder;
	}

	/// <summary>
	/// A non-generic subclass of ReorderableArray&lt;Sorter&gt;, so that fields of this type can be
	/// serialized and drawn in the inspector.
	/// </summary>
	[System.Serializable]
	public class SorterFinal : ReorderableArray<Sorter> { }

	public ScreenFlowController screenFlowController;
	public CoinsController coinsController;
	public FullScreenController fullScreenController;

	public Camera hudCamera;
	private string res2dCamera;
	/// <summary>
	/// Set only in Start, so OnApplicationPause does nothing before the first frame.
	/// </summary>
	private bool pause;
	/// <summary>
	/// True from the resume that starts a reward coroutine until that coroutine ends. While it is
	/// set, taps are ignored apart from the Field sound, and Escape does not close the dialogs.
	/// </summary>
	private bool blockClick;

	public GameObject followDialogScale;

	/// <summary>
	/// The active list, which is either sorterA or sorterB as chosen in CheckABVersionFollow; every
	/// lookup below reads this one.
	/// </summary>
	[Reorderable]
	SorterFinal sorter;

	[Reorderable]
	public SorterFinal sorterA, sorterB;

	/// <summary>
	/// Name of the last pressed object, kept so that the release clears the animation on the object
	/// that was pressed rather than on the one under the pointer at release.
	/// </summary>
	string pom = string.Empty;

	/// <summary>
	/// Each flag is raised by a tap on its Field while online and lowered when a resume consumes
	/// it.
	/// </summary>
	bool startedFBLike1, startedFBLike2, startedYTLike, startedTwitterLike, startedViberLike, startedVKLike, startedLine, startedInstagramFollow;


	void Start () {
		pause = true;
	}

	/// <summary>
	/// Awake runs before OnEnable, so sorter is set before SetCoinOrDiamondOffer and SetOffers read
	/// it.
	/// </summary>
	void Awake () {
		CheckABVersionFollow ();
	}

	public void CheckABVersionFollow () {
		if (Constants.ATest) {
			sorter = sorterA;
		} else {
			sorter = sorterB;
		}
	}

	/// <summary>
	/// Labels are set first, then SetOffers hides rows that are claimed or uninstalled; if no rows
	/// remain, SetOffers closes the dialogs at once.
	/// </summary>
	void OnEnable()
	{
		SetCoinOrDiamondOffer ();
		Constants.dialogActive = true;
		SetOffers ();

		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("ProveraInterneta");
		}
	}

	void OnDisable()
	{
		Constants.dialogActive = false;
	}

	void Update () {
		// When Constants.Chartboost is set, the key only sends SkloniChartboost. Otherwise the
		// dialogs close unless blockClick is set, and the coins or diamonds shop opens in either
		// case.
		if (Input.GetKeyUp(KeyCode.Escape)){
			if (Constants.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			} else {
				if (!blockClick) {
					screenFlowController.TurnOFfAllDialogsWithoutPlayingAnimation ();
				}
				if (Constants.coinsShop) {
					screenFlowController.TurnOnCoinsShop ();
				} else {
					screenFlowController.TurnOnDiamondsShop ();
				}
			}
		}

		// A press records what the ray hits. On release, the click fires only if the same name is
		// hit again, so dragging off a button cancels it.
		if (Input.GetMouseButtonDown(0))
		{
			res2dCamera = RaycastFunct2DCamera (Input.mousePosition);
			ButtonAnimation2D (res2dCamera, 0);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string curent = RaycastFunct2DCamera (Input.mousePosition);
			if (res2dCamera == curent) {
				ClickOn2DObject (curent);
			}
			ButtonAnimation2D (res2dCamera, 1);
		}
	}

	/// <summary>
	/// Maps Field1 to Field8 onto the eight started flags in order. Each one calls RazneFunkcije
	/// with its own message when Constants.ImaNet is set, or with NemaNetToast otherwise. No reward
	/// is given here, because it waits for the next resume.
	/// </summary>
	void ClickOn2DObject(string objName){
		// The sound plays before the blockClick check, so Field taps still make a sound while a
		// reward is pending.
		if (objName.Contains ("Field")) {
			SoundController.soundController.PlayInterfaceSound (0);
		}
		if (blockClick) {
			return;
		}


		if (objName == "xButtonFollow") {
			screenFlowController.TurnOFfAllDialogsWithoutPlayingAnimation ();
			fullScreenController.TurnOnScreen ((int)FullScreenController.screenMode.shopScreen);
			SoundController.soundController.PlayInterfaceSound (0);
		} else if (objName == "Field1") {
			if (Constants.ImaNet) {
				// The flag is only read on the next resume in OnApplicationPause. Every online
				// Field path also sets shareSlikeEkranIzSoba to true.
				startedFBLike1 = true;
				Constants.shareSlikeEkranIzSoba = true;
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().RazneFunkcije ("CallFBLikeCompany", false);
				}
			}else {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().RazneFunkcije ("NemaNetToast", true);
				}
			}
		} else if (objName == "Field2") {
			if (Constants.ImaNet) {
				startedFBLike2 = true;
				Constants.shareSlikeEkranIzSoba = true;
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().RazneFunkcije ("CallFBLikePage", false);
				}
			} else {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().RazneFunkcije ("NemaNetToast", true);
				}
			}
		} else if (objName == "Field3") {
			if (Constants.ImaNet) {
				startedYTLike = true;
				Constants.shareSlikeEkranIzSoba = true;
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().RazneFunkcije ("CallSubscribeYoutube", false);
				}
			} else {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().RazneFunkcije ("NemaNetToast", true);
				}
			}
		} else if (objName == "Field4") {
			if (Constants.ImaNet) {
				startedTwitterLike = true;
				Constants.shareSlikeEkranIzSoba = true;
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().RazneFunkcije ("CallFollowOnTwitter", false);
				}
			}else {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().RazneFunkcije ("NemaNetToast", true);
				}
			}
		} else if (objName == "Field5") {
			if (Constants.ImaNet) {
				startedViberLike = true;
				Constants.shareSlikeEkranIzSoba = true;
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().RazneFunkcije ("CallViberSubscribe", false);
				}
			} else {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().RazneFunkcije ("NemaNetToast", true);
				}
			}
		} else if (objName == "Field6") {
			if (Constants.ImaNet) {
				startedVKLike = true;
				Constants.shareSlikeEkranIzSoba = true;
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().RazneFunkcije ("CallFollowVK", false);
				}
			} else {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().RazneFunkcije ("NemaNetToast", true);
				}
			}
		} else if (objName == "Field7") {
			if (Constants.ImaNet) {
				startedLine = true;
				Constants.shareSlikeEkranIzSoba = true;
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().RazneFunkcije ("CallFollowLine", false);
				}
			}else {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().RazneFunkcije ("NemaNetToast", true);
				}
			}
		} else if (objName == "Field8") {
			if (Constants.ImaNet) {
				startedInstagramFollow = true;
				Constants.shareSlikeEkranIzSoba = true;
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().RazneFunkcije ("CallFollowInstagram", false);
				}
			} else {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().RazneFunkcije ("NemaNetToast", true);
				}
			}
		}
	}

	/// <summary>
	/// Grants the reward for the "LikeTaldevo" row after a 2 second delay. The claim key is fixed
	/// as "ponudaFollow0" here, not taken from that row's currentNumber. The other Successfull
	/// coroutines follow the same pattern with keys 1 to 7.
	/// </summary>
	IEnumerator SuccessfullTaldevoLike()
	{
		yield return new  WaitForSeconds (2.0f);
		blockClick = false;
		// The key is written before SetOffers so that this row drops out of the count and is
		// hidden. If it was the last row, SetOffers closes the dialogs before RewardDialog runs.
		PlayerPrefs.SetString ("ponudaFollow0", "sss");
		if (Constants.coinsShop) {
			// Worked case: if the LikeTaldevo row holds coinAmountValue 50 and coinsShop is set,
			// 50 coins are added and SetRewardDialog receives (50, true, 0). In diamond mode the
			// diamond value is also passed as the third argument.
			coinsController.IncreaseNumberOfCoins (FindButtonIndexAndReturnValue("LikeTaldevo"));
			screenFlowController.SetRewardDialog (FindButtonIndexAndReturnValue ("LikeTaldevo"), true, 0);
		} else {
			coinsController.IncreaseNumberOfDiamonds (FindButtonIndexAndReturnValue ("LikeTaldevo"));
			screenFlowController.SetRewardDialog (FindButtonIndexAndReturnValue ("LikeTaldevo"), false, FindButtonIndexAndReturnValue("LikeTaldevo"));
		}
		SetOffers ();
		screenFlowController.RewardDialog ();
	}

	IEnumerator SuccessfullPetsLike()
	{
		yield return new  WaitForSeconds (2.0f);
		blockClick = false;
		PlayerPrefs.SetString ("ponudaFollow1", "sss");
		if (Constants.coinsShop) {
			coinsController.IncreaseNumberOfCoins (FindButtonIndexAndReturnValue("LikePets"));
			screenFlowController.SetRewardDialog (FindButtonIndexAndReturnValue ("LikePets"), true, 0);
		} else {
			coinsController.IncreaseNumberOfDiamonds (FindButtonIndexAndReturnValue ("LikePets"));
			screenFlowController.SetRewardDialog (FindButtonIndexAndReturnValue ("LikePets"), false, FindButtonIndexAndReturnValue("LikePets"));
		}
		SetOffers ();
		screenFlowController.RewardDialog ();
	}

	IEnumerator SuccessfullYTSubscribe()
	{
		yield return new  WaitForSeconds (2.0f);
		blockClick = false;
		PlayerPrefs.SetString ("ponudaFollow2", "sss");
		if (Constants.coinsShop) {
			coinsController.IncreaseNumberOfCoins (FindButtonIndexAndReturnValue("YTSubscribe"));
			screenFlowController.SetRewardDialog (FindButtonIndexAndReturnValue ("YTSubscribe"), true, 0);
		} else {
			coinsController.IncreaseNumberOfDiamonds (FindButtonIndexAndReturnValue ("YTSubscribe"));
			screenFlowController.SetRewardDialog (FindButtonIndexAndReturnValue ("YTSubscribe"), false, FindButtonIndexAndReturnValue("YTSubscribe"));
		}
		SetOffers ();
		screenFlowController.RewardDialog ();
	}

	IEnumerator SuccessfullTWFollow()
	{
		yield return new  WaitForSeconds (2.0f);
		blockClick = false;
		PlayerPrefs.SetString ("ponudaFollow3", "sss");
		if (Constants.coinsShop) {
			coinsController.IncreaseNumberOfCoins (FindButtonIndexAndReturnValue("TWFollow"));
			screenFlowController.SetRewardDialog (FindButtonIndexAndReturnValue ("TWFollow"), true, 0);
		} else {
			coinsController.IncreaseNumberOfDiamonds (FindButtonIndexAndReturnValue ("TWFollow"));
			screenFlowController.SetRewardDialog (FindButtonIndexAndReturnValue ("TWFollow"), false, FindButtonIndexAndReturnValue("TWFollow"));
		}
		SetOffers ();
		screenFlowController.RewardDialog ();
	}

	IEnumerator SuccessfullViberFollow()
	{
		yield return new  WaitForSeconds (2.0f);
		blockClick = false;
		PlayerPrefs.SetString ("ponudaFollow4", "sss");
		if (Constants.coinsShop) {
			coinsController.IncreaseNumberOfCoins (FindButtonIndexAndReturnValue("ViberFollow"));
			screenFlowController.SetRewardDialog (FindButtonIndexAndReturnValue ("ViberFollow"), true, 0);
		} else {
			coinsController.IncreaseNumberOfDiamonds (FindButtonIndexAndReturnValue ("ViberFollow"));
			screenFlowController.SetRewardDialog (FindButtonIndexAndReturnValue ("ViberFollow"), false, FindButtonIndexAndReturnValue("ViberFollow"));
		}
		SetOffers ();
		screenFlowController.RewardDialog ();
	}

	IEnumerator SuccessfullVKFollow()
	{
		yield return new  WaitForSeconds (2.0f);
		blockClick = false;
		PlayerPrefs.SetString ("ponudaFollow5", "sss");
		if (Constants.coinsShop) {
			coinsController.IncreaseNumberOfCoins (FindButtonIndexAndReturnValue("VKFollow"));
			screenFlowController.SetRewardDialog (FindButtonIndexAndReturnValue ("VKFollow"), true, 0);
		} else {
			coinsController.IncreaseNumberOfDiamonds (FindButtonIndexAndReturnValue ("VKFollow"));
			screenFlowController.SetRewardDialog (FindButtonIndexAndReturnValue ("VKFollow"), false, FindButtonIndexAndReturnValue("VKFollow"));
		}
		SetOffers ();
		screenFlowController.RewardDialog ();
	}

	IEnumerator SuccessfullLineFollow()
	{
		yield return new  WaitForSeconds (2.0f);
		blockClick = false;
		PlayerPrefs.SetString ("ponudaFollow6", "sss");
		if (Constants.coinsShop) {
			coinsController.IncreaseNumberOfCoins (FindButtonIndexAndReturnValue("LineFollow"));
			screenFlowController.SetRewardDialog (FindButtonIndexAndReturnValue ("LineFollow"), true, 0);
		} else {
			coinsController.IncreaseNumberOfDiamonds (FindButtonIndexAndReturnValue ("LineFollow"));
			screenFlowController.SetRewardDialog (FindButtonIndexAndReturnValue ("LineFollow"), false, FindButtonIndexAndReturnValue("LineFollow"));
		}
		SetOffers ();
		screenFlowController.RewardDialog ();
	}

	IEnumerator SuccessfullInstagramFollow()
	{
		yield return new  WaitForSeconds (2.0f);
		blockClick = false;
		PlayerPrefs.SetString ("ponudaFollow7", "sss");
		if (Constants.coinsShop) {
			coinsController.IncreaseNumberOfCoins (FindButtonIndexAndReturnValue("InstaFollow"));
			screenFlowController.SetRewardDialog (FindButtonIndexAndReturnValue ("InstaFollow"), true, 0);
		} else {
			coinsController.IncreaseNumberOfDiamonds (FindButtonIndexAndReturnValue ("InstaFollow"));
			screenFlowController.SetRewardDialog (FindButtonIndexAndReturnValue ("InstaFollow"), false, FindButtonIndexAndReturnValue("InstaFollow"));
		}
		SetOffers ();
		screenFlowController.RewardDialog ();
	}

	/// <summary>
	/// Unity calls this with paused false when the app returns to the foreground. Only the first
	/// raised flag in the order below is consumed per resume, so if two flags were raised, the
	/// second is rewarded on a later resume.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		if (pause && !paused) {

			if (startedFBLike1) {
				startedFBLike1 = false;
				blockClick = true;
				StartCoroutine ("SuccessfullTaldevoLike");
			} else if (startedFBLike2) {
				startedFBLike2 = false;
				blockClick = true;
				StartCoroutine ("SuccessfullPetsLike");
			} else if (startedYTLike) {
				startedYTLike = false;
				blockClick = true;
				StartCoroutine ("SuccessfullYTSubscribe");
			} else if (startedTwitterLike) {
				startedTwitterLike = false;
				blockClick = true;
				StartCoroutine ("SuccessfullTWFollow");
			} else if (startedViberLike) {
				startedViberLike = false;
				blockClick = true;
				StartCoroutine ("SuccessfullViberFollow");
			} else if (startedVKLike) {
				startedVKLike = false;
				blockClick = true;
				StartCoroutine ("SuccessfullVKFollow");
			} else if (startedLine) {
				startedLine = false;
				blockClick = true;
				StartCoroutine ("SuccessfullLineFollow");
			} else if (startedInstagramFollow) {
				startedInstagramFollow = false;
				blockClick = true;
				StartCoroutine ("SuccessfullInstagramFollow");
			}

			// This runs right away, before the coroutine writes the claim key, so the rewarded row
			// stays visible until the coroutine's own SetOffers call.
			SetOffers ();
			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").SendMessage ("ProveraInterneta");
			}
		}
	}

	/// <summary>
	/// True when CheckExternalApps reports the row's app type as installed. Rows that fail this
	/// check are not shown, counted or summed.
	/// </summary>
	bool CheckAppInstalled (int indeks) {
		if (CheckExternalApps._instance.ifAppInstalled(sorter[indeks].type)) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Sums coinAmountValue over rows that are unclaimed and installed, and returns it as a decimal
	/// string. For example, unclaimed rows of 20 and 30 plus a claimed row of 50 give "50".
	/// </summary>
	public string ReturnCoinAmountForFollow () {
		int coin = 0;
		for (int i = 0; i < sorter.Length; i++) {
			int counter = sorter [i].currentNumber;
			if (!PlayerPrefs.HasKey ("ponudaFollow" + counter.ToString ()) && CheckAppInstalled (i) == true) {
				coin += sorter[i].coinAmountValue;
			}
		}
		return string.Format("{0}", coin);
	}

	/// <summary>
	/// Uses the same filter as the coin total, summing diamondAmountValue instead.
	/// </summary>
	public string ReturnDiamondAmountForFollow () {
		int diamond = 0;
		for (int i = 0; i < sorter.Length; i++) {
			int counter = sorter [i].currentNumber;
			if (!PlayerPrefs.HasKey ("ponudaFollow" + counter.ToString ()) && CheckAppInstalled (i) == true) {
				diamond += sorter[i].diamondAmountValue;
			}
		}
		return string.Format("{0}", diamond);
	}

	/// <summary>
	/// Uses the same filter that SetOffers uses to show buttons, so the count matches the number of
	/// visible rows.
	/// </summary>
	public int CountActiveOffers () {
		int brojac = 0;
		for (int i = 0; i < sorter.Length; i++) {
			int counter = sorter [i].currentNumber;
			if (!PlayerPrefs.HasKey ("ponudaFollow" + counter.ToString ()) && CheckAppInstalled (i) == true) {
				brojac++;
			}
		}
		return brojac;
	}

	/// <summary>
	/// With n active rows from 1 to 6, the panel's bottom inset and negative top inset are both 85
	/// × (7 − n): n = 3 gives 340 and −340, and n = 6 gives 85 and −85. With 7 or more rows, the
	/// insets keep their previous values. Horizontal offsets are never changed.
	/// </summary>
	void SetOffers () {
		float yValue = 0.0f;
		int brojAktPon = CountActiveOffers ();
		Debug.Log ("brojAktPon: " + brojAktPon);
		// With nothing left to offer, the dialogs close and the row buttons are left as they were.
		if (brojAktPon == 0) {
			screenFlowController.TurnOFfAllDialogsWithoutPlayingAnimation ();
			return;
		} else if (brojAktPon == 1) {
			followDialogScale.GetComponent<RectTransform> ().offsetMin = new Vector2(followDialogScale.GetComponent<RectTransform> ().offsetMin.x, 510.0f);
			followDialogScale.GetComponent<RectTransform> ().offsetMax = new Vector2(followDialogScale.GetComponent<RectTransform> ().offsetMax.x, -510.0f);
		} else if (brojAktPon == 2) {
			followDialogScale.GetComponent<RectTransform> ().offsetMin = new Vector2(followDialogScale.GetComponent<RectTransform> ().offsetMin.x, 425.0f);
			followDialogScale.GetComponent<RectTransform> ().offsetMax = new Vector2(followDialogScale.GetComponent<RectTransform> ().offsetMax.x, -425.0f);
		} else if (brojAktPon == 3) {
			followDialogScale.GetComponent<RectTransform> ().offsetMin = new Vector2(followDialogScale.GetComponent<RectTransform> ().offsetMin.x, 340.0f);
			followDialogScale.GetComponent<RectTransform> ().offsetMax = new Vector2(followDialogScale.GetComponent<RectTransform> ().offsetMax.x, -340.0f);
		} else if (brojAktPon == 4) {
			followDialogScale.GetComponent<RectTransform> ().offsetMin = new Vector2(followDialogScale.GetComponent<RectTransform> ().offsetMin.x, 255.0f);
			followDialogScale.GetComponent<RectTransform> ().offsetMax = new Vector2(followDialogScale.GetComponent<RectTransform> ().offsetMax.x, -255.0f);
		} else if (brojAktPon == 5) {
			followDialogScale.GetComponent<RectTransform> ().offsetMin = new Vector2(followDialogScale.GetComponent<RectTransform> ().offsetMin.x, 170.0f);
			followDialogScale.GetComponent<RectTransform> ().offsetMax = new Vector2(followDialogScale.GetComponent<RectTransform> ().offsetMax.x, -170.0f);
		} else if (brojAktPon == 6) {
			followDialogScale.GetComponent<RectTransform> ().offsetMin = new Vector2(followDialogScale.GetComponent<RectTransform> ().offsetMin.x, 85.0f);
			followDialogScale.GetComponent<RectTransform> ().offsetMax = new Vector2(followDialogScale.GetComponent<RectTransform> ().offsetMax.x, -85.0f);
		}
		int ActiveCounter = 0;
		for (int i = 0; i < sorter.Length; i++) {
			// As in CountActiveOffers, the key uses the row's currentNumber.
			if (!PlayerPrefs.HasKey ("ponudaFollow" + sorter [i].currentNumber.ToString ()) && CheckAppInstalled (i) == true) {
				sorter [i].buttonHolder.SetActive (true);
				ActiveCounter++;
			} else {
				sorter [i].buttonHolder.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Writes "+ value" into each row's label and shows the matching icon; for example,
	/// coinAmountValue 25 in coin mode gives "+ 25" with icoCoin shown. This applies to every row,
	/// whether it is shown or not.
	/// </summary>
	void SetCoinOrDiamondOffer () {
		for (int i = 0; i < sorter.Length; i++) {
			if (Constants.coinsShop) { // provera da li se kupuju coins
				sorter [i].valueTXT.text = "+ " + sorter[i].coinAmountValue.ToString ();
				sorter [i].icoDiamonds.SetActive (false);
				sorter [i].icoCoin.SetActive (true);
			} else {
				sorter [i].valueTXT.text = "+ " + sorter[i].diamondAmountValue.ToString ();
				sorter [i].icoDiamonds.SetActive (true);
				sorter [i].icoCoin.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Returns the coin or diamond value, chosen by Constants.coinsShop, of the first row whose
	/// name_element equals name. When no row matches, row 0's value is returned.
	/// </summary>
	int FindButtonIndexAndReturnValue (string name) {
		int indeks = 0;
		for (int i = 0; i < sorter.Length; i++) {
			if (sorter [i].name_element == name) {
				indeks = i;
				break;
			}
		}
		int value = 0;
		if (Constants.coinsShop) {
			value = sorter[indeks].coinAmountValue;
		} else {
			value = sorter[indeks].diamondAmountValue;
		}
		return value;
	}

	/// <summary>
	/// Integer form of the two string totals above, using the same filter; coins selects the coin
	/// sum or the diamond sum.
	/// </summary>
	public int ReturnValueOfAllAvailableOffers (bool coins) { // coins - da li treba vratiti vrednost coins-a jer ako je false - vracaju se dijamanti
		int vrednost = 0;
		if (coins) { // ako traze novcice - prosledi true, ner false
			for (int i = 0; i < sorter.Length; i++) {
				int counter = sorter [i].currentNumber;
				if (!PlayerPrefs.HasKey ("ponudaFollow" + counter.ToString ()) && CheckAppInstalled (i) == true) {
					vrednost += sorter [i].coinAmountValue;
				}
			}
			return vrednost;
		} else {
			for (int i = 0; i < sorter.Length; i++) {
				int counter = sorter [i].currentNumber;
				if (!PlayerPrefs.HasKey ("ponudaFollow" + counter.ToString ()) && CheckAppInstalled (i) == true) {
					vrednost += sorter [i].diamondAmountValue;
				}
			}
			return vrednost;
		}
	}



	// FUNCTIONS FOR BUTTON ANIMATION
	void ButtonAnimation2D (string arg, int on) {
		if (on == 0) {
			pom = arg;
			if(GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator>() != null){
				GameObject.Find (pom).GetComponent<Animator> ().SetBool("dugmePritisnuto", true);
			}
		} else {
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator>() != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool("dugmePritisnuto", false);
			}
		}
	}

	/// <summary>
	/// Casts a 3D physics ray from hudCamera through the screen point, up to 30 units. It returns
	/// the name of the hit object, which ClickOn2DObject compares against, or an empty string on a
	/// miss.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 touch){
		RaycastHit hit;

		Ray raycast = hudCamera.ScreenPointToRay(touch + Vector3.forward * 4.71f);

		if (Physics.Raycast (raycast, out hit, 30.0f)) {
			return hit.transform.name;
		}

		return string.Empty;
	}

}
