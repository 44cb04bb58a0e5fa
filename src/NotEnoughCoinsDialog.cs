/*
 * Shows the not-enough-coins dialog and sends the player either back or on to the coins shop. The
 * shared Constants.shopIzFrizidera flag records whether the food shop must also be closed. Escape
 * and the x button set that flag and close dialogs without animation. The go button opens the
 * coins shop and closes dialogs; when the flag is set, it also clears the flag and has foodShop
 * quit. A tap counts only when the press and release hit the same object.
 */
using UnityEngine;

public class NotEnoughCoinsDialog : MonoBehaviour
{

    public Camera hudCamera;
    private string res2dCamera;
    public ScreenFlowController screenFlowController;
    public FoodShop foodShop;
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
            // When Chartboost is not shown, Escape sets the flag true just as the x button does.
            Constants.shopIzFrizidera = true;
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
        if (objectName == "xButtonNotEnoughCoins")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            Constants.shopIzFrizidera = true;
            screenFlowController.TurnOFfAllDialogsWithoutPlayingAnimation();
        }
        else if (objectName == "GoButtonCoins")
        {
            SoundController.soundController.PlayInterfaceSound(8);
            // The coins shop is turned on before the dialogs are closed.
            screenFlowController.TurnOnCoinsShop();
            screenFlowController.TurnOFfAllDialogsWithoutPlayingAnimation();
            // The flag is consumed here. It is cleared before QuitFoodShopWhenBuyingDiamonds runs,
            // so a second press of the go button does not call it again unless the flag is set
            // anew.
            if (Constants.shopIzFrizidera)
            {
                Constants.shopIzFrizidera = false;
                foodShop.QuitFoodShopWhenBuyingDiamonds();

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
