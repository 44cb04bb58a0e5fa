/*
 * Handles the draw-lines pause menu. Enabling it stops the NoviTajmer countdown. Disabling it
 * restarts the countdown unless Restart or Exit has set napustaPartiju to mark that the round is
 * being left. Buttons are found by object name through raycasts from HUDCamera and act only when
 * press and release hit the same one; every action that leaves the menu sets Time.timeScale back
 * to 1.
 */
using UnityEngine;

public class PauseDrawLines : MonoBehaviour {
    public AudioSource KlikZvuk;

    string rez;

    public GameObject HUD;
    public Camera HUDCamera;

    public GameObject loader;

    public UIEvents eventsSkripta;

    string pom = string.Empty;

    /// <summary>
    /// Set by Restart and Exit so that OnDisable leaves the timer off.
    /// </summary>
    bool napustaPartiju = false;

    void OnEnable()
    {
        // Reset on each enable so that a flag from an earlier pause does not carry over.
        napustaPartiju = false;
        NoviTajmer.tajmerUpaljen = false;
    }

    void OnDisable()
    {
        // Disabling restarts the timer unless Restart or Exit is leaving the round.
        if (!napustaPartiju)
        {
            NoviTajmer.tajmerUpaljen = true;
        }
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (!Constants.Chartboost)
            {
                // Escape resumes exactly like the Resume buttons, and deactivating this object
                // lets OnDisable restart the timer.
                Time.timeScale = 1f;
                HUD.SetActive(true);

                eventsSkripta.ResumeGameButtonEvent();
                this.gameObject.SetActive(false);
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
        }

        //RAYCAST      
        if (Input.GetMouseButtonDown(0))
        {
            // Only the press is stored; the action waits for the release.
            rez = RaycastFunct(Input.mousePosition);

            if (rez != string.Empty)
            {
                AnimacijaDugmeta(rez, 0);
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (rez != string.Empty)
            {
                string temp = RaycastFunct(Input.mousePosition);

                // A release over a different object, or after a press on nothing, does nothing.
                if (rez == temp)
                {
                    if (temp == "RestartDugme")
                    {
                        // Pause Restart restores timeScale and leaves the timer stopped across
                        // the reload.
                        KlikZvuk.Play();
                        Time.timeScale = 1f;
                        napustaPartiju = true;
                        NoviTajmer.sekundeDoKraja = 13;
                        SelectLevelManualy.partijaPoRedu = 0;
                        SelectLevelManualy.brojOsvojenihPoena = 0;
                        SelectLevelManualy.brojOsvojenihNovcica = 0;
                        // The HUD is refreshed after coins and points are zeroed so that it shows
                        // the reset values.
                        if (GameObject.Find("HUD") != null)
                        {
                            GameObject.Find("HUD").GetComponent<HudKontrola>().PodesiNovcice();
                        }
                        if (GameObject.Find("HUD") != null)
                        {
                            GameObject.Find("HUD").GetComponent<HudKontrola>().PodesiPoene();
                        }
                        Application.LoadLevel(Application.loadedLevel);
                    }
                    else if (temp == "ExitDugme")
                    {
                        // Exit performs the same reset and HUD refresh as Restart but activates
                        // the loader instead of reloading the scene.
                        KlikZvuk.Play();
                        Time.timeScale = 1f;
                        napustaPartiju = true;

                        NoviTajmer.sekundeDoKraja = 13;
                        SelectLevelManualy.partijaPoRedu = 0;
                        SelectLevelManualy.brojOsvojenihPoena = 0;
                        SelectLevelManualy.brojOsvojenihNovcica = 0;
                        if (GameObject.Find("HUD") != null)
                        {
                            GameObject.Find("HUD").GetComponent<HudKontrola>().PodesiNovcice();
                        }
                        if (GameObject.Find("HUD") != null)
                        {
                            GameObject.Find("HUD").GetComponent<HudKontrola>().PodesiPoene();
                        }

                        loader.SetActive(true);
                    }
                    else if (temp == "ResumeDugme")
                    {
                        // ResumeDugme and ResumeDugme1 run identical steps, so either name resumes
                        // the round.
                        KlikZvuk.Play();
                        Time.timeScale = 1f;
                        HUD.SetActive(true);

                        eventsSkripta.ResumeGameButtonEvent();
                        this.gameObject.SetActive(false);
                    }
                    else if (temp == "ResumeDugme1")
                    {
                        KlikZvuk.Play();
                        Time.timeScale = 1f;
                        HUD.SetActive(true);

                        eventsSkripta.ResumeGameButtonEvent();
                        this.gameObject.SetActive(false);
                    }
                    else if (temp == "SoundOnOffDugme")
                    {
                        // The sound toggle is called only when the shared instance exists and
                        // carries a MiniGamesSoundButton component; the click sound plays either
                        // way.
                        if (MiniGamesSoundButton.soundButtonInstance != null && MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>() != null)
                        {
                            MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>().SoundButtonClicked();
                        }
                        KlikZvuk.Play();
                    }
                }
            }
            // The release animation uses the name saved on press.
            AnimacijaDugmeta(rez, 1);
        }
    }

    /// <summary>
    /// An on value of 0 marks a press and stores arg in pom; any other value releases the stored
    /// pom and ignores arg. Only objects with an Animator react.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;

            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

    /// <summary>
    /// Returns the name of the first object hit within 30 units along the ray from HUDCamera, or an
    /// empty string if nothing is hit.
    /// </summary>
    string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit2DKamera;

        Ray ray2DKamera = HUDCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray2DKamera, out hit2DKamera, 30))
        {
            return hit2DKamera.transform.name;
        }

        return string.Empty;
    }
}
