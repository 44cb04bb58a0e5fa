/*
 * Shows the not-enough-diamonds dialog. Escape and the x button clear Constants.shopIzFrizidera
 * and close dialogs without animation. The x button also reopens the diamonds shop when
 * Constants.dialogIzShopa shows the dialog was opened from there. The go button opens the diamonds
 * shop and closes dialogs. Either button clears dialogIzShopa when it is set, so the flag serves
 * only one closing.
 */
using UnityEngine;

public class NotEnoughDiamondsDialog : MonoBehaviour
{

    public Camera hudCamera;
    private string res2dCamera;
    public ScreenFlowController screenFlowController;

    string pom = string.Empty;

	// Use this for initialization
	void Start () {
	
	}
	
    void OnEnable()
    {
        Constants.dialogActive = true;
    }

    void OnDisable()
    {
        Constants.dialogActive = false;
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Constants.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
            else
            {
                // Unlike the x button, Escape does not check dialogIzShopa, so that flag stays set
                // and no shop reopens.
                Constants.shopIzFrizidera = false;
            screenFlowController.TurnOFfAllDialogsWithoutPlayingAnimation();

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
                CLickOn2DObject(str);
            }
            ButtonAnimation(res2dCamera, 1);
        }
    }
    void CLickOn2DObject(string objectName)
    {
        if (objectName == "xButtonNotEnoughDiamonds")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            Constants.shopIzFrizidera = false;
             screenFlowController.TurnOFfAllDialogsWithoutPlayingAnimation();
            // Here the diamonds shop is reopened after the dialogs are closed; the go button below
            // opens it before closing them.
            if (Constants.dialogIzShopa)
            {
                Constants.dialogIzShopa = false;
                screenFlowController.TurnOnDiamondsShop();
            }
        }
        else if (objectName == "GoButtonDiamonds")
        {
            SoundController.soundController.PlayInterfaceSound(8);
            screenFlowController.TurnOnDiamondsShop();
            screenFlowController.TurnOFfAllDialogsWithoutPlayingAnimation();
            // The shop is already open at this point, so the flag is only cleared.
            if (Constants.dialogIzShopa)
            {
                Constants.dialogIzShopa = false;
                
            }
        }
    }

    /// <summary>
    /// On release, this resets the Animator of the name saved at press, not of arg.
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
    /// Returns the name of the first collider within 30 units along the HUD-camera ray through the
    /// tap, or an empty string on a miss.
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
