/*
 * Runs a screen, shown after mini-games, that offers to double the coins, using taps found by a
 * raycast from hudKamera. Yes asks the object named Komunikacija to play a rewarded video for
 * "minigames". No and Escape (when the Chartboost flag is off) go to one of two follow-up screens,
 * picked by whether Constants.brojacPartijaMiniGames is even or odd. The top canvas is hidden
 * while this screen is enabled.
 */
using UnityEngine;

public class DoubleCoinsScriptDrawLines : MonoBehaviour {
    public Camera hudKamera;
    public AudioSource KlikZvuk;
    private string rez;
    public GameObject loader;
    public GameObject topCanvas;
    public GameObject krajEkran;

    /// <summary>
    /// The screen shown instead of krajEkran after an even number of mini-game rounds.
    /// </summary>
    public GameObject drugiEkranZaVideo;
    private string pom = string.Empty;
    // Use this for initialization
    void Start () {
		
	}
	/// <summary>
	/// Hides topCanvas every time this screen becomes active; nothing in this class shows it again.
	/// </summary>
	void OnEnable()
    {
        topCanvas.SetActive(false);
    }
	// Update is called once per frame
	void Update () {
        // With Chartboost on, Escape only asks Komunikacija to close the ad; otherwise it takes
        // the same route as No.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Constants.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                // Manager2P.NastaviIgru adds one to this counter after each finished round.
                // Example: after 4 rounds, 4 % 2 == 0 picks drugiEkranZaVideo; after 3 rounds it
                // picks krajEkran.
                if (Constants.brojacPartijaMiniGames % 2 == 0)
                {
                    drugiEkranZaVideo.SetActive(true);
                    this.gameObject.SetActive(false);
                }
                else
                {
                    krajEkran.SetActive(true);
                    this.gameObject.SetActive(false);
                }
            }
        }

        // A press stores the name of the object that was hit and animates it. A release acts only
        // if it hits the same name.
        if (Input.GetMouseButtonDown(0))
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
                string temp = RaycastFunct(Input.mousePosition);
                if (rez == temp)
                {
                    // Yes only sends the video request and stays on this screen; it does nothing
                    // when no Komunikacija object exists.
                    if (temp == "YesDugme")
                    {
                        if (GameObject.Find("Komunikacija") != null)
                        {
                            GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame", "minigames");
                        }
                    }
                    else if (temp == "NoDugme")
                    {
                        // Plays the click and then follows the same even/odd rule as Escape to
                        // leave this screen.
                        KlikZvuk.Play();
                        if (Constants.brojacPartijaMiniGames % 2 == 0)
                        {
                            drugiEkranZaVideo.SetActive(true);
                            this.gameObject.SetActive(false);
                        }
                        else
                        {
                            krajEkran.SetActive(true);
                            this.gameObject.SetActive(false);
                        }

                    }
                }
            }

            // Every release clears the pressed animation on the object stored at press time.
            AnimacijaDugmeta(rez, 1);
        }
        
	}
    /// <summary>
    /// With on equal to 0, stores the name in pom and sets dugmePritisnuto to true; any other value
    /// sets it false on the stored name. Objects without an Animator are skipped.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;

            if (GameObject.Find(pom) != null)
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                   
                }

        }
        else
        {
            if (GameObject.Find(pom) != null)
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);

              
        }

    }

    /// <summary>
    /// Casts a ray of up to 30 units from hudKamera through the pointer position, with z shifted by
    /// 4.71. It returns the hit object's name, or an empty string on a miss.
    /// </summary>
    string RaycastFunct(Vector3 tach)
    {
        Vector3 whereToClick = tach + Vector3.forward * 4.71f;
        Ray ray = hudKamera.ScreenPointToRay(whereToClick);
        
        RaycastHit hit;


        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        else
            return string.Empty;


    }
}
