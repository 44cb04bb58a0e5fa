/*
 * Second revive screen. On enable it shows twice kontrola's coin count. No or Escape switches to
 * krajIgreEkran and hides this screen, and Yes asks Komunikacija for a "minigames" video. Clicks
 * use press-and-release name matching.
 */
using UnityEngine;

public class ReviveEkranWatchOut2 : MonoBehaviour {
    public TextMesh brojKoinaBonus;
    public GameObject krajIgreEkran;
    public Camera HudCamera;
    public KontrolaWatchOut kontrola;

    private string rez2dKamera = string.Empty;

    private string pom = string.Empty;


    // Use this for initialization
    void OnEnable () {
        // Recomputed on each enable: 30 coins shows "60".
        brojKoinaBonus.text = (kontrola.BrojOsvojenihCoina()*2).ToString();
	
	}

    void OnDisable()
    {
    }
	// Update is called once per frame
	void Update ()
    {

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Escape is ignored while the Constants flag is true.
            if (!Constants.Chartboost)
            {
                krajIgreEkran.SetActive(true);
                this.gameObject.SetActive(false);
            }
                
        }

        if (Input.GetMouseButtonDown(0))//mouseclick
        {
            

            //dugme na 2d kameri
             rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            if(rez2dKamera.Contains("Dugme"))
                AnimacijaDugmeta(rez2dKamera,0);


        }

        //odpustanje mis klik za 2dCam
        if(Input.GetMouseButtonUp(0))
        {
            string druziRez = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera.Contains("Dugme"))
                AnimacijaDugmeta(rez2dKamera, 1);

            // When both rays hit nothing, the empty names match and KlikNa2DObjekat does nothing.
            if (rez2dKamera == druziRez)
            {
                KlikNa2DObjekat(druziRez);
            }
        }
    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        if(imeObjekta=="NoDugme")
        {
            krajIgreEkran.SetActive(true);
            this.gameObject.SetActive(false);
        }
        else if(imeObjekta== "YesDugme")
        {
            if (GameObject.Find("Komunikacija") != null)
                GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame", "minigames");
        }
    }



    /// <summary>
    /// for respond of button that are made on plane with different layer then world buttons
    /// </summary>
    /// <param name="arg"></param>
    /// <param name="on"></param>
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true); ;
            }
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false); ;
            }
        }

    }

    /// <summary>
    /// Returns the name of the first collider within 30 units along the ray from HudCamera, or an
    /// empty string.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray rayAI = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(rayAI, out hit, 30f))
        {
           return hit.transform.name;
            
        }

        return string.Empty;
    }
}
