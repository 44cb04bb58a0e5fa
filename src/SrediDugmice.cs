/*
 * Shows the button for each of three apps only when CheckExternalApps reports that app as
 * installed and not disabled for iOS, and hides it otherwise. The checks rerun on every enable and
 * need CheckExternalApps._instance to exist by then.
 */
using UnityEngine;

public class SrediDugmice : MonoBehaviour {
    public GameObject faceDugme;
    public GameObject instaDugme;
    public GameObject twitterDugme;

    void OnEnable () {
        if (CheckExternalApps._instance.ifAppInstalled (CheckExternalApps.appList.Facebook) && !CheckExternalApps._instance.ifAppDisabledForIOS (CheckExternalApps.appList.Facebook))
        {
            faceDugme.SetActive (true);
        } else {
            faceDugme.SetActive (false);
        }

        if (CheckExternalApps._instance.ifAppInstalled (CheckExternalApps.appList.Instagram) && !CheckExternalApps._instance.ifAppDisabledForIOS (CheckExternalApps.appList.Instagram))
        {
            instaDugme.SetActive (true);
        } else {
            instaDugme.SetActive (false);
        }

        if (CheckExternalApps._instance.ifAppInstalled (CheckExternalApps.appList.Twitter) && !CheckExternalApps._instance.ifAppDisabledForIOS (CheckExternalApps.appList.Twitter))
        {
            twitterDugme.SetActive (true);
        } else {
            twitterDugme.SetActive (false);
        }
    }
}
