/*
 * Drives a developer-info dialog drawn by a HUD camera. Each frame it watches the Escape key and
 * the left mouse button, casts a ray from the pointer through hudCamera, and counts a press and
 * release on the same collider as a click. A click is routed by the hit object's name to an
 * interface sound plus an external link, a command on the Komunikacija object, or a shop screen
 * through screenFlowController. OnEnable caches the ForcedUpdateHelper before SetButtons reads it,
 * and raises Constants.dialogOverDialogActive until OnDisable clears it. res2dCamera and pom carry
 * the pressed button's name from mouse-down to mouse-up.
 */
using UnityEngine;
using UnityEngine.UI;

public class AboutDeveloperDialog : MonoBehaviour
{
    // 2d dialog elements
    public Camera hudCamera;
    /// <summary>
    /// Name of the collider hit on mouse-down. A release counts as a click only if it hits the same
    /// name. It is empty when the press hit nothing.
    /// </summary>
    private string res2dCamera;
    /// <summary>
    /// Name of the button whose Animator was set to pressed, so the release resets that same object
    /// even if the pointer has moved.
    /// </summary>
    string pom = string.Empty;

    public ScreenFlowController screenFlowController;

    /// <summary>
    /// Assigned in OnEnable. It stays null when no Komunikacija object exists, and SetButtons then
    /// treats the update as unavailable.
    /// </summary>
    ForcedUpdateHelper update;
    public GameObject rateUsButton;
    public GameObject updateButtonUnavailable;

    void Start()
    {
    }

    void OnEnable()
    {
        // This lookup has to run before SetButtons, because SetButtons reads update.
        if (GameObject.Find("Komunikacija") != null)
        {
            update = GameObject.Find("Komunikacija").GetComponent<ForcedUpdateHelper>();
        }
        Constants.dialogOverDialogActive = true;
        SetButtons();
    }

    void OnDisable()
    {
        Constants.dialogOverDialogActive = false;
    }

    // Update is called once per frame
    void Update()
    {
        #region back button android
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // While Constants.Chartboost is set, Escape asks Komunikacija to dismiss that overlay
            // instead of leaving this dialog.
            if (Constants.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                screenFlowController.LegalSuportDialog();
            }
        }
        #endregion
        #region 2d camera raycast
        // Down and up are tested in one else-if chain, so a frame that has both only handles the
        // press.
        if (Input.GetMouseButtonDown(0))
        {
            res2dCamera = RaycastFunct2D(Input.mousePosition);
            ButtonAnimation(res2dCamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string temp = RaycastFunct2D(Input.mousePosition);

            // Press and release must land on the same collider, so dragging off a button cancels
            // the click. Two empty strings also match, and CLickOn2DObject then finds no branch.
            if (res2dCamera == temp)
            {
                CLickOn2DObject(temp);
            }

            // This runs whether or not a click fired, so the pressed animation is always released.
            ButtonAnimation(res2dCamera, 1);
        }
        #endregion

    }

