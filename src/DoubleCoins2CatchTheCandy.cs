/*
 * Runs a double-coins offer screen. On start it shows twice the stored candy-catch coin count.
 * Update handles Escape and left clicks. A press raycasts from hudCamera to get the name of the
 * hit object and turns on that object's pressed animation. The release raycasts again and acts
 * only if the same object is under the pointer. YesDugme hides this screen and asks Komunikacija
 * to play a video ad. NoDugme and xDugme show krajEkran instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoubleCoins2CatchTheCandy : MonoBehaviour
{
    public Text brojKoinaBonus;
    public AudioSource KlikZvuk;
    /// <summary>
    /// Name of the object hit at the last press. The release compares against it, so sliding off a
    /// button before letting go cancels the action.
    /// </summary>
    string rez;
    public GameObject loader;
    public kontrolaEkrana kontrola;
    public GameObject krajEkran;
    public Camera hudCamera;

    /// <summary>
    /// Name of the button whose pressed animation was turned on, kept so the release clears the
    /// same Animator.
    /// </summary>
    private string pom = string.Empty;

    void Start()
    {
        // If CurrentCoinsCatchCandy holds 15, the label reads "+ 30". A missing key reads as 0 and
        // gives "+ 0".
        brojKoinaBonus.text = "+ "+ (PlayerPrefs.GetInt("CurrentCoinsCatchCandy") * 2).ToString();      
    }


    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // With Constants.Chartboost set, Escape only forwards SkloniChartboost and leaves this
            // screen open.
            if (Constants.Chartboost)
            {
                if ((GameObject.Find("Komunikacija") != null))
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                krajEkran.SetActive(true);
                gameObject.SetActive(false);
            }
        }

        if (Input.GetMouseButtonDown(0)) //Ko god kad da je kliknuto u svakom trenutku == On Update zato se mora levo dugme proveravati
        {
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
                string up = RaycastFunct(Input.mousePosition);

                if (rez == up)
                {
                    if (up == "YesDugme")
                    {
                        KlikZvuk.Play();

                        // kontrolaEkrana.OdgledaoVideoMajmuni opens the end screen with the bonus
                        // when the video has been watched.
                        gameObject.SetActive(false);

                        if ((GameObject.Find("Komunikacija") != null))
                        {
                            GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame", "minigames");
                        }
                    }
                    else if (up == "NoDugme")
                    {
                        KlikZvuk.Play();

                        krajEkran.SetActive(true);
                        gameObject.SetActive(false);
                    }
                    else if (up == "xDugme")
                    {
                        KlikZvuk.Play();

                        krajEkran.SetActive(true);
                        gameObject.SetActive(false);
                    }
                }
            }
            // Runs on every release, even when the press hit nothing, and clears the animation on
            // the object named by pom.
            AnimacijaDugmeta(rez, 1);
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
    private string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit; //Pravimo raycast

        Ray ray = hudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        // An empty string is the "nothing hit" value that Update tests rez against. Hits farther
        // than 30 units are ignored.
        if (Physics.Raycast(ray, out hit, 30.0f))
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }
}
