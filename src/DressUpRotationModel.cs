using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DressUpRotationModel : MonoBehaviour
{
    public Camera hudCamera;

    public Transform rotationModel;


    float startRotation;
    bool rotateModel;
    Vector3 startPosition;
    public static bool lerpToPosition;

    public static bool endRotation = false;//rotiram model na pocetnu rotaciju po y

    public static float defaultRotationOnY = 0;

    string res2dKamera = string.Empty;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetMouseButtonDown(0))
        {
            res2dKamera = RaycastFunct2DCamera(Input.mousePosition);

            // Presses that land on the Coins or Diamonds objects do not start a drag.
            if (!res2dKamera.Contains("Coins") && !res2dKamera.Contains("Diamonds"))   //ako ne kliknemo na gumb za desne stvari poceti rotaciju modela
            {

                startPosition = Input.mousePosition;
                startRotation = rotationModel.eulerAngles.y;
                rotateModel = true;
            }

        }
        else if (Input.GetMouseButtonUp(0))
        {
            rotateModel = false;
        }


        if (lerpToPosition)
        {

            if (!endRotation)
            {
                StopCoroutine("CancelLerp");
                // The coroutine is restarted so only one timer runs; after one second it clears
                // lerpToPosition, so the glide back lasts about a second.
                StartCoroutine("CancelLerp"); //ne postujem nikakav update pozicije modela jer bi to moglo uzrokovati prekid rotacije
                endRotation = true;
            }
            // Each frame moves a tenth of the remaining way toward defaultRotationOnY, so the
            // glide eases out rather than arriving exactly.
            rotationModel.localRotation = Quaternion.Lerp(rotationModel.localRotation, Quaternion.Euler(rotationModel.localRotation.x, defaultRotationOnY, rotationModel.localRotation.z), 0.1f);
        }

        if (rotateModel == false)
        {
            return;
        }

        float distancef = Vector3.Distance(startPosition, Input.mousePosition); //rotiram model tek kada je u prostoru iznad 10px
        // Drags shorter than 10 pixels are ignored, so a tap does not snap the model.
        if (distancef < 10)
        {
            return;
        }

        // Horizontal drag maps one pixel to one degree, opposite in sign: dragging 30 px right
        // from a start of 90 turns the model to 60.
        float rot = startRotation - Input.mousePosition.x + startPosition.x;
        rotationModel.localEulerAngles = new Vector3(0, rot, 0);

    }

    /// <summary>
    /// PROVJERA KOLIZIJA SA OBJEKTOM DJETETA
    /// </summary>
    /// <param name="touch"> pozicija dodira na ekranu</param>
    string RaycastFunct2DCamera(Vector3 touch)
    {
        RaycastHit hit;

        // Returns the name of the object hit within 30 units, or an empty string when nothing is
        // hit.
        Ray ray = hudCamera.ScreenPointToRay(touch + Vector3.forward * 4.71f);  //emitiram razu proslo i u prema dubini scene

        if (Physics.Raycast(ray, out hit, 30f))  //sudara li se zraka sa objektom
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }

    }

    IEnumerator CancelLerp()
    {
        yield return new WaitForSeconds(1f);
        lerpToPosition = false;
        endRotation = false;
    }
}
