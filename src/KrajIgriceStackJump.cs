/*
 * End-of-round screen for the stack-jump minigame. When it is enabled, it shows one promotional
 * panel: a native ad if the ad data is complete and the BlokirajReklame key is absent, otherwise
 * the first of four cross-promo games whose app is not installed, and otherwise it hides the promo
 * and resizes the panel. It then shows the round's score and coins, raises the saved high score if
 * needed, and adds the round's coins to the saved total. Update treats a click as a press raycast
 * followed by a release raycast, and a button acts only when both hit the same object. OnDisable
 * zeroes the round's coins on KontrolaBlokova and asks the Komunikacija object to load a native ad
 * with a delay.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
public class KrajIgriceStackJump : MonoBehaviour {

	public Camera smashCamera; 
	
	public AudioSource KlikZvuk;
    public AudioSource pozadinskiZvuk;

	/// <summary>
	/// Name of the object hit when the mouse was pressed, or an empty string. The release handler
	/// compares it with the release hit, so dragging off a button cancels the click.
	/// </summary>
	private string rez;

    public int KojaIgrica;
    public GameObject loader;

    public Text brojKoina;

    public Text score;
    public Text highScore;

    /// <summary>
    /// Name of the button last animated as pressed. The release animation reads this instead of its
    /// own argument.
    /// </summary>
    private string pom = "";

    public GameObject nativeAdCeo;

    [Header("NativeAd")]
    public RectTransform panelTransform;
    public RectTransform darkBackground;
    public Text callToActionTXT;
    public Text titleTXT;
    public Text descriptionTXT;
    public Image ikonica;

    [Header("CrossPromo")]
    public GameObject crossPromoCeo;
    public GameObject[] games;


    /// <summary>
    /// Fills the native ad texts from Constants and loads the icon from a file when that file
    /// exists; otherwise the sprite already on the icon stays. It then shows the ad panel and, if a
    /// Komunikacija object is in the scene, calls its NativePrikazanUnity.
    /// </summary>
    void SetNativeAd() {
        titleTXT.text = Constants.adtitleMiniGames;
        callToActionTXT.text = Constants.adCalltoActionMiniGames;
        descriptionTXT.text = Constants.adDescriptionMiniGames;

        byte[] fileData;
        string filePath2 = Constants.putanjaDoLogoaMiniGames;

        if (File.Exists(filePath2))
        {
            fileData = File.ReadAllBytes(filePath2);
            // The 128x128 size is only a starting size. LoadImage resizes the texture to the
            // image, so the sprite rect uses tex.width and tex.height read after loading.
            Texture2D tex = new Texture2D(128, 128);
            tex.LoadImage(fileData);
            ikonica.sprite = Sprite.Create(tex, new Rect(0.0f, 0.0f, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        }

        nativeAdCeo.SetActive(true);

        if (GameObject.Find("Komunikacija") != null) {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().NativePrikazanUnity("nativeAdMiniGames");
        }


    }

    /// <summary>
    /// Returns true only when the ad flag is set and the title, call-to-action and description are
    /// all non-empty. The icon path is not checked, so the ad can show without a loaded icon.
    /// </summary>
    private bool ProveriDaLiImaNativeAd() {
        if (Constants.imaNativeAdMiniGames) {
            if (!string.IsNullOrEmpty(Constants.adtitleMiniGames) && !string.IsNullOrEmpty(Constants.adCalltoActionMiniGames) && !string.IsNullOrEmpty(Constants.adDescriptionMiniGames)) {
                return true;
            }

        }
        return false;
    }

    void OnEnable(){

        // Everything is hidden first, so at most one game entry and one panel end up shown by the
        // branches below. games must hold at least four entries.
        for(int i=0;i<games.Length;i++){
        games[i].SetActive(false);
    }
    crossPromoCeo.SetActive(false); nativeAdCeo.SetActive(false);
    // Priority order: native ad first, then game entries 0 to 3 for the first app not installed.
    // Any stored BlokirajReklame value, even 0, blocks the ad because only the key's presence is
    // checked.
    if(ProveriDaLiImaNativeAd() && !PlayerPrefs.HasKey("BlokirajReklame"))
    {
        SetNativeAd();
    }
    else if(!CheckExternalApps._instance.ifAppInstalled(CheckExternalApps.appList.Emma))
    {
            games[0].SetActive(true);
        crossPromoCeo.SetActive(true);
    }
    else if(!CheckExternalApps._instance.ifAppInstalled(CheckExternalApps.appList.Masha))
    {
            games[1].SetActive(true);
            crossPromoCeo.SetActive(true);
    }
    else if(!CheckExternalApps._instance.ifAppInstalled(CheckExternalApps.appList.Oscar))
    {
            games[2].SetActive(true);
            crossPromoCeo.SetActive(true);
    }
    else if(!CheckExternalApps._instance.ifAppInstalled(CheckExternalApps.appList.LadyDog))
    {
            games[3].SetActive(true);
            crossPromoCeo.SetActive(true);
    }
    else{
        // With nothing to promote, the panel and dark background are moved to y 0 with fixed
        // heights. These are the same values SkloniNativeAdStackJump applies.
        crossPromoCeo.SetActive(false);
        panelTransform.anchoredPosition = new Vector2(panelTransform.anchoredPosition.x, 0f);
        panelTransform.sizeDelta = new Vector2(panelTransform.sizeDelta.x, 830.8f);
        darkBackground.anchoredPosition = new Vector2(darkBackground.anchoredPosition.x, 0f);
        darkBackground.sizeDelta = new Vector2(darkBackground.sizeDelta.x,665f);
    }


        int CurrentScore = PlayerPrefs.GetInt("StarJumpCurrentScore", 0);
        // Reads the round's coins from the KontrolaBlokova singleton, so that instance must exist
        // whenever this screen is enabled.
        brojKoina.text = "+ "+KontrolaBlokova._instanca.coinsScore.ToString();
        score.text = "" + CurrentScore;
        // The high score only ever rises. With 12 saved: a current score of 15 stores and shows
        // 15, while a current score of 9 leaves 12.
        if (PlayerPrefs.GetInt("StackJumpHighScore", 0) < CurrentScore)
        {
            PlayerPrefs.SetInt("StackJumpHighScore", CurrentScore);
        }
        highScore.text = "" + PlayerPrefs.GetInt("StackJumpHighScore",0);

        if (GameObject.Find("Komunikacija") != null) {
            GameObject.Find("Komunikacija").SendMessage("ScoreZaStarJump", CurrentScore);
        }

        // Adds the round's coins to the saved brojKoina total; a missing key counts as 0.
        // OnDisable zeroes coinsScore, so enabling the screen again adds nothing unless the game
        // sets the coins again.
        PlayerPrefs.SetInt("brojKoina",PlayerPrefs.GetInt("brojKoina") + KontrolaBlokova._instanca.coinsScore);
    }

    void OnDisable(){

        KontrolaBlokova._instanca.coinsScore = 0;
        if (GameObject.Find("Komunikacija") != null) {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().UcitajNativeSaZakasnjenjem("nativeAdMiniGames");
        }
    }

	// Use this for initialization
	void Start () {
        
        if (pozadinskiZvuk != null) {
            pozadinskiZvuk.Stop();
        }

        // Runs once per object life. It marks that a minigame was played and counts one more
        // round.
        Constants.odigraoMiniIgricu =true;
        Constants.brojacPartijaMiniGames++;

        if (GameObject.Find ("Komunikacija") != null) {
            GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "minigame_starjump_end");
        }


       

        // Clears the pustenVideoMiniIgre flag when it is set, so it is consumed by one end screen.
        if (Constants.pustenVideoMiniIgre)
        {
            Constants.pustenVideoMiniIgre = false;
            return;
        }


    
    }

    /// <summary>
    /// Asks Komunikacija to show an interstitial tagged "starjump". Restart, quit and return to
    /// menu call this before they leave.
    /// </summary>
    void PustiReklame()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("PrikaziInterstitalReklamu", "starjump");
        }
    }


    
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Escape activates the loader only when this Constants flag is false; otherwise it
            // sends SkloniChartboost to Komunikacija.
            if (Constants.Chartboost == false)
            {
                loader.SetActive(true);
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
        }

        if (Input.GetMouseButtonDown (0)) {
			rez = RaycastFunct (Input.mousePosition);

			if (rez != "") {
				AnimacijaDugmeta (rez, 0);
			}
		} else if (Input.GetMouseButtonUp (0)) {

			if (rez != "") {
				string rez2 = RaycastFunct (Input.mousePosition);
				// The action fires only when the release hits the same object as the press.
				if (rez == rez2) {
					if (rez2 == "LeaderboardDugme")
                    {
                        KlikZvuk.Play();
                        if (GameObject.Find("Komunikacija") != null) {
                            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriLeaderBoard(KojaIgrica);
                        }
					} else if (rez2 == "RestartDugme")
                    {
                        PustiReklame();
						Debug.Log ("Klik na restart");
                        // Zeroed before the scene reload, so the restarted round starts with no
                        // coins.
                        KontrolaBlokova._instanca.coinsScore = 0;
                        KlikZvuk.Play();
						Application.LoadLevel (Application.loadedLevel);
					} else if (rez2 == "QuitDugme") {
                        PustiReklame();
						Debug.Log ("Klik na restart");
                        KontrolaBlokova._instanca.coinsScore = 0;
                        KlikZvuk.Play();
						Application.LoadLevel (Application.loadedLevel);
					}
					else if (rez2 =="ReturnToMenuButton") {
                        PustiReklame();
                        KlikZvuk.Play();
                        loader.SetActive (true);
					} 
					else if (rez2 == "DoubleCoinsDugme") {
                        KlikZvuk.Play();

                        if (GameObject.Find("Komunikacija") != null)
                        {
                            GameObject.Find("Komunikacija").SendMessage("InAppKupovina", "DoubleCoins");
                        }

                    }
                    else if (rez2 =="emmaDugme")
                    {
                        // The four cross-promo buttons each open the store page of their game.
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gameone");
                    }
                    else if (rez2 =="oscarDugme")
                    {
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gamethree");
                    }
                    else if (rez2 =="mashaDugme")
                    {
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gametwo");
                    }
                    else if (rez2 =="ladyDogDugme")
                    {
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gamefour");
                    }
                    else if (rez2 =="nativeAdDugme")
                    {
                        // Hides the ad panel and restores the layout before Komunikacija opens the
                        // ad.
                        SkloniNativeAdStackJump();
                        if (GameObject.Find("Komunikacija") != null) {
                            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriNativeAdMiniGames();
                        }

                    }
                    else if (rez2 == "adchoiceDugme") {
                        Application.OpenURL(Constants.adAdChoiceUrlMiniGames);
                    }
				}
			}
			// Runs on every release, including when nothing was hit or the click was cancelled. It
			// un-presses whatever pom names.
			AnimacijaDugmeta (rez, 1);
		}
			
 
	}


    /// <summary>
    /// Public, so it can also be called from outside this class. It hides the ad panel and puts the
    /// panel and background back to the fixed layout.
    /// </summary>
    public void SkloniNativeAdStackJump()
    {
        Debug.Log("SkloniNativeAdStarJump");
        nativeAdCeo.SetActive(false);
        panelTransform.anchoredPosition = new Vector2(panelTransform.anchoredPosition.x, 0f);
        panelTransform.sizeDelta = new Vector2(panelTransform.sizeDelta.x, 830.8f);
        darkBackground.anchoredPosition = new Vector2(darkBackground.anchoredPosition.x, 0f);
        darkBackground.sizeDelta = new Vector2(darkBackground.sizeDelta.x, 665f);
    }

	/// <summary>
	/// on == 0 presses the button and stores its name in pom. Any other value releases the button
	/// stored in pom and ignores arg. Both set the Animator bool dugmePritisnuto only when the
	/// object and its Animator exist.
	/// </summary>
	private void AnimacijaDugmeta(string arg,int on){
		if (on == 0) {
            pom = arg;
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
			}
		} else {
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
			}
		}
	}

	/// <summary>
	/// Casts a 3D physics ray from smashCamera through the screen point, up to 30 units, and
	/// returns the hit transform's name or an empty string. Buttons therefore need 3D colliders.
	/// </summary>
	private string RaycastFunct(Vector3 tach) {
		RaycastHit hit;
		Ray ray = smashCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		else
		return "";
	}


}
