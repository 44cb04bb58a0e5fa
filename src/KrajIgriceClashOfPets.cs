/*
 * Runs the end-of-game screen of a mini game. Each time the screen is enabled it picks either a
 * native ad panel or one cross-promotion entry, fills the coin, score and high score labels from
 * PlayerPrefs, adds the round's coins to the saved total and reports the score through the
 * "Komunikacija" object. Clicks are read in Update with a raycast from hudCamera on press and
 * another on release. An action runs only when both rays hit an object with the same name. The
 * pressed-button animation is tracked through pom, so a press call to AnimacijaDugmeta (0) has to
 * come before the matching release call (1).
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class KrajIgriceClashOfPets : MonoBehaviour
{

    #region const & static & readonly

    #endregion

    #region public  variables  
    public Camera hudCamera;
    public AudioSource KlikZvuk;
    public AudioSource pozadinskiZvuk;
    #endregion

    #region protected  variables  

    #endregion

    #region serilaizer  variables   
    #endregion

    #region private  variables  
    /// <summary>
    /// An empty value means the last press hit nothing; in that case the release skips every action
    /// and only resets the animation.
    /// </summary>
    private string rez;//string u koji se smesta izlaz iz raycasta kada se on zove na pozicije klika misa
    /// <summary>
    /// Name of the object whose Animator was set to pressed. The release frame clears that object,
    /// not whatever the release ray hits.
    /// </summary>
    private string pom = string.Empty;


    /// <summary>
    /// Passed unchanged to Komunikacija.OtvoriLeaderBoard when the leaderboard button is clicked.
    /// </summary>
    public int KojaIgrica;
    #endregion


    /// <summary>
    /// Activated by Escape, unless the Constants flag checked there is set, and by
    /// ReturnToMenuButton; no scene is loaded from this script on those paths.
    /// </summary>
    public GameObject loader;
	#region  public   methodes 

	#endregion

	#region  unity  methodes 
    public Text brojCoina;
    public Text score;
    public Text highScore;

    [Header("NativeAd")]
    public RectTransform panelTransform;
    /// <summary>
    /// Moved and resized together with panelTransform, using the same fixed values whenever neither
    /// an ad nor a promo is shown.
    /// </summary>
    public RectTransform darkBackground;

    public GameObject nativeAdCeo;
    public Text callToActionTXT;
    public Text titleTXT;
    public Text descriptionTXT;
    public Image ikonica;

    [Header("CrossPromo")]
    public GameObject crossPromoCeo;
    /// <summary>
    /// Index 0 to 3 follows the order of the installed-app checks in OnEnable, so at least four
    /// entries are required.
    /// </summary>
    public GameObject[] games;
    
    /// <summary>
    /// Fills the ad texts from Constants, then shows the panel and reports it as shown. If no logo
    /// file exists at the path, ikonica keeps whatever sprite it already had.
    /// </summary>
    private void SetNativeAd()
    {
        titleTXT.text = Constants.adtitleMiniGames;
        callToActionTXT.text = Constants.adCalltoActionMiniGames;
        descriptionTXT.text = Constants.adDescriptionMiniGames;

        byte[] imageBytes;
        string logoPath = Constants.putanjaDoLogoaMiniGames;
        if(File.Exists(logoPath))
        {
            imageBytes = File.ReadAllBytes (logoPath);
            // 128x128 is only the starting size. LoadImage resizes the texture to the image, which
            // is why the sprite rect reads texture.width and texture.height after loading.
            Texture2D texture = new Texture2D (128, 128);
            texture.LoadImage (imageBytes);
            ikonica.sprite = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
        }
        
        nativeAdCeo.SetActive (true);
        // If Komunikacija is missing, the ad is still shown but is never reported as shown.
        if (GameObject.Find ("Komunikacija") != null)
        {
                GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().NativePrikazanUnity("nativeAdMiniGames");
        }
    }
    /// <summary>
    /// True only when the Constants flag is set and the title, call-to-action and description are
    /// all non-empty. The logo is not required.
    /// </summary>
    bool ProveriDaLiImaNativeAd()
    {
        if (Constants.imaNativeAdMiniGames && !string.IsNullOrEmpty (Constants.adtitleMiniGames) && !string.IsNullOrEmpty (Constants.adCalltoActionMiniGames) && !string.IsNullOrEmpty (Constants.adDescriptionMiniGames))
        {
            return true;
        }
        return false;
    }
    void OnEnable()
    {
        // Every panel is hidden first, so nothing from an earlier showing stays visible before the
        // choice below is made.
        for (int i = 0; i < games.Length; i++)
        {
            games [i].SetActive (false);
        }
        
        crossPromoCeo.SetActive (false);

        nativeAdCeo.SetActive(false);
        

        // Only the presence of the "BlokirajReklame" key is checked, not its value.
        if (ProveriDaLiImaNativeAd () && !PlayerPrefs.HasKey ("BlokirajReklame"))
        {
            SetNativeAd ();
        }
        else
        {
            // The first app in the order checked here that is not installed gets its promo, and
            // only that one entry is shown. For example, if the first is installed but the second
            // is not, games[1] is shown.
            if (!CheckExternalApps._instance.ifAppInstalled (CheckExternalApps.appList.Emma))
            {
                games [0].SetActive (true);
                crossPromoCeo.SetActive (true);
            }
            else if (!CheckExternalApps._instance.ifAppInstalled (CheckExternalApps.appList.Masha))
            {
                games [1].SetActive (true);
                crossPromoCeo.SetActive (true);
            }
            else if (!CheckExternalApps._instance.ifAppInstalled (CheckExternalApps.appList.Oscar))
            {
                games [2].SetActive (true);
                crossPromoCeo.SetActive (true);
            }
            else if (!CheckExternalApps._instance.ifAppInstalled (CheckExternalApps.appList.LadyDog))
            {
                games [3].SetActive (true);
                crossPromoCeo.SetActive (true);
            }
            else
            {
                // With all four installed no promo is shown. The panel and background are moved to
                // y 0 and set to the same heights that SkloniNativeAdStackJump uses.
                crossPromoCeo.SetActive(false);
                panelTransform.anchoredPosition = new Vector2(panelTransform.anchoredPosition.x, 0f);
				panelTransform.sizeDelta = new Vector2(panelTransform.sizeDelta.x, 830.8f);

				darkBackground.anchoredPosition = new Vector2(darkBackground.anchoredPosition.x, 0f);
				darkBackground.sizeDelta = new Vector2(darkBackground.sizeDelta.x, 665f);
            }
        }


        if (pozadinskiZvuk != null)
            pozadinskiZvuk.Stop();


        

        // After a watched video the label shows double the coins, which
        // KontrolaWatchOut.OdgledaoVideoWatchOut already banked; the flag is then cleared so it applies once.
        if (Constants.odgledaoVideoClash)
        {
            // For example, 15 stored coins read "+ 30" with the flag set and "+ 15" without it.
            brojCoina.text = "+ " + (PlayerPrefs.GetInt("CurrentCoinsClash") * 2).ToString();
            Constants.odgledaoVideoClash = false;
        }
        else
            brojCoina.text = "+ " + PlayerPrefs.GetInt("CurrentCoinsClash").ToString();
     
        // The score comes from "CurrentScoreWatchOut" and is compared with "HighScoreClash", which
        // defaults to 0. With a high score of 40, a score of 55 is saved and shown; a score of 30
        // leaves 40.
        int pomocna = 0;
        pomocna = PlayerPrefs.GetInt("CurrentScoreWatchOut");
        score.text = pomocna.ToString();
        if (PlayerPrefs.GetInt("HighScoreClash", 0) < pomocna)
        {
            PlayerPrefs.SetInt("HighScoreClash", pomocna);
        }

        highScore.text = PlayerPrefs.GetInt("HighScoreClash").ToString();


        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("ScoreZaTheBigGuyJumps", pomocna);
        }

        // The static coin count is added to "brojKoina" as it stands every time this OnEnable
        // runs.
        int brojKoinaTrenutnih = PlayerPrefs.GetInt("brojKoina");
        int brojKoinaSaSvega = brojKoinaTrenutnih + SelectLevelManualy.brojOsvojenihNovcica;
        PlayerPrefs.SetInt("brojKoina", brojKoinaSaSvega);


        // Marks that a mini game was played and counts the round in Constants.
        Constants.odigraoMiniIgricu = true;
        Constants.brojacPartijaMiniGames++;
    }



    /// <summary>
    /// When the screen is hidden, hands the "nativeAdMiniGames" key to
    /// Komunikacija.UcitajNativeSaZakasnjenjem.
    /// </summary>
    void OnDisable()
    {
        if (GameObject.Find ("Komunikacija") != null)
        {
            GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().UcitajNativeSaZakasnjenjem("nativeAdMiniGames");
        }
    }

	// Use this for initialization
	void Start ()
    {
        if (pozadinskiZvuk != null)
            pozadinskiZvuk.Stop();

        Constants.odigraoMiniIgricu = true;
        Constants.brojacPartijaMiniGames++;

        if (GameObject.Find ("Komunikacija") != null)
        {
            GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "minigame_bigguyjumps_endgame");
        }

        // Clears the flag so that it is consumed only once.
        if (Constants.pustenVideoMiniIgre)
        {
            Constants.pustenVideoMiniIgre = false;
            return;
        }
        
    }
    /// <summary>
    /// Requests an interstitial tagged "bigguyjumps". Restart, quit and return-to-menu call this
    /// before their own action.
    /// </summary>
    private void PustiReklame()
    {
        if (GameObject.Find("Komunikacija") != null)
            GameObject.Find("Komunikacija").SendMessage("PrikaziInterstitalReklamu", "bigguyjumps");
    }
    // Update is called once per frame
    void Update () {

        // Escape opens the loader. When the Constants flag checked here is true, Komunikacija
        // receives SkloniChartboost instead.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (!Constants.Chartboost)
                loader.SetActive(true);
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
        }

        if (Input.GetMouseButtonDown(0))//mouseclick
        {
            rez = RaycastFunct (Input.mousePosition);

            if (rez != string.Empty)
                AnimacijaDugmeta (rez, 0);
        }
        else
        if (Input.GetMouseButtonUp(0))
        {
            // Dragging off the pressed button cancels the click, because the names of the two hits
            // must match.
            if (rez != string.Empty)
            {
                string druziRez = RaycastFunct(Input.mousePosition);//odpuistanje klika misa

                if (rez == druziRez)
                {
                    if (druziRez == "LeaderboardDugme")
                    {
                        KlikZvuk.Play();
                        if (GameObject.Find("Komunikacija") != null)
                        {
                            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriLeaderBoard(KojaIgrica);
                        }
                    }
                    //restart button
                    else
                    if (druziRez == "RestartDugme")
                    {
                        PustiReklame();
                        KlikZvuk.Play();
                        // Restart and Quit both reload the current scene by index, each after
                        // requesting an interstitial.
                        Application.LoadLevel(Application.loadedLevel);
                        

                    }
                    else
                    if (druziRez == "QuitDugme")
                    {
                        PustiReklame();
                        KlikZvuk.Play();
                        Application.LoadLevel(Application.loadedLevel);

                    }
                    else
                    if (druziRez == "ReturnToMenuButton")
                    {
                        PustiReklame();
                        KlikZvuk.Play();
                        loader.SetActive(true);
                    }
                    else
                    if (druziRez == "DoubleCoinsDugme")
                    {
                        KlikZvuk.Play();
                        if (GameObject.Find("Komunikacija") != null)
                        {
                            // The purchase is requested by message only; no coins change here.
                            GameObject.Find("Komunikacija").SendMessage("InAppKupovina", "DoubleCoins");
                        }

                    }
                    else
                    if (druziRez == "emmaDugme")
                    {
                        // The store-page buttons open a link and play no click sound.
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.mycatemma.virtualpet");
                    }
                    else
                    if (druziRez == "oscarDugme")
                    {
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.oscarthecat.myvirtualpet");
                    }
                    else
                    if (druziRez == "mashaDugme")
                    {
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.mashathedog.myvirtualpet");
                    }
                    else
					if (druziRez == "ladyDogDugme")
					{
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.mytalkingladydog.virtualpet");
					}
                    else
                    if (druziRez == "nativeAdDugme")
                    {
                        // The panel is hidden and the layout restored before Komunikacija opens
                        // the ad.
                        SkloniNativeAdStackJump();

                        if (GameObject.Find ("Komunikacija") != null)
                        {
                            GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().OtvoriNativeAdMiniGames();
                        }
                    }
                    else if (druziRez == "adchoiceDugme")
                    {
                        // The URL comes from Constants as it is.
                        Application.OpenURL(Constants.adAdChoiceUrlMiniGames);
                    }
                }
            }

            // Runs on every release, including cancelled ones and ones after an empty press. It
            // resets the object named in pom, which is the last press that hit something.
            AnimacijaDugmeta(rez, 1);



        }
    }
    /// <summary>
    /// Hides the ad panel and applies the same panel and background layout as the no-promo branch
    /// of OnEnable.
    /// </summary>
    public void SkloniNativeAdStackJump()
    {
        Debug.Log ("SkloniNativeAdStarJump");
        nativeAdCeo.SetActive(false);
        
        panelTransform.anchoredPosition = new Vector2(panelTransform.anchoredPosition.x, 0f);
        panelTransform.sizeDelta = new Vector2(panelTransform.sizeDelta.x, 830.8f);

        darkBackground.anchoredPosition = new Vector2(darkBackground.anchoredPosition.x, 0f);
        darkBackground.sizeDelta = new Vector2(darkBackground.sizeDelta.x, 665f);
    }

    /// <summary>
    /// on == 0 stores the name and sets "dugmePritisnuto" true; any other value sets it false on
    /// the stored name. GameObject.Find only finds active objects, and objects without an Animator
    /// are skipped.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true); ;
            }
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false); ;
            }
        }

    }
    /// <summary>
    /// Casts from hudCamera through the screen point for up to 30 units against 3D colliders.
    /// Returns the name of the first transform hit, or an empty string if nothing is hit.
    /// </summary>
    string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        Ray rayAI = hudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(rayAI, out hit, 30f))
        {
            return hit.transform.name;
        }

        return string.Empty;
    }

   

    #endregion
}
