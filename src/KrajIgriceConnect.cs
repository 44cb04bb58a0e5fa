/*
 * Runs the end-of-round results screen for a mini game. On enable it shows one promo: a native ad,
 * or a cross-promo tile for the first of four apps not installed, or, if neither applies, it
 * shrinks the panel. It then shows coins, score and the stored high score, and reports that best
 * to the "Komunikacija" object. Start counts rounds and may request an interstitial. Update turns
 * a mouse press and release into button clicks by raycasting from smashCamera, with the pressed
 * name kept in rez and pom between frames. OnDisable resets the global score and asks for a
 * delayed native ad reload.
 */
using UnityEngine;
using UnityEngine.UI;

public class KrajIgriceConnect : MonoBehaviour {

    /// <summary>
    /// Rays for button hit tests are cast from this camera, so the buttons need colliders within 30
    /// units of it.
    /// </summary>
    public Camera smashCamera;
    public AudioSource KlikZvuk, pozadinskiZvuk;

    /// <summary>
    /// Name of the object hit on mouse press; the release must hit the same name for a click to
    /// fire.
    /// </summary>
    private string rez;
    /// <summary>
    /// Passed to OtvoriLeaderBoard to choose which leaderboard opens.
    /// </summary>
    public int KojaIgrica;

    /// <summary>
    /// Activated on Escape when Constants.Chartboost is false, and by ReturnToMenuButton.
    /// </summary>
    public GameObject loader;

    //Deo za skore na kraju....
    public Text brojKoina, score, highScore;    

    [Header("NativeAd")]
    public RectTransform panelTransform;
    public RectTransform darkBackground;
    public GameObject nativeAdCeo;
    public Text callToActionTXT, titleTXT, descriptionTXT;
    public Image ikonica;

    [Header("CrossPromo")]
    public GameObject crossPromoCeo;
    /// <summary>
    /// Indexes 0 to 3 match the four install checks in OnEnable, in that order, so at least four
    /// entries are needed once the checks reach them.
    /// </summary>
    public GameObject[] games;

    #region NativeAd

    /// <summary>
    /// Copies the ad texts from Constants, loads the logo from disk only if the file exists, then
    /// shows the panel and reports the impression.
    /// </summary>
    private void SetNativeAd()
    {
        titleTXT.text = Constants.adtitleMiniGames;
        callToActionTXT.text = Constants.adCalltoActionMiniGames;
        descriptionTXT.text = Constants.adDescriptionMiniGames;

        byte[] pom;

        string path = Constants.putanjaDoLogoaMiniGames;
        if (System.IO.File.Exists(path))
        {
            pom = System.IO.File.ReadAllBytes(path);
            // LoadImage resizes the texture to the decoded image, so 128x128 is only a starting
            // size; the sprite covers the full texture with a centred pivot.
            Texture2D tex = new Texture2D(128, 128);
            tex.LoadImage(pom);
            ikonica.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        }

        nativeAdCeo.SetActive(true);
        if(GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().NativePrikazanUnity("nativeAdMiniGames");
        }
    }

    /// <summary>
    /// True only when the ad flag is set and the title, call to action and description are all
    /// non-empty; the logo file is not required.
    /// </summary>
    private bool ProveriDaLiImaNativeAd()
    {
        if (Constants.imaNativeAdMiniGames && !string.IsNullOrEmpty(Constants.adtitleMiniGames) && !string.IsNullOrEmpty(Constants.adCalltoActionMiniGames) && !string.IsNullOrEmpty(Constants.adDescriptionMiniGames))
            return true;
        else
            return false;
    }
    #endregion


