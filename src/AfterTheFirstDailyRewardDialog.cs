/*
 * Runs the dialog shown after a daily reward, using the same press-and-release raycast pattern as
 * the developer dialog: a click counts only when mouse-down and mouse-up hit the same collider
 * through hudCamera. Both of its buttons, and Escape when Chartboost is not active, close every
 * dialog through screenFlowController. Constants.dialogActive is raised while the dialog is
 * enabled and cleared when it is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class AfterTheFirstDailyRewardDialog : MonoBehaviour
{
    public Camera hudCamera;
    private string res2dCamera;
    string pom = string.Empty;

    public ScreenFlowController screenFlowController;

    // Use this for initialization
    void Start()
    {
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

        #region back button android
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Constants.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                screenFlowController.TurnOffAllDialogs();
            }
        }
        #endregion
        #region 2d camera raycast
        if (Input.GetMouseButtonDown(0))
        {
            res2dCamera = RaycastFunct2DCamera(Input.mousePosition);
            ButtonAnimation2D(res2dCamera, 0);

        }
        else if (Input.GetMouseButtonUp(0))
        {
            string temp = RaycastFunct2DCamera(Input.mousePosition);

            // Equal names mean press and release hit the same button. Otherwise the click is
            // dropped, but the pressed animation is still released below.
            if (res2dCamera == temp)
            {
                ClickOn2DObject(temp);
            }

            ButtonAnimation2D(res2dCamera, 1);
        }
        #endregion

    }

    /// <summary>
    /// Both recognised names close all dialogs after the same sound. Any other name, including an
    /// empty one, is ignored.
    /// </summary>
    void ClickOn2DObject(string objName)
    {
        if (objName == "xButton")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            screenFlowController.TurnOffAllDialogs();
        }
        else if (objName == "OkButtonAfterDailyReward")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            screenFlowController.TurnOffAllDialogs();
        }
    }

    void ButtonAnimation2D(string arg, int on)
    {
        Debug.Log("ButtonAnimation: " + arg + " : " + on);
        if (on == 0)
        {
            // Stored so the release resets the button that was pressed, not whatever is under the
            // pointer at release.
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

    string RaycastFunct2DCamera(Vector3 touch)
    {
        RaycastHit hls;
        // Returns the name of the first hit within 30 units, or an empty string when the ray hits
        // nothing.
        Ray theRay2 = hudCamera.ScreenPointToRay(touch + Vector3.forward * 4.71f);

        if (Physics.Raycast(theRay2, out hls, 30.0f))
        {
            return hls.transform.name;
        }

        return string.Empty;
    }
}
