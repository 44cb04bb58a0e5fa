/*
 * Shows a legal and support dialog layered over the settings screen and turns taps on the HUD
 * camera into actions. Update raycasts once when the button goes down and once when it comes up,
 * animates the pressed button through ButtonAnimation, and calls ClickOn2DObject only when both
 * raycasts name the same object. OnEnable raises the shared Constants.dialogOverDialogActive flag,
 * and the close button or Escape lowers it again on the way back to settings.
 */
using UnityEngine;

public class LegalAndSupportDialog : MonoBehaviour
{

    public Camera hudCamera;

    /// <summary>
    /// Holds the name hit when the button went down; it is compared with the name hit on release,
    /// so dragging off a button cancels the click.
    /// </summary>
    private string res2dCamera;
    public ScreenFlowController screenFlowController;

    /// <summary>
    /// Holds the name saved by ButtonAnimation on press, so the release step resets that same
    /// button whatever lies under the pointer then.
    /// </summary>
    private string pom = string.Empty;

	// Use this for initialization
	void Start () {
	
	}
	
    void OnEnable()
    {
        Constants.dialogOverDialogActive = true;
    }

    void OnDisable()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // When Constants.Chartboost is set, Escape only sends SkloniChartboost to the
            // Komunikacija object and leaves this dialog open.
            if (Constants.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
            else
            {
                screenFlowController.TurnOnSettings();
                Constants.dialogOverDialogActive = false;
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            res2dCamera = RaycastFunct2DCamera(Input.mousePosition);
            ButtonAnimation(res2dCamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string str = RaycastFunct2DCamera(Input.mousePosition);
            if (res2dCamera == str)
            {
                ClickOn2DObject(str);
            }
            ButtonAnimation(res2dCamera, 1);
        }
    }


    void ClickOn2DObject(string objName)
    {
        if (objName == "xButtonLegal")
        {
            Constants.dialogOverDialogActive = false;
            SoundController.soundController.PlayInterfaceSound(0);
            screenFlowController.TurnOnSettings();

        }
        else if (objName == "PrivacyPolicyButton")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            // The Privacy, FAQ and Credits buttons each pass their own key to
            // Komunikacija.RazneFunkcije with false; if no object named Komunikacija exists, only
            // the click sound plays.
            if (GameObject.Find("Komunikacija") != null)
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("PrivacyPolicy", false);
        }
        else if (objName == "FAQButton")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            if (GameObject.Find("Komunikacija") != null)
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("CallFAQ", false);
        }
        else if (objName == "CreditsButton")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            if (GameObject.Find("Komunikacija") != null)
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("Credits", false);
        }
       else if (objName == "AboutDeveloper")
        {
            // Plays interface sound 8 instead of 0 and opens the developer dialog without lowering
            // dialogOverDialogActive.
            SoundController.soundController.PlayInterfaceSound(8);
            screenFlowController.TurnOnAboutDeveloperDialog();
        }
    }




    /// <summary>
    /// An on value of 0 means a press: the name is saved in pom and dugmePritisnuto is set true.
    /// Any other value clears that bool on the saved name and ignores arg. Objects without an
    /// Animator are skipped.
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


    /// <summary>
    /// Casts a ray from hudCamera through the tap point, with z shifted by 4.71, up to 30 units. It
    /// returns the name of the transform hit first, or an empty string on a miss.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {

        RaycastHit hit;
        Ray r;

        r = hudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(r, out hit, 30))
        {
            return hit.transform.name;

        }
        else
        {
            return string.Empty;
        }
    }
}
