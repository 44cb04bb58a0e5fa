using UnityEngine;

/// <summary>
/// Notice dialog closed by OK or Back; unlike the other dialogs it closes with TurnOffAllDialogs,
/// which plays the closing animation.
/// </summary>
public class VolumeAndroidDialog : MonoBehaviour {

		//VARIJABLE
		public Camera hudCamera;									//kamera koja je bitna za toouch event
		private string res2dCamera;									//rezultat koji dobijamo nakon pustanja klika sa 2d kamere

		public ScreenFlowController screenFlowController;				//flow kontroler
	
		private string pom = string.Empty;					// pomocna var

		void Start () {
			
		}

		/// <summary>
		/// Only marks a dialog as active; the notice content itself comes from the scene.
		/// </summary>
		private void OnEnable(){

			Constants.dialogActive = true; 							//promenljiva koja mi govori da je dijalog Aktivan, sklanja toollbar

		}

		void OnDisable(){
				Constants.dialogActive = false;					//promenljiva koja mi govori da je dijalog NEAktivan, vraca toollbar
		
		}


		void Update () {

				if (Input.GetKeyUp (KeyCode.Escape)) {			//psuh na BACK i iskljucivanje
						if (Constants.Chartboost == true) {		//ukoliko je chartboost dijaogs
							if (GameObject.Find ("Komunikacija") != null) {
								GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost"); //skloni chartboost
							}
						} else {										//u protivnom zatvori po defaultu

							screenFlowController.TurnOffAllDialogs ();
						}

				}

				if (Input.GetMouseButtonDown (0)) {			//inpit za touch event i animaciju
					res2dCamera = RaycastFunct2DCamera (Input.mousePosition);
					ButtonAnimation2D (res2dCamera, 0);
				} else if (Input.GetMouseButtonUp (0)) {
					string n = RaycastFunct2DCamera (Input.mousePosition);

					// Press and release must hit the same object, otherwise the release only
					// resets the button animation.
					if (res2dCamera == n) {
						ClickOn2DObject (n);
					}
					ButtonAnimation2D (res2dCamera, 1);
				}
		}

		private void ClickOn2DObject(string objName){

			if (objName == "OkButtonVolume") {

				SoundController.soundController.PlayInterfaceSound (0);
				screenFlowController.TurnOffAllDialogs ();
			}
		}

		void ButtonAnimation2D(string arg, int on){		//animacija za dugmice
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

		string RaycastFunct2DCamera(Vector3 touch){	//raycast funcija za 2d kameru da mi vrati rezultat na koji objekat se pritisnulo
				RaycastHit hit;
				Ray ray = hudCamera.ScreenPointToRay (touch + new Vector3 (0, 0, 4.71f)); //prilagodjavanje kamere da radi 100% za svaki uredjaj :)
				if (Physics.Raycast (ray, out hit, 30f)) {
					return hit.transform.name;
				} else
					return string.Empty;
		}
}
