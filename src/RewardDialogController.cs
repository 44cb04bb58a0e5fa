using UnityEngine;

/// <summary>
/// Reward dialog: closing it can also return to the previous room when it was opened from a room
/// screenshot share, or to the shop when it pays the shop's video (Constants.dialogIzShopa).
/// </summary>
public class RewardDialogController : MonoBehaviour
{
    public ScreenFlowController screenFlowController;
    public FullScreenController fullScreenController;

    // UPRAVLJANJE DODIRIMA NA EKRANU >>>>>>>>>>>>>>
    public Camera hudCamera;// kamera za detekciju tacaka u zavisnosti od hud dela igre
    string res2dCamera;//rezultat raycasta za hud

    void Start()
    {

    }

    void OnEnable()
    {
        Constants.dialogActive = true;
    }

    void OnDisable()
    {
        // Time scale is restored on every disable, whatever closed the dialog.
        Time.timeScale = 1;
        Constants.dialogActive = false;
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // While Constants.Chartboost is set, Escape only sends SkloniChartboost.
            if (Constants.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                CloseDialog();
            }
        }

        // detekuje se klik na ekran
        if (Input.GetMouseButtonDown(0))
        {
            res2dCamera = RaycastFunct2D(Input.mousePosition);
            ButtonAnimation(res2dCamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string res = RaycastFunct2D(Input.mousePosition);
            // Press and release must hit the same object name.
            if (res2dCamera == res) ClickOn2DObject(res);// ovde se obradjuje klik na objekat
            ButtonAnimation(res2dCamera, 1);
        }
    }

    /// <summary>
    /// Close, Continue and Back: the dialog goes, and the player returns to the room of a share or
    /// to the shop whose video paid. The flags are cleared after the return, so it happens once.
    /// </summary>
    void CloseDialog()
    {
        screenFlowController.TurnOFfAllDialogsWithoutPlayingAnimation();
        if (Constants.shareSlikeEkranIzSoba == true)
        {
            screenFlowController.TurnOnPreviousRoom();
            Constants.shareSlikeEkranIzSoba = false;
            Constants.fullScreenActive = false;
        }
        else if (Constants.dialogIzShopa)
        {
            Constants.dialogIzShopa = false;
            fullScreenController.TurnOnScreen((int)FullScreenController.screenMode.shopScreen);
        }
    }

    void ClickOn2DObject(string objectName)
    {
        if (objectName == "DialogCloseButtonReward")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            CloseDialog();
        }
        else if (objectName == "ContinueRewardDialogBtn")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            CloseDialog();
        }

    }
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

    string RaycastFunct2D(Vector3 tach)
    {
        RaycastHit hit;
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
