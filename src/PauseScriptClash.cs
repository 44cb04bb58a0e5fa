/*
 * Pause menu. Escape or either resume button sets Time.timeScale back to 1, shows HUD and disables
 * this object. Restart and Exit also restore the time scale before reloading the scene or
 * activating the loader. Clicks use the same press-and-release raycast matching: the name hit on
 * press is kept in rez, an action runs only when the release hits the same name, and pom tracks
 * the pressed animation. Store-page buttons and a sound toggle through MiniGamesSoundButton are
 * handled as well.
 */
using UnityEngine;

public class PauseScriptClash : MonoBehaviour {

    #region public variables
    public AudioSource KlikZvuk;
    #endregion

    #region private variables
    private string rez;//string u koji se smesta izlaz iz raycasta kada se on zove na pozicije klika misa
    private string pom = string.Empty;

    public GameObject loader;
    /// <summary>
    /// Shown again whenever the menu closes through resume or Escape.
    /// </summary>
    public GameObject HUD;

    public Camera HudCamera;
    #endregion

    #region mono funcs
    // Use this for initialization
    void Start () {
        
     }

    void OnEnable()
    {
        
    }


	// Update is called once per frame
	void Update () {

        if(Input.GetKeyUp(KeyCode.Escape))
        {
            // When the Constants flag checked here is true, Escape only sends SkloniChartboost and
            // the menu stays open.
            if (!Constants.Chartboost)
            {
                // Every way out of this menu sets the time scale to 1, so gameplay runs again
                // after resume, restart or exit.
                Time.timeScale = 1;
                HUD.SetActive(true);
                this.gameObject.SetActive(false);
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
                
        }

        if (Input.GetMouseButtonDown(0))//mouseclick
        {
            
                rez = RaycastFunct(Input.mousePosition);
                // Logs every press, including presses that hit nothing and log an empty name.
                Debug.Log("KLIK NA " + rez);
               
            if (rez != string.Empty)
                AnimacijaDugmeta(rez, 0);
        }
        else
        if (Input.GetMouseButtonUp(0))
        {
            if(rez!=string.Empty)
            {
                string druziRez = RaycastFunct(Input.mousePosition);//odpuistanje klika misa

                if(rez==druziRez)
                {
                    //restart button
                    if (druziRez == "RestartDugme")
                    {
                        KlikZvuk.Play();
                        Time.timeScale = 1;
                        UnityEngine.Application.LoadLevel(Application.loadedLevel);

                    }
                    else
                        if (druziRez == "ExitDugme")
                        {
                            KlikZvuk.Play();
                            Time.timeScale = 1;
                            // Exit activates the loader instead of loading a scene here.
                            loader.SetActive(true);

                        }
                        else
                        if (druziRez == "ResumeDugme")
                        {
                            KlikZvuk.Play();
                            Time.timeScale = 1;
                            HUD.SetActive(true);
                            this.gameObject.SetActive(false);


                        }
                        else
                        if (druziRez == "ResumeDugme1")
                        {
                            KlikZvuk.Play();
                            Time.timeScale = 1;
                            HUD.SetActive(true);
                            this.gameObject.SetActive(false);


                        }

                        else
							if (druziRez == "emmaDugme")
							{
								Application.OpenURL("https://play.google.com/store/apps/details?id=com.mycatemma.virtualpet");
							}
							else
							if (druziRez == "oscarDugme")
							{
								Application.OpenURL("https://play.google.com/store/apps/details?id=com.oscarthecat.myvirtualpet");
							}
							else
							if (druziRez == "mashaDugme")
							{
								Application.OpenURL("https://play.google.com/store/apps/details?id=com.mashathedog.myvirtualpet");
							}
							else
							if (druziRez == "ladyDogDugme")
							{
								Application.OpenURL("https://play.google.com/store/apps/details?id=com.mytalkingladydog.virtualpet");
							}
                        else
						if(druziRez=="SoundOnOffDugme")
						{
							// The toggle runs only when the static instance and its component both
							// exist, while the click sound plays either way.
							if (MiniGamesSoundButton.soundButtonInstance != null && MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton> () != null)
							{
								//this is made as event , dont optimize this as you can not optimize event
								MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton> ().SoundButtonClicked ();
							}
							KlikZvuk.Play ();
						}
                    }
            }

            // Resets the pressed animation on every release, whether or not an action ran.
            AnimacijaDugmeta(rez, 1);
        }
    }
    #endregion




    /// <summary>
    /// it is used to make animation of button when button is pressed down + sound when button is clicked
    /// </summary>
    /// <param name="arg"></param>
    /// <param name="on"></param>
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null)
            {
                GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true); ;
            }
        }
        else
        {
            if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null)
            {
                GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false); ;
            }
        }

    }
    /// <summary>
    /// Same raycast as the other screens: from HudCamera, up to 30 units, returning the hit name or
    /// an empty string.
    /// </summary>
    string RaycastFunct(Vector3 tach)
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
