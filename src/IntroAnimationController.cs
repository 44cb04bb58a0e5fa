/*
 * Runs the intro scene. It plays an idle animation and shows a hand pointer and aura after 0.5 s.
 * The first tap that raycasts onto "IntroCollider" starts a chain of timed effects and the dog's
 * getting-up animation. Two seconds after the standing idle begins, a tap-to-continue prompt
 * appears. The next tap fades the music, shows the transition object and, 1 s later, the loader.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IntroAnimationController : MonoBehaviour
{
    public AnimationsController animation;
    public SoundController soundController;
    private int clickCounter;

    /// <summary>
    /// Set by LoadTheNExtScene. After that, every mouse release runs the scene transition.
    /// </summary>
    private bool moveToNextScene;



    /// <summary>
    /// Effects and spawn points are paired by index. The chain uses indices 0 through 6, so both
    /// arrays need at least seven entries.
    /// </summary>
    public GameObject[] effects;
    public Transform[] effectLocations;

    public GameObject tapToContinue;
    public GameObject loaderIntro;
    public GameObject handPointerTut;
    public GameObject aura;
    GameObject auraClone;

    /// <summary>
    /// Makes the bag sequence start only once.
    /// </summary>
    private bool alreadyClicked;

    public GameObject transitionObject;
    // Use this for initialization
    void Start()
    {
        soundController.InitializeSoundClass();
        animation.PlayIntroAnimationIdle();
        Constants.introAnimationStart = true;
        tapToContinue.SetActive(false);
        Invoke("ActivateHandTut", 0.5f);
        // Sound 21 stays muted until DelayAnimSound unmutes and plays it after the dog stands.
        soundController.MuteOneSound(21, "mute");
        // Stopping by name first ensures only one music coroutine runs.
        StopCoroutine("PlayBackgroundMusic");

        StartCoroutine("PlayBackgroundMusic");
    }

    IEnumerator PlayBackgroundMusic()
    {
        yield return new WaitForSeconds(0.1f);
        MusicController._instance.GroupFadeIn(MusicController.Themes.Default_Theme_1, 1f);
    }

    void ActivateHandTut()
    {
        if (handPointerTut != null)
        {
            handPointerTut.SetActive(true);
            // The clone is kept so GettingUp can stop its particle system.
            auraClone = Instantiate(aura, aura.transform.position, Quaternion.identity);
        }

    }

    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            string hitName = RaycastFunct3DCamera(Input.mousePosition);
            // Starts the sequence: effect 0 now, effect 1 at 0.5 s, each later one 0.3 s after the
            // previous, and GettingUp at 1.1 s.
            if (hitName == "IntroCollider" && !alreadyClicked)
            {
                animation.ClickedOnBag();
                Instantiate(effects[0], effectLocations[0].position, Quaternion.identity);
                Invoke("Effect2", 0.5f);
                Invoke("GettingUp", 1.1f);
                soundController.PlaySound(110);
                alreadyClicked = true;
                if (handPointerTut != null)
                    handPointerTut.SetActive(false);
            }

            if (moveToNextScene)
            {
                SceneTransitionEffect();
                tapToContinue.SetActive(false);
            }
        }
    }

    void SceneTransitionEffect()
    {
        MusicController._instance.GroupFadeOut(MusicController.Themes.Default_Theme_1, 1f);
        transitionObject.SetActive(true);
        Invoke("ActivateLoaderWithDelay", 1f);

    }

    void ActivateLoaderWithDelay()
    {
        loaderIntro.SetActive(true);
    }
    /// <summary>
    /// Each step plays sound 110, spawns its effect and schedules the next. The last effect, index
    /// 6, lands about 2.0 s after the tap.
    /// </summary>
    void Effect2()
    {
        soundController.PlaySound(110);

        Instantiate(effects[1], effectLocations[1].position, Quaternion.identity);
        Invoke("Effect3", 0.3f);
    }

    void Effect3()
    {
        soundController.PlaySound(110);

        Instantiate(effects[2], effectLocations[2].position, Quaternion.identity);
        Invoke("Effect4", 0.3f);
    }

    void Effect4()
    {
        soundController.PlaySound(110);

        Instantiate(effects[3], effectLocations[3].position, Quaternion.identity);
        Invoke("Effect5", 0.3f);
    }

    void Effect5()
    {
        soundController.PlaySound(110);

        Instantiate(effects[4], effectLocations[4].position, Quaternion.identity);
        Invoke("Effect6", 0.3f);
    }

    void Effect6()
    {
        soundController.PlaySound(110);

        Instantiate(effects[5], effectLocations[5].position, Quaternion.identity);
        Invoke("Effect7", 0.3f);
    }

    void Effect7()
    {
        soundController.PlaySound(110);

        Instantiate(effects[6], effectLocations[6].position, Quaternion.identity);
    }

    /// <summary>
    /// Stops the aura and switches to the standing idle 1.04 s later.
    /// </summary>
    void GettingUp()
    {
        animation.DogGetsUpIntro();
        auraClone.GetComponent<ParticleSystem>().Stop();
        Invoke("PlayIntroIdle", 1.04f);
    }

    void PlayIntroIdle()
    {
        animation.DogStandsIntroIdle();
        StartCoroutine("LoadTheNExtScene");
        StartCoroutine("DelayAnimSound");
    }

    IEnumerator DelayAnimSound()
    {
        yield return new WaitForSeconds(1.0f);
        soundController.MuteOneSound(21, "unmute");
        soundController.PlaySound(21);
    }

    /// <summary>
    /// After a 2-second wait, enables the prompt and arms the transition tap.
    /// </summary>
    IEnumerator LoadTheNExtScene()
    {
        yield return new WaitForSeconds(2.0f);

        tapToContinue.SetActive(true);
        moveToNextScene = true;
    }

    /// <summary>
    /// Returns the name of the first object hit within 30 units, or an empty string if nothing is
    /// hit.
    /// </summary>
    string RaycastFunct3DCamera(Vector3 touch)
    {
        RaycastHit hit3D;
        Ray rayMain = Camera.main.ScreenPointToRay(touch + Vector3.forward * 4.71f);

        if (Physics.Raycast(rayMain, out hit3D, 30))
        {
            return hit3D.transform.name;
        }

        return string.Empty;
    }
}
