/*
 * Shows the missions dialog. OnEnable asks MissionController to build the mission list and
 * OnDisable destroys those elements, so the list is rebuilt on every opening. A tap counts when
 * the press and release raycasts on the HUD camera hit the same object. The close button and
 * Escape close all dialogs, and a collect button starts a short coroutine that claims that
 * mission's reward. blockClick is held from the collect tap until the reward is claimed, so no
 * second collect and no close can start in between.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MissionsDialog : MonoBehaviour {

    public Camera hudCamera;
    private string res2dCamera;

    public ScreenFlowController screenFlowController;
    bool blockClick;

    bool callOnce = true;
    string pom = string.Empty;

	// Use this for initialization
	void Start () {
	
	}

    void OnEnable()
    {
        Constants.dialogActive = true;
        SoundController.soundController.PlayInterfaceSound(8);
        MissionController.missionController.SetAllMissions();
        // Cleared on every enable, so a new opening never starts locked.
        blockClick = false;

    }

    void OnDisable()
    {
        Constants.dialogActive = false;
        MissionController.missionController.DestroyAllElements();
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
                if (!blockClick)
                    screenFlowController.TurnOffAllDialogs();
            }
        }
        else if (Input.GetKeyUp(KeyCode.K))
        {
            // Pressing K calls MissionController.TestFunctionUnlockThree. This is an else branch,
            // so it is skipped in a frame where Escape is released.
            MissionController.missionController.TestFunctionUnlockThree();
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
        if (objName == "CloseButtonMissions")
        {
            if (!blockClick)
            {
                SoundController.soundController.PlayInterfaceSound(0);
                screenFlowController.TurnOffAllDialogs();
            }
        }
        else if (objName.Contains("CollectDugme"))
        {
            if (!blockClick)
            {
                blockClick = true;
                // The mission index is the text after the 12-character prefix CollectDugme; for
                // example, CollectDugme3 gives 3. This local pom shadows the field used by
                // ButtonAnimation, which is left unchanged.
                int pom = int.Parse(objName.Substring(12));
                if (GameObject.Find(objName) != null)
                {
                    if (GameObject.Find(objName).GetComponent<Animator>() != null)
                    {
                        // Collect buttons also get their own Animator bool,
                        // dugmeCollectPritisnuto, on top of the dugmePritisnuto set by
                        // ButtonAnimation.
                        GameObject.Find(objName).GetComponent<Animator>().SetBool("dugmeCollectPritisnuto", true);
                    }
                }
               StartCoroutine("CollectReward", pom);
                SoundController.soundController.PlayInterfaceSound(10);
            }

        }


    }

    IEnumerator CollectReward(int pom)
    {
        // The reward is claimed 0.1 seconds after the tap, and only then is blockClick released.
        yield return new WaitForSeconds(0.1f);
        MissionController.missionController.CollectRewardForMission(pom);
        blockClick = false;
    }



    /// <summary>
    /// A press (on 0) stores the name and sets dugmePritisnuto; a release clears it on the stored
    /// name.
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
