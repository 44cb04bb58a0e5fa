/*
 * Runs the end screen of the catch-the-cake mini game. Each OnEnable first fills the promo slot
 * with one of three options. It shows a native ad when its data is complete and ads are not
 * blocked; otherwise it shows the first of four cross-promoted apps not yet installed; otherwise
 * it shows nothing and resizes the panel. It then credits the round's coins, raises the high score
 * in PlayerPrefs and reports it to the Komunikacija object. The round's results are read from the
 * PlayerPrefs keys CurrentScoreCatch and CurrentCoinsCatchCandy. Update maps taps, found by
 * raycasts from hudCamera on press and release, to restart, quit, leaderboard, purchase, store and
 * ad actions.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System.Security.Cryptography;

public class KrajIgriceCatchTheCandy : MonoBehaviour {

	public Camera hudCamera;
	public AudioSource KlikZvuk;
	public AudioSource pozadinskiZvuk;
	string rez;
	public int KojaIgrica;

	public GameObject loader;
	public Text brojCoina;
	public Text score;
	public Text highScore;

	[Header("NativeAd")]
	public RectTransform panelTransform;
	public RectTransform darkBackground;
	public GameObject nativeAdCeo;
	public Text callToActionTXT;
	public Text titleTXT;
	public Text descriptionTXT;
	public Image ikonica;
	
	[Header("CrossPromo")]
	public GameObject crossPromoCeo;
	public GameObject[] games;

	/// <summary>
	/// Name of the object pressed last; the release animation is cleared on this object.
	/// </summary>
	private string pom = string.Empty;
	
	
	/// <summary>
	/// Fills the native-ad texts from Constants and, if the logo file exists, loads it into a
	/// sprite. The 128x128 texture is a placeholder that LoadImage resizes to the decoded image,
	/// and the sprite spans the whole texture with a centred pivot. Then shows the ad and reports
	/// the display to Komunikacija under the nativeAdMiniGames placement.
	/// </summary>
	void SetNativeAd()
	{
		titleTXT.text = Constants.adtitleMiniGames;
		callToActionTXT.text = Constants.adCalltoActionMiniGames;
		descriptionTXT.text = Constants.adDescriptionMiniGames;
		
		byte[] fileData;
		string tmpLogoPath = Constants.putanjaDoLogoaMiniGames;
		if (File.Exists(tmpLogoPath))
		{
			fileData = File.ReadAllBytes(tmpLogoPath);
			Texture2D tex = new Texture2D(128, 128);
			tex.LoadImage(fileData);
			ikonica.sprite = Sprite.Create(tex,new Rect(0f,0f,tex.width,tex.height),new Vector2(0.5f,0.5f));
		}
		nativeAdCeo.SetActive(true);
		
		if(GameObject.Find("Komunikacija") != null){
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().NativePrikazanUnity("nativeAdMiniGames");
		}
		
	}
	
	/// <summary>
	/// True only when the flag is on and the title, call to action and description are all
	/// non-empty, so SetNativeAd never shows blank texts.
	/// </summary>
	bool ProveriDaLiImaNativeAd()
	{

			if (!Constants.imaNativeAdMiniGames)
				return false;
			if (string.IsNullOrEmpty(Constants.adtitleMiniGames))
				return false;
			if (string.IsNullOrEmpty(Constants.adCalltoActionMiniGames))
				return false;
			if (string.IsNullOrEmpty(Constants.adDescriptionMiniGames))
				return false;
			return true;
			
		
	}
	
	void OnEnable()
	{
		// Everything is hidden first, so at most one promo choice is visible after the checks
		// below.
		for (int i=0; i<games.Length; i++) {
			games[i].SetActive(false);
		}
			crossPromoCeo.SetActive (false);
		nativeAdCeo.SetActive(false);
		if (ProveriDaLiImaNativeAd () && !PlayerPrefs.HasKey("BlokirajReklame") ) {
			SetNativeAd ();
		} else {
			// Apps are tried in a fixed order that games[0] to games[3] must match, so this branch
			// needs at least four entries.
			if(!CheckExternalApps._instance.ifAppInstalled(CheckExternalApps.appList.Emma)){
				games[0].SetActive(true);
				crossPromoCeo.SetActive (true);
			}else{
				if(!CheckExternalApps._instance.ifAppInstalled(CheckExternalApps.appList.Masha)){
					games[1].SetActive(true);
					crossPromoCeo.SetActive (true);
				}else{
					if(!CheckExternalApps._instance.ifAppInstalled(CheckExternalApps.appList.Oscar)){
						games[2].SetActive(true);
						crossPromoCeo.SetActive (true);
					}else{
						if(!CheckExternalApps._instance.ifAppInstalled(CheckExternalApps.appList.LadyDog)){
							games[3].SetActive(true);
							crossPromoCeo.SetActive (true);
						}else{
							// All four apps are installed, so the promo slot stays empty and the
							// panel and dark background take the same layout that
							// SkloniNativeAdStackJump sets.
							crossPromoCeo.SetActive (false);
							panelTransform.anchoredPosition = new Vector2(panelTransform.anchoredPosition.x, 0);
							panelTransform.sizeDelta = new Vector2(panelTransform.sizeDelta.x, 830.8f);
							darkBackground.anchoredPosition = new Vector2(darkBackground.anchoredPosition.x, 0);
							darkBackground.sizeDelta = new Vector2(darkBackground.sizeDelta.x, 665);
						}
					}
				}
			}
		}
		
		if (pozadinskiZvuk != null) pozadinskiZvuk.Stop ();


		// A watched video doubles the credited coins once, and then the flag is cleared. With
		// CurrentCoinsCatchCandy 15 and brojKoina 100, the label shows + 30 and brojKoina becomes
		// 130; without the video it shows + 15 and becomes 115.
		if (Constants.odgledaoVideoCatch) {
			brojCoina.text = "+ " + ((PlayerPrefs.GetInt ("CurrentCoinsCatchCandy")) * 2).ToString ();
			PlayerPrefs.SetInt ("brojKoina", PlayerPrefs.GetInt ("brojKoina") + PlayerPrefs.GetInt ("CurrentCoinsCatchCandy") * 2);
			Constants.odgledaoVideoCatch = false;
		}
		else {
			brojCoina.text = "+ " + PlayerPrefs.GetInt ("CurrentCoinsCatchCandy").ToString ();
			PlayerPrefs.SetInt ("brojKoina", PlayerPrefs.GetInt ("brojKoina") + PlayerPrefs.GetInt ("CurrentCoinsCatchCandy"));
		}
		score.text = PlayerPrefs.GetInt ("CurrentScoreCatch").ToString ();
		
		// The high score only rises. A missing HighScoreCatch reads as 0, so the first positive
		// score is stored.
		if (PlayerPrefs.GetInt("HighScoreCatch", 0) < PlayerPrefs.GetInt ("CurrentScoreCatch")) {
			PlayerPrefs.SetInt ("HighScoreCatch",PlayerPrefs.GetInt ("CurrentScoreCatch"));
		}
		highScore.text = PlayerPrefs.GetInt ("HighScoreCatch").ToString ();
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("ScoreZaCatchTheCake", PlayerPrefs.GetInt("HighScoreCatch"));
		}
		int __curr_coins = PlayerPrefs.GetInt ("brojKoina");
		int __final_coins = __curr_coins + PlayerPrefs.GetInt ("CurrentCoinsCatchCandy");
		Constants.odigraoMiniIgricu = true;
		Constants.brojacPartijaMiniGames++;
	}
	/// <summary>
	/// Each time the screen is hidden, asks Komunikacija for a delayed load of the
	/// nativeAdMiniGames placement.
	/// </summary>
	void OnDisable(){
		if(GameObject.Find("Komunikacija") != null){
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().UcitajNativeSaZakasnjenjem("nativeAdMiniGames");
		}
	}
	void Start () {

		if (pozadinskiZvuk != null) pozadinskiZvuk.Stop ();
		Constants.odigraoMiniIgricu = true;
		Constants.brojacPartijaMiniGames++;
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "minigame_catchthecake_endgame");
		}
		
		// Only consumes the pustenVideoMiniIgre flag by resetting it to false.
		if (Constants.pustenVideoMiniIgre) {
			Constants.pustenVideoMiniIgre = false;
			return;
		}
		
	}

	void PustiReklame()
	{

		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("PrikaziInterstitalReklamu", "catchthecake");
		}

	}

	void Update () {

		// The back key acts on release. It opens the loader, or, when that Constants flag is set,
		// sends Komunikacija a message instead.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(!Constants.Chartboost)
				loader.SetActive(true);
			else
			{
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
		}

		// A press stores the hit name in rez. An empty hit is not animated, and a release after an
		// empty press only plays the release animation.
		if (Input.GetMouseButtonDown (0)) 	{
			rez = RaycastFunct (Input.mousePosition);
			if(rez !=string.Empty){
				AnimacijaDugmeta(rez, 0);
			}
		}else if (Input.GetMouseButtonUp (0)) {
			if(rez !=string.Empty){
				string __pom = RaycastFunct (Input.mousePosition);
				// Acts only when the release hits the same object as the press.
				if (rez == __pom){
					if (__pom == "LeaderboardDugme") {
						KlikZvuk.Play();
						if(GameObject.Find("Komunikacija") != null){
							GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriLeaderBoard(KojaIgrica);
						}
					}else if (__pom == "RestartDugme") {
						// Restart and Quit both request an interstitial and reload the current
						// scene; only ReturnToMenuButton opens the loader.
						PustiReklame();
						KlikZvuk.Play();
						Application.LoadLevel(Application.loadedLevel);
					}else if (__pom == "QuitDugme") {
						PustiReklame();
						KlikZvuk.Play();
						Application.LoadLevel(Application.loadedLevel);
					}else if (__pom == "ReturnToMenuButton") {
						PustiReklame();
						KlikZvuk.Play();
						loader.SetActive(true);
					}else if (__pom == "DoubleCoinsDugme") {
						KlikZvuk.Play();
						if(GameObject.Find("Komunikacija") != null){
							GameObject.Find("Komunikacija").SendMessage("InAppKupovina","DoubleCoins");
						}
					}else if(__pom == "emmaDugme")
					{
						// The four cross-promo buttons each open a fixed store page.
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.petgame1");
					}else if(__pom == "oscarDugme")
					{
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.petgame2");
					}else if(__pom == "mashaDugme")
					{
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.petgame3");
					}else if(__pom == "ladyDogDugme"){
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.petgame4");
					}else if(__pom == "nativeAdDugme")
					{
						// The native panel is hidden before the ad opens, which restores the
						// no-promo layout.
						SkloniNativeAdStackJump();
						
						if(GameObject.Find("Komunikacija") != null){
							GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriNativeAdMiniGames();
						}
					}else if (__pom == "adchoiceDugme") {
						Application.OpenURL(Constants.adAdChoiceUrlMiniGames);
					}
					
				}
			}
			AnimacijaDugmeta(rez, 1);
		}
	}

	/// <summary>
	/// Hides the native ad and resets the panel to y 0 with height 830.8, and the dark background
	/// to y 0 with height 665.
	/// </summary>
	public void SkloniNativeAdStackJump()
	{ Debug.Log ("SkloniNativeAdStarJump");
		nativeAdCeo.SetActive(false);
		panelTransform.anchoredPosition = new Vector2(panelTransform.anchoredPosition.x, 0);
		panelTransform.sizeDelta = new Vector2(panelTransform.sizeDelta.x, 830.8f);
		darkBackground.anchoredPosition = new Vector2(darkBackground.anchoredPosition.x, 0);
		darkBackground.sizeDelta = new Vector2(darkBackground.sizeDelta.x, 665);
	}

	void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0) {
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			
		}else{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
		}
	}

	/// <summary>
	/// Raycast of up to 30 units from hudCamera. Returns the hit object's name, or an empty string
	/// when nothing is hit.
	/// </summary>
	string RaycastFunct(Vector3 tach)
	{
		RaycastHit hitInfo;
		Ray ray = hudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hitInfo, 30)) {
			return hitInfo.transform.name;
		}
		return string.Empty;
	}
}
