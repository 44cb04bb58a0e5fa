/*
 * Runs a second yes-or-no screen after a round. Yes asks Komunikacija to play a video ad tagged
 * "minigames". No, or the back key while Constants.Chartboost is false, shows the end screen and
 * hides this one. Taps are matched by object name between press and release, using raycasts from
 * HudCamera.
 */
using UnityEngine;

public class RevievEkranDrugi : MonoBehaviour {
    public Camera HudCamera;

    public GameObject krajEkran;

    string rez2dKamera = string.Empty;
    string pom = string.Empty;

    // Use this for initialization
    void Start()
    {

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
                krajEkran.SetActive(true);

                this.gameObject.SetActive(false);
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

            // Only names containing "Dugme" get the press animation.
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

            // An empty press and an empty release also match here, but KlikNa2DObjekat ignores any
            // name other than its two buttons.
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
            krajEkran.SetActive(true);
            this.gameObject.SetActive(false);
        }
        else if (imeObjekta == "YesDugme")
        {
            if (GameObject.Find("Komunikacija") != null)
            {
                // This screen stays open after the request; nothing here switches screens on Yes.
                GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame", "minigames");
            }
        }
    }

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
    /// Casts up to 30 units from HudCamera and returns an empty string when nothing is hit.
    /// </summary>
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
