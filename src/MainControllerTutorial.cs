using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The tutorial scene's MainSceneManager: reads the player's taps (press and release rays through
/// the HUD and the scene camera) and moves the tutorial on, step by step, through
/// ScreenFlowControllerTutorial, filling each step's bar through EnergyControllerTutorial. Its side
/// of the skip-sleep dialog is as MainSceneManager does it in the main scene: the dialog slides
/// out, is turned off half a second later, and the tutorial goes on to the lights step.
/// </summary>
public class MainControllerTutorial : MonoBehaviour
{
    public GameObject skipSleepDialog;
    public ScreenFlowControllerTutorial screenFlowControllerTutorial;
    public EnergyControllerTutorial energyControllerTutorial;
    public AnimationsController animManager;
    public SoundController soundControler;
    public Camera hudCamera;
    public Transform mouthPosition;

    string res2DCamera = String.Empty;
    string res3DCamera = String.Empty;

    bool bellyPetting;
    bool startedChasingFood;
    Transform food;
    Vector3 foodStartingPosition;
    float distanceFromMouth;

    void Awake()
    {
        // The tutorial's sounds, as MainSceneManager sets up the main scene's.
        soundControler.InitializeSoundClass();
        // A repeat viewing from Settings starts as the first one did, with the sleep still to come.
        if (Constants.drugiPutTutorial) Constants.tutorial = true;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            res2DCamera = RaycastFunct2DCamera(Input.mousePosition);
            res3DCamera = RaycastFunct3DCamera(Input.mousePosition);

            // Holding the body is the petting step; CheckPetting starts it 0.3 s into the hold.
            if (res2DCamera == String.Empty && res3DCamera == "BodyCollider" && Constants.srecanJe && !Constants.gladanJe && !Constants.piskiMuSe && !Constants.umoranJe)
            {
                bellyPetting = true;
                InvokeRepeating("CheckPetting", 0.3f, 1.0f);
            }

            // In the kitchen the food is dragged to the mouth, as in the main scene.
            if (res2DCamera.Contains("Food") && Constants.poceoIdleZaJedenje && Constants.gladanJe)
            {
                food = GameObject.Find(res2DCamera).transform;
                foodStartingPosition = food.position;
                distanceFromMouth = float.MaxValue;
                startedChasingFood = true;
                animManager.PlayAnimForFingerFollow(600);
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string res2DCamera1 = RaycastFunct2DCamera(Input.mousePosition);
            string res3DCamera1 = RaycastFunct3DCamera(Input.mousePosition);

            if (startedChasingFood)
            {
                startedChasingFood = false;
                food.position = foodStartingPosition;
                // Released within 0.6 world units of the mouth, as the main scene counts it.
                if (distanceFromMouth < 0.6f)
                {
                    food.gameObject.SetActive(false);
                    animManager.StartdChewing();
                    energyControllerTutorial.AddKitchenEnergy(99);
                    screenFlowControllerTutorial.EndedEatingShowNext();
                }
                else
                    animManager.PlayAnimation(23);
            }

            if (bellyPetting)
            {
                bellyPetting = false;
                CancelInvoke("CheckPetting");
                if (Constants.mazisAvatara)
                {
                    Constants.mazisAvatara = false;
                    energyControllerTutorial.AddEnergyLivingRoom(99);
                    screenFlowControllerTutorial.EndedPettingShowNext();
                }
            }
            else if (res2DCamera == String.Empty)
            {
                // A click fires only when the press and release hit the same object.
                if (res3DCamera == res3DCamera1)
                    ClickOn3DObject(res3DCamera1);
            }
            else if (res2DCamera == res2DCamera1)
            {
                ClickOn2DObject(res2DCamera1);
            }
        }

        if (startedChasingFood)
        {
            // Depth 10 in front of the HUD camera keeps the dragged food in the HUD layer.
            food.position = hudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
            distanceFromMouth = Vector2.Distance(new Vector2(mouthPosition.position.x, mouthPosition.position.y), new Vector2(food.position.x, food.position.y));
        }
    }

    void CheckPetting()
    {
        if (!Constants.mazisAvatara && RaycastFunct3DCamera(Input.mousePosition) == "BodyCollider")
        {
            Constants.mazisAvatara = true;
            animManager.StartedPetting();
        }
    }

    void ClickOn3DObject(string objectName)
    {
        if (objectName == "PeeCollider" && Constants.poceoIdleZaWC && Constants.piskiMuSe && !IsInvoking("EndedToilet"))
        {
            screenFlowControllerTutorial.TurnOffHandPointers();
            animManager.GoingToPee();
            // The tutorial's peeing animation ends after 5.395 s.
            Invoke("EndedToilet", 6.0f);
        }
        else if (objectName == "BedroomLightsCollider" && Constants.uKuciciJe)
        {
            if (Constants.tutorial && !Constants.spavaAvatar)
            {
                screenFlowControllerTutorial.TurnOffBubbleAndHandPointers();
                RenderSettings.ambientLight = Color.gray;
                animManager.WhenLightsTurnOff();
                // The skip-sleep dialog appears about 4 s after the lights go off, as in the main scene.
                Invoke("TurnOnSkipSleepDialog", 4.070f);
            }
            else if (!Constants.tutorial && Constants.spavaAvatar && !skipSleepDialog.activeSelf)
            {
                screenFlowControllerTutorial.TurnOffHandPointers();
                RenderSettings.ambientLight = Color.white;
                animManager.FinishedSleeping();
                screenFlowControllerTutorial.EndTutorialOnLightsOn();
            }
        }
    }

    void ClickOn2DObject(string objectName)
    {
        if (objectName == "KitchenRoom" && Constants.gladanJe && !Constants.poceoIdleZaJedenje)
        {
            SoundController.soundController.PlayInterfaceSound(0);
            screenFlowControllerTutorial.TurnOnKitchen();
        }
        else if (objectName == "ToiletRoom" && Constants.piskiMuSe && !Constants.poceoIdleZaWC)
        {
            SoundController.soundController.PlayInterfaceSound(0);
            Constants.poceoIdleZaWC = true;
            screenFlowControllerTutorial.TurnOnToiletRoom();
        }
        else if (objectName == "BedRoom" && Constants.umoranJe && !Constants.uKuciciJe)
        {
            SoundController.soundController.PlayInterfaceSound(0);
            screenFlowControllerTutorial.TurnOnBedroom();
        }
        else if (objectName == "SkipTutorialButton")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            screenFlowControllerTutorial.SkipTutorial();
        }
    }

    void EndedToilet()
    {
        energyControllerTutorial.FinishedPeeing(99);
        screenFlowControllerTutorial.EndedToiletShowNext();
    }

    void TurnOnSkipSleepDialog()
    {
        skipSleepDialog.SetActive(true);
    }

    public void TurnOffSkipSleepDialog()
    {
        skipSleepDialog.GetComponent<Animator>().SetInteger("moveSkipDialog", 2);
        StopCoroutine("WaitBeforeTurninOffSkipDialog");
        StartCoroutine("WaitBeforeTurninOffSkipDialog");
    }

    IEnumerator WaitBeforeTurninOffSkipDialog()
    {
        yield return new WaitForSeconds(0.5f);
        skipSleepDialog.SetActive(false);
        energyControllerTutorial.AddSleepingEnergy(99f);
        screenFlowControllerTutorial.TurnOnLights();
    }

    string RaycastFunct2DCamera(Vector3 touch)
    {
        RaycastHit hit;
        if (Physics.Raycast(hudCamera.ScreenPointToRay(touch + Vector3.forward * 4.71f), out hit, 30f))
            return hit.transform.name;
        return String.Empty;
    }

    string RaycastFunct3DCamera(Vector3 touch)
    {
        RaycastHit hit;
        if (Physics.Raycast(Camera.main.ScreenPointToRay(touch + Vector3.forward * 4.71f), out hit, 30f))
            return hit.transform.name;
        return String.Empty;
    }
}
