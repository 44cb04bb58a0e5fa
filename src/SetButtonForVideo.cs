/*
 * Decides whether videoButton is shown by polling Constants.imaVideoReklame. Three times, it asks
 * Komunikacija to check for video ads ("ostalo") and reads the flag again one second later. The
 * checks are about three seconds apart. CheckForVideoAds and ActivateCheck start the coroutine by
 * name, and MopsIsSleeping stops it by that name. If ads are available after the last check, the
 * button animation repeats every 180 seconds until OnDisable cancels it.
 */
using System.Collections;
using UnityEngine;

public class SetButtonForVideo : MonoBehaviour
{
    public GameObject videoButton;
    public Animator videoBtnAnim;

    public void CheckForVideoAds()
    {

        StartCoroutine("CheckForChest");
        
    }

    public void MopsIsSleeping()
    {

        StopCoroutine("CheckForChest");
        
    }

    public void ActivateCheck()
    {
        
        StartCoroutine("CheckForChest");

    }

    void OnDisable () {

        // Stops the repeating ActivateButtonAnimation started at the end of CheckForChest.
        CancelInvoke();


    }

    private void ActivateButtonAnimation()
    {
        videoBtnAnim.SetTrigger("spingTheButton");
        Debug.Log("Spinning the WHEEL OF FORTUNE button!");
    }

    IEnumerator CheckForChest()
    {


        //PRVI PUT
        if (Constants.imaVideoReklame)
        {
            videoButton.SetActive(true);
        }
        else
        {
            videoButton.SetActive(false);
        }

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriVideoReklame("ostalo");
        }

        yield return new WaitForSeconds(1);

        if (Constants.imaVideoReklame)
        {
            videoButton.SetActive(true);
        }
        else
        {
            videoButton.SetActive(false);
        }

        yield return new WaitForSeconds(2);

        //DRUGI PUT
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriVideoReklame("ostalo");
        }

        yield return new WaitForSeconds(1);

        if (Constants.imaVideoReklame)
        {
            videoButton.SetActive(true);
        }
        else
        {
            videoButton.SetActive(false);
        }

        yield return new WaitForSeconds(2);

        //TRECI PUT
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriVideoReklame("ostalo");
        }

        yield return new WaitForSeconds(1);

        if (Constants.imaVideoReklame)
        {
            videoButton.SetActive(true);
        }
        else
        {
            videoButton.SetActive(false);
        }

        if (Constants.imaVideoReklame)
        {
            // Starts about 7 seconds after the coroutine began: the first spin follows 1 second
            // later, then one every 180 seconds.
            InvokeRepeating("ActivateButtonAnimation", 1, 180f);
        }


    }

}
