/*
 * Shows a list of share offers, each paying coins or diamonds, and pays an offer when the app is
 * resumed after its share was started. Awake picks one of two configured row lists, OnEnable fills
 * in labels and icons and shows only open rows, and Update turns a press and release on the same
 * HUD collider into a click. A row click records its index in startedShare and hands the row's
 * action to Komunikacija. On resume, OnApplicationPause blocks clicks and starts SuccessfullShare,
 * which after two seconds stores the claim, pays, refreshes the rows and opens the reward dialog.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Malee;

/// <summary>
/// Twin of FollowOffersDialog for share offers: each row shares the game through an app for a coin or
/// diamond reward. The reward is granted when the app resumes after a share was started, and each
/// claim is stored as the PlayerPrefs key "ponudaShare" + currentNumber so that row stays hidden.
/// </summary>
public class ShareOffersDialog : MonoBehaviour {
	/// <summary>
	/// One offer row. Its button is the collider "Field" + (currentNumber + 1); shareAction is what
	/// the row passes to Komunikacija.RazneFunkcije; type is the app that must be installed.
	/// </summary>
	[System.Serializable]
	public class Sorter
	{
		public string shareAction;
		public CheckExternalApps.appList type;
		/// <summary>
		/// Also part of the claim key: with currentNumber 2 the button is "Field3" and the key
		/// "ponudaShare2", so two rows with the same number share both.
		/// </summary>
		public int currentNumber;
		/// <summary>
		/// Only one of the two amounts is shown and paid, chosen by Constants.coinsShop both when
		/// the dialog opens and when the reward is granted.
		/// </summary>
		public int coinAmountValue, diamondAmountValue;
		public Text valueTXT;
		public GameObject icoCoin, icoDiamonds, buttonHolder;
	}

	[System.Serializable]
	public class SorterFinal : ReorderableArray<Sorter> { }

	public ScreenFlowController screenFlowController;
	public CoinsController coinsController;
	public FullScreenController fullScreenController;

	public Camera hudCamera;
	/// <summary>
	/// Name of the collider hit when the button went down; a click needs the release to hit the
	/// same name.
	/// </summary>
	private string res2dCamera;
	/// <summary>
	/// Set only in Start, so resume events that arrive before Start has run are ignored by
	/// OnApplicationPause.
	/// </summary>
	private bool pause;
	/// <summary>
	/// True from the resume until the reward coroutine ends, and it holds back row clicks and the
	/// Escape close.
	/// </summary>
	private bool blockClick;
	/// <summary>
	/// Index into sorter of the share waiting for a resume, or -1 when none is waiting.
	/// </summary>
	private int startedShare = -1;

	public GameObject shareDialogScale;

	/// <summary>
	/// The list in use. It is null until Awake runs CheckABVersionShare, and every loop over rows
	/// reads it.
	/// </summary>
	[Reorderable]
	SorterFinal sorter;

	[Reorderable]
	public SorterFinal sorterA, sorterB;

	/// <summary>
	/// Last pressed object name, kept so the release resets the animation of the object that was
	/// pressed even if the pointer moved.
	/// </summary>
	string pom = string.Empty;

	void Start () {
		pause = true;
	}

	void Awake () {
		// Runs in Awake so sorter is set before OnEnable first reads it.
		CheckABVersionShare ();
	}

	/// <summary>
	/// Swaps the list only; labels and rows are refreshed by OnEnable, not here.
	/// </summary>
	public void CheckABVersionShare () {
		if (Constants.ATest) {
			sorter = sorterA;
		} else {
			sorter = sorterB;
		}
	}

	void OnEnable()
	{
		// Labels are set before SetOffers, which may close the dialog when no offer is open.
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
		if (Input.GetKeyUp(KeyCode.Escape)){
			// With Constants.Chartboost set, Escape only sends SkloniChartboost and leaves this
			// dialog open.
			if (Constants.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			} else {
				if (!blockClick) {
					screenFlowController.TurnOFfAllDialogsWithoutPlayingAnimation ();
				}
				// The shop opens on Escape even while blockClick keeps the dialogs from closing.
				if (Constants.coinsShop) {
					screenFlowController.TurnOnCoinsShop ();
				} else {
					screenFlowController.TurnOnDiamondsShop ();
				}
			}
		}

		if (Input.GetMouseButtonDown(0))
		{
			res2dCamera = RaycastFunct2DCamera (Input.mousePosition);
			ButtonAnimation2D (res2dCamera, 0);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string curent = RaycastFunct2DCamera (Input.mousePosition);
			// A press and release on different colliders only ends the press animation.
			if (res2dCamera == curent) {
				ClickOn2DObject (curent);
			}
			ButtonAnimation2D (res2dCamera, 1);
		}
	}

	void ClickOn2DObject(string objName){
		if (objName.Contains ("Field")) {
			// The sound plays for any Field hit before the blockClick check, so blocked clicks
			// still make a sound.
			SoundController.soundController.PlayInterfaceSound (0);
		}
		if (blockClick) {
			return;
		}

		if (objName == "xButtonShare") {
			screenFlowController.TurnOFfAllDialogsWithoutPlayingAnimation ();
			fullScreenController.TurnOnScreen ((int)FullScreenController.screenMode.shopScreen);
			SoundController.soundController.PlayInterfaceSound (0);
			return;
		}
		for (int i = 0; i < sorter.Length; i++) {
			// There is no break, so every row whose button name matches is handled, and the last
			// match's index stays in startedShare.
			if (objName == "Field" + (sorter [i].currentNumber + 1).ToString ()) {
				if (Constants.ImaNet) {
					// The reward is granted on return, not on any confirmation of the share.
					startedShare = i;
					Constants.shareSlikeEkranIzSoba = true;
					if (GameObject.Find ("Komunikacija") != null) {
						GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().RazneFunkcije (sorter [i].shareAction, false);
					}
				} else {
					if (GameObject.Find ("Komunikacija") != null) {
						GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().RazneFunkcije ("NemaNetToast", true);
					}
				}
			}
		}
	}

	IEnumerator SuccessfullShare(int indeks)
	{
		// WaitForSeconds counts scaled time, so payment comes two game seconds after the resume.
		yield return new  WaitForSeconds (2.0f);
		blockClick = false;
		// The claim is stored before paying, so IsActiveOffer already treats this row as closed
		// when SetOffers runs below.
		PlayerPrefs.SetString ("ponudaShare" + sorter [indeks].currentNumber.ToString (), "sss");
		if (Constants.coinsShop) {
			// Example: with coinAmountValue 500 and 10 coins held, the count becomes 510.
			coinsController.IncreaseNumberOfCoins (sorter [indeks].coinAmountValue);
			screenFlowController.SetRewardDialog (sorter [indeks].coinAmountValue, true, 0);
		} else {
			coinsController.IncreaseNumberOfDiamonds (sorter [indeks].diamondAmountValue);
			screenFlowController.SetRewardDialog (sorter [indeks].diamondAmountValue, false, sorter [indeks].diamondAmountValue);
		}
		// If this was the last open offer, SetOffers closes all dialogs before the reward dialog
		// is opened.
		SetOffers ();
		screenFlowController.RewardDialog ();
	}

	void OnApplicationPause(bool paused)
	{
		// Acts only on resume (paused false) and only after Start has run.
		if (pause && !paused) {
			if (startedShare >= 0) {
				blockClick = true;
				StartCoroutine (SuccessfullShare (startedShare));
				// Cleared as soon as the coroutine starts, so a second resume pays nothing.
				startedShare = -1;
			}

			// Rows are checked again on every resume, since an app may have been installed or
			// removed while the game was away.
			SetOffers ();
			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").SendMessage ("ProveraInterneta");
			}
		}
	}

	bool IsActiveOffer (int indeks) {
		// An offer is open when its currentNumber has no claim key and CheckExternalApps reports
		// the row's app as installed.
		return !PlayerPrefs.HasKey ("ponudaShare" + sorter [indeks].currentNumber.ToString ()) && CheckExternalApps._instance.ifAppInstalled (sorter [indeks].type);
	}

	public string ReturnCoinsNumberForShare () {
		int coin = 0;
		for (int i = 0; i < sorter.Length; i++) {
			if (IsActiveOffer (i)) {
				coin += sorter [i].coinAmountValue;
			}
		}
		// Sum over open offers only: open rows worth 100 and 200 give "300", and no open rows give
		// "0".
		return string.Format("{0}", coin);
	}

	public string ReturnDiamondsNumberForShare () {
		int diamond = 0;
		for (int i = 0; i < sorter.Length; i++) {
			if (IsActiveOffer (i)) {
				diamond += sorter [i].diamondAmountValue;
			}
		}
		return string.Format("{0}", diamond);
	}

	public int CountActiveOffers () {
		int brojac = 0;
		for (int i = 0; i < sorter.Length; i++) {
			if (IsActiveOffer (i)) {
				brojac++;
			}
		}
		return brojac;
	}

	/// <summary>
	/// Sizes the dialog to the number of open offers as FollowOffersDialog does (1 offer: insets of
	/// 510, each more 85 less, 7 or more unchanged), shows only the open rows, and closes the dialog
	/// when none is left.
	/// </summary>
	void SetOffers () {
		int brojAktPon = CountActiveOffers ();
		if (brojAktPon == 0) {
			// With no open offer the dialog closes and the rows are left as they were.
			screenFlowController.TurnOFfAllDialogsWithoutPlayingAnimation ();
			return;
		} else if (brojAktPon <= 6) {
			RectTransform rect = shareDialogScale.GetComponent<RectTransform> ();
			// Example: 3 open offers give 85 × 4 = 340, so the bottom inset becomes 340 and the
			// top -340. With 7 or more offers the previous insets stay.
			rect.offsetMin = new Vector2(rect.offsetMin.x, 85.0f * (7 - brojAktPon));
			rect.offsetMax = new Vector2(rect.offsetMax.x, -85.0f * (7 - brojAktPon));
		}
		for (int i = 0; i < sorter.Length; i++) {
			sorter [i].buttonHolder.SetActive (IsActiveOffer (i));
		}
	}

	void SetCoinOrDiamondOffer () {
		for (int i = 0; i < sorter.Length; i++) {
			if (Constants.coinsShop) {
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

	void ButtonAnimation2D (string arg, int on) {
		// 0 marks a press and sets the bool on the found object; any other value clears it on the
		// object stored at the press.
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

	string RaycastFunct2DCamera(Vector3 touch){
		RaycastHit hit;
		// Physics.Raycast finds only 3D colliders within 30 units of the HUD camera, and a miss
		// returns an empty name that matches no button.
		Ray raycast = hudCamera.ScreenPointToRay(touch + Vector3.forward * 4.71f);

		if (Physics.Raycast (raycast, out hit, 30.0f)) {
			return hit.transform.name;
		}

		return string.Empty;
	}

}
