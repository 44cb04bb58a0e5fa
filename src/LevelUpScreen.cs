/*
 * Runs the level-up screen. On enable it picks which button to show, pauses the character,
 * switches the music, marks the level-up in itemsController and locks clicks for five seconds. A
 * tap released on the object it was pressed on goes to CLickOn2DObject, which either starts a
 * rewarded video or returns to the previous room through the AdjustAfterLevelUp coroutine.
 * WatchedVideoForLevelUp is the public entry for the video result; it pays the reward and queues
 * the reward dialog. OnDisable shows an interstitial unless the video was chosen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelUpScreen : MonoBehaviour
{
    public AnimationsController animController;
    public LevelController levelController;

    public ScreenFlowController screenFlowController;
    public ItemsController itemsController;
    public CoinsController coinsController; 
    public DressUpCharacter dressControll;

    /// <summary>
    /// Stays false from OnEnable until EnableClick runs five seconds later; both Update and
    /// CLickOn2DObject check it.
    /// </summary>
    bool clickAllowed;
    /// <summary>
    /// Set when the video button is chosen, so the next OnDisable skips the interstitial once. It
    /// is cleared there and on every enable.
    /// </summary>
    bool blockAds;
    public Camera hudCamera;
    public GameObject watchVideoButton;
    public GameObject continueLvlButton;
    private string res2dCamera;

    void OnEnable()
    {
        // Both buttons are hidden first, so exactly one becomes active: the video button only when
        // Constants.ImaNet and Constants.imaVideoReklame are both true, and the continue button
        // otherwise.
        watchVideoButton.SetActive(false);
        continueLvlButton.SetActive(false);
        if (Constants.ImaNet)
        {
            if (Constants.imaVideoReklame)
                watchVideoButton.SetActive(true);
            else
                continueLvlButton.SetActive(true);
        }
        else
            continueLvlButton.SetActive(true);

        SoundController.soundController.PlaySoundWithDelayFunction(59, 0.5f);

        Debug.Log("OnEnable LevelUpScreen");
        Constants.dialogActive = true;
        animController.PauseWaiting(1);
        MusicController._instance.LevelUpMusicTheme();
        MusicController._instance.ResetAllBools();
        itemsController.SetLevelUp();
        clickAllowed = false;
        blockAds = false;
        Invoke("EnableClick",5.0f);

    }
    void EnableClick()
    {
        Debug.Log("Click Allowed!");
        clickAllowed = true;
        dressControll.SetNewElementsBadgeMainInterface();
    }

    void OnDisable()
    {
        Debug.Log("OnDisable LevelUpScreen");
        Constants.dialogActive = false;
        if (blockAds)
        {
            blockAds = false;
            return;
        }
        
        if (GameObject.Find("Komunikacija") != null)
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PrikaziInterstitalReklamu("LevelUp");
    }


    private string pom = string.Empty;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            res2dCamera = RaycastFunct2D(Input.mousePosition);
            ButtonAnimation(res2dCamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string str = RaycastFunct2D(Input.mousePosition);
            if (res2dCamera == str && clickAllowed)
            {
                CLickOn2DObject(str);
            }
            ButtonAnimation(res2dCamera, 1);
        }
    }

    void CLickOn2DObject(string objectName)
    {
        if (!clickAllowed)
            return;

        // Runs for every accepted click, before the button name is checked.
        levelController.EnableLevelIncrementation();
        // The match uses Contains, so any object whose name includes DoubleCoinsVideoBtn starts
        // the video.
        if (objectName.Contains("DoubleCoinsVideoBtn"))
        {
            blockAds = true;
            SoundController.soundController.PlayInterfaceSound(0);
            if (GameObject.Find("Komunikacija") != null)
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("levelUP");
        }
        else if (objectName == "ContinueLvlButton")
        {
            StartCoroutine("AdjustAfterLevelUp", false);
        }
        else
        {
            // Every other name, including a tap that hits nothing on both press and release, also
            // closes the screen without a reward.
            StartCoroutine("AdjustAfterLevelUp", false);
        }
    }

    public void WatchedVideoForLevelUp()
    {
        Constants.dialogIzLevelUp = true;

        int coins = itemsController.ReturnCoinsForLevel();
        int diamonds = itemsController.ReturnDiamondsForLevel();

        // The reward dialog gets twice the level amounts, while the controllers below are
        // increased by the single amounts. For 50 coins and 3 diamonds, the dialog shows 100 and 6
        // and the totals rise by 50 and 3.
        screenFlowController.SetRewardDialog(coins * 2, true, diamonds * 2);

        coinsController.IncreaseNumberOfCoins(coins);
        coinsController.IncreaseNumberOfDiamonds(diamonds);

        StartCoroutine("AdjustAfterLevelUp",true);

        Debug.LogError("Vracam " + coins + " Koina kad odgledam video!");
        Debug.LogError("Vracam " + diamonds + " Dijamanata kad odgledam video!");
    }

    IEnumerator AdjustAfterLevelUp(bool rewardDialog)
    {
        // Waits half a second before switching screens. With the reward flag, the previous room is
        // turned on before RewardDialog runs; without it, all dialogs are closed without animation
        // before the room is turned on.
        yield return new WaitForSeconds(.5f);
        if (rewardDialog)
        {
            screenFlowController.TurnOnPreviousRoom();
            screenFlowController.RewardDialog();
        }
        else
        {
            screenFlowController.TurnOFfAllDialogsWithoutPlayingAnimation();
            screenFlowController.TurnOnPreviousRoom();
        }
    }

    /// <summary>
    /// On release, this resets the Animator of the name saved at press, not of arg.
    /// </summary>
    void ButtonAnimation(string arg, int on)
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
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }
    }


    string RaycastFunct2D(Vector3 tach)
    {

        RaycastHit hit;
        Ray r;

        r = hudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(r, out hit, 30))
        {
            return hit.transform.name;

        }
        else
        {
            return "";
        }
    }
}
