using UnityEngine;

/// <summary>
/// The weekend special offer, opened by SpecialOfferButton or at session start: buy asks the phone
/// for "SpecialOfferDijamanti" as the shop's special item does, and X or Back close it back to the
/// room it was opened over.
/// </summary>
public class SpecialOfferDialog : MonoBehaviour
{
    public Camera hudCamera;
    string res2dCamera;

    public ScreenFlowController screenFlowController;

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
            Close();
        }

        if (Input.GetMouseButtonDown(0))
        {
            res2dCamera = RaycastFunct2DCamera(Input.mousePosition);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string res = RaycastFunct2DCamera(Input.mousePosition);
            if (res2dCamera == res) ClickOn2DObject(res);
        }
    }

    void ClickOn2DObject(string objName)
    {
        if (objName == "xButtonSpecialOffer")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            Close();
        }
        else if (objName == "BuySpecialOfferButton")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            if (GameObject.Find("Komunikacija") != null)
            {
                if (Constants.ImaNet)
                {
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("SpecialOfferDijamanti");
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("Inapp_special_offer_4_99_click");
                }
                else
                {
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast", true);
                }
            }
        }
    }

    /// <summary>
    /// Back to the room under the dialog. The mark SpecialOfferButton set for a purchase started
    /// from it ends with the dialog, as Komunikacija ends it on a paid one.
    /// </summary>
    void Close()
    {
        Constants.pokreceSpecialOfferSaDugmeta = false;
        screenFlowController.TurnOffAllDialogs();
    }

    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = hudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
