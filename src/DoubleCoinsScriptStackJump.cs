using UnityEngine;
using UnityEngine.UI;
#if UNITY_VIDEO
using UnityEngine.Advertisements;
#endif

public class DoubleCoinsScriptStackJump : MonoBehaviour
{
    public Camera hudKamera;
    public AudioSource KlikZvuk;
    private string rez;
    private string pom = string.Empty;
    public GameObject drugiEkranZaVideo;
    public GameObject loader;
    public GameObject krajEkran;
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
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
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
                string rez1 = RaycastFunct(Input.mousePosition);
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
            AnimacijaDugmeta(rez, 1);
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


    string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = hudKamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
