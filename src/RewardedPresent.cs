using System.Collections;
using UnityEngine;

/// <summary>
/// The present in the yard. It idles and shakes; a tap opens WatchVideoDialog for the "kutija" video,
/// whose reward (Komunikacija) is a turn of the wheel of fortune. Sits on a holder above presentObj,
/// so hiding the present leaves this script running.
/// </summary>
public class RewardedPresent : MonoBehaviour
{
    /// <summary>
    /// Set by a tap; cleared when the video dialog is cancelled or the pet comes back to the yard, so
    /// the present gives one video per visit.
    /// </summary>
    public static bool blockClick;

    public GameObject presentObj;
    public ScreenFlowController screenFlowController;

    bool pressedOnPresent;

    void OnEnable()
    {
        ResumeIdleAnimation();
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            pressedOnPresent = HitPresent(Input.mousePosition);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // Like the other taps, press and release must both hit the present.
            if (pressedOnPresent && HitPresent(Input.mousePosition) && !blockClick && !Constants.dialogActive && !Constants.fullScreenActive && !Constants.zabranaKlika)
            {
                blockClick = true;
                SoundController.soundController.PlayInterfaceSound(0);
                Constants.gledajVideoNaPoklon = true;
                screenFlowController.WatchVideoDialog();
            }
            pressedOnPresent = false;
        }
    }

    public void StopPresentCoroutines()
    {
        StopCoroutine("IdleAndShake");
    }

    public void HidePresentObj(bool state)
    {
        presentObj.SetActive(state);
    }

    public void ResumeIdleAnimation()
    {
        blockClick = false;
        StopCoroutine("IdleAndShake");
        StartCoroutine("IdleAndShake");
    }

    /// <summary>
    /// Idle for 2 s, then one of the two shakes (BoxControl's animation numbers 2 and 3), for as long
    /// as the pet stays in the yard.
    /// </summary>
    IEnumerator IdleAndShake()
    {
        Animator anim = presentObj.GetComponent<Animator>();
        while (true)
        {
            anim.SetInteger("BrojAnimacijeKutija", 0);
            yield return new WaitForSeconds(2.0f);
            anim.SetInteger("BrojAnimacijeKutija", Random.Range(2, 4));
            yield return new WaitForSeconds(1.4f);
        }
    }

    bool HitPresent(Vector3 touch)
    {
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(touch + Vector3.forward * 4.71f);
        return Physics.Raycast(ray, out hit, 30f) && hit.transform == presentObj.transform;
    }
}
