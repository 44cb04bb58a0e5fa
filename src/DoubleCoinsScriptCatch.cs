/*
 * Runs a double-coins offer screen shown after a mini game. Update handles Escape and left-button
 * clicks. A press raycasts from hudKamera and starts the pressed animation on the hit object. The
 * release acts only if the same object is still under the pointer. YesDugme plays a video ad
 * through Komunikacija and leaves this screen active. NoDugme and Escape move on to either
 * drugiEkranZaVideo or krajEkran, depending on the shared mini-game round counter.
 */
using UnityEngine;

public class DoubleCoinsScriptCatch : MonoBehaviour
{    
    public Camera hudKamera;
    public AudioSource KlikZvuk;
    /// <summary>
    /// Name of the object hit at the last press; a release over a different object does nothing.
    /// </summary>
    string rez;   
    public GameObject drugiEkranZaVideo;
    public GameObject loader;
    public kontrolaEkrana kontrola;
    public GameObject krajEkran;
    /// <summary>
    /// Name of the pressed button, kept so the release clears the same Animator that the press set.
    /// </summary>
    private string pom = string.Empty;

    void Start()
    {

    }

    void OnEnable()
    {
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Constants.Chartboost)
            {
                if ((GameObject.Find("Komunikacija") != null))
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                // An even Constants.brojacPartijaMiniGames such as 4 opens drugiEkranZaVideo; an
                // odd one such as 3 goes straight to krajEkran.
                if (Constants.brojacPartijaMiniGames % 2 == 0)
                {
                    drugiEkranZaVideo.SetActive(true);
                    gameObject.SetActive(false);
                }
                else
                {
                    krajEkran.SetActive(true);
                    gameObject.SetActive(false);
                }
            }
        }

        if(Input.GetMouseButtonDown(0)) //Ko god kad da je kliknuto u svakom trenutku == On Update zato se mora levo dugme proveravati
        {
            rez = RaycastFunct(Input.mousePosition); //Pravimo raycast i proveravamo koji je dodir bio levim dugmetom misa

            if(rez != string.Empty)
            {
                AnimacijaDugmeta(rez, 0);
            }          
        }
        else if(Input.GetMouseButtonUp(0))
        {
            if (rez != string.Empty)
            {
                string up = RaycastFunct(Input.mousePosition);
                        
                        if (rez == up)
                        {
                            // Unlike NoDugme, this branch keeps the screen active and only sends
                            // PustiVideoReklame with "minigames", and only when Komunikacija
                            // exists.
                            if (up == "YesDugme")
                            {
                                KlikZvuk.Play();


                                if ((GameObject.Find("Komunikacija") != null))
                                {
                                    GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame","minigames");
                                }
                            }  
                            else if(up == "NoDugme")
                            {
                                KlikZvuk.Play();

                                // Same round-counter choice as the Escape path, so both exits lead
                                // to the same next screen.
                                if (Constants.brojacPartijaMiniGames % 2 == 0)
                                {
                                    drugiEkranZaVideo.SetActive(true);
                                    gameObject.SetActive(false);
                                }
                                else
                                {
                                    krajEkran.SetActive(true);
                                    gameObject.SetActive(false);
                                }
                            }                           
                        }                   
                }
                // Clears the pressed flag on the object from the press, whatever lies under the
                // pointer at release.
                AnimacijaDugmeta(rez, 1); //Metoda za animaciju dugmeta
            }
    }

    private void AnimacijaDugmeta(string arg, int on) //Stavljanje objekta koji je izabran u poseban objekat zbog animacije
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

    //Metoda koja returns kog je pritisnut objekat koji ima boxcollider
    private string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit; //Pravimo raycast

        Ray ray = hudKamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        // Returns the name of the first collider hit within 30 units, or an empty string, which
        // Update treats as no hit.
        if(Physics.Raycast(ray, out hit, 30.0f))
        { 
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }

}
