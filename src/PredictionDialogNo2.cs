/*
 * Runs a reward dialog that, when closed with its close or collect button, adds rewardValue coins,
 * unlocks a gift element and closes every dialog. Touches are resolved by raycasting from
 * hudCamera. The name of the object under the press is stored, and a click counts only if the
 * release hits the same name. While enabled, the dialog holds Constants.dialogActive true and
 * shows rewardValue in rewardText.
 */
using UnityEngine;
using UnityEngine.UI;

public class PredictionDialogNo2 : MonoBehaviour
{
    public CoinsController coinsController;
    public DressUpCharacter dressUpLogic;
    public ScreenFlowController screenFlowController;

    public UnityEngine.UI.Text rewardText;
    /// <summary>
    /// Coins granted on collect. OnEnable copies this value into rewardText only once, so a change
    /// made while the dialog is open does not update the label.
    /// </summary>
    public int rewardValue;

    // UPRAVLJANJE DODIRIMA NA EKRANU >>>>>>>>>>>>>>
    public Camera hudCamera;// kamera za detekciju tacaka u zavisnosti od hud dela igre
    string res2dCamera;//rezultat raycasta za hud

    void OnEnable()
    {
        // Raised here and lowered in OnDisable.
        Constants.dialogActive = true;
        rewardText.text = rewardValue.ToString();
    }

    void OnDisable()
    {
        Constants.dialogActive = false;
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // With Constants.Chartboost set, Escape only sends SkloniChartboost to the
            // Komunikacija object, and no reward is given on that press.
            if (Constants.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                   GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                // Otherwise Escape gives the same reward as the collect buttons: coins, the gift
                // unlock with the fixed arguments 2 and 13, an analytics event, and then all
                // dialogs close without animation.
                coinsController.IncreaseNumberOfCoins(rewardValue);
                dressUpLogic.UnlockElementAsGift(2, 13);
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("wlcm_back_outfit_dialog_imp");
                }
                screenFlowController.TurnOFfAllDialogsWithoutPlayingAnimation();
            }
        }

        // detekuje se klik na ekran
        if (Input.GetMouseButtonDown(0))
        {
            // Press: remember the name of the HUD object that was hit, or an empty string when
            // none was, and start its pressed animation.
            res2dCamera = RaycastFunct2DCamera(Input.mousePosition);
            ButtonAnimation(res2dCamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string res = RaycastFunct2DCamera(Input.mousePosition);
            // Press and release must hit the same object name, so dragging from one button to
            // another does nothing. When both miss, the empty name matches no button.
            if (res2dCamera == res) CLickOn2DObject(res);// ovde se obradjuje klik na objekat
            // Release resets the animation of the object stored at press, not the one under the
            // pointer now.
            ButtonAnimation(res2dCamera, 1);
        }
    }

    void CLickOn2DObject(string objName)
    {
        if (objName == "xPredictionButton" || objName == "CollectGiftButton")
        {
            coinsController.IncreaseNumberOfCoins(rewardValue);
            dressUpLogic.UnlockElementAsGift(2, 13);
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("wlcm_back_outfit_dialog_imp");
            }
            screenFlowController.TurnOFfAllDialogsWithoutPlayingAnimation();
        }

    }
    string pom = string.Empty;
    //ova metoda dobija naziv dugmeta i prikazuje mu animaciju pritiska, ako je ovoj metodi poslat parametar 0, ili ga vraca u default, ako je parametar 1
    void ButtonAnimation(string arg, int on)
    {
        if (on == 0)
        {
            // pom keeps the pressed name so the matching release call (on == 1) resets that same
            // Animator.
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

        // Hit test against colliders within 30 units of the HUD camera. The hit object's name is
        // the button identifier that CLickOn2DObject compares.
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
