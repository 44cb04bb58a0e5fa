/*
 * Popup for tap-the-color with two modes chosen by prviEkran. In the first mode, declining shows
 * missingBonus and hides this popup. In the second mode, it shows double the coins won and
 * declining calls kontrola.NeDodajKoineAkoVideoNijeOdgledan. In both modes Yes sends
 * PustiVideoReklame to Komunikacija. Clicks use press and release raycasts from HudCamera.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReviveEkranTapTheColor : MonoBehaviour {
    [Header("Prvi Ekran")]
    public static int brojOsvojenihnovcica = 0;
    public bool prviEkran;

    public GameObject missingBonus;

    [Header("Drugi Ekran")]
    public Text brojKoinaBonus;

    [Header("Zajednicko")]
    public Camera HudCamera;

    public TapTheColorKontroler kontrola;

    private string rez2dKamera = "";
    private string pom = "";

    void OnEnable()
    {
        if (!prviEkran){
            // For example, 7 coins won shows "+ 14".
            int value = ReviveEkranTapTheColor.brojOsvojenihnovcica * 2;
            brojKoinaBonus.text = "+ " + value.ToString();
        }
        else
        {

        }
    }

    void OnDisable()
    {

    }

	void Update () {

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Escape dismisses the popup the same way NoDugme does, unless this Constants flag is
            // set.
            if (Constants.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                if (!prviEkran)
                {
                    kontrola.NeDodajKoineAkoVideoNijeOdgledan();
                }
                else
                {
                    missingBonus.SetActive(true);
                    gameObject.SetActive(false);
                }
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

            // Only names containing "Dugme" are animated. The click check below compares names
            // whatever they contain.
            if (rez2dKamera.Contains("Dugme"))
            {
                AnimacijaDugmeta(rez2dKamera, 0);
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rezUp2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera.Contains("Dugme"))
            {
                AnimacijaDugmeta(rez2dKamera, 1);
            }

            // When both raycasts miss, both names are empty, so KlikNa2DObjekat gets an empty name
            // and no branch matches.
            if (rez2dKamera == rezUp2dKamera)
            {
                KlikNa2DObjekat(rezUp2dKamera);
            }
        }

    }

    private void KlikNa2DObjekat(string imeObjekta)
    {
        

        // NoDugme and xDugme do the same thing.
        if (imeObjekta == "NoDugme")
        {
            if (!prviEkran)
            {
                kontrola.NeDodajKoineAkoVideoNijeOdgledan();
                Debug.Log("I am getting error here NO BUTTON");
            }
            else
            {
                missingBonus.SetActive(true);
                gameObject.SetActive(false);
            }
        }
        else if (imeObjekta == "xDugme")
        {
            if (!prviEkran)
            {
                kontrola.NeDodajKoineAkoVideoNijeOdgledan();
                Debug.Log("I am getting error here");
            }
            else
            {
                missingBonus.SetActive(true);
                gameObject.SetActive(false);
            }
        }
        else if (imeObjekta == "YesDugme")
        {
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame", "minigames");
            }
        }
    }


    private void AnimacijaDugmeta(string arg, int on)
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
    /// Uses 3D physics despite its name. It returns the hit name within 30 units, or an empty
    /// string on a miss.
    /// </summary>
    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        else
            return "";
    }
}
