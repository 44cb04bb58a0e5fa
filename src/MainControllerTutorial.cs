using System.Collections;
using UnityEngine;

/// <summary>
/// The tutorial scene's side of the skip-sleep dialog, as MainSceneManager does it in the main
/// scene: the dialog slides out, is turned off half a second later, and the tutorial goes on to the
/// lights step.
/// </summary>
public class MainControllerTutorial : MonoBehaviour
{
    public GameObject skipSleepDialog;
    public ScreenFlowControllerTutorial screenFlowControllerTutorial;
    public SoundController soundControler;

    void Awake()
    {
        // The tutorial's sounds, as MainSceneManager sets up the main scene's.
        soundControler.InitializeSoundClass();
    }

    public void TurnOffSkipSleepDialog()
    {
        skipSleepDialog.GetComponent<Animator>().SetInteger("moveSkipDialog", 2);
        StopCoroutine("WaitBeforeTurninOffSkipDialog");
        StartCoroutine("WaitBeforeTurninOffSkipDialog");
    }

    IEnumerator WaitBeforeTurninOffSkipDialog()
    {
        yield return new WaitForSeconds(0.5f);
        skipSleepDialog.SetActive(false);
        screenFlowControllerTutorial.TurnOnLights();
    }
}
