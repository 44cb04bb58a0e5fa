using UnityEngine;

/// <summary>
/// Quit confirmation: Yes hands over to EnergyController.QuitGameSafely, while No, X and Escape
/// just close the dialogs.
/// </summary>
public class QuitDialog : MonoBehaviour
{
    // UPRAVLJANJE DODIRIMA NA EKRANU >>>>>>>>>>>>>>
    public Camera hudCamera;// kamera za detekciju tacaka u zavisnosti od hud dela igre
    string res2dCamera;//rezultat raycasta za hud

    public ScreenFlowController screenFlowController;
    public EnergyController energyController;

    void Start()
    {

    }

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
            // Unlike the other dialogs, Escape here ignores Constants.Chartboost and closes right
            // away.
            screenFlowController.TurnOffAllDialogs();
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
            // Release must land on the same object name as the press, or no click is handled.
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
        }
        else if (objName == "YesButton")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            energyController.QuitGameSafely();
        }
        else if (objName == "NoButton")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            screenFlowController.TurnOffAllDialogs();
        }

    }
    /// <summary>
    /// Holds the name pressed last, so the release restores that button's animation even if the
    /// pointer moved off it.
    /// </summary>
    string pom = string.Empty;
    //ova metoda dobija naziv dugmeta i prikazuje mu animaciju pritiska, ako je ovoj metodi poslat parametar 0, ili ga vraca u default, ako je parametar 1
    void ButtonAnimation(string arg, int on)
    {
        if (on == 0)
        {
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
        // The point is pushed 4.71 along z before ScreenPointToRay, and the cast reaches 30 units;
        // only colliders within that range count.
        Ray ray = hudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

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
