/*
 * Runs the end-of-round screen of the draw-lines mini game. Each time the object is enabled it
 * picks one of three layouts: a native ad panel, one cross-promo card, or a resized panel with
 * neither. It then settles the round: it doubles coins once if a video was watched, updates the
 * score and stored best, adds coins to the saved total and reports play counts to missions. Update
 * turns taps into button actions by raycasting from smashCamera and acts only when press and
 * release hit the same object. Restart, Quit and Return all reset the shared static round state in
 * SelectLevelManualy and NoviTajmer before reloading the scene or showing the loader.
 */
using UnityEngine;
using System.IO;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using CustomIntruments;
public class KrajIgriceDrawLines : MonoBehaviour {
    public Camera smashCamera;

    public AudioSource KlikZvuk;
    public AudioSource pozadinskiZvuk;

    /// <summary>
    /// Name of the object hit on press, compared on release so that dragging off a button cancels
    /// it.
    /// </summary>
    string rez;

    /// <summary>
    /// Passed to Komunikacija when the leaderboard button opens the leaderboard.
    /// </summary>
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
    public GameObject topCanvas;

    /// <summary>
    /// Fills the native ad panel from values in Constants and shows it. The logo is read from a
    /// file path; if the file is missing, the image keeps whatever sprite it already had. The
    /// Komunikacija call reports the ad as shown under the "nativeAdMiniGames" key, which OnDisable
    /// uses again to request the next ad.
    /// </summary>
    void SetNativeAd()
    {
        titleTXT.text = Constants.adtitleMiniGames;
        callToActionTXT.text = Constants.adCalltoActionMiniGames;
        descriptionTXT.text = Constants.adDescriptionMiniGames;

        byte[] fileData;
        string filePathLogo = Constants.putanjaDoLogoaMiniGames;

        if (File.Exists(filePathLogo))
        {
            fileData = File.ReadAllBytes(filePathLogo);
            Texture2D tex2d = new Texture2D(128, 128);
            tex2d.LoadImage(fileData); //..this will auto-resize the texture dimensions.
            // The sprite covers the whole loaded texture, with its pivot at the centre.
            ikonica.sprite = Sprite.Create(tex2d, new Rect(0, 0, tex2d.width, tex2d.height), new Vector2(0.5f, 0.5f));
        }

        nativeAdCeo.SetActive(true);

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().NativePrikazanUnity("nativeAdMiniGames");
        }
    }

    /// <summary>
    /// True only when the native ad flag is set and the title, call-to-action and description are
    /// all non-empty; an ad with any blank text falls through to the cross-promo branch of
    /// OnEnable.
    /// </summary>
    private bool ProveriDaLiImaNativeAd()
    {
        if (Constants.imaNativeAdMiniGames == true)
        {
            if (!string.IsNullOrEmpty(Constants.adtitleMiniGames) && !string.IsNullOrEmpty(Constants.adCalltoActionMiniGames) && !string.IsNullOrEmpty(Constants.adDescriptionMiniGames))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    void OnEnable()
    {
        // Everything is hidden first so that at most one native ad or one promo card is visible
        // after the choice below.
        topCanvas.SetActive(false);

        for (int i = 0; i < games.Length; i++)
        {
            games[i].SetActive(false);
        }
        crossPromoCeo.SetActive(false);

        nativeAdCeo.SetActive(false);

        // The ad is skipped whenever the BlokirajReklame key exists, whatever value is stored
        // under it.
        if (ProveriDaLiImaNativeAd() == true && PlayerPrefs.HasKey("BlokirajReklame") == false)
        {
            SetNativeAd();
        }
        else
        {
            //CROSS PROMO
            if (CheckExternalApps._instance.ifAppInstalled(CheckExternalApps.appList.Emma) == false)
            {
                // The first app in the checked order that is reported as not installed gets its
                // card at the matching index 0 to 3 of games, so the array must be ordered the
                // same way as the checks.
                games[0].SetActive(true);
                crossPromoCeo.SetActive(true);
            }
            else if (CheckExternalApps._instance.ifAppInstalled(CheckExternalApps.appList.Masha) == false)
            {

                games[1].SetActive(true);
                crossPromoCeo.SetActive(true);
            }
            else if (CheckExternalApps._instance.ifAppInstalled(CheckExternalApps.appList.Oscar) == false)
            {
                games[2].SetActive(true);
                crossPromoCeo.SetActive(true);
            }
            else if (CheckExternalApps._instance.ifAppInstalled(CheckExternalApps.appList.LadyDog) == false)
            {
                games[3].SetActive(true);
                crossPromoCeo.SetActive(true);
            }
            else
            {
                // With every promoted app installed and no ad, the promo area is hidden and the
                // panel and dark background are moved and resized to the same values that
                // SkloniNativeAdStackJump applies.
                crossPromoCeo.SetActive(false);

                //NEMA NATIVE ADD 
                panelTransform.anchoredPosition = new Vector2(panelTransform.anchoredPosition.x, 0f);
                panelTransform.sizeDelta = new Vector2(panelTransform.sizeDelta.x, 830.8f);
                darkBackground.anchoredPosition = new Vector2(darkBackground.anchoredPosition.x, 0f);
                darkBackground.sizeDelta = new Vector2(darkBackground.sizeDelta.x, 665f);
            }
        }

        if (pozadinskiZvuk != null)
        {
            pozadinskiZvuk.Stop();
        }

        // Doubling happens once per watched video, because the flag is cleared right after.
        // Example: 15 coins become 30.
        if (SelectLevelManualy.odgledaoVideoDrawLines == true)
        {
            SelectLevelManualy.brojOsvojenihNovcica *= 2;
            SelectLevelManualy.odgledaoVideoDrawLines = false;
        }
        brojCoina.text = "+ " + SelectLevelManualy.brojOsvojenihNovcica.ToString();

        score.text = SelectLevelManualy.brojOsvojenihPoena.ToString();

        // The stored best only rises. Example: with 40 stored, a round of 55 stores and shows 55,
        // while a round of 30 leaves 40 shown.
        if (PlayerPrefs.GetInt("scoreDrawLines", 0) < SelectLevelManualy.brojOsvojenihPoena)
        {
            PlayerPrefs.SetInt("scoreDrawLines", SelectLevelManualy.brojOsvojenihPoena);
        }
        highScore.text = PlayerPrefs.GetInt("scoreDrawLines", 0).ToString();


        //LEADERBOARDS
        if (GameObject.Find("Komunikacija") != null)
        {
            // Sends the round score, not the stored best, to Komunikacija.
            GameObject.Find("Komunikacija").SendMessage("ScoreZaDrawLines", SelectLevelManualy.brojOsvojenihPoena);
        }

        // The round's coins, after any doubling, are added to the saved total; a missing brojKoina
        // key reads as 0.
        int temp = PlayerPrefs.GetInt("brojKoina");
        int temp1 = temp + SelectLevelManualy.brojOsvojenihNovcica;

        PlayerPrefs.SetInt("brojKoina", temp1);

        Constants.odigraoMiniIgricu = true;
        Constants.brojacPartijaMiniGames++;

        //MISIJE 
        if (MissionsMainController.missionControl != null)
        {
            // Each of the three play-count missions is advanced by one every time this screen is
            // enabled.
            MissionsMainController.missionControl.MissionCompleted(MissionsMainController.missionName.Mission20_Play_the_game_Draw_lines_5_times, 1, 0);
            MissionsMainController.missionControl.MissionCompleted(MissionsMainController.missionName.Mission24_Play_the_game_Draw_lines_10_times, 1, 0);
            MissionsMainController.missionControl.MissionCompleted(MissionsMainController.missionName.Mission34_Earn_coins_and_get_your_pet_something_nice_Play_the_game_Draw_lines_15_times, 1, 0);
        }
    }

    void OnDisable()
    {
        // Asks Komunikacija to preload the next native ad after a delay.

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().UcitajNativeSaZakasnjenjem("nativeAdMiniGames");
        }
    }

    /// <summary>
    /// Stops the background music, marks a mini game as played, increments brojacPartijaMiniGames,
    /// whose parity RevievEkranPrvi reads, and sends the endgame event name to Komunikacija.
    /// </summary>
    void Start()
    {
        if (pozadinskiZvuk != null)
        {
            pozadinskiZvuk.Stop();
        }

        Constants.odigraoMiniIgricu = true;
        Constants.brojacPartijaMiniGames++;

        //FLURY MINIGAME ENDGAME
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "minigame_drawlines_endgame");
        }

        if (Constants.pustenVideoMiniIgre)
        {
            Constants.pustenVideoMiniIgre = false;
            return;
        }
    }

    /// <summary>
    /// Asks Komunikacija to show an interstitial tagged "drawlines"; the Restart, Quit and Return
    /// actions call it before resetting the round.
    /// </summary>
    private void PustiReklame()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("PrikaziInterstitalReklamu", "drawlines");
        }
    }

    private void Update()
    {
        // Back key: when the Chartboost flag is set it closes that overlay, otherwise it resets the
        // round as ReturnToMenuButton does and opens the loader.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (!Constants.Chartboost)
            {
                NoviTajmer.sekundeDoKraja = 13;
                SelectLevelManualy.partijaPoRedu = 0;
                SelectLevelManualy.brojOsvojenihPoena = 0;
                SelectLevelManualy.brojOsvojenihNovcica = 0;
                NoviTajmer.tajmerUpaljen = false;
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

        //RAYCAST      
        if (Input.GetMouseButtonDown(0))
        {
            // Only the press is recorded here; the action waits for the release.
            rez = RaycastFunct(Input.mousePosition);

            if (rez != string.Empty)
            {
                AnimacijaDugmeta(rez, 0);
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // Nothing happens on release unless the press hit an object and the release ray hits
            // an object with the same name.
            if (rez != string.Empty)
            {
                string temp = RaycastFunct(Input.mousePosition);

                if (rez == temp)
                {
                    if (temp == "LeaderboardDugme")
                    {
                        KlikZvuk.Play();

                        if (GameObject.Find("Komunikacija") != null)
                        {
                            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriLeaderBoard(KojaIgrica);
                        }
                    }
                    else if (temp == "RestartDugme")
                    {
                        // Restart and Quit run the same steps. The statics are zeroed before the
                        // HUD refresh so the HUD shows zero coins and points, and sekundeDoKraja
                        // is set to 13, to which NoviTajmer.Start adds 2 after the reload.
                        PustiReklame();
                        KlikZvuk.Play();
                        NoviTajmer.sekundeDoKraja = 13;
                        SelectLevelManualy.partijaPoRedu = 0;
                        SelectLevelManualy.brojOsvojenihPoena = 0;
                        SelectLevelManualy.brojOsvojenihNovcica = 0;

                        NoviTajmer.tajmerUpaljen = false;

                        if (GameObject.Find("HUD") != null)
                        {
                            GameObject.Find("HUD").GetComponent<HudKontrola>().PodesiNovcice();
                        }
                        if (GameObject.Find("HUD") != null)
                        {
                            GameObject.Find("HUD").GetComponent<HudKontrola>().PodesiPoene();
                        }
                        // Reloads the current scene by index, which runs Start again on every
                        // object in it.
                        Application.LoadLevel(Application.loadedLevel);
                    }
                    else if (temp == "QuitDugme")
                    {
                        PustiReklame();
                        KlikZvuk.Play();
                        NoviTajmer.sekundeDoKraja = 13;
                        SelectLevelManualy.partijaPoRedu = 0;
                        SelectLevelManualy.brojOsvojenihPoena = 0;
                        SelectLevelManualy.brojOsvojenihNovcica = 0;

                        NoviTajmer.tajmerUpaljen = false;

                        if (GameObject.Find("HUD") != null)
                        {
                            GameObject.Find("HUD").GetComponent<HudKontrola>().PodesiNovcice();
                        }
                        if (GameObject.Find("HUD") != null)
                        {
                            GameObject.Find("HUD").GetComponent<HudKontrola>().PodesiPoene();
                        }
                        Application.LoadLevel(Application.loadedLevel);
                    }
                    else if (temp == "ReturnToMenuButton")
                    {
                        PustiReklame();
                        KlikZvuk.Play();
                        NoviTajmer.sekundeDoKraja = 13;
                        SelectLevelManualy.partijaPoRedu = 0;
                        SelectLevelManualy.brojOsvojenihPoena = 0;
                        SelectLevelManualy.brojOsvojenihNovcica = 0;

                        NoviTajmer.tajmerUpaljen = false;
                        // Instead of reloading the scene, Return activates the loader object and
                        // leaves the next step to it.
                        loader.SetActive(true);
                    }
                    else if (temp == "DoubleCoinsDugme")
                    {
                        KlikZvuk.Play();

                        if (GameObject.Find("Komunikacija") != null)
                        {
                            // Double coins sends an in-app purchase request with the DoubleCoins
                            // key rather than changing the coin count here.
                            GameObject.Find("Komunikacija").SendMessage("InAppKupovina", "DoubleCoins");
                        }
                    }
                    else if (temp == "emmaDugme")
                    {
                        // Each of the four promo buttons opens the store page of its promoted app.
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.mycatemma.virtualpet");
                    }
                    else if (temp == "oscarDugme")
                    {
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.oscarthecat.myvirtualpet");
                    }
                    else if (temp == "mashaDugme")
                    {
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.mashathedog.myvirtualpet");
                    }
                    else if (temp == "ladyDogDugme")
                    {
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.mytalkingladydog.virtualpet");
                    }
                    else if (temp == "nativeAdDugme")
                    {
                        // The panel is hidden and the layout reset before Komunikacija opens the
                        // ad.
                        SkloniNativeAdStackJump();

                        if (GameObject.Find("Komunikacija") != null)
                        {
                            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriNativeAdMiniGames();
                        }
                    }
                    else if (temp == "adchoiceDugme")
                    {
                        Application.OpenURL(Constants.adAdChoiceUrlMiniGames);
                    }
                }
            }
            // The release animation runs on every release using the name saved on press, so a
            // button pressed and dragged off still pops back up.
            AnimacijaDugmeta(rez, 1);
        }
    }

    /// <summary>
    /// Hides the native ad and applies the same no-ad layout as the last branch of OnEnable.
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
    /// Name of the button pressed last, kept between press and release.
    /// </summary>
    string pom = string.Empty;

    /// <summary>
    /// An on value of 0 is a press and stores arg in pom; any other value is a release that uses
    /// the stored pom and ignores arg. Nothing animates unless the object has an Animator with a
    /// dugmePritisnuto bool.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;

            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

    /// <summary>
    /// Casts a ray from smashCamera through the screen point, up to 30 units, and returns the hit
    /// object's name or an empty string. Buttons are identified only by these names, so renaming a
    /// scene object disconnects its action in Update.
    /// </summary>
    string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;

        Ray ray = smashCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }

        return string.Empty;
    }
}
