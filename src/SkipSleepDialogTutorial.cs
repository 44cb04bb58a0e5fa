/*
 * Shows the skip-sleep dialog with a countdown that defaults to 300 seconds. On enable it plays
 * the dialog and sleep-camera animations and brings up a hand hint after 2 seconds. Update
 * raycasts taps from the HUD camera on press and on release, and counts a click only when both hit
 * the same object name. A coroutine redraws the m:ss label five times a second. When time runs out
 * or the skip button is tapped, the dialog is closed through mainControllerTutorial.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.UI;

public class SkipSleepDialogTutorial : MonoBehaviour
{
    public Camera hudCamera;
    public Camera mainCamera;
    string res2dCamera;

    public ScreenFlowControllerTutorial screenFlowControllerTutorial;
    public MainControllerTutorial mainControllerTutorial;

    public float timeLeft = 300.0f;
    /// <summary>
    /// Keeps the inspector value captured in Awake, so the countdown can restart in full once
    /// timeLeft has reached zero or below.
    /// </summary>
    float initialTimeLeft;
    public bool stop = true;
    float minutes;
    float seconds;
    public Text text;

    string pom = string.Empty;

    public GameObject handTutorial;

    private void Awake()
    {
        initialTimeLeft = timeLeft;
    }

    private void OnEnable()
    {
        // Resumes the remaining time if some is left, and otherwise starts again from the full
        // initial value.
        startTimer(timeLeft > 0 ? timeLeft : initialTimeLeft);
        GetComponent<Animator>().SetInteger("moveSkipDialog", 1);
        mainCamera.GetComponent<Animator>().SetInteger("moveSleepCamera", 1);

        if (handTutorial.activeInHierarchy)
            handTutorial.SetActive(false);
        Invoke("ShowHandTut", 2);
    }

    void ShowHandTut()
    {
        handTutorial.SetActive(true);
    }

    public void startTimer(float from)
    {
        stop = false;
        timeLeft = from;

        // Calling Update directly fills minutes and seconds before the coroutine's first draw, so
        // the label does not show values from the previous run.
        Update();
        StartCoroutine(updateCoroutine());
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            res2dCamera = RaycastFunct2DCamera(Input.mousePosition);
            ButtonAnimation(res2dCamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string t = RaycastFunct2DCamera(Input.mousePosition);
            if (res2dCamera == t)
            {
                ClickOn2DObject(t);
            }

            ButtonAnimation(res2dCamera, 1);
        }

        // Taps are still handled after the countdown stops, and only the time update is skipped.
        if (stop)
            return;

        timeLeft -= Time.deltaTime;

        // Example: timeLeft 125.4 gives minutes 2 and seconds 5.4, which the label formats as
        // 2:05.
        minutes = Mathf.Floor(timeLeft / 60);
        seconds = timeLeft % 60;

        // Clamping matters because a value such as 59.7 would otherwise round to 60 in the {1:00}
        // format; clamped to 59, it shows as 59.
        if (seconds > 59) seconds = 59;
        // minutes goes negative only after timeLeft drops below zero, which is when the dialog
        // closes.
        if (minutes < 0)
        {
            stop = true;
            minutes = 0;
            seconds = 0;
            mainControllerTutorial.TurnOffSkipSleepDialog();
        }
    }

    IEnumerator updateCoroutine()
    {
        while (!stop)
        {
            this.text.text = string.Format("{0:0}:{1:00}", minutes, seconds);

            yield return new WaitForSeconds(0.2f);
        }
    }

    void ClickOn2DObject(string objName)
    {
        if (objName == "SkipSleepButton")
        {
            // Moves the sleep camera to state 2, then closes the dialog and marks the tutorial as
            // finished.
            mainCamera.GetComponent<Animator>().SetInteger("moveSleepCamera", 2);
            mainControllerTutorial.TurnOffSkipSleepDialog();
            Constants.tutorial = false;
            handTutorial.SetActive(false);
            SoundController.soundController.PlayInterfaceSound(0);
        }
    }

    void ButtonAnimation(string arg, int on)
    {
        if (on == 0)
        {
            // Remembers the pressed object's name, so the release un-presses that same object even
            // if the finger moved elsewhere.
            pom = arg;
            if (GameObject.Find(pom) != null)
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
        }
        else if (GameObject.Find(pom) != null)
            if (GameObject.Find(pom).GetComponent<Animator>() != null)
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
    }

    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = hudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        // Returns the name of the first 3D collider within 30 units along the HUD camera ray, or
        // an empty string on a miss.
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
