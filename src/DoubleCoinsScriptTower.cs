/*
 * Runs a second bonus panel whose buttons decide what follows a finished mini-game round. The yes
 * button asks the Komunikacija object to play a video ad. The no button, like Escape when the
 * Constants flag is off, moves on to either the second video screen or the end screen, depending
 * on whether the round counter is even or odd. The end-screen script's Start increases that
 * counter, so the choice alternates from round to round. Taps use the same press-then-release
 * matching on collider names as the other panels.
 */
using UnityEngine;

public class DoubleCoinsScriptTower : MonoBehaviour {

    public Camera hudKamera;

    public AudioSource KlikZvuk;

    string rez;

    public GameObject drugiEkranZaVideo;

    public GameObject loader;

    public GameObject krajEkran;

    string pom = string.Empty;

    // Use this for initialization
    void Start () {
		
	}

    void OnEnable()
    {
    }
    
    // Update is called once per frame
    void Update ()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        { // donji levi button kad se stisne:

            // With the flag set, Escape only sends a message to the Komunikacija object, if one is
            // active, and leaves this panel open.
            if (Constants.Chartboost)
            { // kriterijum za to da se kod izvršava
                if(GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }            
            else 
            {
                // Even counts offer the second video screen and odd counts skip to the end screen:
                // a counter of 4 leads to drugiEkranZaVideo, 5 to krajEkran.
                if (Constants.brojacPartijaMiniGames % 2 == 0) // parne partije nude doubleCoins
                { // aktiviraj double Coins

                    // Aktiviraj doubleCoins2
                    drugiEkranZaVideo.SetActive(true);

                    gameObject.SetActive(false);
                }
                else
                { //  neparne ne nude

                    // Aktiviraj krajEkran
                    krajEkran.SetActive(true);

                    gameObject.SetActive(false);
                }
            }
            
        }

        if (Input.GetMouseButtonDown(0))
        {
            rez = RaycastFunct(Input.mousePosition);

            if(rez != string.Empty)
            {
                AnimacijaDugmeta(rez, 0);
            }
        }
            else
                if(Input.GetMouseButtonUp(0))
        {
            if (rez != string.Empty)
            {
                string rez1 = RaycastFunct(Input.mousePosition);

                if (rez == rez1)
                {
                    if (rez1 == "YesDugme")
                    {
                        KlikZvuk.Play();

                        if (GameObject.Find("Komunikacija") != null)
                        {
                            GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame","minigames");
                        }

                    }
                    else if (rez1 == "NoDugme")
                    {
                        KlikZvuk.Play();

                        if(Constants.brojacPartijaMiniGames % 2 == 0)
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
            // Runs on every release, even when the press missed all buttons; it then clears the
            // flag on whichever button was last recorded as pressed.
            AnimacijaDugmeta(rez, 1);
        }

    }
    // Metod za animaciju
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
            
        }
            else
                if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
        {
            GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }
    }

    // Metod za izvršavanje raycast
    string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        // Returns the name of the first collider within 30 units along the camera ray, or an empty
        // string so Update can tell a miss from a button.
        Ray ray = hudKamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if(Physics.Raycast(ray, out hit, 30))
            return hit.transform.name;

        return string.Empty;
    }
}