    /// <summary>
    /// Compares objName with each button name in turn, and a name that matches none does nothing.
    /// Every matching branch first plays an interface sound.
    /// </summary>
    void CLickOn2DObject(string objName)
    {
        if (objName == "BackButton")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            screenFlowController.LegalSuportDialog();
        }
        else if (objName == "Website")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            Application.OpenURL("https://www.gamestudio.example/");
        }
        else if (objName == "PlayStore")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            if (GameObject.Find("Komunikacija") != null)
            {
                // Store, mail, social and rating actions send a command string and false to
                // Komunikacija.RazneFunkcije. Nothing happens if that object is absent.
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("MoreGames", false);
            }
        }
        else if (objName == "AppStore")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            Application.OpenURL("https://itunes.apple.com/us/developer/gamestudio/id000000000");
        }
        else if (objName == "WindowsStoreDugme")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            Application.OpenURL("https://www.microsoft.com/en-us/store/search/games?q=gamestudio");
        }
        else if (objName == "Amazon")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            Application.OpenURL("https://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=GameStudio%20Ltd&node=2350149011");
        }
        else if (objName == "Mail")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("ContactUs", false);
            }
        }
        else if (objName == "Facebook")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("CallFBLikePage", false);
            }
        }
        else if (objName == "Twitter")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("CallFollowOnTwitter", false);
            }
        }
        else if (objName == "Linkedin")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            Application.OpenURL("https://www.linkedin.com/company-beta/0000000/");
        }
        else if (objName == "Instagram")
        {
            SoundController.soundController.PlayInterfaceSound(0);

            // The ImaInstagram key selects the app deep link. Without that key the web profile
            // opens.
            if (!PlayerPrefs.HasKey("ImaInstagram"))
            {
                Application.OpenURL("https://www.instagram.com/gamestudio/");
            }
            else
            {
                Application.OpenURL("instagram://user?username=gamestudio");
            }
        }
        else if (objName == "Youtube")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("CallSubscribeYoutube", false);
            }
        }
        else if (objName == "GooglePlus")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            Application.OpenURL("https://plus.google.com/+GameStudio");
        }
        else if (objName == "Behance")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            Application.OpenURL("https://www.behance.net/gamestudio");
        }
        else if (objName == "RateUs")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("RateUS", false);
            }
        }
        else if (objName == "MoreGames")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("MoreGames", false);
            }
        }
        else if (objName == "ShareThisGame")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("DefaultShareSlikeIzShopa", false);
            }
        }
        else if (objName == "UpdateThisGame")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            // The sound still plays, but the action stops here while the unavailable overlay is
            // active. SetButtons shows that overlay when no update is required or no helper was
            // found.
            if(updateButtonUnavailable.activeInHierarchy)
                return;
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("RateUS", false);
            }
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Rate_us_about_developer");
            }
        }
        else if (objName == "CoinsBalanceShop")
        {
            SoundController.soundController.PlayInterfaceSound(8);
            // The flag is set before the shop opens. This dialog is then deactivated, which runs
            // OnDisable and clears dialogOverDialogActive.
            Constants.shopIzAboutDeveloper = true;
            screenFlowController.TurnOnCoinsShop();
            gameObject.SetActive(false);
        }
        else if (objName == "DiamondsBalanceShop")
        {
            SoundController.soundController.PlayInterfaceSound(8);
            Constants.shopIzAboutDeveloper = true;
            screenFlowController.TurnOnDiamondsShop();
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Hides the rate button once the rejtovao key exists. It shows the unavailable overlay on the
    /// update button unless the helper reports that an update is required.
    /// </summary>
    void SetButtons()
    {
        if (PlayerPrefs.HasKey("rejtovao"))
        {
            rateUsButton.SetActive(false);
        }
        else
        {
            rateUsButton.SetActive(true);
        }

        if(update == null)
        {
            updateButtonUnavailable.SetActive(true);
        }
        else
        {
            if(update.CheckUpdateRequired())
            {
                updateButtonUnavailable.SetActive(false);
            }
            else
            {
                updateButtonUnavailable.SetActive(true);
            }
        }
    }

    /// <summary>
    /// When on is 0, it stores arg in pom and sets the dugmePritisnuto bool on that object's
    /// Animator. Any other value clears the bool on the object named by pom. Objects without an
    /// Animator, and names that are not found (such as an empty string), are skipped.
    /// </summary>
    void ButtonAnimation(string arg, int on)
    {
        if (on == 0)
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

    // this fun recive position of click(screen coords) get world position of that return rayHit luck 
    string RaycastFunct2D(Vector3 tach)
    {
        RaycastHit hls;
        // The screen point is shifted along z before hudCamera turns it into a ray. The cast
        // reaches 30 units and takes the first collider hit.
        Ray theRay2 = hudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(theRay2, out hls, 30.0f))
        {
            // Button identity is the hit transform's name, so GameObject names must match the
            // strings tested in CLickOn2DObject.
            return hls.transform.name;
        }

        return string.Empty;
    }
}
