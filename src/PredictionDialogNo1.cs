/*
 * Shows a coin gift dialog whose amount comes from rewardValue, which is displayed in rewardText
 * on enable. Escape (when Chartboost is not shown), the x button and the collect button all pay
 * the same reward. Each adds rewardValue coins, passes the event name
 * wlcm_back_coins_dialog_collected to Komunikacija.LogujFlurryDogadjaj and closes all dialogs
 * without animation. A tap counts only when the press and release hit the same object.
 */
using UnityEngine;

public class PredictionDialogNo1 : MonoBehaviour
{
    public CoinsController coinsController;
    public ScreenFlowController screenFlowController;
    public UnityEngine.UI.Text rewardText;
    /// <summary>
    /// The label is filled from this value only in OnEnable, so a change made while the dialog is
    /// open shows on the next enable.
    /// </summary>
    public int rewardValue;

    public Camera hudCamera;
    private string res2dCamera;
    private string pom = string.Empty;


    void OnEnable()
    {
        Constants.dialogActive = true;
        rewardText.text = rewardValue.ToString();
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
            // Dismissing with Escape pays the reward just as the buttons do.
            coinsController.IncreaseNumberOfCoins(rewardValue);
            if (GameObject.Find("Komunikacija") != null)
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("wlcm_back_coins_dialog_collected");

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


    void CLickOn2DObject(string objName)
    {
        // Closing with x and collecting are treated alike; the coins are added before the dialog
        // closes.
        if (objName == "xPredictionButton" || objName == "CollectGiftButton")
        {
            coinsController.IncreaseNumberOfCoins(rewardValue);
            if (GameObject.Find("Komunikacija") != null)
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("wlcm_back_coins_dialog_collected");

            screenFlowController.TurnOFfAllDialogsWithoutPlayingAnimation();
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
