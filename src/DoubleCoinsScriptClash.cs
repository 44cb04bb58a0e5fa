/*
 * Offers a choice to watch a video ad or skip it, and closes itself afterwards. Taps on a HUD
 * camera are raycast, and a button counts only if the same collider is hit on both press and
 * release. Yes sends a video request to the Komunikacija object. No, and Escape when the
 * Chartboost flag is off, hand over to one of two screens based on the parity of the mini-game
 * counter.
 */
using UnityEngine;

public class DoubleCoinsScriptClash : MonoBehaviour
{

    //kamera, ajer treba da se dodeli bridz gledajuci Brojku
    public Camera hudKamera;
    public AudioSource KlikZvuk;

    /// <summary>
    /// Name of the object hit on the last press, compared with the hit on release so that dragging
    /// off a button cancels it.
    /// </summary>
    private string rez;
    public GameObject drugiEkranZaVideo;
    public GameObject loader;
    public KontrolaWatchOut kontrola;
    public GameObject krajEkran;

    string pom = string.Empty;

    void Start()
    {

    }


    void OnEnable()
    {

    }

    void Update()
    {
        //Escape
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // With the Chartboost flag set, Escape only asks Komunikacija through SendMessage to
            // dismiss Chartboost, and this screen stays open.
            if (Constants.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                // An even counter opens the second video screen and an odd one opens the end
                // screen. For example, 4 goes to drugiEkranZaVideo and 5 goes to krajEkran.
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

        if (Input.GetMouseButtonDown(0))
        {
            rez = RaycastFunct(Input.mousePosition);

            if (rez != string.Empty)
            {
                AnimacijaDugmeta(rez, 0);
            }

        } else if (Input.GetMouseButtonUp(0))
        {

            if (rez != string.Empty)
            {
                string proveraRez = RaycastFunct(Input.mousePosition);

                // A fresh raycast on release must match the pressed name, so a press on Yes and a
                // release on No triggers neither.
                if (rez == proveraRez)
                {
                    if (proveraRez == "YesDugme")
                    {
                        KlikZvuk.Play ();
                        if (GameObject.Find("Komunikacija") != null)
                        {
                            // The "minigames" argument is passed to PustiVideoReklame on every
                            // component of Komunikacija that has that method.
                            GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame", "minigames");
                        }
                    }
                    else if (proveraRez == "NoDugme")
                    {
                        KlikZvuk.Play();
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

            // Runs even when nothing was hit, releasing whichever button name AnimacijaDugmeta
            // last stored.
            AnimacijaDugmeta(rez, 1);
        }
    }

    /// <summary>
    /// A value of 0 stores the name and presses that button's Animator. Any other value ignores arg
    /// and releases the stored name.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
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

    /// <summary>
    /// Casts at most 30 units from the HUD camera through the tap point and returns the hit
    /// transform's name, or an empty string on a miss.
    /// </summary>
    private string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = hudKamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));
        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;

        }
        return string.Empty;
    }
}
