/*
 * Steps a tutorial through the Sredina, Desno, Levo and Tap hints, one hint per mouse release,
 * then enables Kontrola and disables itself. The "tutWatch" key marks the tutorial as seen, so
 * later starts skip straight to the Tap step. Start also sets gravity to (0, -20, 0).
 */
using UnityEngine;

public class ObjasnjenjeWatch : MonoBehaviour {
    public GameObject Levo;
    public GameObject Desno;
    public GameObject Sredina;
    public GameObject Kontrola;
    public GameObject Tap;
    /// <summary>
    /// Step index: 0 middle, 1 right, 2 left, 3 tap. The release at step 3 finishes the tutorial.
    /// </summary>
    private int stanje;

    // Use this for initialization
    void Start () {
        Physics.gravity = new Vector3(0,-20,0);
        if(PlayerPrefs.HasKey("tutWatch"))
        {
            Sredina.SetActive(false);
            Tap.SetActive(true);
            stanje = 3;
        }
	}
	
	// Update is called once per frame
	void Update () {
	    if(Input.GetMouseButtonUp(0))
        {
            if(stanje==0)
            {
                Sredina.SetActive(false);
                Desno.SetActive(true);
            }
            else if (stanje == 1)
            {
                Desno.SetActive(false);
                Levo.SetActive(true);
            }
            else if (stanje == 2)
            {
                Levo.SetActive(false);
                Tap.SetActive(true);
            }
            else if (stanje == 3)
            {
                Tap.SetActive(false);
                Kontrola.SetActive(true);
                this.gameObject.SetActive(false);
                PlayerPrefs.SetString("tutWatch", "aa");
            }
            stanje++;
        }
	}
}
