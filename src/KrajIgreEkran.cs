/*
 * Drives the end-of-round screen for the monkey mini game. Each time it is enabled, it marks the
 * round as played and raises the stored best score in PlayerPrefs if needed. It also adds the
 * round's coins to the stored total, fills the three labels and sends the best score to the scene
 * object named Komunikacija. Update turns mouse presses into button clicks by raycasting from
 * HudCamera on press and on release. The pressed button is animated, and a click counts only when
 * both casts hit the same object. State is shared with kontrolaMajmuni through its static fields:
 * krajIgre is held true while this screen is enabled, and restart is set before a restart reloads
 * the scene.
 */
using UnityEngine;
using System.Collections;

public class KrajIgreEkran : MonoBehaviour {

	public Camera HudCamera;
	private string rez2dKamera;
	public int KojaIgrica;


	public string reklameParametar;
	/// <summary>
	/// True for the first 0.3 seconds after each enable, until OdblokirajKlik clears it; while it
	/// is set, the restart button ignores clicks.
	/// </summary>
	bool blokirajKLik;


	
	public TextMesh lastScoreTXT;
	public TextMesh highScoreTXT;
	public TextMesh CoinsScoreTXT;

	public kontrolaZvukaMajmuni pustiZvuk;

	public GameObject loader;
	public GameObject leaderBoardDugme;
	public GameObject leaderBoardOkvir;
	public GameObject restartDugme;
	public GameObject restartOkvir;

	public GameObject dialogRegular;
	public GameObject dialogNative;

	public Transform tekstovi;
	public Transform isprekidanaObjekat;
	public Transform wonObjekat;
	public Transform closeDugme;
	public GameObject leaderBoardOkvirNative;
	public GameObject restartOkvirNative;

	private string pom = string.Empty;

	/// <summary>
	/// When Constants.imaNativeAd is set, swaps the regular dialog for the native-ad one and moves
	/// the texts and buttons to fixed local y values for that layout, keeping x and z. Otherwise
	/// the authored layout stays.
	/// </summary>
	private void ProveriNative()
	{
		if (!Constants.imaNativeAd) 
			return;
		dialogRegular.SetActive (false);
		dialogNative.SetActive (true);
		tekstovi.localPosition = new Vector3(tekstovi.localPosition.x, 1.06f, tekstovi.localPosition.z);
		wonObjekat.localPosition = new Vector3(wonObjekat.localPosition.x, 1.36f, wonObjekat.localPosition.z);
		closeDugme.localPosition = new Vector3(closeDugme.localPosition.x, 3.16f, closeDugme.localPosition.z);
		isprekidanaObjekat.localPosition = new Vector3(isprekidanaObjekat.localPosition.x, 0.2f, isprekidanaObjekat.localPosition.z);
		leaderBoardDugme.transform.localPosition = new Vector3(leaderBoardDugme.transform.localPosition.x, -4.068f, leaderBoardDugme.transform.localPosition.z);
		restartDugme.transform.localPosition = new Vector3(restartDugme.transform.localPosition.x,-4.068f, restartDugme.transform.localPosition.z);
	}

	void ProveriStore()
	{
	}
	
