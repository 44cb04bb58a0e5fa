/*
 * Runs the second rating dialog, which the first one opens on Yes. The 5 stars button asks
 * Komunikacija to run its RateUS function, logs an event, closes every dialog and stores GameRated
 * = "rate" in PlayerPrefs. The x and Cancel buttons close the dialogs and log a cancel event
 * without writing that key. Clicks are resolved by comparing raycast hit names at press and
 * release. Escape closes all dialogs unless Constants.Chartboost is set.
 */
using UnityEngine;

public class Rate2Dialog : MonoBehaviour
{
    // UPRAVLJANJE DODIRIMA NA EKRANU >>>>>>>>>>>>>>
    public Camera hudCamera;// kamera za detekciju tacaka u zavisnosti od hud dela igre
    string res2dCamera;//rezultat raycasta za hud

    public ScreenFlowController screenFlowController;

    void Start()
    {

    }

    void OnEnable()
    {
        // Raised while open; OnDisable lowers it.
        Constants.dialogActive = true;
    }

    void OnDisable()
    {
        Constants.dialogActive = false;
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // With Constants.Chartboost set, Escape only forwards SkloniChartboost and this dialog
            // stays open.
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

        // detekuje se klik na ekran
        if (Input.GetMouseButtonDown(0))
        {
            res2dCamera = RaycastFunct2DCamera(Input.mousePosition);
            ButtonAnimation(res2dCamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string res = RaycastFunct2DCamera(Input.mousePosition);
            // A click needs press and release on the same object name.
            if (res2dCamera == res) ClickOn2DObject(res);// ovde se obradjuje klik na objekat
            ButtonAnimation(res2dCamera, 1);
        }
    }

    void ClickOn2DObject(string objName)
    {
        if (objName == "xButton")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            screenFlowController.TurnOffAllDialogs();
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Rate_canceled_from_second_dialog");
            }
        }
        else if (objName == "5starsButton")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            if (GameObject.Find("Komunikacija") != null)
            {
                // Unlike the SendMessage calls, this calls RazneFunkcije on the Komunikacija
                // component directly, with "RateUS" and false, so that component must be on the
                // object that was found.
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("RateUS", false);
            }
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Rate_5_stars_on_Google_Play");
            }
            screenFlowController.TurnOffAllDialogs();
            // Written after the dialogs close. Within this dialog only the 5 stars button writes
            // the key; Cancel and x leave it as it was.
            PlayerPrefs.SetString("GameRated", "rate");
        }
        else if (objName == "CancelButton")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            screenFlowController.TurnOffAllDialogs();
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Rate_canceled_from_second_dialog");
            }
        }

    }
    string pom = string.Empty;
    //ova metoda dobija naziv dugmeta i prikazuje mu animaciju pritiska, ako je ovoj metodi poslat parametar 0, ili ga vraca u default, ako je parametar 1
    void ButtonAnimation(string arg, int on)
    {
        if (on == 0)
        {
            // Stored so the release call (on == 1) resets this same button.
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
            else return;
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
            else return;
        }
    }

    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = hudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        // Misses return an empty string, which matches no button branch.
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;

        }
        else
        {
            return string.Empty;
        }
    }

}
