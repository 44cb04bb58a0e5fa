/*
 * Runs the first-run tutorial as a fixed chain of steps: petting in the main room, kitchen,
 * toilet, bedroom, lights on, then the ending. Each step switches on the next entry of
 * commonForRooms and sets pet-state flags in Constants. After half a second it also shows the next
 * hand pointer and, for most steps, the next speech bubble text. handPointerCount and
 * speechBubbleTextCounter advance by one on each show, so the public step methods must be called
 * in the order the arrays are laid out. The ending fades the music, shows the transition and then
 * turns on the loader, and a skip takes a shorter path.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScreenFlowControllerTutorial : MonoBehaviour
{
    public AnimationsController animManager;
    public SpeechBubbleTutorial speechBubbleTutorial;
    Komunikacija kom;
    public GameObject[] commonForRooms;
    public GameObject speechBubble;
    public GameObject[] allHandPointers;
    /// <summary>
    /// Holds the index of the next hand pointer to show. Both show coroutines advance it, and
    /// TurnOnLights jumps it straight to the last pointer.
    /// </summary>
    int handPointerCount;
    /// <summary>
    /// Only TurnOnBubbleAndHandPointers advances this counter. TurnOnLights reads it without
    /// advancing.
    /// </summary>
    int speechBubbleTextCounter;
    bool skipTut;

    public GameObject loader;
    public GameObject transitionObject;

    void Start()
    {
        TurnOffHandPointers();
        // The Komunikacija object is optional, and every use of kom is null-checked, so the
        // tutorial still runs when that object is absent.
        if (GameObject.Find("Komunikacija") != null)
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        Constants.posleTutorijaFlag = false;
        // WaitForSeconds and Invoke both run on scaled time, so a time scale left at 0 by an
        // earlier scene would freeze every delay in the tutorial.
        Time.timeScale = 1;

        // All rooms are switched off first, so the main room at index 0 is the only one active
        // when the tutorial begins.
        for (int i = 0; i < commonForRooms.Length; i++)
        {
            commonForRooms[i].SetActive(false);
        }
        TurnOnMainRoom();
    }

    #region -
    public void SkipTutorial()
    {
        // This flag selects the short ending path in EndTutorialOnLightsOn.
        skipTut = true;
        if (kom != null)
            kom.LogujFlurryDogadjaj("Tutorial_Skip");
        EndTutorialOnLightsOn();
    }
    #endregion

    public void TurnOffHandPointers()
    {
        for (int i = 0; i < allHandPointers.Length; i++)
        {
            if (allHandPointers[i].activeInHierarchy)
            {
                allHandPointers[i].SetActive(false);
            }
        }
    }

    #region Main room
    public void TurnOnMainRoom()
    {
        TurnOffHandPointers();
        Constants.srecanJe = true;
        commonForRooms[0].SetActive(true);

        StartCoroutine("TurnOnBubbleAndHandPointers");
    }
    IEnumerator TurnOnBubbleAndHandPointers()
    {
        yield return new WaitForSeconds(0.5f);

        speechBubble.SetActive(true);
        speechBubbleTutorial.ActivateCurrentText(speechBubbleTextCounter);
        // Trace of the indexes: main room shows pointer 0 with text 0, after petting pointer 1
        // with text 1, and the kitchen pointer 2 with text 2. The eating end and the toilet room
        // show pointers 3 and 4 without a bubble. The toilet end shows pointer 5 with text 3, and
        // the bedroom pointer 6 with text 4.
        allHandPointers[handPointerCount].SetActive(true);

        handPointerCount++;
        speechBubbleTextCounter++;
    }
    public void TurnOffBubbleAndHandPointers()
    {
        TurnOffHandPointers();

        speechBubble.SetActive(false);
    }
    #endregion

    #region -
    public void EndedPettingShowNext()
    {
        TurnOffHandPointers();
        Constants.gladanJe = true;
        animManager.PlayIdle(string.Empty);
        commonForRooms[1].SetActive(true);

        StartCoroutine("TurnOnBubbleAndHandPointers");

        if (kom != null)
            kom.LogujFlurryDogadjaj("Tutorial_Step_01_Mazenje");
    }
    #endregion

    #region Kitchen
    public void TurnOnKitchen()
    {
        TurnOffBubbleAndHandPointers();
        Constants.poceoIdleZaJedenje = true;
        StartCoroutine("TurnOnBubbleAndHandPointers");

        // The previous room stays active but is shrunk to 0.86, while the new room is set to full
        // size.
        commonForRooms[0].transform.localScale = new Vector3(0.86f, 0.86f, 0.86f);
        commonForRooms[1].transform.localScale = Vector3.one;
    }
    #endregion

    #region -
    public void EndedEatingShowNext()
    {
        Constants.gladanJe = false;
        Constants.piskiMuSe = true;
        TurnOffHandPointers();
        commonForRooms[2].SetActive(true);

        StartCoroutine("TurnOnHandPointerWithoutBubble");

        if (kom != null)
            kom.LogujFlurryDogadjaj("Tutorial_Step_02_Hranjenje");
    }
    #endregion

    #region Toilet room
    public void TurnOnToiletRoom()
    {
        TurnOffBubbleAndHandPointers();
        // Clearing the eating idle before PlayIdle lets the animation controller pick the idle for
        // the new state.
        Constants.poceoIdleZaJedenje = false;
        animManager.PlayIdle(string.Empty);
        StartCoroutine("TurnOnHandPointerWithoutBubble");

        commonForRooms[1].transform.localScale = new Vector3(0.86f, 0.86f, 0.86f);
        commonForRooms[2].transform.localScale = Vector3.one;
    }
    IEnumerator TurnOnHandPointerWithoutBubble()
    {
        yield return new WaitForSeconds(0.5f);

        // Advances only the pointer index, so the next bubble step reuses the text counter it left
        // off at.
        allHandPointers[handPointerCount].SetActive(true);

        handPointerCount++;
    }
    #endregion

    #region -
    public void EndedToiletShowNext()
    {
        Constants.piskiMuSe = false;
        Constants.umoranJe = true;
        TurnOffHandPointers();
        commonForRooms[3].SetActive(true);

        StartCoroutine("TurnOnBubbleAndHandPointers");

        if (kom != null)
            kom.LogujFlurryDogadjaj("Tutorial_Step_03_WC");
    }
    #endregion

    #region Bedroom
    public void TurnOnBedroom()
    {
        TurnOffBubbleAndHandPointers();
        Constants.uKuciciJe = true;
        StartCoroutine("TurnOnBubbleAndHandPointers");

        // The bubble is moved here for the bedroom and is not moved back within this class.
        speechBubbleTutorial.BedroomBubblePosition();

        commonForRooms[2].transform.localScale = new Vector3(0.86f, 0.86f, 0.86f);
        commonForRooms[3].transform.localScale = Vector3.one;
    }
    #endregion

    #region -
    public void TurnOnLights()
    {
        // Always uses the last hand pointer, whatever count the earlier steps reached. The text
        // shown is the sixth (index 5) after a full run.
        handPointerCount = allHandPointers.Length - 1;
        allHandPointers[handPointerCount].SetActive(true);

        speechBubble.SetActive(true);
        speechBubbleTutorial.ActivateCurrentText(speechBubbleTextCounter);

        if (kom != null)
            kom.LogujFlurryDogadjaj("Tutorial_Step_05_Budjenje");

        // Clearing the flag here marks the tutorial as done before the ending delay has passed.
        Constants.tutorial = false;
    }

    public void EndTutorialOnLightsOn()
    {
        // When skipping, everything is hidden at once and the loader follows after 1 second.
        // Otherwise the transition starts after 3 seconds and the loader after 4, so both paths
        // leave one second between transition and loader.
        if (skipTut)
        {
            SceneTransitionEffect();
            TurnOffBubbleAndHandPointers();

            for (int i = 0; i < commonForRooms.Length; i++)
            {
                commonForRooms[i].SetActive(false);
            }
            Invoke("EndedTutorial", 1);
        }
        else
        {
            Invoke("SceneTransitionEffect", 3);
            Invoke("EndedTutorial", 4);
        }
    }
    void EndedTutorial()
    {
        // These flags are cleared so the main game does not start with the tutorial's pet state
        // still raised.
        Constants.uKuciciJe = false;
        Constants.gladanJe = false;
        Constants.piskiMuSe = false;
        Constants.umoranJe = false;
        Constants.poceoIdleZaJedenje = false;
        Constants.poceoIdleZaWC = false;

        loader.SetActive(true);
    }

    void SceneTransitionEffect()
    {
        // Requires MusicController._instance to exist, and fades the default theme out over 1
        // second.
        MusicController._instance.GroupFadeOut(MusicController.Themes.Default_Theme_1, 1f);

        transitionObject.SetActive(true);

    }
    #endregion
}
