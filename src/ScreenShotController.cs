/*
 * Saves a screenshot as a numbered PNG in a subfolder of persistentDataPath, then shows it in a
 * RawImage and opens the share dialog through ScreenFlowController. TakeScreenShot starts the
 * ScreenShot coroutine and uses picAvailable to allow one capture at a time. During the capture,
 * one set of buttons is hidden, picked by Constants.screenShotIzDressUp, then
 * screenShotIzSlikanjaSaKamerom, then the main scene set. That set is restored afterwards and its
 * flag cleared. The "number" PlayerPrefs counter sets the next file name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScreenShotController : MonoBehaviour
{
    /// <summary>
    /// Width divided by height at the moment of capture; for example, 1920x1080 gives about 1.78.
    /// </summary>
    public static float sharePictureRation=0;

    public RectTransform pictureHolder;
    public RectTransform frame1;

    public GameObject hudCamera;

    /// <summary>
    /// False while a capture is running. The coroutine sets it back to true only once it reaches
    /// its end.
    /// </summary>
    bool picAvailable = true;
    [SerializeField]
    string path;
	public ScreenFlowController screenFlowController;

    
    public GameObject[] buttonsMainSceneForTurningOff;
    public GameObject[] buttonsDressUpForTurningOff;
    public GameObject[] buttonsTakePictureForTurningOff;
    void Start()
    {
        // Creates the folder so the capture has somewhere to write and the polling loop can find
        // the file.
        if (!System.IO.Directory.Exists(Application.persistentDataPath + "/LouieThePug"))
            System.IO.Directory.CreateDirectory(Application.persistentDataPath + "/LouieThePug");
    }

    public void TakeScreenShot()
    {
        if (picAvailable)
        {
            if (MissionsMainController.missionControl != null)
            {
                // Both picture missions are reported with amount 1 for every accepted capture.
                MissionsMainController.missionControl.MissionCompleted(MissionsMainController.missionName.Mission29_Take_a_picture_of_your_pet_in_5_different_outfits, 1);
                if (MissionsMainController.missionControl != null)
                {
                    MissionsMainController.missionControl.MissionCompleted(MissionsMainController.missionName.Mission35_Take_a_picture_of_your_pet_in_10_different_outfits, 1);
                }
            }
            screenFlowController.TurnOffAllBubbles();
            // Cleared before the coroutine starts, so further taps are ignored until it finishes.
            picAvailable = false;
            StartCoroutine("ScreenShot");
        }
    }
    //kad se slika iz skrina i stavi preko slike iz ekrana ova slika izgleda malo zumirana ali nisam uspela da resim zasto da malo uzmem van slike
    IEnumerator ScreenShot()
    {
        sharePictureRation = (float)Screen.width / (float)Screen.height;
        yield return new WaitForEndOfFrame();

        int number;
        if (PlayerPrefs.HasKey("number"))
        {
            number = PlayerPrefs.GetInt("number");
        }
        else
        {
            number = 0;
        }
        // The counter continues from the last stored value, so the first photo ever taken gets
        // number 1.
        number++;

        hudCamera.SetActive(true);
        // The buttons are hidden only after the end-of-frame wait, so the capture is requested on
        // a later frame in which they are no longer drawn.
        if (Constants.screenShotIzDressUp)
        {
            for (int i = 0; i < buttonsDressUpForTurningOff.Length; i++)
            {
                if (buttonsDressUpForTurningOff[i] != null)
                {
                    buttonsDressUpForTurningOff[i].SetActive(false);
                }
            }
        }
        else if (Constants.screenShotIzSlikanjaSaKamerom)
        {
            for (int i = 0; i < buttonsTakePictureForTurningOff.Length; i++)
            {
                if (buttonsTakePictureForTurningOff[i] != null)
                {
                    buttonsTakePictureForTurningOff[i].SetActive(false);
                }
            }
        }
        else
        {
            for (int i = 0; i < buttonsMainSceneForTurningOff.Length; i++)
            {
                if (buttonsMainSceneForTurningOff[i] != null)
                {
                    buttonsMainSceneForTurningOff[i].SetActive(false);
                }
            }
        }
        //protiv overwritovanja
        while (System.IO.File.Exists(Application.persistentDataPath + "/LouieThePug/Photo0" + number.ToString() + ".png"))
            number++;

        PlayerPrefs.SetInt("number", number);

        path = Application.persistentDataPath + "/LouieThePug/Photo0" + number.ToString() + ".png";
        yield return new WaitForFixedUpdate();
        Resources.UnloadUnusedAssets();
        if (Screen.width < 800)
        {
            // The name is relative to persistentDataPath, the location the polling loop below
            // checks. A scale factor of 1 keeps the native resolution, and both branches make the
            // same call.
            ScreenCapture.CaptureScreenshot("/LouieThePug/Photo0" + number.ToString() + ".png", 1);
        }
        else
        {
            ScreenCapture.CaptureScreenshot("/LouieThePug/Photo0" + number.ToString() + ".png", 1);
        }
        // Checks every two frames until the PNG appears. If the file never shows up, the coroutine
        // keeps waiting and picAvailable stays false.
        while (!System.IO.File.Exists(path))
        {
            yield return null;
            yield return null;
        }


        yield return new WaitForSeconds(0.3f);
        string filePath = string.Empty;
        filePath = Application.persistentDataPath + "/LouieThePug/Photo0" + number.ToString() + ".png";
        // The gallery refresh runs only when a GameObject named "Komunikacija" exists in the
        // scene.
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OsveziGaleriju(filePath);
        }

        hudCamera.SetActive(true);
        // The same flag order as when hiding decides which button set comes back. The flag is
        // cleared so the next capture defaults to the main scene buttons.
        if (Constants.screenShotIzDressUp)
        {
            Constants.screenShotIzDressUp = false;
            for (int i = 0; i < buttonsDressUpForTurningOff.Length; i++)
            {
                if (buttonsDressUpForTurningOff[i] != null)
                {
                    buttonsDressUpForTurningOff[i].SetActive(true);
                }
            }
        }
        else if (Constants.screenShotIzSlikanjaSaKamerom)
        {
            Constants.screenShotIzSlikanjaSaKamerom = false;
            for (int i = 0; i < buttonsTakePictureForTurningOff.Length; i++)
            {
                if (buttonsTakePictureForTurningOff[i] != null)
                {
                    buttonsTakePictureForTurningOff[i].SetActive(true);
                }
            }
        }
        else
        {
            for (int i = 0; i < buttonsMainSceneForTurningOff.Length; i++)
            {
                if (buttonsMainSceneForTurningOff[i] != null)
                {
                    buttonsMainSceneForTurningOff[i].SetActive(true);
                }
            }
        }


        Texture2D tex = null;
        if (System.IO.File.Exists(filePath))
        {
            byte[] fileData = System.IO.File.ReadAllBytes(filePath);
            // The 2x2 size is only a starting size; LoadImage replaces it with the PNG's real
            // dimensions.
            tex = new Texture2D(2, 2, TextureFormat.ARGB32, false);
            tex.LoadImage(fileData);
            // The height is fixed at 1200 and the width follows the screen aspect. For a 1920x1080
            // screen the holder is about 2133x1200, and the frame is 80 wider, about 2213.
            pictureHolder.sizeDelta = new Vector2((1200f / Screen.height) * Screen.width, 1200f);
            frame1.sizeDelta = new Vector2(pictureHolder.sizeDelta.x + 80f, frame1.sizeDelta.y);
            pictureHolder.GetComponent<UnityEngine.UI.RawImage>().texture = tex;
        }

        // Accepts new captures again before the share dialog opens.
        picAvailable = true;
        screenFlowController.ShareScreenshotDialog();
    }





}
