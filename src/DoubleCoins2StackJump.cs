using UnityEngine;
using UnityEngine.UI;
#if UNITY_VIDEO
using UnityEngine.Advertisements;
#endif

public class DoubleCoins2StackJump : MonoBehaviour
{
    public Text brojKoinaBonus;
    public AudioSource KlikZvuk;
    private string rez;
    private string pom = string.Empty;
    public GameObject loader;
    public GameObject krajEkran;
    public Camera hudCamera;

    void Start()
    {
        brojKoinaBonus.text = "+ " + (KontrolaBlokova._instanca.coinsScore * 2).ToString();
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
                krajEkran.SetActive(true);
                this.gameObject.SetActive(false);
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
                        krajEkran.SetActive(true);
                        this.gameObject.SetActive(false);
                    }
                    else if (rez1 == "xDugme")
                    {
                        KlikZvuk.Play();
                        krajEkran.SetActive(true);
                        this.gameObject.SetActive(false);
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
        Ray ray = hudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }

}
