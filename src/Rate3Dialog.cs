/*
 * Runs a feedback dialog with a text field. Send forwards the typed text, together with the device
 * name, model and Constants.gameVersionNumber, to FirebaseSve._instanca. It then closes every
 * dialog and stores GameRated = "rate" in PlayerPrefs. The x button only closes the dialogs and
 * logs a cancel event. Clicks are resolved by matching raycast hit names between press and
 * release, and Escape closes all dialogs unless Constants.Chartboost is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class Rate3Dialog : MonoBehaviour
{
    // UPRAVLJANJE DODIRIMA NA EKRANU >>>>>>>>>>>>>>
    public Camera hudCamera;// kamera za detekciju tacaka u zavisnosti od hud dela igre
    string res2dCamera;//rezultat raycasta za hud

    public ScreenFlowController screenFlowController;
    /// <summary>
    /// Read only when Send is clicked; its text is passed to SendFeedback.
    /// </summary>
    public InputField input;

    void OnEnable()
    {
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
            // With Constants.Chartboost set, Escape only forwards SkloniChartboost to
            // Komunikacija.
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
            // A click needs the release to hit the same object name as the press.
            if (res2dCamera == res) ClickOn2DObject(res);// ovde se obradjuje klik na objekat
            ButtonAnimation(res2dCamera, 1);
        }
    }

    void ClickOn2DObject(string objname)
    {
        if (objname == "xButton")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            screenFlowController.TurnOffAllDialogs();
            if (GameObject.Find("Komunikacija") != null)
            {
                // The x button logs the same cancel event name as the second rating dialog.
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Rate_canceled_from_second_dialog");
            }
        }
        else if (objname == "SendButton")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            string feedback = input.text;
            SendFeedback(feedback);
            screenFlowController.TurnOffAllDialogs();
            // GameRated is set even when the text was empty and nothing was sent.
            PlayerPrefs.SetString("GameRated", "rate");
        }
    }

    /// <summary>
    /// Sends and logs nothing when the text is null or empty or when FirebaseSve._instanca is null.
    /// Otherwise it passes sender, message and version, in that order.
    /// </summary>
    void SendFeedback(string arg)
    {
        // Example: a device named Phone of model X gives the sender string "Phone : X".
        string sender = SystemInfo.deviceName + " : " + SystemInfo.deviceModel;
        string msg = arg;//tekst od korisnika
        string gv = Constants.gameVersionNumber;
        if (!string.IsNullOrEmpty(msg) && FirebaseSve._instanca != null)
        {
            FirebaseSve._instanca.PosaljiPorukuIzRateDijaloga(sender, msg, gv);
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Rate_feedback_sent");
            }
        }
    }

    string pom = string.Empty;
    //ova metoda dobija naziv dugmeta i prikazuje mu animaciju pritiska, ako je ovoj metodi poslat parametar 0, ili ga vraca u default, ako je parametar 1
    void ButtonAnimation(string arg, int on)
    {
        if (on == 0)
        {
            // Stored so the release call resets the button that was pressed, wherever the pointer
            // is now.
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

        // Hit test within 30 units of hudCamera. A miss returns an empty string.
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
