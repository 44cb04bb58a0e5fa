/*
 * Shows a bonus panel with twice the round's coins and handles its buttons. The yes button asks
 * the Komunikacija object to play a video ad for mini games. The no and x buttons, and Escape when
 * the Constants flag is off, swap this panel for the end screen. A press records the hit
 * collider's name and animates that button; the release acts only if the same collider is still
 * under the pointer, then releases the animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoubleCoins2Tower : MonoBehaviour {

    public Text brojKoinaBonus;

    public AudioSource KlikZvuk;

    string rez;

    public GameObject loader;

    public GameObject krajEkran;

    string pom = string.Empty;

    // Use this for initialization
    void Start()
    {
        // Start runs only on first activation, so the doubled figure reflects coinsScore at that
        // moment; for example 15 coins shows "+30".
        brojKoinaBonus.text = "+" + TowerHolder._instanca.coinsScore*2;
    }

    public Camera hudCamera;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        { // donji levi button kad se stisne:

            if (!Constants.Chartboost)
            { // kriterijum za to da se kod izvršava

                // Aktiviraj krajEkran
                krajEkran.SetActive(true);

                gameObject.SetActive(false);
            }            
        }

        if (Input.GetMouseButtonDown(0))
        {
            rez = RaycastFunct(Input.mousePosition);

            if (rez != string.Empty)
            {
                AnimacijaDugmeta(rez, 0);
            }
        }
        else
            if (Input.GetMouseButtonUp(0))
        {
            if (rez != string.Empty)
            {
                string rez1 = RaycastFunct(Input.mousePosition);

                // Only a tap that starts and ends on the same collider counts, so dragging off a
                // button cancels it.
                if (rez == rez1)
                {
                    if (rez1 == "YesDugme")
                    {
                        KlikZvuk.Play();                      
                        if (GameObject.Find("Komunikacija") != null)
                        {
                            GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame", "minigames");
                        }
                    }
                    else if (rez1 == "NoDugme")
                    {
                        KlikZvuk.Play();

                        krajEkran.SetActive(true);

                        gameObject.SetActive(false);
                    }
                    else if (rez1 == "xDugme")
                    {
                        KlikZvuk.Play();

                        krajEkran.SetActive(true);

                        gameObject.SetActive(false);
                    }
 


                }
            }
            AnimacijaDugmeta(rez, 1);
        }

    }
    // Metod za animaciju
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
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
        {
            GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }
    }

    // Metod za izvršavanje raycast
    string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        // Casts up to 30 units from the HUD camera and returns the hit object's name, or an empty
        // string that callers treat as no button.
        Ray ray = hudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30))
            return hit.transform.name;

        return string.Empty;
    }
}
