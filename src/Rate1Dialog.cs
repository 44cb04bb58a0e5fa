/*
 * Runs the first rating prompt and logs that it was shown. Yes sends the player to a second rating
 * dialog, No to a third dialog, and the x button closes all dialogs. Each choice plays an
 * interface sound and logs an analytics event through the Komunikacija object when that object
 * exists. Touches are matched by object name between press and release, using a raycast from
 * hudCamera. Escape sends SkloniChartboost when Constants.Chartboost is set, and closes all
 * dialogs otherwise.
 */
using UnityEngine;

public class Rate1Dialog : MonoBehaviour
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
        Constants.dialogActive = true;
        // Set here but not cleared in OnDisable, so it stays true after this dialog closes.
        Constants.neStopirajUspavanku = true;
        // Every Komunikacija message is guarded by this lookup, so without that object the dialog
        // still works, only without logging.
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Rate_Do_You_Like");
        }
    }

    void OnDisable()
    {
        Constants.dialogActive = false;
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // With Constants.Chartboost set, Escape goes to the Komunikacija object and leaves
            // this dialog open.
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
            // A click counts only when the release lands on the object that was pressed.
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
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Rate_I_dont_like");
            }
        }
        else if (objName == "YesButton")
        {
            // Yes plays sound 8 instead of 0 and moves on to the second dialog rather than
            // closing.
            SoundController.soundController.PlayInterfaceSound(8);
            screenFlowController.TurnOnRate2Dialog();
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Rate_I_like");
            }
        }
        else if (objName == "NoButton")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            // No and the x button log the same event name, so the two cannot be told apart in the
            // logs. Only No opens the third dialog.
            screenFlowController.TurnOnRate3Dialog();
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Rate_I_dont_like");
            }
        }

    }
    string pom = string.Empty;
    //ova metoda dobija naziv dugmeta i prikazuje mu animaciju pritiska, ako je ovoj metodi poslat parametar 0, ili ga vraca u default, ako je parametar 1
    void ButtonAnimation(string arg, int on)
    {
        if (on == 0)
        {
            // Stored so the release call resets the same button even if the pointer has moved.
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

        // Returns the hit object's name within 30 units, or an empty string on a miss, which
        // matches no button name.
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
