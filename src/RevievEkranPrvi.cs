/*
 * Runs the first yes-or-no screen after a round. On Start it disables the pause button's Button
 * component. Yes offers a video ad, while No or the back key picks the next screen from the parity
 * of brojacPartijaMiniGames. Taps go through the same press-and-release name match on raycasts
 * from HudCamera.
 */
using UnityEngine;

public class RevievEkranPrvi : MonoBehaviour {
    public Camera HudCamera;

    public GameObject krajEkran;
    public GameObject missingBonus;

    public GameObject pauseDugme;

    string rez2dKamera = string.Empty;
    string pom = string.Empty;

    // Use this for initialization
    void Start()
    {
        // Only the Button component is disabled; the pause object itself stays active.
        pauseDugme.GetComponent<UnityEngine.UI.Button>().enabled = false;
    }

    // Update is called once per frame
    void Update() {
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
                // Even counts go to missingBonus and odd counts to the end screen: a count of 4
                // shows missingBonus, while 5 shows krajEkran. The back key and No share this
                // rule.
                if (Constants.brojacPartijaMiniGames % 2 == 0)
                {
                    missingBonus.SetActive(true);

                    this.gameObject.SetActive(false);
                }
                else
                {
                    krajEkran.SetActive(true);

                    this.gameObject.SetActive(false);
                }
            }

        }

        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

            if (rez2dKamera.Contains("Dugme"))
            {
                AnimacijaDugmeta(rez2dKamera, 0);
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rezTemp2dKamera = RaycastFunct2DCamera(Input.mousePosition);

            if (rez2dKamera.Contains("Dugme"))
            {
                AnimacijaDugmeta(rez2dKamera, 1);
            }

            // An empty press name and an empty release name also match here, and KlikNa2DObjekat
            // then ignores them.
            if (rez2dKamera == rezTemp2dKamera)
            {
                KlikNa2DObjekat(rezTemp2dKamera);
            }
        }
    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "NoDugme")
        {
            if (Constants.brojacPartijaMiniGames % 2 == 0)
            {
                missingBonus.SetActive(true);

                this.gameObject.SetActive(false);
            }
            else
            {
                krajEkran.SetActive(true);

                this.gameObject.SetActive(false);
            }
        }
        else if (imeObjekta == "YesDugme")
        {
            if (GameObject.Find("Komunikacija") != null)
            {
                // Asks Komunikacija for a video ad tagged "minigames"; this screen stays active.
                GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame", "minigames");
            }
        }
    }

    /// <summary>
    /// An on value of 0 stores arg in pom and presses that object; any other value releases the
    /// stored name.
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

    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit2DKamera;

        Ray ray2DKamera = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray2DKamera, out hit2DKamera, 30))
        {
            return hit2DKamera.transform.name;
        }

        return string.Empty;
    }
}
