/*
 * Checks whether a newer Google Play build is published. InitializeUpdateCheck starts the
 * GetAppVersion coroutine, which downloads JSON from jsonLink and hands it to
 * ParseGooglePlayVersion. That parse stores the remote version in a static field, then writes the
 * result of CheckUpdateRequired into Constants.imaUpdate. A failed download is only logged.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



public class ForcedUpdateHelper : MonoBehaviour
{


    public bool alternativniMarket;



    string jsonLink = string.Empty;


    void Start()
    {
    }

    public void InitializeUpdateCheck()
    {
        StartCoroutine("GetAppVersion");
    }


    IEnumerator GetAppVersion()
    {
        // The short delay moves the request off the frame in which the check was started.
        yield return new WaitForSeconds(.1f);

        WWW www = new WWW(jsonLink);

        yield return www;

        // On a request error nothing is parsed, so the static version and Constants.imaUpdate keep
        // their earlier values.
        if (www.error == null)
        {
            ParseGooglePlayVersion(www.text);
        }
        else
        {
            Debug.Log("************************************* ERROR: " + www.error);
        }
    }


    /// <summary>
    /// Static and shared by every instance; -1 means no version has been read yet.
    /// </summary>
    private static int verzijaIgreIzJsona = -1;

    [System.Serializable]
    public class JsonKlasa
    {
        /// <summary>
        /// Field names must match the JSON keys exactly for JsonUtility to fill them.
        /// </summary>
        public int app_version_goole_play = -1;
        public int app_version_ios = -1;
    }



    void ParseGooglePlayVersion(string jsonString)
    {


        JsonKlasa podaci = JsonUtility.FromJson<JsonKlasa>(jsonString);
        verzijaIgreIzJsona = podaci.app_version_goole_play;

        Debug.Log("---> Verzija igre iz Jsona: " + podaci.app_version_goole_play);

        Constants.imaUpdate = CheckUpdateRequired();
    }


    /// <summary>
    /// Example: JSON 12 and current 11 gives true; 11 and 11 gives false; a negative value on
    /// either side gives false. alternativniMarket overrides everything to false.
    /// </summary>
    public bool CheckUpdateRequired()
    {
        bool returnValue = false;
        if (verzijaIgreIzJsona < 0 || Constants.trenutnaVerzijaIgre < 0)
        {
            returnValue = false;
        }
        else
        {
            if (verzijaIgreIzJsona > Constants.trenutnaVerzijaIgre)
            {
                returnValue = true;
            }
        }

        if (alternativniMarket)
        {
            returnValue = false;
        }

        return returnValue;

    }


}
