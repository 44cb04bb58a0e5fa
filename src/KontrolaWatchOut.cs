/*
 * Runs a two-side jump game. Each round makes one side big at random, and both sides' movers slide
 * toward each other at a speed that keeps rising. A tap on the left or right half makes that side
 * jump once per round, and 0.5 s later a point is scored if the left piece's x has passed the
 * right piece's. Points add coins and score and change the delays, and KrajJedne starts the next
 * round. Poginuo ends the game, banks the coins and shows either a revive screen or the end
 * screen. PoginuoSigurno or OdgledaoVideoWatchOut then closes the revive screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class KontrolaWatchOut : MonoBehaviour
{

    //Reference
    public Camera hudCamera;
    public AudioSource NovcicSound;
    public AudioSource GameOver;
    public AudioSource Jump;
    public AudioSource dugme;
    public SpriteRenderer Belo;
    public SpriteRenderer Sivo;
    public SpriteRenderer Belo2;
    public SpriteRenderer Sivo2;
    public GameObject PrvaPozadina;
    public GameObject DrugaPozadina;
    public Color[] Boje;
    public TextMesh Brojka;
    public Text BrojkaCoins, BrojkaCoinsFinal;
    public Transform Levo;
    public Transform Desno;
    public GameObject[] Delovi;
    /// <summary>
    /// The per-frame step is Brzina * deltaTime * Mnozi, so the starting speed is 0.06 * 50 = 3
    /// units per second.
    /// </summary>
    float Mnozi = 50f;
    /// <summary>
    /// broj counts coins in this run. scoreWatchOut gains 3 per point.
    /// </summary>
    int broj = 0, scoreWatchOut = 0;
    float Brzina = 0.06f;
    /// <summary>
    /// Jumps taken per side this round, either 0 or 1. Nova and PocniOpet reset them.
    /// </summary>
    int BrojKlikaLevo = 0;
    int BrojKlikaDesno = 0;
    /// <summary>
    /// True makes Delovi 0 (left) and 3 (right) active, and false makes Delovi 1 and 2 active.
    /// </summary>
    bool LevoVeliki = false;
    /// <summary>
    /// Set by Poginuo. While true, no new rounds start, no points are checked, taps are ignored and
    /// only the big side keeps moving.
    /// </summary>
    bool Kraj = false;
    bool prva = true;
    public GameObject KrajEkran;
    public Text ScoreText, HighscoreText;
    int BojaPoRedu = 0;
    private string rez;
    bool Pauza = false;
    public GameObject PauzaEkran, HUD;
    Komunikacija kom;
    public GameObject revivveEkran;
    public GameObject revivveEkran2;
    string pom = string.Empty;
    public GameObject novcic;
    public GameObject Levo1, Levo2, Desno1, Desno2;
    public GameObject zvezdice;
    public Animator leviAnimatorMali, leviAnimatorVeliki, desniAnimatorMali, desniAnimatorVeliki;


    void Start()
    {
        // Range(0, 100) < 50 gives each side a 50 percent chance to be big in the first round.
        if (UnityEngine.Random.Range(0, 100) < 50)
        {
            PustiLevoVeliki();
        }
        else
        {
            PustiDesnoVeliki();
        }

        // Starts this run's coin record at 0. Poginuo writes the real count.
        PlayerPrefs.SetInt("CurrentCoinsClash", 0);

        if (GameObject.Find("Komunikacija") != null)
        {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }

        ScoreText.text = scoreWatchOut.ToString();
        BrojkaCoins.text = PlayerPrefs.GetInt("brojKoina").ToString();
    }

    public void PromeniBoju()
    {
        BojaPoRedu++;
    }

    /// <summary>
    /// Asks Komunikacija to check video ads, stores this run's coins, stops the game and adds the
    /// coins to the saved total straight away.
    /// </summary>
    public void Poginuo()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriVideoReklame("ostalo");
        }
        PlayerPrefs.SetInt("CurrentCoinsClash", broj);

        HUD.SetActive(false);
        Debug.Log("Kraj");
        GameOver.Play();
        Kraj = true;
        BrojkaCoinsFinal.text = broj.ToString();

        int sacuvanBrojKoina = PlayerPrefs.GetInt("brojKoina");
        int trenutniBrojKoina = sacuvanBrojKoina + broj;
        PlayerPrefs.SetInt("brojKoina", trenutniBrojKoina);

        // The revive screen needs video ads enabled, no KupioIgru key and at least 9 coins.
        // Otherwise the end screen opens after 1 s.
        if (Constants.imaVideoReklame && !PlayerPrefs.HasKey("KupioIgru") && broj >= 9)
        {
            StartCoroutine("UpaliReviveEkran");
        }
        else
        {
            StartCoroutine("UpaliZadnji");
        }

        // Removes the leftover star effect spawned by Novcic.
        if (GameObject.Find("HolderZaZvezdiceWatchOut(Clone)") != null)
        {
            Destroy(GameObject.Find("HolderZaZvezdiceWatchOut(Clone)"));
        }
    }

    IEnumerator UpaliReviveEkran()
    {
        yield return new WaitForSeconds(1f);
        revivveEkran.SetActive(true);
    }

    public void PoginuoSigurno()
    {
        revivveEkran.SetActive(false);
        revivveEkran2.SetActive(false);
        KrajEkran.SetActive(true);
    }

    /// <summary>
    /// The coins were already banked once in Poginuo, so adding broj again doubles the reward. For
    /// 12 coins the saved total rises by 24, and 24 is shown.
    /// </summary>
    public void OdgledaoVideoWatchOut()
    {
        revivveEkran.SetActive(false);
        revivveEkran2.SetActive(false);

        Constants.odgledaoVideoClash = true;

        PlayerPrefs.SetInt("brojKoina", PlayerPrefs.GetInt("brojKoina") + broj);
        int dupliBroj = broj * 2;
        BrojkaCoinsFinal.text = dupliBroj.ToString();
        KrajEkran.SetActive(true);
        Debug.Log("Turn On Final Screen!");
    }

    public int BrojOsvojenihCoina()
    {
        return broj;
    }

    IEnumerator UpaliZadnji()
    {
        yield return new WaitForSeconds(1f);
        KrajEkran.SetActive(true);
    }

    /// <summary>
    /// Started 0.5 s after the latest jump. It compares the active left piece with the active right
    /// piece and scores only if the game has not ended meanwhile.
    /// </summary>
    IEnumerator ProveriSkok()
    {
        yield return new WaitForSeconds(.5f);
        if (!Kraj)
        {
            bool poen = false;
            // Whichever of Levo1 or Levo2 is active, and likewise for Desno1 or Desno2, is the
            // piece compared. A point needs left x greater than right x.
            if (Levo1.activeInHierarchy)
            {
                if (Desno1.activeInHierarchy)
                {
                    if (Levo1.transform.position.x > Desno1.transform.position.x)
                    {
                        poen = true;
                    }
                }
                else
                {
                    if (Levo1.transform.position.x > Desno2.transform.position.x)
                    {
                        poen = true;
                    }
                }
            }
            else
            {
                if (Desno1.activeInHierarchy)
                {
                    if (Levo2.transform.position.x > Desno1.transform.position.x)
                    {
                        poen = true;
                    }
                }
                else
                {
                    if (Levo2.transform.position.x > Desno2.transform.position.x)
                    {
                        poen = true;
                    }
                }
            }

            if (poen)
            {
                // Turning the coin off and on again restarts it even if the previous coin is still
                // showing. Stopping Novcic first keeps only the latest 0.7 s hide timer.
                novcic.SetActive(false);
                novcic.SetActive(true);
                StopCoroutine("Novcic");
                StartCoroutine("Novcic");
                NovcicSound.Play();
                broj++;

                //dodavanje score-a
                scoreWatchOut = scoreWatchOut + 3;
                ScoreText.text = scoreWatchOut.ToString();
                PlayerPrefs.SetInt("CurrentScoreWatchOut", scoreWatchOut);
                // Every fifth coin (5, 10, 15 and so on) advances the colour counter.
                if (broj % 5 == 0)
                {
                    PromeniBoju();
                }

                //povecaj brzinu
                if (broj < 10)
                {
                    Brzina += 0.003f;
                }
                else if (broj < 20)
                {
                    Brzina += 0.002f;
                }
                else
                {
                    Brzina += 0.002f;
                }
                Brojka.text = broj.ToString();
                // The saved total is updated only at death, so the display adds the run's coins to
                // it.
                BrojkaCoins.text = (PlayerPrefs.GetInt("brojKoina") + broj).ToString();
            }
            yield return new WaitForSeconds(.5f);
        }
    }

    /// <summary>
    /// After 0.7 s it spawns the star effect at the coin's first child and hides the coin.
    /// </summary>
    IEnumerator Novcic()
    {
        yield return new WaitForSeconds(.7f);
        GameObject zvez = Instantiate(zvezdice);
        zvez.transform.position = novcic.transform.GetChild(0).transform.position;
        novcic.SetActive(false);
    }

    /// <summary>
    /// Going to the background during play opens the pause screen, unless the game has ended or the
    /// pause screen is already showing.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (paused && !Kraj && !PauzaEkran.activeInHierarchy)
        {
            Debug.Log("pauza");
            Pauza = true;
            PauzaEkran.SetActive(true);
            HUD.SetActive(false);
        }
    }

    void Update()
    {
        // Marks a press handled this frame, so a release in the same frame is not processed as a
        // pause tap.
        bool obradjenKlik = false;

        if (Input.GetMouseButtonDown(0))
        {
            // Presses are ignored only when both sides have already jumped this round.
            if (BrojKlikaLevo != 1 || BrojKlikaDesno != 1)
            {
                if (!Kraj && !PauzaEkran.activeInHierarchy)
                {
                    obradjenKlik = true;
                    rez = RaycastFunct(Input.mousePosition);

                    if (rez == "PauzaDugme")
                    {
                        AnimacijaDugmeta(rez, 0);
                    }
                    else
                    {
                        // Taps left of world x = 0 move the left side and all others move the
                        // right side. Each side jumps at most once per round.
                        if (Camera.main.ScreenToWorldPoint(Input.mousePosition).x < 0)
                        {
                            if (BrojKlikaLevo == 0)
                            {
                                Jump.Play();
                                KlikLevo();
                                BrojKlikaLevo++;

                                // Any pending check is stopped before a new one starts, so the
                                // check runs 0.5 s after the latest jump.
                                if (BrojKlikaDesno + BrojKlikaLevo >= 1)
                                {
                                    StopCoroutine("ProveriSkok");
                                }
                                StartCoroutine("ProveriSkok");
                            }
                        }
                        else
                        {
                            if (BrojKlikaDesno == 0)
                            {
                                Jump.Play();
                                KlikDesno();
                                BrojKlikaDesno++;

                                if (BrojKlikaDesno + BrojKlikaLevo >= 1)
                                {
                                    StopCoroutine("ProveriSkok");
                                }
                                StartCoroutine("ProveriSkok");
                            }
                        }
                    }
                }
            }
        }

        // The pause button opens the pause screen on release only if the raycast still hits it.
        if (!obradjenKlik && Input.GetMouseButtonUp(0))
        {
            rez = RaycastFunct(Input.mousePosition);

            if (rez == "PauzaDugme")
            {
                Debug.Log("pauza");
                dugme.Play();
                Pauza = true;
                PauzaEkran.SetActive(true);
                HUD.SetActive(false);
            }

            AnimacijaDugmeta(rez, 1);
        }

        //Escape
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Escape opens the pause screen whenever it is pressed, including after the game has
            // ended.
            dugme.Play();
            Pauza = true;
            PauzaEkran.SetActive(true);
            HUD.SetActive(false);
        }
        // While unpaused, Levo heads toward x = 1000 and Desno toward x = -1000, each keeping its
        // y and setting z to 0.
        if (!PauzaEkran.activeInHierarchy)
        {
            if (!Kraj)
            {
                Levo.position = Vector3.MoveTowards(Levo.position, new Vector3(1000, Levo.position.y, 0), Brzina * Time.deltaTime * Mnozi);
                Desno.position = Vector3.MoveTowards(Desno.position, new Vector3(-1000, Desno.position.y, 0), Brzina * Time.deltaTime * Mnozi);
            }
            else
            {
                // After the end, only the big side's mover keeps going.
                if (LevoVeliki)
                {
                    Levo.position = Vector3.MoveTowards(Levo.position, new Vector3(1000, Levo.position.y, 0), Brzina * Time.deltaTime * Mnozi);
                }
                else
                {
                    Desno.position = Vector3.MoveTowards(Desno.position, new Vector3(-1000, Desno.position.y, 0), Brzina * Time.deltaTime * Mnozi);
                }
            }
        }
    }
    /// <summary>
    /// Resets the end flag, positions, coins, score value and jump counters. Brzina, the colour
    /// counter and ScoreText are not changed.
    /// </summary>
    public void PocniOpet()
    {
        Kraj = false;
        VratiPozicije();
        broj = 0;
        scoreWatchOut = 0;
        Brojka.text = "0";
        BrojKlikaLevo = 0;
        BrojKlikaDesno = 0;
        Kraj = false;
    }
    /// <summary>
    /// Plays Skok on the active left piece, Delovi 0 when the left is big and Delovi 1 otherwise,
    /// and sets the matching left Animator's jump flag.
    /// </summary>
    public void KlikLevo()
    {
        Debug.Log("KlikLevo");
        if (LevoVeliki)
        {
            Delovi[0].GetComponent<Animation>().Play("Skok");
            leviAnimatorVeliki.SetBool("LevoAnimSkok", true);
        }
        else
        {
            Delovi[1].GetComponent<Animation>().Play("Skok");
            leviAnimatorMali.SetBool("LevoAnimSkok", true);
        }
    }

    /// <summary>
    /// Clears all four jump flags and restarts Nova, so only one pending round switch exists.
    /// Nothing restarts after the end.
    /// </summary>
    public void KrajJedne()
    {
        leviAnimatorMali.SetBool("LevoAnimSkok", false);
        desniAnimatorMali.SetBool("DesnoAnimSkok", false);
        leviAnimatorVeliki.SetBool("LevoAnimSkok", false);
        desniAnimatorVeliki.SetBool("DesnoAnimSkok", false);

        StopCoroutine("Nova");
        if (!Kraj)
        {
            StartCoroutine("Nova");
        }
    }

    /// <summary>
    /// The pause between rounds shrinks as coins grow: 0.5 s below 5, 0.4 s below 10, 0.3 s below
    /// 20, then 0.2 s.
    /// </summary>
    IEnumerator Nova()
    {
        if (broj < 5)
        {
            yield return new WaitForSeconds(.5f);
        }
        else if (broj < 10)
        {
            yield return new WaitForSeconds(.4f);
        }
        else if (broj < 20)
        {
            yield return new WaitForSeconds(.3f);
        }
        else
        {
            yield return new WaitForSeconds(.2f);
        }
        if (!Kraj)
        {
            // Clearing the counters lets each side jump again in the new round.
            BrojKlikaLevo = 0;
            BrojKlikaDesno = 0;
            if (UnityEngine.Random.Range(0, 100) < 50)
            {
                PustiLevoVeliki();
            }
            else
            {
                PustiDesnoVeliki();
            }
        }
    }
    /// <summary>
    /// Uses Delovi 3 with the small right Animator when the left is big, otherwise Delovi 2 with
    /// the big right Animator.
    /// </summary>
    public void KlikDesno()
    {
        Debug.Log("KlikDesno");
        if (LevoVeliki)
        {
            Delovi[3].GetComponent<Animation>().Play("Skok");
            desniAnimatorMali.SetBool("DesnoAnimSkok", true);
        }
        else
        {
            Delovi[2].GetComponent<Animation>().Play("Skok");
            desniAnimatorVeliki.SetBool("DesnoAnimSkok", true);
        }
    }
    /// <summary>
    /// Puts the pieces at local x = ±2.55 and both movers at local (-10, 1.01, 0). Once Kraj is set
    /// it changes nothing.
    /// </summary>
    public void VratiPozicije()
    {
        if (!Kraj)
        {
            Delovi[0].transform.localPosition = new Vector3(-2.55f, 0, 0);
            Delovi[1].transform.localPosition = new Vector3(-2.55f, 0, 0);
            Delovi[2].transform.localPosition = new Vector3(2.55f, 0, 0);
            Delovi[3].transform.localPosition = new Vector3(2.55f, 0, 0);
            Levo.localPosition = new Vector3(-10f, 1.01f, 0);
            Desno.localPosition = new Vector3(-10f, 1.01f, 0);
        }
    }

    /// <summary>
    /// Shows the small left piece (1) and the big right piece (2).
    /// </summary>
    public void PustiDesnoVeliki()
    {
        LevoVeliki = false;
        VratiPozicije();
        Delovi[0].SetActive(false);
        Delovi[1].SetActive(true);
        Delovi[2].SetActive(true);
        Delovi[3].SetActive(false);
    }
    /// <summary>
    /// Shows the big left piece (0) and the small right piece (3).
    /// </summary>
    public void PustiLevoVeliki()
    {
        LevoVeliki = true;
        VratiPozicije();
        Delovi[0].SetActive(true);
        Delovi[1].SetActive(false);
        Delovi[2].SetActive(false);
        Delovi[3].SetActive(true);
    }

    /// <summary>
    /// A value of 0 stores the name and presses its Animator. Any other value releases the stored
    /// name whatever arg is.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;

            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }
        }
        else
        {
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }
    }

    /// <summary>
    /// Returns the name of the first collider within 30 units along the HUD camera ray, or an empty
    /// string on a miss.
    /// </summary>
    private string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = hudCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));
        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;

        }
        return string.Empty;
    }

}
