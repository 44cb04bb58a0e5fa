/*
 * Drives the settings dialog. On enable it loads the music, notification, language and avatar-name
 * preferences into Constants and the UI. Each frame it turns pointer presses into clicks by
 * raycasting from the HUD camera for a collider's object name; a click fires only when the press
 * and the release hit the same named object, and that name also drives a pressed-state animator
 * flag. Toggles write both Constants and PlayerPrefs and then redraw the checkmarks through
 * FixChecks, while Exit stores the typed avatar name and hands closing to ScreenFlowController.
 * Constants.dialogActive is true only while this component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsScreenController : MonoBehaviour {
    public ScreenFlowController screenFlowController;
    public Camera hudCamera;
    /// <summary>
    /// Name of the object hit on press, or string.Empty when nothing was hit; it is compared with
    /// the release hit to decide whether a click happened.
    /// </summary>
    private string res2dCamera;
    public GameObject checkMusic;
    public GameObject checkNotif;
    public GameObject[] countryFlags;
    /// <summary>
    /// Set only by CheckedGoogle and copied into Constants.prijavljenNaGoogle there.
    /// </summary>
    private bool checkedIn;
    public InputField input;
    /// <summary>
    /// Deactivated, one by one, when the tutorial is opened from this dialog; nothing here turns
    /// them back on.
    /// </summary>
    public GameObject[] objectsToTurnOff;
    /// <summary>
    /// Compared with the stored "jezik" preference in FixLanguage; the index of the matching entry
    /// picks which object in countryFlags stays active, so the order must follow countryFlags.
    /// </summary>
    private string[] locationNames = new string[] {
        "Engleski",         //0
        "Francuski",        //1
        "Spanski",          //2
        "Ruski",
        "Portugalski",
        "Nemacki",
        "Arapski",
        "Holandski",
        "Turski",
        "Danski",
        "Italijanski",
        "Vijetnamski",
        "Malezijski",
        "Indonezanski",
        "Tajlandski",
        "Poljski",
        "Srpski",
        "Hrvatski",
        "Kineski",
        "Norveski",
        "Svedski",
        "Japanski",
        "Ceski",
        "Koreanski",
        "Madjarski",
        "Rumunski",
};
    private string[] names = new string[] {
        "ENGLISH",
        "FRANÇAIS",
        "ESPAÑOL",
        "PУССКИЙ",
        "PORTUGUÊS",
        "DEUTSCH",
        "العربية",
        "NEDERLANDS",
        "TÜRK",
        "DANSKE",
        "ITALIANO",
        "VIỆT",
        "MELAYU",
        "INDONESIA",
        "ภาษาไทย",
        "POLSKA",
        "SRPSKI",
        "HRVATSKI",
        "中文",
        "NORSK",
        "SVENSKA",
        "日本語",
        "ČEŠTINA",
        "한국어",
        "MAGYAR",
        "ROMÂNĂ",
    };
    /// <summary>
    /// Name of the last pressed object, kept so the release resets the same animator even if the
    /// pointer has moved to another object.
    /// </summary>
    private string pom = string.Empty;

    void Start() {

    }

    /// <summary>
    /// Redraws the checkmarks and the flag from the current Constants values and the stored
    /// language, without rereading the music and notification preferences as OnEnable does.
    /// </summary>
    public void RefreshAfterLoad() {
        
        FixChecks();
        FixLanguage();
        
    }

    void OnDisable() {
        // Update only lets Escape close this dialog while this flag is true.
        Constants.dialogActive = false;
    }

    void OnEnable() {
        Constants.dialogActive = true;
        CheckGoogle();

        // A stored 1, which is also the default when the key is unset, means on; ToggleSound
        // writes 2 for off, so any value other than 1 reads as off.
        if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1) {
            Constants.muzika = true;
        } else {
            Constants.muzika = false;
        }

        if (PlayerPrefs.GetInt("NotificationOn", 1) == 1) {
            Constants.notifDozvojene = true;
        } else {
            // With notifications off, any pending ones are also cancelled through the Komunikacija
            // object, but only when that object exists in the scene.
            if (GameObject.Find("Komunikacija") != null) {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtkaziNotifikacije();
            }
            Constants.notifDozvojene = false;
        }
        FixChecks();
        FixLanguage();
        // The avatar-name default and placeholder depend on the stored language; a saved
        // "imeAvatara" always wins over the default, and any language not listed falls to the last
        // branch.
        string lang = PlayerPrefs.GetString("jezik", "Engleski");
        
        
        if (lang == "Hrvatski") {
            input.text = PlayerPrefs.GetString("imeAvatara", "Lui");
            input.placeholder.transform.GetComponent<Text>().text = "Lui";
        } else if (lang == "Portugalski") {
            input.text = PlayerPrefs.GetString("imeAvatara", "Pepe");
            input.placeholder.transform.GetComponent<Text>().text = "Pepe";
        } else if (lang == "Spanski"){
            input.text = PlayerPrefs.GetString("imeAvatara", "Rico");
            input.placeholder.transform.GetComponent<Text>().text = "Rico";
        } else if (lang == "Srpski") {
            input.text = PlayerPrefs.GetString("imeAvatara", "Djura");
            input.placeholder.transform.GetComponent<Text>().text = "Djura";
        } else {
            input.text = PlayerPrefs.GetString("imeAvatara", "Louie");
            input.placeholder.transform.GetComponent<Text>().text = "Louie";
        }
           
    }

    void FixLanguage() {
        // Finds the index of the stored language in locationNames, then activates only that index
        // in countryFlags and hides every other flag; only indices below countryFlags.Length are
        // compared.
        string pomLang = PlayerPrefs.GetString("jezik", "Engleski");
        int pomBroj = 1;
        for (int i = 0; i < countryFlags.Length; i++) {
            if (locationNames[i] == pomLang) {
                pomBroj = i;
            }
        }
        for (int i = 0; i < countryFlags.Length; i++) {
            if (i == pomBroj) {
                countryFlags[i].SetActive(true);
            } else {
                countryFlags[i].SetActive(false);
            }
        }
    }

    void FixChecks() {
        // Makes the two checkmark objects mirror Constants.muzika and Constants.notifDozvojene; it
        // runs when the dialog opens and after each toggle.
        if (Constants.muzika) {
            checkMusic.SetActive(true);
        } else {
            checkMusic.SetActive(false);
        }

        if (Constants.notifDozvojene) {
            checkNotif.SetActive(true);
        } else {
            checkNotif.SetActive(false);
        }
    }
    void ToggleSound() {
        if (Constants.muzika) {
            Constants.muzika = false;
            // 2 marks off, and OnEnable treats anything other than 1 as off. AudioListener.volume
            // silences all audio globally, not only music.
            PlayerPrefs.SetInt("MuzikaOn", 2);
            
            AudioListener.volume = 0;
        } else {
            Constants.muzika = true;
            PlayerPrefs.SetInt("MuzikaOn", 1);

            AudioListener.volume = 1;
        }
        FixChecks();
    }

    void ToggleNotif() {
        if (Constants.notifDozvojene) {
            Constants.notifDozvojene = false;
            // Only the flag and the preference change here; cancelling notifications happens in
            // OnEnable when the dialog next opens with the flag off.
            PlayerPrefs.SetInt("NotificationOn", 2);
        } else {
           
            Constants.notifDozvojene = true;
            PlayerPrefs.SetInt("NotificationOn", 1);
        }
        FixChecks();
    }

    void Update() {

        // When the Constants flag checked first is set, Escape is passed to the Komunikacija
        // object as a message instead of closing; otherwise it closes the dialog, but only while
        // dialogActive is true.
        if (Input.GetKeyUp(KeyCode.Escape)) {
            if (Constants.Chartboost) {
                if (GameObject.Find("Komunikacija") != null) {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            } else if (Constants.dialogActive == true) {
                Exit();
            }
        }

        // The press records which object was hit; the release compares against it, so the two
        // frames must be handled in this order.
        if (Input.GetMouseButtonDown(0)) {
            res2dCamera = RaycastFunct2DCamera(Input.mousePosition);
            if (res2dCamera == string.Empty) {
                return;
            }
            ButtonAnimation(res2dCamera, 0);            
        } else  if (Input.GetMouseButtonUp(0)) {
            string sada = RaycastFunct2DCamera(Input.mousePosition);
            // A press that hit nothing makes the release do nothing at all: no click and no
            // animation reset.
            if (res2dCamera == string.Empty) {
                return;
            }
            // The click fires only when the release hits the same object as the press, so dragging
            // off a button cancels it; the pressed animation is reset either way.
            if (res2dCamera == sada) {
                ClickOn2DObject(sada);
            }
            ButtonAnimation(res2dCamera, 1);
        }
    }
    /// <summary>
    /// Dispatches on the hit object's name, and unknown names do nothing beyond the log. Interface
    /// sound 0 plays for plain buttons and 8 for buttons that open another dialog.
    /// </summary>
    void ClickOn2DObject(string objName) {

        Debug.Log("ClickOn2DObject: " + objName);

        if (objName == "xButton") {
            SoundController.soundController.PlayInterfaceSound(0);
            Exit();
        } else if (objName == "EditButton") {
            SoundController.soundController.PlayInterfaceSound(0);
            input.ActivateInputField();
        } else if (objName == "SoundButton") {
            SoundController.soundController.PlayInterfaceSound(0);
            ToggleSound();
        } else if (objName == "NotificationsButton") {
            SoundController.soundController.PlayInterfaceSound(0);
            ToggleNotif();
        } else if (objName == "LanguageButton") {
            SoundController.soundController.PlayInterfaceSound(8);
            screenFlowController.ChangeLanguageDialog();
        } else if (objName == "LegalAndSupportButton") {
            SoundController.soundController.PlayInterfaceSound(8);
            screenFlowController.LegalSuportDialog();
        } else if (objName == "HowToPlayButton") {
            // The tutorial is started before objectsToTurnOff are hidden.
            Constants.drugiPutTutorial = true;
            SoundController.soundController.PlayInterfaceSound(0);
            screenFlowController.TurnOnTutorial();
            for (int i = 0; i < objectsToTurnOff.Length; i++) {
                objectsToTurnOff[i].SetActive(false);

            }
        } else if (objName == "MoreGamesButton") {
            SoundController.soundController.PlayInterfaceSound(0);
            // The request goes to Komunikacija only if that object exists in the scene.
            if (GameObject.Find("Komunikacija") != null) {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("MoreGames", false);
            }
        }
    }

    void Exit() {
        // The typed avatar name is persisted only here, so it is saved when the dialog is closed
        // through xButton or Escape.
        PlayerPrefs.SetString("imeAvatara", input.text.ToString());
        screenFlowController.TurnOffAllDialogs();
    }

    string RaycastFunct2DCamera(Vector3 tach) {
        RaycastHit hit;
        // Casts up to 30 units from the HUD camera through the pointer and returns the name of the
        // first collider's transform, or string.Empty when nothing is hit; Update treats that
        // empty result as no hit.
        Ray ray = hudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71F);
        if (Physics.Raycast(ray, out hit, 30)) {
            return hit.transform.name;
        }
        return string.Empty;
    }

    /// <summary>
    /// With on 0 it stores the name and sets the animator bool "dugmePritisnuto" true; any other
    /// value clears the bool on the stored name and ignores arg. Objects that are not found by
    /// name, or that have no Animator, are skipped.
    /// </summary>
    void ButtonAnimation(string arg, int on) {
        if (on == 0) {
            pom = arg;
            if (GameObject.Find(pom) != null) {
                if (GameObject.Find(pom).GetComponent<Animator>() != null) {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }
        } else {
            if (GameObject.Find(pom) != null) {
                if (GameObject.Find(pom).GetComponent<Animator>() != null) {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }
    }

    public void HaveSave(bool have) {
        Constants.imaSaveGame = have;
    }
    void CheckGoogle() {
        // Asks the GooglePlay object's script for the sign-in state when that object exists;
        // CheckedGoogle is the public method that records a reported state.
        if (GameObject.Find("GooglePlay") != null) {
            GameObject.Find("GooglePlay").GetComponent<GooglePlayScript>().SettingsCheck();
        }
    }
    public void CheckedGoogle(string pom) {
        Debug.Log("Checked google: " + pom);
        // Only the exact string "logged" counts as signed in; any other value, including an empty
        // one, clears it.
        if (pom == "logged") {
            checkedIn = true;
        } else {
            checkedIn = false;
        }
        Constants.prijavljenNaGoogle = checkedIn;
    }
}
