/*
 * Runs a bonus screen that offers to double the coins won. Start shows the doubled amount, and
 * Update handles Escape and taps on the buttons, using a raycast from hudCamera to find which one
 * was hit. Yes asks the object named Komunikacija to play a rewarded video for "minigames". No and
 * the close button play a click, activate krajEkran and deactivate this screen.
 */
using UnityEngine;
using UnityEngine.UI;


public class DoubleCoins2DrawLines : MonoBehaviour {
    public Text brojKoinaBonus;
    public AudioSource KlikZvuk;
    private string rez;
    public GameObject loader;
    public GameObject krajEkran;
    public Camera hudCamera;
    private string pom = string.Empty;
    // Use this for initialization
    void Start () {
        // Example: if 15 coins were won, the label shows "+30".
        brojKoinaBonus.text = "+" + (SelectLevelManualy.brojOsvojenihNovcica * 2).ToString();
    }
	
	// Update is called once per frame
	void Update () {

        // When the Chartboost flag is on, Escape only asks Komunikacija to close the ad; otherwise
        // it leaves for krajEkran, as No does.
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

        // A press remembers the name of the object that was hit and plays its pressed animation.
        // The release below acts only when it lands on that same object, so sliding off cancels
        // the tap.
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
                string temp = RaycastFunct(Input.mousePosition);
                if (rez == temp)
                {
                    // Yes does not change screens here; it only sends the video request, and does
                    // nothing when no Komunikacija object exists.
                    if (temp == "YesDugme")
                    {
                        if (GameObject.Find("Komunikacija") != null)
                        {
                            GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame", "minigames");
                        }
                    }
                    else if (temp == "NoDugme")
                    {
                        KlikZvuk.Play();
                        krajEkran.SetActive(true);
                        this.gameObject.SetActive(false);
                    }
                    else if (temp == "xDugme")
                    {
                        KlikZvuk.Play();
                        krajEkran.SetActive(true);
                        this.gameObject.SetActive(false);
                    }
                }
            }

            // Every release clears the pressed animation, using the name stored at press time.
            AnimacijaDugmeta(rez, 1);
        }
        
	}
    /// <summary>
    /// With on equal to 0, stores the name in pom and sets the Animator bool dugmePritisnuto. Any
    /// other value clears that bool on the stored name, so the pressed button is reset even if the
    /// pointer moved. Objects without an Animator are left alone.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;

            if (GameObject.Find(pom) != null)
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                   
                }

        }
        else
        {
            if (GameObject.Find(pom) != null)
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);

              
        }

    }

    /// <summary>
    /// Casts a ray of up to 30 units from hudCamera through the pointer position, with z shifted by
    /// 4.71. It returns the name of the object that was hit, or an empty string on a miss; object
    /// names serve as button IDs.
    /// </summary>
    string RaycastFunct(Vector3 tach)
    {
        Vector3 whereToClick = tach + Vector3.forward * 4.71f;
        Ray ray = hudCamera.ScreenPointToRay(whereToClick);
        
        RaycastHit hit;


        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        else
            return string.Empty;


    }
}