	void Start () {
		ProveriNative ();
		ProveriStore ();
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "minigame_catchthecake_end");
		}
	}

	IEnumerator OdblokirajKlik()
	{
		yield return new WaitForSeconds (0.3f);
		blokirajKLik = false;
	}

	IEnumerator UpaliPozadinsku()
	{
		yield return new WaitForSeconds (0.5f);
		if (pustiZvuk != null) pustiZvuk.Zvuci [0].GetComponent<AudioSource> ().pitch = 1;
		if (pustiZvuk != null) pustiZvuk.Zvuci [0].GetComponent<AudioSource> ().volume = 1;
	}
	
	void OnEnable()
	{
		Constants.odigraoMiniIgricu = true;
		Constants.brojacPartijaMiniGames++;

		// Other scripts read this static flag: kretanjeMajmunaDole stops normal monkey movement
		// while it is true, and OnDisable clears it again.
		kontrolaMajmuni.krajIgre = true;
		blokirajKLik = true;
		StartCoroutine (OdblokirajKlik ());

		// The best score only ever rises. With a stored 40 and a round of 55, 55 is saved and both
		// labels show 55 PT; a round of 30 shows 30 PT and 40 PT and saves nothing.
		int __best = PlayerPrefs.GetInt ("ScoreMajmuni", 0);
		int __curr = kontrolaMajmuni.scoreBroj;
		if (__curr > __best) {
			__best = __curr;
			PlayerPrefs.SetInt ("ScoreMajmuni", __best);
		}
		lastScoreTXT.text = __curr.ToString () + " PT";
		highScoreTXT.text = __best.ToString () + " PT";
		CoinsScoreTXT.text = kontrolaMajmuni.coinsBroj.ToString ();
		// The round's coins are added to the running total under brojKoina, and a missing key
		// reads as 0.
		int __curr_coins = PlayerPrefs.GetInt ("brojKoina");
		int __final_coins = __curr_coins + kontrolaMajmuni.coinsBroj;
		PlayerPrefs.SetInt ("brojKoina", __final_coins);
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("ScoreZaMajmune", __best);
		}

	}

	void OnDisable()
	{
		kontrolaMajmuni.krajIgre = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetMouseButtonDown (0)) {
			// The name under the pointer at press time is kept so the release can be compared with
			// it.
			rez2dKamera = RaycastFunct (Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if (Input.GetMouseButtonUp (0)) {
			string __pom = RaycastFunct (Input.mousePosition);
			// A click counts only when press and release hit the same object name; pressing a
			// button and releasing over empty space gives different names and no action. The press
			// animation is released either way.
			if (rez2dKamera == __pom){
				KlikNaObjekat (__pom);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if(!Constants.Chartboost){
				if (kontrolaMajmuni.krajIgre)
				{
					loader.SetActive (true);
				}
			}
		}
	}

	void KlikNaObjekat(string imeObjekta)
	{
		if (imeObjekta == "RestartDugme") {
			if (!blokirajKLik){
				// A coroutine runs up to its first yield at once, so the ad message is sent before
				// the scene reload below.
				StartCoroutine("PustiReklame");
				if(pustiZvuk!= null) pustiZvuk.PustiZvuk(1);
				kontrolaMajmuni.restart = true;
				// The restart flag is static, so its value survives the reload of the current
				// scene.
				Application.LoadLevel(Application.loadedLevel);
			}
		}else if (imeObjekta == "QuitDugme") {
			StartCoroutine("PustiReklame");
			if(pustiZvuk!= null) pustiZvuk.PustiZvuk(1);
			loader.SetActive (true);
		}
		else if (imeObjekta == "LeaderboardDugme") {
			if(pustiZvuk!= null) pustiZvuk.PustiZvuk(1);
			Debug.Log ("klik na LeaderboardDugme");
		}else if (imeObjekta == "DoubleCoinsDugme") {
			if(pustiZvuk!= null) pustiZvuk.PustiZvuk(1);
			
		}else if (imeObjekta == "NativeInstallDugme") {
			Debug.Log ("NativeInstallDugme clicked");
			if(pustiZvuk!= null) pustiZvuk.PustiZvuk(1);
			if(GameObject.Find("Komunikacija") != null){
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriNativeAd();
			}
		}else if (imeObjekta == "AdSenceDugme") {
			Debug.Log ("AdSenceDugme clicked");
			if(pustiZvuk!= null) pustiZvuk.PustiZvuk(1);
			Application.OpenURL(Constants.adAdChoiceUrl);
		}


	}

	void Reklame()
	{
		if (Constants.pustenVideoIzMiniIgrica) {

					Constants.pustenVideoIzMiniIgrica = false;
					return;
				
		}
		Constants.brojacPartijaMiniGames++;
		if (Constants.brojacPartijaMiniGames % 2 == 0){

		}
	}

	IEnumerator PustiReklame()
	{
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("Reklame", "mini_game_" + Application.loadedLevelName);
		}
		
		yield return new WaitForSeconds (0.1f);
	}

	void AnimacijaDugmeta(string arg, int on)
	{
		// With on equal to 0, stores the name in pom and sets the animator's dugmePritisnuto flag.
		// Any other value clears the flag on the object stored at the last press, not on arg.
		if (on == 0) {
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			
		}else{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
		}
	}

	string RaycastFunct(Vector3 tach)
	{
		RaycastHit hitInfo;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		// 3D raycast of up to 30 units from HudCamera. Returns the hit object's name, or an empty
		// string when nothing is hit.
		if (Physics.Raycast(ray, out hitInfo, 30)) {
			return hitInfo.transform.name;
		}
		return string.Empty;
	}

}