    void OnEnable()
    {
        for (int i = 0; i < games.Length; i++)
        {
            games[i].SetActive(false);
        }

        crossPromoCeo.SetActive(false);
        nativeAdCeo.SetActive(false);

        // The checks run in priority order and stop at the first match. A native ad wins unless
        // the "BlokirajReklame" key exists. Otherwise the first uninstalled app gets its tile.
        if (ProveriDaLiImaNativeAd() && !PlayerPrefs.HasKey("BlokirajReklame"))
        {
            SetNativeAd();
        }
        else if (!CheckExternalApps._instance.ifAppInstalled(CheckExternalApps.appList.Emma))
        {
            games[0].SetActive(true);
            crossPromoCeo.SetActive(true);
        }
        else if (!CheckExternalApps._instance.ifAppInstalled(CheckExternalApps.appList.Masha))
        {
            games[1].SetActive(true);
            crossPromoCeo.SetActive(true);
        }
        else if (!CheckExternalApps._instance.ifAppInstalled(CheckExternalApps.appList.Oscar))
        {
            games[2].SetActive(true);
            crossPromoCeo.SetActive(true);
        }
        else if (!CheckExternalApps._instance.ifAppInstalled(CheckExternalApps.appList.LadyDog))
        {
            games[3].SetActive(true);
            crossPromoCeo.SetActive(true);
        }
        else
        {
            // No ad is shown and all four apps are installed, so the panel is moved to y 0 and its
            // height set to 830.8, with the dark background set to 665; SkloniNativeAdConnect uses
            // the same layout.
            crossPromoCeo.SetActive(false);
            panelTransform.anchoredPosition = new Vector2(panelTransform.anchoredPosition.x, 0);
            panelTransform.sizeDelta = new Vector2(panelTransform.sizeDelta.x, 830.8f);
            darkBackground.anchoredPosition = new Vector2(darkBackground.anchoredPosition.x, 0);
            darkBackground.sizeDelta = new Vector2(darkBackground.sizeDelta.x, 665);
        }

        brojKoina.text = "+ " + LevelManager.THIS.CoinsWonREAL.ToString();
        score.text = LevelManager.GlobalScore.ToString();

        // Only a higher score is saved. For example, stored 120 and GlobalScore 150 stores 150,
        // while GlobalScore 90 keeps 120. Either way the label shows the stored best.
        if (PlayerPrefs.GetInt("ConnectHighScore", 0) < LevelManager.GlobalScore)
            PlayerPrefs.SetInt("ConnectHighScore", LevelManager.GlobalScore);

        highScore.text = PlayerPrefs.GetInt("ConnectHighScore", 0).ToString();  


        // The stored best, not this round's score, is sent.
        int pom = PlayerPrefs.GetInt("ConnectHighScore", 0);
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("ScoreZaConnect", pom);
        }
    }

    private void OnDisable()
    {
        // Clears the round score so the next time the screen is shown it does not reuse the old
        // value.
        LevelManager.GlobalScore = 0;
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().UcitajNativeSaZakasnjenjem("nativeAdMiniGames");
        }
    }

	void Start () {
        if(pozadinskiZvuk != null)
            pozadinskiZvuk.Stop();

        // The counter increments once per time this component starts.
        Constants.odigraoMiniIgricu = true;
        Constants.brojacPartijaMiniGames++;

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "minigame_juicysplash_endgame");
        }

        // The interstitial is skipped once after a video has played. Clearing the flag means the
        // next round is counted normally.
        if (Constants.pustenVideoMiniIgre)
        {
            Constants.pustenVideoMiniIgre = false;
            return;
        }

        // An interstitial is requested every second round. For example, counter 1 becomes 2 and
        // requests one; 2 becomes 3 and does not.
        if (Constants.brojacPartijaMiniGames % 2 == 0)
        {
            PustiReklame();
        }
    }

    /// <summary>
    /// Only sends the request; whether an ad actually appears is decided by the receiver.
    /// </summary>
    private void PustiReklame()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("PrikaziInterstitalReklamu", "juicysplash");
            
        }
    }

    void Update () {

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (!Constants.Chartboost)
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

        if (Input.GetMouseButtonDown(0))
        {

            rez = RaycastFunct(Input.mousePosition);
            // An empty name means nothing was hit, so no press animation starts.
            if (rez != string.Empty)
            {
                AnimacijaDugmeta(rez, 0);
            }
            
		}
        else if(Input.GetMouseButtonUp(0))
        {
            // A click needs a press that hit something and a release on the same object name, so
            // dragging off a button cancels it.
            if (rez != string.Empty)
            {
                string rez1 = RaycastFunct(Input.mousePosition);
                if (rez == rez1)
                {
                    if (rez1 == "LeaderboardDugme")
                    {
                        KlikZvuk.Play();

                        if (GameObject.Find("Komunikacija") != null)
                        {
                            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriLeaderBoard(KojaIgrica);
                        }
                    }
                    else if (rez1 == "RestartDugme")
                    {
                        PustiReklame();
                        Debug.Log("Klik na restart");
                        LevelManager.GlobalScore = 0;
                        KlikZvuk.Play();
                        // Reloading the current scene restarts the game, after clearing the score
                        // and requesting an ad.
                        Application.LoadLevel(Application.loadedLevel);
                    }
                    else if(rez1 == "QuitDugme")
                    {
                        PustiReklame();

                        Debug.Log("Klik na restart");
                        LevelManager.GlobalScore = 0;
                        KlikZvuk.Play();
                        Application.LoadLevel(Application.loadedLevel);       
                    }
                    else if(rez1 == "ReturnToMenuButton")
                    {
                        PustiReklame();

                        KlikZvuk.Play();
                        loader.SetActive(true);
                       
                    }
                    else if(rez1 == "DoubleCoinsDugme")
                    {
                        KlikZvuk.Play();
                        if (GameObject.Find("Komunikacija") != null)
                            GameObject.Find("Komunikacija").SendMessage("InAppKupovina", "DoubleCoins");
                    }
                    else if (rez1 == "emmaDugme")
                    {
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.promoapp1");
                    }
                    else if (rez1 == "oscarDugme")
                    {
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.promoapp2");
                    }
                    else if (rez1 == "mashaDugme")
                    {
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.promoapp3");
                    }
                    else if (rez1 == "ladyDogDugme")
                    {
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.promoapp4");
                    }
                    else if (rez1 == "nativeAdDugme")
                    {
                        // The ad panel is hidden before OtvoriNativeAdMiniGames is asked to open
                        // the ad.
                        nativeAdCeo.SetActive(false);
                        if (GameObject.Find("Komunikacija") != null)
                        {
                            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriNativeAdMiniGames();
                        }
                    }
                    else if (rez1 == "adchoiceDugme")
                    {
                        Application.OpenURL(Constants.adAdChoiceUrlMiniGames);
                    }
                }
            }

            // Runs on every release, hit or not, so a pressed button never stays in its pressed
            // animation.
            AnimacijaDugmeta(rez, 1);
        }
    }

    /// <summary>
    /// Hides the native ad and applies the same shrunken panel layout as OnEnable's last branch.
    /// </summary>
    public void SkloniNativeAdConnect()
    {
        nativeAdCeo.SetActive(false);
        panelTransform.anchoredPosition = new Vector2(panelTransform.anchoredPosition.x, 0);
        panelTransform.sizeDelta = new Vector2(panelTransform.sizeDelta.x, 830.8f);
        darkBackground.anchoredPosition = new Vector2(darkBackground.anchoredPosition.x, 0);
        darkBackground.sizeDelta = new Vector2(darkBackground.sizeDelta.x, 665);
    }

    /// <summary>
    /// Remembers the pressed button name so the release resets that same Animator even if the
    /// pointer has moved.
    /// </summary>
    private string pom = string.Empty;
    /// <summary>
    /// An on value of 0 sets the "dugmePritisnuto" bool to true on the named object; any other
    /// value sets it to false on the last stored name. Missing objects or Animators are skipped.
    /// </summary>
    private void AnimacijaDugmeta(string arg, int on)
    {
        if(on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }
        }
        else
        {
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }
    }

    /// <summary>
    /// Returns the name of the first collider hit within 30 units along the ray through the screen
    /// point, or string.Empty if nothing is hit.
    /// </summary>
    string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = smashCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));

        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;
        }

        return string.Empty;
    }
}
