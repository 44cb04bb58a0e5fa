/*
 * Handles the pause menu of the tower mini game. Escape ends the pause through TowerHolder when
 * the Constants flag is off, and otherwise only sends a message to the Komunikacija object.
 * Buttons are matched between press and release by collider name. Restart and exit put time back
 * to normal speed and then reload the scene or show the loader; both resume buttons restore time
 * and end the pause. The sound button toggles sound through the shared MiniGamesSoundButton
 * instance, and the pet buttons open store pages.
 */
using UnityEngine;

/* 
[ Pause Script za Tower Eco Green]
 */

public class PauseScriptTower : MonoBehaviour {

    public AudioSource KlikZvuk;

    string rez;

    public GameObject loader;


    [Header("CrossPromo")]
    public GameObject crossPromoCeo;
    public GameObject[] games; // Isključi sve

    // Kamera za guid
    public Camera HudCamera;

    string pom = string.Empty;

    // Use this for initialization
    void Start () {
		
	}

    void OnEnable()
    {
        // Runs on every opening of the menu, so no promo entry stays visible from the previous
        // pause.
        for (int i = 0; i < games.Length; i++) // Isključi sve crossPromo
        {
            games[i].SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyUp(KeyCode.Escape))
        { // donji levi button kad se stisne:

            if (!Constants.Chartboost)
            { // kriterijum za to da se kod izvršava

                // Ends the pause through TowerHolder.
                TowerHolder._instanca.PaliGasiPauzu(false);

            }
            else
            { 
                if(GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
        }


        if (Input.GetMouseButtonDown(0))
        {
            rez = RaycastFunct(Input.mousePosition);
            Debug.Log("KLIK NA " + rez);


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

                if (rez == rez1)
                {
                    if (rez1 == "RestartDugme")
                    {
                        KlikZvuk.Play();
                        // Time.timeScale is global and survives a scene load, so it is put back to
                        // 1 before reloading; otherwise a slowed or stopped clock would carry into
                        // the new round.
                        Time.timeScale = 1f;

                        Application.LoadLevel(Application.loadedLevel);
                    }
                    else if (rez1 == "ExitDugme")
                    {
                        KlikZvuk.Play();
                        Time.timeScale = 1f;
                        // The exit path also restores time before showing the loader, so whatever
                        // the loader leads to runs at normal speed.
                        loader.SetActive(true);
                    }
                    else if (rez1 == "ResumeDugme")
                    {
                        KlikZvuk.Play();

                        Time.timeScale = 1f;
                        TowerHolder._instanca.PaliGasiPauzu(false);
                    }
                    else if (rez1 == "ResumeDugme1")
                    {
                        // ResumeDugme1 behaves exactly like ResumeDugme, so either button object
                        // resumes play.
                        KlikZvuk.Play();

                        Time.timeScale = 1f;
                        TowerHolder._instanca.PaliGasiPauzu(false);
                    }
                    else if (rez1 == "SoundOnOffDugme")
                    {
                        
                        // Poziva se skripta za sound
                        if (MiniGamesSoundButton.soundButtonInstance != null && MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>() != null)
                        {
                            // Both the static instance and its MiniGamesSoundButton component are
                            // checked first, so a missing sound button just skips the toggle while
                            // the click still plays.
                            MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>().SoundButtonClicked();
                        }

                        KlikZvuk.Play();                        

                    }
                    else if (rez1 == "emmaDugme")
                    {
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.mycatemma.virtualpet");
                    }
                    else if (rez1 == "oscarDugme")
                    {
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.oscarthecat.myvirtualpet");
                    }
                    else if (rez1 == "mashaDugme")
                    {
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.mashathedog.myvirtualpet");
                    }
                    else if (rez1 == "ladyDogDugme")
                    {
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.mytalkingladydog.virtualpet");
                    }
                }
            }
            // Clears the pressed state on the button recorded at press time, and runs even when
            // the release lands elsewhere.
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
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30))
            return hit.transform.name;

        return string.Empty;
    }
}
