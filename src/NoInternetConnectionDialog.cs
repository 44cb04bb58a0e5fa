/*
 * Shows a no-internet notice whose only job is to be dismissed. Escape, the OK button and the x
 * button each close it, and OnEnable and OnDisable raise and lower Constants.dialogActive around
 * its lifetime. A click counts only when the press and release raycasts on the HUD camera hit the
 * same object.
 */
using UnityEngine;

public class NoInternetConnectionDialog : MonoBehaviour
{

    public Camera hudCamera;
    private string res2dCamera;
    public ScreenFlowController screenFlowController;

    private string pom = string.Empty;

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
            // With Constants.Chartboost set, Escape sends SkloniChartboost to the Komunikacija
            // object instead of closing this dialog.
            if (Constants.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
            else
            {
                // Escape closes without the close animation, while both buttons use
                // TurnOffAllDialogs.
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


    /// <summary>
    /// OkButton and xInternetButon run the same steps; any other name is ignored.
    /// </summary>
    void CLickOn2DObject(string objName)
    {
        if (objName == "OkButton")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            screenFlowController.TurnOffAllDialogs();
        }
        else if (objName == "xInternetButon")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            screenFlowController.TurnOffAllDialogs();
        }
    }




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
