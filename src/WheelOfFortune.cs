/*
 * Drives the wheel of fortune screen. On enable it stops all sounds, resets the wheel and starts
 * spinning after 0.1 seconds. While spinning, Update raises the animator speed to a cap of 10.
 * After the stop button it lowers the speed to zero, then disables the animator and nudges the
 * rotation by hand for one second before StopTheWheel reports to spinTheWheel. Taps count when
 * press and release hit the same name, and can stop, collect, close or watch a video to spin
 * again. allowedToSpin and allowQuit gate the re-spin and Escape.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WheelOfFortune : MonoBehaviour {

    public Camera hudCamera;
    string res2dCamera;

    string pom = string.Empty;

    public Animator wheelAnim;
    public SpinTheWheelController spinTheWheel;

    /// <summary>
    /// spin is true from the end of StartSpinning until StopTheWheel runs.
    /// </summary>
    bool spin = false;
    float time;
    /// <summary>
    /// speed and acceleration are multiplied together, so at the defaults the animator speed rises
    /// by 2000 per second.
    /// </summary>
    public float speed = 10;
    public float acceleration = 200f;

    public Animator bulbs;

    int randSound;

    bool allowedToSpin = true;

    bool smallReverse;
    bool stopWheelOnButtonPress;
    float smallReverseTime;

    bool allowQuit = false;

    private void OnEnable()
    {
        SoundController.soundController.StopAllSounds();
        StartSpiningTheWheelAuto();
    }

    private void OnDisable()
    {
        SoundController.soundController.StopAllSounds();
    }

    void StartSpiningTheWheelAuto()
    {        
        ResetWheelState();
        LightAnimation(0);
        StartCoroutine("StartSpinning");
    }

    public void LightAnimation(int state)
    {
        bulbs.SetInteger("lighBulb", state);
    }

    public void SetIfWheelCanSpin(bool arg)
    {
        allowedToSpin = arg;
    }

    void Update()
    {
        if (spin && !smallReverse)
        {
            if (stopWheelOnButtonPress)
            {                
                // Decelerates at a fifth of the acceleration rate, 400 per second at the defaults,
                // so a speed of 10 reaches 0 in about 0.025 seconds.
                wheelAnim.speed -= (acceleration * Time.deltaTime * speed) / 5f;
                if (wheelAnim.speed <= 0)
                {
                    smallReverse = true;
                }
            }
            else
            {
                // Example at 60 frames per second: speed 1 rises by about 33 in one frame, and on
                // the next frame it is set to exactly 10.
                if (wheelAnim.speed < 10)
                    wheelAnim.speed += acceleration * Time.deltaTime * speed;
                else
                    wheelAnim.speed = 10;
            }
                
                
            time += Time.deltaTime;
        }
        else if (smallReverse)
        {
            {
                // The animator is disabled so that it does not overwrite the rotation set by hand
                // below.
                wheelAnim.enabled = false;
                // Turns the wheel by 2 degrees per second for the one second the nudge lasts.
                float zAxis = wheelAnim.transform.localEulerAngles.z + Time.deltaTime * 2;

                wheelAnim.transform.localEulerAngles = new Vector3(0, 0, Mathf.Abs(-zAxis));

                smallReverseTime += Time.deltaTime;
                if (smallReverseTime > 1)
                {
                    smallReverse = false;
                    StopTheWheel();
                }
            }
        }
        else
        {
            // Escape quits only while the wheel is idle, and only after a prize has been
            // collected.
            if (Input.GetKeyUp(KeyCode.Escape) && allowQuit == true)
            {
                spinTheWheel.QuitScreen();
                SoundController.soundController.PlaySound(0);
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            res2dCamera = RaycastFunct2DCamera(Input.mousePosition);
            ButtonAnimation(res2dCamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string t = RaycastFunct2DCamera(Input.mousePosition);
            if (res2dCamera == t)
            {
                ClickOn2DObject(t);
            }
            ButtonAnimation(res2dCamera, 1);
        }
    }

    void ClickOn2DObject(string arg)
    {
        // Uses a substring match, so any object whose name contains WatchDugme acts as this
        // button.
        if (arg.Contains("WatchDugme"))
        {
            if (!spin && allowedToSpin == true)
            {
                // When Komunikacija exists, it plays a rewarded video tagged tocakSrece and logs
                // the event. Without it, the wheel is reset for a new spin at once.
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("tocakSrece");
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("rw_spin_again_start");
                }
                else
                {
                    spinTheWheel.ResetStateWhenWatchingVideoAgain();
                    SoundController.soundController.PlaySound(0);
                    allowQuit = false;
                }
            }
        }
        else if (arg == "CloseWheelOfFortune")
        {
            spinTheWheel.QuitScreen();
            SoundController.soundController.PlaySound(0);
        }
        else if (arg == "CollectPrizeButton" ||
                 arg == "CollectPrize")
        {
            // Collecting is ignored while the wheel turns. After a collect, Escape is allowed to
            // quit.
            if (!spin)
            {
                spinTheWheel.CollectReward ();
                allowQuit = true;
            }
        }
        else if (arg == "StopTheWheelButton")
        {
            // Stopping is accepted only while spinning. The deceleration itself happens in Update.
            if (spin)
            {
                spinTheWheel.BeginSlowingDown();               
                stopWheelOnButtonPress = true;

                SoundController.soundController.PlaySound(0);
            }
        }
    }

    IEnumerator StartSpinning()
    {
                
        LightAnimation(1);

        time = 0;
        wheelAnim.speed = 1;
        // The bool is cleared now and set again after 0.1 seconds, so even a spin started while it
        // was still true gets a false-to-true change.
        wheelAnim.SetBool("startSpinning", false);

        yield return new WaitForSeconds(0.1f);

        wheelAnim.enabled = true;
        wheelAnim.SetBool("startSpinning", true);
        
        spin = true;
        smallReverse = false;
        // The watch button stays blocked until something calls SetIfWheelCanSpin(true).
        SetIfWheelCanSpin(false);
    }

    void StopTheWheel()
    {
        smallReverseTime = 0;
        smallReverse = false;
        stopWheelOnButtonPress = false;
        
        spin = false;
        wheelAnim.enabled = false;
        
        // The flags are reset before WheelStoped is called, so the controller sees the wheel
        // already idle.
        spinTheWheel.WheelStoped();

        // Light states used here: 0 at the automatic start, 1 while spinning, 2 once stopped.
        LightAnimation(2);
    }

    void ResetWheelState()
    {
        time = 0;
        smallReverseTime = 0;
        smallReverse = false;
        stopWheelOnButtonPress = false;
        wheelAnim.enabled = true;
        wheelAnim.speed = 1;
        wheelAnim.SetBool("startSpinning", false);       
    }

    void ButtonAnimation(string arg, int on)
    {
        if (on == 0)
        {
            // Remembers the pressed object, so the release un-presses the same object.
            pom = arg;
            if (GameObject.Find(pom) != null)
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
        }
        else if (GameObject.Find(pom) != null)
            if (GameObject.Find(pom).GetComponent<Animator>() != null)
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
    }

    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = hudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        // Only 3D colliders within 30 units of the HUD camera are hit. A miss returns an empty
        // string, which matches no button.
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
