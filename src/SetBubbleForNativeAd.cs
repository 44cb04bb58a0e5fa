/*
 * Shows a native-ad bubble and handles taps on it. On enable it fills the title and call-to-action
 * texts from Constants, loads a logo from a file path if the file exists, and reports the display
 * through the Komunikacija object. On disable it calls UcitajNativeSaZakasnjenjem on that object.
 * Update raycasts through hudCamera on mouse press and release. A press records the hit name and
 * starts that object's press animation, and a release on the same object dispatches the click to
 * ClickOn2DObject.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;


public class SetBubbleForNativeAd : MonoBehaviour
{

    public Camera hudCamera;
    /// <summary>
    /// Name of the object hit on press, or empty if nothing was hit. It is compared with the
    /// release hit so that a click only counts when both land on the same object.
    /// </summary>
    string res2dCamera;
    public ScreenFlowController screenFlowController;
    public Text callToActionTXT;
    public Text titleTXT;
    public Image icon;

    

    /// <summary>
    /// Keeps the pressed object's name so the release resets the animation on that same object,
    /// even if the pointer has moved.
    /// </summary>
    private string pom = string.Empty;

    // Use this for initialization
    void OnEnable () {

        titleTXT.text = Constants.adtitle;
        callToActionTXT.text = Constants.adCalltoAction;
        byte[] bytes;
        string url = Constants.putanjaDoLogoa;
        if (File.Exists(url))
        {
            bytes = File.ReadAllBytes(url);
            // The 100x100 size is only initial, because LoadImage resizes the texture to the
            // image, so the sprite rect reads width and height after loading.
            Texture2D logoTex = new Texture2D(100, 100);
            logoTex.LoadImage(bytes);
           icon.sprite = Sprite.Create(logoTex, new Rect(0.0f, 0.0f, logoTex.width, logoTex.height), new Vector2(0.5f, 0.5f));


        }


        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().NativePrikazanUnity("nativeAd");
        }
        
    }

    private void OnDisable()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().UcitajNativeSaZakasnjenjem("nativeAd");
        }
    }


    // Update is called once per frame
    void Update () {
     

        if (Input.GetMouseButtonDown(0))
        {
            res2dCamera = RaycastFunct2DCamera(Input.mousePosition);
            ButtonAnimation2D(res2dCamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string res2dCameraUp = RaycastFunct2DCamera(Input.mousePosition);

            // If both raycasts miss, the two empty names match and ClickOn2DObject gets an empty
            // string, which matches no branch.
            if (res2dCamera == res2dCameraUp)
            {
                ClickOn2DObject(res2dCameraUp);
            }

            ButtonAnimation2D(res2dCamera, 1);
        }
    }

    private void ClickOn2DObject(string objName)
    {



        if (objName == "nativeAdDugme")
        {
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriNativeAd();

                screenFlowController.TurnOffAllBubbles();
                screenFlowController.TurnOffAllBubblesForBedroom();

            }
        }
        else if (objName == "adchoiceDugme")
        {
            Application.OpenURL(Constants.adAdChoiceUrl);
        }
        else if(objName == "closeNativeAdBubble")
        {
            // Deactivating runs OnDisable, which calls UcitajNativeSaZakasnjenjem.
            this.gameObject.SetActive(false);
        }
    }




    void ButtonAnimation2D(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;

            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }
        }
        else
        {
            //OFF

            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }
    }

    string RaycastFunct2DCamera(Vector3 touch)
    {
        RaycastHit hit;
        Ray ray = hudCamera.ScreenPointToRay(touch + Vector3.forward * 4.71f);

        // Only 3D colliders within 30 units count; a hit returns the transform's name.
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
