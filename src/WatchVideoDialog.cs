using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dialog that starts a rewarded video; the reason is carried in the gledajVideo* flags in
/// Constants, which must be set before enabling it.
/// </summary>
public class WatchVideoDialog : MonoBehaviour {

		//VARIJABLE
		public Camera hudCamera;									//kamera koja je bitna za toouch event
		private string res2dCamera;									//rezultat koji dobijamo nakon pustanja klika sa 2d kamere
		public Text dressUpText;									//tekst male kao
		public GameObject dressUpObj;								//bila bi ikonica od dressup u kojoj se sta dobija
		public GameObject shortText;								//samo sa stavkama za ostale het
		public ScreenFlowController screenFlowController;			//flow skripta
		public FullScreenController fullScreenController;			//skripta u kojoj se nalze diamond i coins shop
		public MainSceneManager mainSceneManager;					//skripta u kojoj je save za sobe

		public XmlParserKojiVracaText xml;
		public DressUpCharacter dressUp;							//skripta za dress up karaktera
		private string pom = string.Empty;					// pomocna var

		void Start () {
		
		}

		private void OnEnable(){

			Constants.dialogActive = true;					//promenljiva koja mi govori da je dijalog Aktivan, sklanja toollbar
			// Picks the layout first; the text below is filled only when the item icon layout is
			// shown.
			WatchVideoForWhat ();							//ukoliko je za dressup					- prikazuje misteriozni predmet koji ce se otkljucati
															//										ukoliko je za dugme		- prikazuje samo odredjeni text
		

		if (Constants.gledajVideoNaDugme == true || Constants.gledajVideoNaPoklon == true
			|| Constants.gledajVideoUProdavnici == true || Constants.gledajVideoZaSpavanje == true) {
		} else {
			// Food reward text uses interface string 303; clothing text uses the name of the
			// current dress-up element.
			if (Constants.gledajVideoZaHranu == true) {
				
				string naslov = xml.VratiMiTekstInterfejs (10);
				string tekstHrana = xml.VratiMiTekstInterfejs (303);

				dressUpText.text = naslov + "\n" + tekstHrana;
			}else{
				
				string naslov = xml.VratiMiTekstInterfejs (10);		
				string imeElementa = dressUp.GetCurrentElementName ();			
				dressUpText.text = naslov + "\n" + imeElementa;
			}

		}
	}

		void OnDisable(){
				Constants.dialogActive = false;
		}


		private void WatchVideoForWhat(){
				if (Constants.gledajVideoNaDugme == true || Constants.gledajVideoNaPoklon == true 
					|| Constants.gledajVideoUProdavnici == true || Constants.gledajVideoZaSpavanje == true) {			
					dressUpObj.gameObject.SetActive (false);
					shortText.gameObject.SetActive (true);
				} else {
					dressUpObj.gameObject.SetActive (true);
					shortText.gameObject.SetActive (false);
				}
		}	

		/// <summary>
		/// Clears only the first flag set in the same order as the click handler, so with two flags
		/// set one stays set after closing.
		/// </summary>
		private void ResetConst(){
				if (Constants.gledajVideoNaDugme == true) {
					Constants.gledajVideoNaDugme = false;

				} else if (Constants.gledajVideoNaPoklon == true) {
					
					Constants.gledajVideoNaPoklon = false;
					// The present reward flag also releases RewardedPresent.blockClick so the
					// present can be tapped again after cancelling.
					RewardedPresent.blockClick = false;

				} else if (Constants.gledajVideoUProdavnici == true) {
					Constants.gledajVideoUProdavnici = false;

				} else if (Constants.gledajVideoZaHranu == true) {
					Constants.gledajVideoZaHranu = false;

				} else if (Constants.gledajVideoZaOdecu == true) {
					Constants.gledajVideoZaOdecu = false;

				} else if (Constants.gledajVideoZaSpavanje == true) {
					Constants.gledajVideoZaSpavanje = false;
				}
			
			
		}

		void Update () {

			if (Input.GetKeyUp (KeyCode.Escape)) {			//psuh na BACK i iskljucivanje

					if (Constants.Chartboost == true) {		//ukoliko je chartboost dijaogs
						if (GameObject.Find ("Komunikacija") != null) {
							GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost"); //skloni chartboost
						}
					} else {										//u protivnom zatvori po defaultu
						screenFlowController.TurnOFfAllDialogsWithoutPlayingAnimation ();
						ResetConst ();
					}

			}

				if (Input.GetMouseButtonDown (0)) {			//inpit za touch event i animaciju
					res2dCamera = RaycastFunct2DCamera (Input.mousePosition);
					ButtonAnimation (res2dCamera, 0);
				} else if (Input.GetMouseButtonUp (0)) {
					string n = RaycastFunct2DCamera (Input.mousePosition);

					if (res2dCamera == n) {
						CLickOn2DObject (n);
					}
					ButtonAnimation (res2dCamera, 1);
				}
		}

