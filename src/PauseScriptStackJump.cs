/*
 * Pause menu for the stack-jump minigame. Enabling the object sets timeScale to 0 and disabling
 * sets it to 1, so showing and hiding the menu is what pauses and resumes. Escape and both resume
 * buttons close it through KontrolaBlokova.PaliGasiPauzu(false). Buttons work by raycasting from
 * HudCamera on press and on release, and a button acts only when both hits name the same object.
 */
using UnityEngine;

public class PauseScriptStackJump : MonoBehaviour {

	public AudioSource KlikZvuk;

	private string rez;

    public GameObject loader;
	
	public Camera HudCamera; 

    string pom = "";


	// Use this for initialization
	void Start () {
	
	}

    void OnEnable()
    {
        // Update still runs at timeScale 0, so this menu keeps reading input while deltaTime-based
        // movement stops.
        Time.timeScale = 0f;
    }

    void OnDisable()
    {
        Time.timeScale = 1f;
    }



	
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // When this Constants flag is false, Escape resumes; otherwise it sends
            // SkloniChartboost to Komunikacija.
            if (Constants.Chartboost == false)
            {
                KontrolaBlokova._instanca.PaliGasiPauzu(false);
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
        }


		if (Input.GetMouseButtonDown (0)) {
			rez = RaycastFunct (Input.mousePosition);
            Debug.Log("KLIK NA " + rez);
			if (rez != "") {
				AnimacijaDugmeta (rez, 0);
			}
		} else if (Input.GetMouseButtonUp (0)) {

            
			if (rez != "") {
				string rez2 = RaycastFunct (Input.mousePosition);
				if (rez == rez2) {
					if (rez2 == "RestartDugme") {
                        KlikZvuk.Play();
                        // timeScale is global and survives a scene load, so each exit sets it back
                        // to 1 before it leaves.
                        Time.timeScale = 1f;
                        Application.LoadLevel (Application.loadedLevel);
					}
					else if (rez2 == "ExitDugme")
                    {
                        KlikZvuk.Play();
                        Time.timeScale = 1f;
						loader.SetActive (true);
					} else if (rez2 == "ResumeDugme") {
                        KlikZvuk.Play();
                        Time.timeScale = 1f;
                        KontrolaBlokova._instanca.PaliGasiPauzu(false);
					} else if (rez2 == "ResumeDugme1") {
                        KlikZvuk.Play();
                        Time.timeScale = 1f;
                        KontrolaBlokova._instanca.PaliGasiPauzu(false);
					} else if (rez2 == "SoundOnOffDugme") {
                        // The sound toggle runs only if the static instance exists and carries
                        // MiniGamesSoundButton; the click sound plays either way.
                        if (MiniGamesSoundButton.soundButtonInstance != null && MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>() != null)
                        {
                            MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>().SoundButtonClicked();
                        }

                        KlikZvuk.Play();
                    }
                    else if (rez2 =="emmaDugme")
                    {
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gameone");
                    }
                    else if (rez2 =="oscarDugme")
                    {
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gamethree");
                    }
                    else if (rez2 =="mashaDugme")
                    {
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gametwo");
                    }
                    else if (rez2 =="ladyDogDugme")
                    {
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gamefour");
                    }
				}
			}
			// Runs on every release. It un-presses the button stored in pom at press time.
			AnimacijaDugmeta (rez, 1);
		}
 
	}

	/// <summary>
	/// on == 0 stores arg in pom and presses that button; any other value releases the button in
	/// pom.
	/// </summary>
	private void AnimacijaDugmeta(string arg,int on){
		if (on == 0) {
            pom = arg;
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
			}
		} else {
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
			}
		}
	}

	/// <summary>
	/// A 3D raycast of up to 30 units from HudCamera that returns the hit name, or an empty string
	/// on a miss.
	/// </summary>
	private string RaycastFunct(Vector3 tach) {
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
