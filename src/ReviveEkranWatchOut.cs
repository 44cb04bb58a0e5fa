/*
 * Revive offer screen. No or Escape opens missingBonus when kontrola reports more than 49 coins;
 * otherwise kontrola.PoginuoSigurno ends the run. Yes asks Komunikacija to play a video. A press
 * and a release must hit the same name, and only names containing "Dugme" animate.
 */
using UnityEngine;

public class ReviveEkranWatchOut : MonoBehaviour {
    public GameObject missingBonus;
    public Camera HudCamera;
    public KontrolaWatchOut kontrola;

    /// <summary>
    /// Name hit on the last press, compared with the release hit.
    /// </summary>
    private string rez2dKamera = string.Empty;

    private string pom = string.Empty;


    // Use this for initialization
    void OnEnable () {
	
	}

    void OnDisable()
    {
    }
	// Update is called once per frame
	void Update ()
    {

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (!Constants.Chartboost)
            {
                // 50 coins opens the bonus screen, while 49 ends the run. Escape does nothing
                // while the Constants flag is true.
                if (kontrola.BrojOsvojenihCoina() > 49)
                {
                    missingBonus.SetActive(true);
                    this.gameObject.SetActive(false);
                }
                else
                {
                    kontrola.PoginuoSigurno();
                }
            }
                
        }

        if (Input.GetMouseButtonDown(0))//mouseclick
        {
            

            //dugme na 2d kameri
             rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            // This filters only the animation. If both press and release hit nothing, both names
            // are empty and KlikNa2DObjekat("") matches no branch.
            if(rez2dKamera.Contains("Dugme"))
                AnimacijaDugmeta(rez2dKamera,0);


        }

        //odpustanje mis klik za 2dCam
        if(Input.GetMouseButtonUp(0))
        {
            string druziRez = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera.Contains("Dugme"))
                AnimacijaDugmeta(rez2dKamera, 1);

            if (rez2dKamera == druziRez)
            {
                KlikNa2DObjekat(druziRez);
            }
        }
    }

    /// <summary>
    /// YesDugme asks for the video; KontrolaWatchOut.OdgledaoVideoWatchOut answers it.
    /// </summary>
    void KlikNa2DObjekat(string imeObjekta)
    {
        if(imeObjekta=="NoDugme")
            {
            // Same threshold as the Escape path.
            if (kontrola.BrojOsvojenihCoina() > 49)
            {
                missingBonus.SetActive(true);
                this.gameObject.SetActive(false);
            }
            else
            {
                kontrola.PoginuoSigurno();
            }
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