		private void CLickOn2DObject(string objName){		

			if (objName == "xWatchVideoButton") {		//Dugme X koje zatvara dijalog - zvuk
				
				SoundController.soundController.PlayInterfaceSound(0);
				screenFlowController.TurnOffAllDialogs ();
					// Checks the shop flag before ResetConst clears it, so cancelling a shop video
					// returns to screen 2.
					if (Constants.gledajVideoUProdavnici) {						//ukoliko je za shop
						fullScreenController.TurnOnScreen ((int)FullScreenController.screenMode.shopScreen);
					}
					ResetConst ();
					
			}


			if (objName == "WatchVideoButton") {		// ukoliko je dugme kliknuto
				
				SoundController.soundController.PlayInterfaceSound (0);

				// Each flag is cleared before the video starts; if Komunikacija is missing, no
				// video plays and the flag is still lost.
				if (Constants.gledajVideoNaDugme == true) {

						Constants.gledajVideoNaDugme = false;
						if (GameObject.Find ("Komunikacija") != null) {
							GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().PustiVideoReklame ("dugme");
							GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().LogujFlurryDogadjaj ("rw_dugme_start");
						}

				} else if (Constants.gledajVideoNaPoklon == true) {
					
						Constants.gledajVideoNaPoklon = false;
						if (GameObject.Find ("Komunikacija") != null) {
							GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().PustiVideoReklame ("kutija");		
							GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().LogujFlurryDogadjaj ("rw_kutija_start");
						}

				} else if (Constants.gledajVideoUProdavnici == true) {						// ukoliko je u prodavnici
					
						Constants.gledajVideoUProdavnici = false;

						if (GameObject.Find ("Komunikacija") != null) {


							GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().PustiVideoReklame ("shop");

							// The shop event name depends on Constants.coinsShop, splitting coin
							// and diamond shop videos in analytics.
							if (Constants.coinsShop) {
								GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().LogujFlurryDogadjaj ("rw_shop_coins_start");
							} else {
								GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().LogujFlurryDogadjaj ("rw_shop_diamonds_start");
							}
						}

				} else if (Constants.gledajVideoZaHranu == true) {					//ukoliko je za hranu
					
						Constants.gledajVideoZaHranu = false;
						if (GameObject.Find ("Komunikacija") != null) {


						GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().PustiVideoReklame ("hrana");						//karaktezishemo

						GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().LogujFlurryDogadjaj ("rw_hrana_start");

						}

				} else if (Constants.gledajVideoZaOdecu == true) {						//ukoliko je reklama za odecu
					
						Constants.gledajVideoZaOdecu = false;
						if (GameObject.Find ("Komunikacija") != null) {


						GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().PustiVideoReklame ("dressup");						//karaktezishemo

						GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().LogujFlurryDogadjaj ("rw_dressup_start");

						}

				} else if (Constants.gledajVideoZaSpavanje == true) {						//ukoliko je reklama za spavanje
						Constants.gledajVideoZaSpavanje = false;
						if (GameObject.Find ("Komunikacija") != null) {
							GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().PustiVideoReklame ("spavanje");
							GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().LogujFlurryDogadjaj ("rw_spavanje_start");
						}

				}

				// Runs for every branch, so the dialog closes even when no flag was set.
				screenFlowController.TurnOffAllDialogs ();

			}
		}

		/////////ANIMACIJA DUGMETA///////////////

		void ButtonAnimation(string arg, int on){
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
		//////////////////////////////////////////

		string RaycastFunct2DCamera(Vector3 tach){	//raycast funcija za 2d kameru da mi vrati rezultat na koji objekat se pritisnulo
				RaycastHit hit;
				Ray ray = hudCamera.ScreenPointToRay (tach + new Vector3 (0, 0, 4.71f)); //prilagodjavanje kamere da radi 100% za svaki uredjaj :)
				if (Physics.Raycast (ray, out hit, 30f)) {
					return hit.transform.name;
				} else
					return string.Empty;
		}

}
