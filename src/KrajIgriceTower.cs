/*
 * Drives the end-of-round screen for the tower mini game. Each time it is enabled, it hides the
 * cross-promotion and native ad panels, shows the round's coins and score, updates the stored high
 * score and adds the coins to the saved coin total. Start stops the background sound and increases
 * the shared round counter that the bonus panels test for parity. Update turns matched
 * press-and-release taps into restart, quit, store links or the ad-choice link. OnDisable zeroes
 * coinsScore, so a later enable adds nothing unless it is raised again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class KrajIgriceTower : MonoBehaviour {

    // Camera
    public Camera smashCamera;

    // Zvuk klika na dugme
    public AudioSource KlikZvuk;

    public AudioSource pozadinskiZvuk;

    string rez;

    public int KojaIgrica = 0; // Koja igrica je trenutno aktivirana

    // Loadder
    public GameObject loader;

    public Text brojKoina;

    public Text score;

    public Text highScore;

    /* [native ad] */

    [Header("NativeAd")]
    public RectTransform panelTransform;
    public GameObject nativeAdCeo;

    public Text callToActionTXT;

    public Text titleTXT;

    public Text descriptionTXT;

    public Image ikonica;


    /* [crossPromo] */
    [Header("CrossPromo")]
    public GameObject crossPromoCeo;

    // Crs promo
    public GameObject[] games; // Isključi sve

    string pom = string.Empty;

    // Podešava native ad
    void SetNativeAd()
    {

        // Fills the native ad panel from the texts held in Constants; ProveriDaLiImaNativeAd is
        // the check that all three are non-empty.
        titleTXT.text = Constants.adtitleMiniGames;

        callToActionTXT.text = Constants.adCalltoActionMiniGames;

        descriptionTXT.text = Constants.adDescriptionMiniGames;


        byte[] byteTexture;

        string putanjaIkonice = Constants.putanjaDoLogoaMiniGames;

        // If the icon file is missing, the image keeps whatever sprite it already had and the
        // panel is still activated below.
        if (File.Exists(putanjaIkonice))
        {
            byteTexture = File.ReadAllBytes(putanjaIkonice);
            // The 128 by 128 size is only a starting size, since LoadImage resizes the texture to
            // the decoded image; the sprite then spans the whole texture with a centred pivot.
            Texture2D nativeAdIkonica = new Texture2D(128, 128);
            nativeAdIkonica.LoadImage(byteTexture);
            ikonica.sprite = Sprite.Create(nativeAdIkonica, 
                new Rect(0.0f, 0.0f, nativeAdIkonica.width, nativeAdIkonica.height), new Vector2(0.5f, 0.5f));
            
        }


        nativeAdCeo.SetActive(true); // Aktiviraj native reklamu
    }

    // Proverava da li ima nativeAd
    bool ProveriDaLiImaNativeAd()
    {
        // True only when the availability flag is set and title, call to action and description
        // are all non-empty; any null or empty text gives false.
        if(Constants.imaNativeAdMiniGames && (!string.IsNullOrEmpty(Constants.adtitleMiniGames) && !string.IsNullOrEmpty(Constants.adCalltoActionMiniGames) && !string.IsNullOrEmpty(Constants.adDescriptionMiniGames)))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    void OnEnable()
    {
        // OnEnable runs every time the screen is shown, so each showing starts with all promo
        // entries and both ad panels hidden.
        for (int i = 0; i < games.Length; i++) // Isključi sve crossPromo
        {
            games[i].SetActive(false);
        }

        // Isključi native Ad
        crossPromoCeo.SetActive(false);
        nativeAdCeo.SetActive(false);

        brojKoina.text = "+" + TowerHolder._instanca.coinsScore;

        score.text = TowerHolder._instanca.gameScore + "";
        // Example: stored 12 and score 20 saves 20; stored 25 and score 20 keeps 25, and the label
        // always shows the stored value.
        if(PlayerPrefs.GetInt("TowerHighScore", 0) < TowerHolder._instanca.gameScore)
        {
            PlayerPrefs.SetInt("TowerHighScore", TowerHolder._instanca.gameScore);
        }
        highScore.text = PlayerPrefs.GetInt("TowerHighScore", 0) + "";
        // Adds this round's coins to the saved total; OnDisable zeroing coinsScore keeps a second
        // enable from adding the same coins again.
        PlayerPrefs.SetInt("brojKoina", PlayerPrefs.GetInt("brojKoina") + TowerHolder._instanca.coinsScore);
    }
    
    void OnDisable()
    {
        TowerHolder._instanca.coinsScore = 0;
    }
    
    // Use this for initialization
    void Start()
    {
        if( pozadinskiZvuk != null)
        { // Ako u ovoj igrici postoji,
            pozadinskiZvuk.Stop(); // zaustavi zvuk
        }
        
        Constants.odigraoMiniIgricu = true;
        // This increment feeds the even or odd test in the bonus panels.
        Constants.brojacPartijaMiniGames++;

        if(Constants.pustenVideoMiniIgre)
        {
            Constants.pustenVideoMiniIgre = false;
        }

    }

    void PustiReklame()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyUp(KeyCode.Escape))
        { // donji levi button kad se stisne:

            if (!Constants.Chartboost)
            { // kriterijum za to da se kod izvršava

                // Escape only shows the loader when the Constants flag is off; with the flag on,
                // it does nothing here.
                loader.SetActive(true);
            }
        }


        if (Input.GetMouseButtonDown(0))
        {
            rez = RaycastFunct(Input.mousePosition);

            if (rez != string.Empty)
            {
                AnimacijaDugmeta(rez, 0);
            }
        }
        else
                if (Input.GetMouseButtonUp(0))
        {
            if (rez != string.Empty)
            {
                string rez1 = RaycastFunct(Input.mousePosition);

                if (rez == rez1)
                {
                    if (rez1 == "LeaderboardDugme")
                    {
                        KlikZvuk.Play();
                    }
                    else if (rez1 == "RestartDugme")
                    { 
                        PustiReklame();
                        
                        Debug.Log("Klik na restart");
                        TowerHolder._instanca.coinsScore = 0; // Klikom na restart ne dobijaju se koinsi ako nema pojačavanja

                        KlikZvuk.Play();
                        // Reloads the current scene by index, so the next round starts with fresh
                        // scene objects.
                        Application.LoadLevel(Application.loadedLevel);
                    }
                    else if (rez1 == "QuitDugme")
                    {
                        PustiReklame();

                        KlikZvuk.Play();

                        loader.SetActive(true);
                    }
                    else if (rez1 == "DoubleCoinsDugme")
                    {
                        KlikZvuk.Play();
                    }
                    else if (rez1 == "emmaDugme")
                    {
                        // The four pet buttons each open a fixed store page and, unlike the other
                        // buttons, play no click sound.
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.mycatemma.virtualpet");
                    }
                    else if (rez1 == "oscarDugme")
                    {
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.oscarthecat.myvirtualpet");
                    }
                    else if (rez1 == "mashaDugme")
                    {
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.mashathedog.myvirtualpet");
                    }
                    else if (rez1 == "ladyDogDugme")
                    {
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.mytalkingladydog.virtualpet");
                    }
                    else if (rez1 == "nativeAdDugme")
                    { // Native Ad

                    }
                    else if (rez1 == "adchoiceDugme")
                    {
                        Application.OpenURL(Constants.adAdChoiceUrlMiniGames);
                    }


                }
            }
            AnimacijaDugmeta(rez, 1);
        }

    }

    // Metoda koja se poziva kada se zatvori native ad
    public void SkloniNativeAdTower()
    {
        Debug.Log("SkloniNativeAdTower");
        nativeAdCeo.SetActive(false);

        // Keeps the panel's horizontal offsets and sets fixed vertical ones.
        panelTransform.offsetMax = new Vector2(panelTransform.offsetMax.x, -591.7f);
        panelTransform.offsetMin = new Vector2(panelTransform.offsetMin.x, 653.8f);
                                                                         
    }
    // Metod za animaciju
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            // Remembers the pressed button so the release can reset the same Animator even if the
            // pointer has moved elsewhere.
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }

        }
        else
                if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
        {
            GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }
    }

    // Metod za izvršavanje raycast
    string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        // Returns the name of whatever collider is hit within 30 units, or an empty string on a
        // miss.
        Ray ray = smashCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30))
            return hit.transform.name;

        return string.Empty;
    }


}
