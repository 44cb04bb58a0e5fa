using UnityEngine;

/// <summary>
/// Tired-character dialog: offers sleep in the bedroom, or a rewarded video when one is available,
/// which skips sleep and starts a mini game.
/// </summary>
public class ToTiredDialog : MonoBehaviour {

	//VARIJABLE
	public Camera hudCamera;									//kamera koja je bitna za touch event
	private string res2dCamera;									//rezultat koji dobijamo nakon pustanja klika sa 2d kamere

	public ScreenFlowController screenFlowController;			//skripta debljeg intenziteta
	public EnergyController energyController;					//kontroler energije
	public MiniGamesScreenController miniGames;					//skripta za minigames
	public MainSceneManager mainSceneManager;					//skripta koja kontrolise ponasanje

	public GameObject videoButton;								//dugme za gledanje videa ukoliko je dostupan
	public GameObject simpleButton;								//dugme koji vodi u sobu da deteta zaspi ukoliko nije dostupan video

	private string pom = string.Empty;					// pomocna var

	void Start () {
	}

	private void OnEnable() {

		Constants.dialogActive = true; 							//promenljiva koja mi govori da je dijalog Aktivan, sklanja toollbar

	// Exactly one of the two buttons is shown on each enable, so the choice follows the ad
	// availability flag at the moment the dialog opens.
	if (Constants.imaVideoReklame == true) {			//ukoliko imam video reklame onda se prikazuje
			videoButton.SetActive (true);
			simpleButton.SetActive (false);
		} else {										//ukoliko nemam video reklame onda se ne prikazuje
			videoButton.SetActive (false);
			simpleButton.SetActive (true);

		}
	}

	void OnDisable(){
		Constants.dialogActive = false;					//promenljiva koja mi govori da je dijalog NEAktivan, vraca toollbar

	}

	void Update()
	{

			if (Input.GetKeyUp (KeyCode.Escape)) {			//psuh na BACK i iskljucivanje

					// While a Chartboost overlay is up, Back only asks Komunikacija to dismiss it;
					// the dialog stays open until a later Back.
					if (Constants.Chartboost == true) {		//ukoliko je chartboost dijaogs
						if (GameObject.Find ("Komunikacija") != null) {
							GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost"); //skloni chartboost
						}
					} else {										//u protivnom zatvori po defaultu
						screenFlowController.TurnOFfAllDialogsWithoutPlayingAnimation ();
					}
			}
			if (Input.GetMouseButtonDown (0)) {			//inpit za touch event i animaciju
				res2dCamera = RaycastFunct2DCamera (Input.mousePosition);
				ButtonAnimation (res2dCamera, 0);
			} else if (Input.GetMouseButtonUp (0)) {
				string n = RaycastFunct2DCamera (Input.mousePosition);

				// A click counts only when press and release hit the same object, so dragging off
				// a button cancels it.
				if (res2dCamera == n) {
					ClickOn2DObject (n);
				}
				// Release always clears the pressed animation on the object stored at press time,
				// even when the click was cancelled.
				ButtonAnimation (res2dCamera, 1);
			}
	}

	private void ClickOn2DObject(string objectName){		//save za sve toop na objektima

		if (objectName == "xButtonToTired") {		//Dugme X koje zatvara dijalog - zvuk
			
			SoundController.soundController.PlayInterfaceSound(0);
			screenFlowController.TurnOFfAllDialogsWithoutPlayingAnimation ();
		}

		if (objectName == "GoToSleepButton") {		//Dugme koje zapocinje spavanje - zvuk
			
			SoundController.soundController.PlayInterfaceSound(0);
			mainSceneManager.GoToBedroomFromToTiredDialog ();
			// The dialog is closed 0.2 seconds after the bedroom switch is requested rather than
			// in the same frame.
			Invoke ("TurnOffToTiredDialog", 0.2f);
		}
			
		if (objectName == "ToTiredWatchVideoButton") {
			
			SoundController.soundController.PlayInterfaceSound (0);

			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().PustiVideoReklame ("totiredDijalog");
			}
		}
	}

	/// <summary>
	/// Closes dialogs and then restores the previous room; called by Invoke by name, so renaming
	/// breaks it silently.
	/// </summary>
	void TurnOffToTiredDialog(){
		screenFlowController.TurnOFfAllDialogsWithoutPlayingAnimation ();
		screenFlowController.TurnOnPreviousRoom ();
	}
		
	/// <summary>
	/// Reward path after the sleep video: 50 is passed to SkipedSleeping, then dialogs close before
	/// the mini game is activated.
	/// </summary>
	public void WatchedVideoToTired(){
		energyController.SkipedSleeping (50);
		screenFlowController.TurnOFfAllDialogsWithoutPlayingAnimation ();
		miniGames.ActivateGameAfterWatchingTheVideo ();
	}

	/// <summary>
	/// on == 0 stores the pressed name in pom; any other value releases whatever pom holds, so a
	/// release must follow its press.
	/// </summary>
	void ButtonAnimation(string arg, int on){		//animacija za dugmice
		if (on == 0) {
			pom = arg;
			if (GameObject.Find (pom) != null) {
				if (GameObject.Find (pom).GetComponent<Animator> () != null) {
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
				}
			}
		} else{
			if (GameObject.Find (pom) != null) {
				if (GameObject.Find (pom).GetComponent<Animator> () != null) {
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
				}
			}
		}
	}

	string RaycastFunct2DCamera(Vector3 tach){ //raycast funcija za 2d kameru da mi vrati rezultat na koji objekat se pritisnulo
		RaycastHit hit;
		// The ray only reports hits within 30 units, and an empty string means nothing was hit,
		// which never matches a button name.
		Ray ray = hudCamera.ScreenPointToRay (tach + new Vector3 (0, 0, 4.71f)); //prilagodjavanje kamere da radi 100% za svaki uredjaj :)
		if (Physics.Raycast (ray, out hit, 30f)) {
			return hit.transform.name;
		} else
			return string.Empty;
	}
}
