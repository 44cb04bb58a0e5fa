/*
 * Drives an end-of-round screen for a mini game. When enabled it fills one promo slot: either the
 * native ad panel or the first cross-promo entry whose app is not installed. When disabled it asks
 * the Komunikacija object to load the next native ad. Input is read directly in Update: a 3D
 * raycast through smashCamera turns a press and a release into button names, and an action runs
 * only when both name the same object. Calls to Komunikacija are skipped whenever that object is
 * absent from the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.IO;
using UnityEngine.Networking;

public class KrajIgrice : MonoBehaviour {

    public Camera smashCamera;
    public AudioSource KlikZvuk;
    public AudioSource pozadinskiZvuk;
    /// <summary>
    /// Name of the object under the pointer at the last press, or an empty string on a miss; the
    /// release handler compares it with the name under the release point.
    /// </summary>
    string rez;
    /// <summary>
    /// Passed unchanged to Komunikacija.OtvoriLeaderBoard when LeaderboardDugme is clicked.
    /// </summary>
    public int KojaIgrica;

    public GameObject loader;
    public Text brojKoina;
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
    public TapTheColorKontroler tapController;
    /// <summary>
    /// Name of the button whose Animator was set pressed on the last press; the release step resets
    /// that same object even if the pointer has moved off it.
    /// </summary>
    string pom = string.Empty;


    /// <summary>
    /// Fills the native ad panel from the Constants texts, then shows the panel and reports it as
    /// displayed under the key nativeAdMiniGames. The logo is loaded only if its file exists, so a
    /// missing file leaves whatever sprite ikonica already had.
    /// </summary>
    void SetNativeAd()
    {
        titleTXT.text = Constants.adtitleMiniGames;
        callToActionTXT.text = Constants.adCalltoActionMiniGames;
        descriptionTXT.text = Constants.adDescriptionMiniGames;

        byte[] byteLogo;
        string logoPutanja = Constants.putanjaDoLogoaMiniGames;
        if (File.Exists(logoPutanja))
        {
            byteLogo = File.ReadAllBytes(logoPutanja);
            // The 128x128 size is only a starting size; LoadImage resizes the texture to the
            // decoded image, and the sprite rect below is built from the resulting width and
            // height with a centred pivot.
            Texture2D logoTextura = new Texture2D(128, 128);
            logoTextura.LoadImage(byteLogo);
            ikonica.sprite = Sprite.Create(logoTextura, new Rect(0.0f, 0.0f, logoTextura.width, logoTextura.height), new Vector2(0.5f, 0.5f));
        }

        nativeAdCeo.SetActive(true);

        //poziv funkcije za cuvanje nativne reklame !!
        if (GameObject.Find("Komunikacija") != null)
        {
            //da u inspecotru aktivira nativni prikaz
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().NativePrikazanUnity("nativeAdMiniGames");
        }
    }

    /// <summary>
    /// True only when the native ad flag is set and the title, call-to-action and description are
    /// all non-empty; the logo is not checked because SetNativeAd treats it as optional.
    /// </summary>
    bool ProveriDaLiImaNativeAd()
    {
       
            if (Constants.imaNativeAdMiniGames && !string.IsNullOrEmpty(Constants.adtitleMiniGames) && !string.IsNullOrEmpty(Constants.adCalltoActionMiniGames) && !string.IsNullOrEmpty(Constants.adDescriptionMiniGames)) 
        {
            return true;
        }
        else {
            return false;
        }

    }

    void OnEnable()
    {
        // Every promo object is hidden first so that only the branch chosen below is visible,
        // whatever state the screen was left in.
        for (int i = 0; i < games.Length; i++)
        {
            games[i].SetActive(false);
        }
        crossPromoCeo.SetActive(false);
        nativeAdCeo.SetActive(false);

        // Any stored BlokirajReklame key suppresses the native ad; only the key's presence is
        // checked. The cross-promo chain then picks the first of Emma, Masha, Oscar and LadyDog
        // that is not installed, showing games[0] to games[3] respectively, so games needs at
        // least four entries for those branches.
        if (ProveriDaLiImaNativeAd() && !PlayerPrefs.HasKey("BlokirajReklame"))
        {
            SetNativeAd();
        }
        //Paly cross promo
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
            // All four apps are installed, so no promo is shown; the panel and its dark background
            // move to y 0 with fixed heights 830.8 and 665, the same layout
            // SkloniNativeAdStackJump applies.
            crossPromoCeo.SetActive(false);
            panelTransform.anchoredPosition = new Vector2(panelTransform.anchoredPosition.x, 0);
            panelTransform.sizeDelta = new Vector2(panelTransform.sizeDelta.x, 830.8f);

            darkBackground.anchoredPosition = new Vector2(darkBackground.anchoredPosition.x, 0);
            darkBackground.sizeDelta = new Vector2(darkBackground.sizeDelta.x, 665.0f);
        }


    }

    /// <summary>
    /// Asks Komunikacija to load a native ad with a delay, using the same key that SetNativeAd
    /// reports.
    /// </summary>
    private void OnDisable()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().UcitajNativeSaZakasnjenjem("nativeAdMiniGames");
        }
    }

    /// <summary>
    /// Runs once per instance, unlike OnEnable. It stops the background audio, marks that a mini
    /// game was played and bumps the round counter before logging the end-of-game event.
    /// </summary>
    void Start()
    {
        if (pozadinskiZvuk != null)
        {
            pozadinskiZvuk.Stop();
        }

        Constants.odigraoMiniIgricu = true;
        Constants.brojacPartijaMiniGames++;

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "colorswitch_endgame");
        }

        if (Constants.pustenVideoMiniIgre)
        {
            Constants.pustenVideoMiniIgre = false;

            return;
        }

    }

    /// <summary>
    /// Requests an interstitial from Komunikacija through SendMessage, tagged with a label string;
    /// the restart, quit and return-to-menu buttons call it before acting.
    /// </summary>
    void PustiReklame()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("PrikaziInterstitalReklamu", "colorswitch_kliknuonareklamu");
        }

    }

    void Update()
    {
        // With the Constants flag set, Escape dismisses the overlay through Komunikacija;
        // otherwise it only activates the loader.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Constants.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else {
                loader.SetActive(true);

            }
        }

        // A press records the object name and animates it as pressed. The action fires on release
        // only if the release lands on the same object, so dragging off a button cancels it.
        if (Input.GetMouseButtonDown(0))
        {
            rez = RaycastFunct(Input.mousePosition);
            if (rez != string.Empty)
            {
                AnimacijaDugmeta(rez, 0);
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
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
                        // Restart and Quit behave identically: an interstitial request, the click
                        // sound, then reloading the current scene by build index.
                        PustiReklame();

                        KlikZvuk.Play();

                        //Restart unity scene
                        Application.LoadLevel(Application.loadedLevel);

                    }
                    else if (rez1 == "QuitDugme")
                    {
                        PustiReklame();

                        KlikZvuk.Play();

                        //Restart unity scene
                        Application.LoadLevel(Application.loadedLevel);
                    }
                    else if (rez1 == "ReturnToMenuButton")
                    {
                        PustiReklame();
                        KlikZvuk.Play();

                        // Returning to the menu here only requests the interstitial, plays the
                        // sound and activates the loader object.
                        loader.SetActive(true);

                    }
                    //Cross promo buttons
                    else if (rez1 == "oscarDugme")
                    {
                        // The cross-promo buttons open a fixed external link, with no click sound
                        // and no ad request.
                        Application.OpenURL(
                            "https://play.google.com/store/apps/details?id=com.example.petapp3");

                    }
                    else if (rez1 == "mashaDugme")
                    {
                        Application.OpenURL(
                            "https://play.google.com/store/apps/details?id=com.example.petapp2");
                    }
                    else if (rez1 == "ladyDogDugme")
                    {
                    Application.OpenURL(
                            "https://play.google.com/store/apps/details?id=com.example.petapp4");
                    }
                    else if (rez1 == "emmaDugme")
                    {
                        Application.OpenURL(
                            "https://play.google.com/store/apps/details?id=com.example.petapp1");
                    }
                    else if (rez1 == "DoubleCoinsDugme")
                    {
                        KlikZvuk.Play();

                        if (GameObject.Find("Komunikacija") != null)
                        {
                            GameObject.Find("Komunikacija").SendMessage("InAppKupovina", "DoubleCoins");
                        }
                    }
                    else if (rez1 == "NativeInstallDugme")
                    {

                        OtvoriNativeAd();
                    }
                    else if (rez1 == "AdSenceDugme")
                    {
                        Debug.Log("AdSenceDugme clicked");
                    
                        KlikZvuk.Play();

                        Application.OpenURL(Constants.adAdChoiceUrl);
                    }

                
                }
            }
            // Runs on every release, even when no button matched, so whichever button was last
            // animated as pressed is reset.
            AnimacijaDugmeta(rez, 1);
        }

    }

    /// <summary>
    /// Hides the native ad panel and applies the same fallback layout as the all-installed branch
    /// of OnEnable, but leaves crossPromoCeo as it is.
    /// </summary>
    public void SkloniNativeAdStackJump()
    {
        Debug.Log("SkloniNativeAdStarJump");


        nativeAdCeo.SetActive(false);
        panelTransform.anchoredPosition = new Vector2(panelTransform.anchoredPosition.x, 0);
        panelTransform.sizeDelta = new Vector2(panelTransform.sizeDelta.x, 830.8f);

        darkBackground.anchoredPosition = new Vector2(darkBackground.anchoredPosition.x, 0);
        darkBackground.sizeDelta = new Vector2(darkBackground.sizeDelta.x, 665.0f);

    }

    /// <summary>
    /// Shared by the NativeInstallDugme branch and any outside caller: it plays the click sound and
    /// leaves the actual opening to Komunikacija.
    /// </summary>
    public void OtvoriNativeAd()
    {
        Debug.Log("NativeInstallDugme clicked");


        KlikZvuk.Play();


        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriNativeAd();
        }
    }

    /// <summary>
    /// When on is 0, arg is remembered in pom and set pressed; any other value unpresses pom and
    /// ignores arg. GameObject.Find only returns active objects, so a button deactivated between
    /// press and release is not reset.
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

    string RaycastFunct(Vector3 tach)
    {
        // Adds 4.71 to the screen point's z before building the ray. The raycast uses 3D physics
        // and is limited to 30 units, so buttons need 3D colliders; the nearest hit's transform
        // name is returned, or an empty string on a miss.
        Vector3 vect = Vector3.forward * 4.71f;
        Ray ray = smashCamera.ScreenPointToRay(tach + vect);

        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 30))
        {
            return (hit.transform.name);
        }
        return string.Empty;
    }
}
