/*
 * Runs a pause menu that reads pointer input itself. A 3D raycast through HUDCamera turns a press
 * and a release into button names, and a button acts only when both name the same object. Every
 * exit path sets Time.timeScale back to 1. Disabling the object also notifies the TapTheColor
 * holder when that scene is active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class PauseScript : MonoBehaviour {

    public AudioSource KlikZvuk;
    string rez;
    public GameObject HUD;
    public Camera HUDCamera;
    public GameObject sveMaster;
    public GameObject sveMasterTut;
    string pom = string.Empty;

    public GameObject loader;
    /// <summary>
    /// Played each time the menu is enabled, if it is assigned.
    /// </summary>
    public AudioSource mraz;

    void Start () {
		
	}

    private void OnEnable()
    {
        if(mraz!=null)
        {
            mraz.Play();
        }
    }

    private void OnDisable()
    {
        // Disabling the menu, including through the resume buttons below, sends Odpauziraj to
        // HolderTapTheColor, but only in the scene named 8.TapTheColor.
        if (SceneManager.GetActiveScene().name == "8.TapTheColor")
        {
            GameObject.Find("HolderTapTheColor").SendMessage("Odpauziraj");
        }
      
    }

    void Update ()
    {
        // Escape only closes the overlay through Komunikacija when the Constants flag is set; it
        // never closes this menu.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            //zatvori chartboost
            if (Constants.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }

           
        }

        if (Input.GetMouseButtonDown(0))
        {
            //Ostalo na cameri 2D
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
                string rezv1 = RaycastFunct(Input.mousePosition);
                if (rez == rezv1)
                {
                    //Na kameri gde se nalaze dugad
                    if (rezv1 == "RestartDugme")
                    {
                        KlikZvuk.Play();
                        // Time.timeScale is global and survives a scene load, so it is set back to
                        // 1 before reloading. Otherwise the reloaded scene would keep whatever
                        // scale was in effect.
                        Time.timeScale = 1;
                        Application.LoadLevel(Application.loadedLevel);
                    }
                    else if (rezv1 == "ExitDugme")
                    {
                    KlikZvuk.Play();

                    Time.timeScale = 1;

                     loader.SetActive(true);
                }
                else if (rezv1 == "ResumeDugme")
                    {
                        // Resume restores time, shows the HUD again and disables this menu, which
                        // runs OnDisable; ResumeDugme1 does the same for a second button name.
                        KlikZvuk.Play();
                        Time.timeScale = 1;
                        HUD.SetActive(true);
                        gameObject.SetActive(false);
                    }
                    else if (rezv1 == "ResumeDugme1")
                    {
                        KlikZvuk.Play();
                        Time.timeScale = 1;
                        HUD.SetActive(true);
                        gameObject.SetActive(false);
                    }
                    else if (rezv1 == "HowToDugme")
                    {
                        // HowToDugme swaps the tutorial root in for the menu root; either root may
                        // be unassigned and is then skipped.
                        KlikZvuk.Play();
                       if (sveMasterTut!=null)
                        {
                            sveMasterTut.SetActive(true);
                        }

                        if (sveMaster!=null)
                        {
                            sveMaster.SetActive(false);
                        }

                    }
                    else if (rezv1 == "SoundOnOffDugme")
                    {

                        // The sound toggle goes through the static MiniGamesSoundButton instance
                        // and is skipped if that instance or its component is missing; the click
                        // sound plays after the toggle.
                        if (MiniGamesSoundButton.soundButtonInstance != null && MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>() != null)
                        {
                            MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>().SoundButtonClicked();

                        }

                        KlikZvuk.Play();
                    }
                   


                }
            }
            AnimacijaDugmeta(rez, 1);
        }
	}

    /// <summary>
    /// When on is 0, arg is remembered in pom and set pressed; otherwise pom is unpressed, so the
    /// release always targets the button pressed earlier.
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
    /// Returns the name of the nearest 3D collider within 30 units along the ray from HUDCamera, or
    /// an empty string.
    /// </summary>
    string RaycastFunct(Vector3 tach)
    {
        Vector3 vect = Vector3.forward * 4.71f;
        Ray ray = HUDCamera.ScreenPointToRay(tach+ vect);

        RaycastHit hit;
        if(Physics.Raycast(ray,out hit, 30))
        {
            return (hit.transform.name);
        }
        return string.Empty;
    }
}
