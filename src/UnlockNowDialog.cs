using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dialog for unlocking a clothing item with diamonds; when the balance is too low it opens the
/// diamond shop instead.
/// </summary>
public class UnlockNowDialog : MonoBehaviour {

		//VARIJABLE
		public Camera hudCamera;									//kamera koja je bitna za toouch event
		private string rez2dKamera;									//rezultat koji dobijamo nakon pustanja klika sa 2d kamere
		public ScreenFlowController kontrolaProtoka;				//skripta debljeg intenziteta
		public Text diamondsText;									//tekst koji se apdejtuje cim se ukljuci skripta
		public Text lockedText;										//telo obavestenja
		public GameObject dressUpSoba;								// dressup soba gde se nalazi i skripta dressup

	public XmlParserKojiVracaText xmlParser;

		/// <summary>
		/// Static, so it must be set before the dialog is enabled; OnEnable reads it once to fill
		/// the message.
		/// </summary>
		public static int whatLevel;
		private string pom = string.Empty;					// pomocna var

		void Start () {
		
		}

		private void OnEnable(){
				
			Constants.dialogActive = true;

			string a;

			// The Arabic string marks the placeholder as a bare X, other languages as [X]; for
			// whatLevel 5, "Level [X]" becomes "Level 5".
			if (PlayerPrefs.GetString ("jezik").Equals ("Arapski")) {
				a = xmlParser.VratiMiTekstInterfejs (287).Replace ("X", whatLevel.ToString ());
			} else {
				a = xmlParser.VratiMiTekstInterfejs (287).Replace ("[X]", whatLevel.ToString ());	
			}

			string b = xmlParser.VratiMiTekstInterfejs (276);
			string c = xmlParser.VratiMiTekstInterfejs (286);

			// Three interface strings joined with blank lines; the text is rebuilt on every
			// enable, so a language change shows on the next open.
			lockedText.text = a + "\n\n" + b + "\n\n" + c;	//tekst azuriranje

			diamondsText.text =Constants.brojDijamanataZaUnlockNow.ToString ();	//tekst azuriranje

			Debug.Log ("Broj Dijamanata za UNLOCK NOW! =========>>>>  " + Constants.brojDijamanataZaUnlockNow);
		}

		void OnDisable(){
				Constants.dialogActive = false;
		}
		
		void Update () {

				if (Input.GetKeyUp (KeyCode.Escape)) {			//psuh na BACK i iskljucivanje

						if (Constants.Chartboost == true) {		//ukoliko je chartboost dijaogs
							if (GameObject.Find ("Komunikacija") != null) {
								GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost"); //skloni chartboost
							}
						} else {										//u protivnom zatvori po defaultu
							// Back also clears the fridge shop flag, which the X button does not
							// do.
							Constants.shopIzFrizidera = false;
							kontrolaProtoka.TurnOFfAllDialogsWithoutPlayingAnimation ();
						}

				}

			if (Input.GetMouseButtonDown (0)) {			//inpit za touch event i animaciju
				rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
				AnimacijaDugmeta (rez2dKamera, 0);
			} else if (Input.GetMouseButtonUp (0)) {
				string n = RaycastFunct2DCamera (Input.mousePosition);

				if (rez2dKamera == n) {
					KlikNa2DObjekat (n);
				}
				AnimacijaDugmeta (rez2dKamera, 1);
			}
		}

		private void KlikNa2DObjekat(string imeObjekta){		//save za sve toop na objektima

			if (imeObjekta == "xUnlockDressNOW") {		//Dugme X koje zatvara dijalog - zvuk
				
				SoundController.soundController.PlayInterfaceSound(0);
				kontrolaProtoka.TurnOFfAllDialogsWithoutPlayingAnimation ();
			}

			if (imeObjekta == "UnlockDressNOWButton") {		//Dugme koje vraca na kupovinu - zvuk
				
				SoundController.soundController.PlayInterfaceSound(0);

				// Equal balance is enough: price 10 with 10 diamonds unlocks.
				if (Constants.brojDijamanataZaUnlockNow <= Constants.brojDijamanata) {	//ukoliko imam dovoljno
					// The unlock runs only while the dress-up room is active; otherwise the dialog
					// just closes and nothing is unlocked here.
					if (dressUpSoba.activeInHierarchy == true) {						//ukoliko je aktivna ta soba
						dressUpSoba.GetComponent<DressUpRoom> ().UnlockNowItem ();		//pozivam otkljucavanje
					}
					kontrolaProtoka.TurnOFfAllDialogsWithoutPlayingAnimation ();		//zatvaranje dijalog
				} else {															//u suprotnom

					// Sets the dress-up origin flag before opening the shop so the shop can tell
					// where it was opened from, then closes this dialog behind it.
					Constants.shopIzDressUp = true;										//shop iz dress up sobe
					kontrolaProtoka.TurnOnDiamondsShop ();								//otvaram diamonds shop
					kontrolaProtoka.TurnOFfAllDialogsWithoutPlayingAnimation ();		//zatvaranje dijaloga u background
				}
			}
		}

		//////ANIMACIJA DUGMETA/////////////

		void AnimacijaDugmeta(string arg, int on){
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
		////////////////////////////////////////////

		string RaycastFunct2DCamera(Vector3 tach){	//raycast funcija za 2d kameru da mi vrati rezultat na koji objekat se pritisnulo
			RaycastHit hit;
			Ray ray = hudCamera.ScreenPointToRay (tach + new Vector3 (0, 0, 4.71f)); //prilagodjavanje kamere da radi 100% za svaki uredjaj :)
			if (Physics.Raycast (ray, out hit, 30f)) {
				return hit.transform.name;
			} else
				return string.Empty;
		}
}
