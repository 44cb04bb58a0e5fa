/*
 * Counts down the draw-lines round and drives a shrinking loader bar. Its state lives in statics
 * (tajmerUpaljen, sekundeDoKraja, korakLoadera) so that other screens can start, stop or reset the
 * timer and so that the state survives a scene reload. The first tap hides the start object and
 * starts counting. When time runs out, KrajIgre hides the HUD and shows either the review screen
 * or the end screen.
 */
using UnityEngine;

public class NoviTajmer : MonoBehaviour
{
    public static bool tajmerUpaljen = false;

    public static float sekundeDoKraja = 13f;

    public static float korakLoadera;

    public GameObject pocetniObjekat;
    bool poginuoJeFinal;

    public GameObject revievEkran;
    public GameObject krajEkran;

    public GameObject hudCeo;

    public AudioSource poginuoZvuk;

    // Use this for initialization
    void Start()
    {
        // Every Start adds two seconds, so the 13 set by the reset code becomes 15.
        sekundeDoKraja += 2;
        if (tajmerUpaljen == false)
        {
            if (GameObject.Find("LoaderSkale") != null)
            {
                Transform loaderTransform = GameObject.Find("LoaderSkale").GetComponent<Transform>();
                // For a fresh timer the full bar is 11.55 wide and the per-second step is width
                // over time, for example 11.55 / 15 = 0.77.
                loaderTransform.localScale = new Vector3(11.55f, 1f, 1f);
                korakLoadera = (loaderTransform.localScale.x / sekundeDoKraja);
            }
        }
        else
        {
            if (GameObject.Find("LoaderSkale") != null)
            {
                Transform loaderTransform = GameObject.Find("LoaderSkale").GetComponent<Transform>();

                // When the timer is already running, the bar width is rebuilt from the saved step
                // and the remaining seconds.
                float brDoSelectDoGasenja = (korakLoadera * sekundeDoKraja);

                loaderTransform.localScale = new Vector3(brDoSelectDoGasenja, 1f, 1f);
            }
        }

        if (GameObject.Find("tajmerTXT") != null)
        {
            GameObject.Find("tajmerTXT").GetComponent<TextMesh>().text = Mathf.RoundToInt(sekundeDoKraja).ToString();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (pocetniObjekat.activeInHierarchy == true)
            {
                pocetniObjekat.SetActive(false);
                tajmerUpaljen = true;
            }
        }

        if (tajmerUpaljen)
        {
            sekundeDoKraja -= Time.deltaTime;

            if (GameObject.Find("LoaderSkale") != null)
            {
                Transform loaderTransform = GameObject.Find("LoaderSkale").GetComponent<Transform>();

                // Recomputing the step as width over remaining time each frame makes the bar reach
                // zero together with the time. Example: a width of 7.7 with 10 s left gives a step
                // of 0.77.
                korakLoadera = (loaderTransform.localScale.x / sekundeDoKraja);
            }

            if (sekundeDoKraja < 0)
            {
                // poginuoJeFinal makes KrajIgre run only once; later frames return here.
                if (poginuoJeFinal == false)
                {
                    poginuoJeFinal = true;
                    sekundeDoKraja = 0;
                    KrajIgre();
                }
                else
                {
                    return;
                }
            }

            if (GameObject.Find("LoaderSkale") != null)
            {
                Transform loaderTransform = GameObject.Find("LoaderSkale").GetComponent<Transform>();
                float broj = loaderTransform.localScale.x;
                float dugbroj = loaderTransform.localScale.x - korakLoadera;
                // A Lerp with t = deltaTime removes step × deltaTime. At 0.02 s per frame and a
                // step of 0.77, the bar shrinks by about 0.0154.
                float zbir = Mathf.Lerp(broj, dugbroj, Time.deltaTime);
                loaderTransform.localScale = new Vector3(zbir, 1f, 1f);

                if (GameObject.Find("tajmerTXT") != null)
                {
                    GameObject.Find("tajmerTXT").GetComponent<TextMesh>().text = Mathf.RoundToInt(sekundeDoKraja).ToString();
                }
            }
        }
    }

    /// <summary>
    /// Brings back the HUD that KrajIgre hid when this object is disabled.
    /// </summary>
    void OnDisable()
    {
        //DA NE GASI HUD
        if (hudCeo != null)
        {
            hudCeo.SetActive(true);
        }
    }

    void KrajIgre()
    {
        GameManager.isRunning = false;

        hudCeo = HudKontrola.hudKontrola.gameObject;
        hudCeo.SetActive(false);

        // The review screen is offered only when video ads are available and at least 10 coins
        // were won this round, for example 12 coins; otherwise the end screen is shown.
        if (Constants.imaVideoReklame == true && SelectLevelManualy.brojOsvojenihNovcica >= 10)
        {
            poginuoZvuk.Play();
            revievEkran.SetActive(true);
        }
        else
        {
            poginuoZvuk.Play();
            krajEkran.SetActive(true);
        }
    }
}
