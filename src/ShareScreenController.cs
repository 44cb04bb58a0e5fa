/*
 * Shows saved photos from the persistent data folder one at a time and lets the player browse,
 * delete and share them. Photos are files named Photo0 followed by an index, from 0 up to the
 * PlayerPrefs "number" value, and gaps between indices are skipped by probing File.Exists.
 * currentlyShown holds the index on screen. Browsing loads the next file into one of two RawImage
 * slots, flips showPrimary and fires slide animations on both, wrapping around at either end.
 * After each move the remaining photos are counted to hide the arrows or close the dialog, and
 * sharing sends the current file path to the Komunikacija object by message.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using UnityEngine.UI;

public class ShareScreenController : MonoBehaviour {
    public Camera hudCamera;
    private string res2dCamera;
    /// <summary>
    /// Highest photo index to probe, read from PlayerPrefs on enable; no search looks above it.
    /// </summary>
    private int number;
    public RectTransform image1;
    public RectTransform image2;
    public RectTransform frame1;
    public RectTransform frame2;
    /// <summary>
    /// Flips after each successful move; each new photo is loaded into the slot chosen by the
    /// negation of this flag.
    /// </summary>
    private bool showPrimary = true;
    public Animator anim1Image;
    public Animator anim2Image;
    /// <summary>
    /// Index of the photo on screen; delete, share and both move searches start from it.
    /// </summary>
    private int currentlyShown;
    private string sharePath = string.Empty;
    public GameObject leftArraow;
    public GameObject rightArrow;
    public ScreenFlowController screenFlowController;
    /// <summary>
    /// Name of the object pressed last, so the release resets the same button animator.
    /// </summary>
    private string pom = string.Empty;
    /// <summary>
    /// Textures created for each slot, kept so the previous one can be destroyed when that slot is
    /// reloaded.
    /// </summary>
    private Texture2D tex1;
    private Texture2D tex2;

    void Start() {

    }

    void OnDisable() {
        Constants.dialogActive = false;
    }

    void OnEnable() {
        Constants.dialogActive = true;
        showPrimary = true;
        // An unset "number" reads as 0, so only Photo00 is probed.
        number = PlayerPrefs.GetInt("number");
        
        currentlyShown = number;
        int cur = number;
        string path = string.Empty;

        // The scan starts at "number" and goes down, and currentlyShown follows the photo that is
        // loaded.
        int i = number;
        bool postoji = false;
        while(postoji == false && i > -1) {
            string pom = Application.persistentDataPath + "/LouieThePug/Photo0" + i.ToString() + ".png";
            if (File.Exists(pom)) {
                postoji = true;
                cur = i;
                path = pom;
                Debug.Log("Found picture with number: " + cur);
            } else {
                Debug.Log("Didn't find picture with number: " + cur);
            }
            i--;
        }

        // With no photo found, both arrows are hidden and nothing is loaded; otherwise the newest
        // existing photo goes into the second slot.
        if (postoji == true) {
            currentlyShown = cur;
            ChangeMaterial(path, false);
            leftArraow.SetActive(true);
            rightArrow.SetActive(true);
        } else {
            leftArraow.SetActive(false);
            rightArrow.SetActive(false);
        }
        
    }

    /// <summary>
    /// Counts the files that exist from "number" down to 0. With fewer than two, both arrows are
    /// hidden, and with none the dialog closes, which is how deleting the last photo leaves the
    /// screen. Arrows hidden here are shown again only by OnEnable.
    /// </summary>
    void CheckHowManyPicturesAreThere() {
        int maxBr = PlayerPrefs.GetInt("number");
        int counter = 0;
        for (int i = maxBr; i > -1; i--) {
            string pom = Application.persistentDataPath + "/LouieThePug/Photo0" + i.ToString() + ".png";
            if (File.Exists(pom)) {
                counter++;
            }
        }
        if (counter < 2) {
            leftArraow.SetActive(false);
            rightArrow.SetActive(false);
        }
        if (counter == 0) {
            screenFlowController.TurnOffAllDialogs();
        }
    }

    void ChangeMaterial(string pathNew, bool primary) {
        Debug.Log("Path to the picture: " + pathNew);
        Texture2D tex = null;
        // ReadAllBytes throws if the file is missing; every caller passes a path it has just found
        // with File.Exists.
        byte[] fileData = File.ReadAllBytes(pathNew);
        tex = new Texture2D(2, 2, TextureFormat.RGBA32, false);
        tex.LoadImage(fileData); //..this will auto-resize the texture dimensions.

        if (primary) {
            // The width keeps the screen's aspect at a fixed height of 1200: on a 1920x1080
            // screen, 1200 / 1080 * 1920 gives about 2133. The frame is made 80 wider and keeps
            // its own height.
            image1.sizeDelta = new Vector2(1200f / Screen.height * Screen.width, 1200);
            frame1.sizeDelta = new Vector2(image1.sizeDelta.x + 80, frame1.sizeDelta.y);
            image1.GetComponent<RawImage>().texture = tex;
            // The new texture is assigned before the old one is destroyed, so the slot never
            // points at a destroyed texture.
            if (tex1 != null) {
                Destroy(tex1);
            }
            tex1 = tex;
        } else {
            image2.sizeDelta = new Vector2(1200f / Screen.height * Screen.width, 1200);
            frame2.sizeDelta = new Vector2(image2.sizeDelta.x + 80, frame2.sizeDelta.y);
            image2.GetComponent<RawImage>().texture = tex;
            if (tex2 != null) {
                Destroy(tex2);
            }
            tex2 = tex;
        }
    }

    /// <summary>
    /// Looks for the nearest existing index below currentlyShown. If there is none, it wraps to the
    /// highest existing index at or below number other than currentlyShown. Example with number 5
    /// and files 1, 3 and 5: from 3 it shows 1, and from 1 it wraps to 5.
    /// </summary>
    void MoveLeft() {
        int cur = currentlyShown;
        string path = string.Empty;

        int i = currentlyShown - 1;
        bool postoji = false;
        while (postoji == false && i > -1) {
            string pom = Application.persistentDataPath + "/LouieThePug/Photo0" + i.ToString() + ".png";
            if (File.Exists(pom)) {
                postoji = true;
                cur = i;
                path = pom;
            }
            i--;
        }

        if (postoji == true) {
            
            currentlyShown = cur;
            ChangeMaterial(path, !showPrimary);
        } else {
            int cur2 = number;
            string path2 = string.Empty;

            int j = number;
            bool postojiamo = false;
            while (postojiamo == false && j > -1) {
                string pom = Application.persistentDataPath + "/LouieThePug/Photo0" + j.ToString() + ".png";
                if (File.Exists(pom)) {
                    // Skipping currentlyShown keeps a lone photo from moving onto itself; after a
                    // delete its file is gone and would not match anyway.
                    if (j != currentlyShown) {
                        postojiamo = true;
                        cur2 = j;
                        path2 = pom;
                    }
                }
                j--;
            }

            if (postojiamo == true) {
                postoji = true;
                currentlyShown = cur2;
                ChangeMaterial(path2, !showPrimary);
            } else {
                // No other photo exists, so the arrows are hidden and showPrimary and the
                // animations stay unchanged.
                leftArraow.SetActive(false);
                rightArrow.SetActive(false);
            }
        }
        // Only a real move flips the slot and fires the slide trigger on both animators.
        if (postoji == true) {
            showPrimary = !showPrimary;
            anim1Image.SetTrigger("idiLevo");
            anim2Image.SetTrigger("idiLevo");
        }
        CheckHowManyPicturesAreThere();
    }

    /// <summary>
    /// Mirrors MoveLeft: it searches upward to number, then wraps from 0. With number 5 and files
    /// 1, 3 and 5: from 3 it shows 5, and from 5 it wraps to 1.
    /// </summary>
    void MoveRight() {
        int cur = currentlyShown;
        string path = string.Empty;

        int i = currentlyShown + 1;
        bool postoji = false;
        // Comparing against number + 1 keeps number itself in range.
        while (postoji == false && i < number + 1) {
            string pom = Application.persistentDataPath + "/LouieThePug/Photo0" + i.ToString() + ".png";
            if (File.Exists(pom)) {
                postoji = true;
                cur = i;
                path = pom;
            }
            i++;
        }

        if (postoji == true) {
            currentlyShown = cur;
            ChangeMaterial(path, !showPrimary);
        } else {
            
            int cur2 = 0;
            string path2 = string.Empty;

            int j = 0;
            bool postojiamo = false;
            while (postojiamo == false && j < number + 1) {
                string pom = Application.persistentDataPath + "/LouieThePug/Photo0" + j.ToString() + ".png";
                if (File.Exists(pom)) {
                    if (currentlyShown != j) {
                            postojiamo = true;
                            cur2 = j;
                            path2 = pom;
                    }
                }
                j++;
            }

            if (postojiamo == true) {
                postoji = true;
                currentlyShown = cur2;
                ChangeMaterial(path2, !showPrimary);
            }else {
                leftArraow.SetActive(false);
                rightArrow.SetActive(false);
            }
        }
        if (postoji == true) {
            showPrimary = !showPrimary;
            anim1Image.SetTrigger("idiDesno");
            anim2Image.SetTrigger("idiDesno");
        }
        CheckHowManyPicturesAreThere();
    }

    void Update() {
        if (Input.GetKeyUp(KeyCode.Escape)) {
            if (Constants.Chartboost) {
                if (GameObject.Find("Komunikacija") != null) {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            } else {
                // Here Escape exits whenever the first flag is clear, without checking
                // Constants.dialogActive.
                Exit();
            }
        }

        // A press on nothing still records string.Empty, and a release also on nothing passes it
        // to ClickOn2DObject, where it matches no button.
        if (Input.GetMouseButtonDown(0)) {
            res2dCamera = RaycastFunct2DCamera(Input.mousePosition);
            ButtonAnimation2D(res2dCamera, 0);
        } else if (Input.GetMouseButtonUp(0)) {
            string sada = RaycastFunct2DCamera(Input.mousePosition);
            if (res2dCamera == sada) {
                ClickOn2DObject(sada);
            }
            ButtonAnimation2D(res2dCamera, 1);
        }
    }

    void ClickOn2DObject(string objectName) {
        if (objectName == "ScreenshotButtonLeft") {
            SoundController.soundController.PlayInterfaceSound(2);
            MoveLeft();
        } else if (objectName == "ScreenshotButtonRight") {
            SoundController.soundController.PlayInterfaceSound(2);
            MoveRight();
        } else if (objectName == "xButton") {
            SoundController.soundController.PlayInterfaceSound(0);
            Exit();
        } else if (objectName == "DeleteButton") {
            SoundController.soundController.PlayInterfaceSound(0);
            // Deletes the photo on screen and then moves left. That shows the previous or wrapped
            // photo, or, through CheckHowManyPicturesAreThere, closes the dialog when none remain.
            File.Delete(Application.persistentDataPath + "/LouieThePug/Photo0" + currentlyShown.ToString() + ".png");
            MoveLeft();
        } else if (objectName == "FaceButton") {
            SoundController.soundController.PlayInterfaceSound(0);
            // The share coroutines are started by name, so these strings must match the
            // IEnumerator method names.
            StartCoroutine("SharePicturesFace");
        } else if (objectName == "InstagramButton") {
            SoundController.soundController.PlayInterfaceSound(0);
            StartCoroutine("SharePicturesInstagram");
        } else if (objectName == "TwitterButton") {
            SoundController.soundController.PlayInterfaceSound(0);
            StartCoroutine("SharePicturesTwitter");
        } else if (objectName == "DefaultButton") {
            SoundController.soundController.PlayInterfaceSound(0);
            StartCoroutine("SharePicturesDefault");
        }
    }

    void Exit() {
        // The flag selects a close with animation and is cleared here, so unless it is set again
        // the next exit closes without the animation.
        if (Constants.shareSlikeEkranIzSoba == true) {
            Constants.shareSlikeEkranIzSoba = false;
            screenFlowController.TurnOffAllDialogs();
        } else {
            screenFlowController.TurnOFfAllDialogsWithoutPlayingAnimation();
        }
    }

    /// <summary>
    /// Creates a copy with the .igo extension beside the photo, once, keeping any existing copy,
    /// yet sends the .png path. Like the other share coroutines, it waits half a second and sends
    /// only if Komunikacija exists.
    /// </summary>
    IEnumerator SharePicturesInstagram() {
        string currentPicPath = Application.persistentDataPath + "/LouieThePug/Photo0" + currentlyShown.ToString() + ".png";
        string finalPic       = Application.persistentDataPath + "/LouieThePug/Photo0" + currentlyShown.ToString() + ".igo";
        if (!File.Exists(finalPic)) {
            File.Copy(currentPicPath, finalPic);
        }
        sharePath = currentPicPath;
        yield return new WaitForSeconds(0.5f);
        if (GameObject.Find("Komunikacija") != null) {
            GameObject.Find("Komunikacija").SendMessage("InstagramShareSlike", sharePath);
        }
    }
    /// <summary>
    /// Same pattern as SharePicturesInstagram without the extra copy, and only the message name
    /// differs.
    /// </summary>
    IEnumerator SharePicturesTwitter() {
        string currentPicPath = Application.persistentDataPath + "/LouieThePug/Photo0" + currentlyShown.ToString() + ".png";
        sharePath = currentPicPath;
        yield return new WaitForSeconds(0.5f);
        if (GameObject.Find("Komunikacija") != null) {
            GameObject.Find("Komunikacija").SendMessage("TwitterShareSlike", sharePath);
        }
    }
    IEnumerator SharePicturesFace() {
        string currentPicPath = Application.persistentDataPath + "/LouieThePug/Photo0" + currentlyShown.ToString() + ".png";
        sharePath = currentPicPath;
        yield return new WaitForSeconds(0.5f);
        if (GameObject.Find("Komunikacija") != null) {
            GameObject.Find("Komunikacija").SendMessage("FaceShareSlike", sharePath);
        }
    }
    IEnumerator SharePicturesDefault() {
        string currentPicPath = Application.persistentDataPath + "/LouieThePug/Photo0" + currentlyShown.ToString() + ".png";
        sharePath = currentPicPath;
        yield return new WaitForSeconds(0.5f);
        if (GameObject.Find("Komunikacija") != null) {
            GameObject.Find("Komunikacija").SendMessage("DefaultShareSlike", sharePath);
        }
    }

    /// <summary>
    /// Same press and release animator toggle as the settings dialog: with on 0 it remembers the
    /// name in pom, and otherwise it clears the pressed flag on the stored name.
    /// </summary>
    void ButtonAnimation2D(string arg, int on) {
        Debug.Log("ButtonAnimation: " + arg + " : " + on);
        if (on == 0) {
            pom = arg;
            if (GameObject.Find(pom) != null) {
                if (GameObject.Find(pom).GetComponent<Animator>() != null) {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }
        } else {
            if (GameObject.Find(pom) != null) {
                if (GameObject.Find(pom).GetComponent<Animator>() != null) {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }


    }
    /// <summary>
    /// Returns the name of the first collider within 30 units along the HUD camera's ray through
    /// the pointer, or string.Empty.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 touch) {
        RaycastHit hit;
        Ray ray = hudCamera.ScreenPointToRay(touch + Vector3.forward * 4.71F);
        if (Physics.Raycast(ray, out hit, 30)) {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
