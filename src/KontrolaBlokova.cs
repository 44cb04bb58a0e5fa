/*
 * Runs a tap-to-jump stacking minigame. Blocks are spawned into Container and slide in from one
 * side; each tap makes the character jump. KarakterNaZemlji, which is public and called on
 * landing, awards coins and spawns the next block, either singly or as a timed burst from the
 * InstancirajObjekatKor coroutine. Update sends taps that hit a HUD object with "Dugme" in its
 * name to the button logic, and all other taps to the jump. GameOverStackJump latches once, knocks
 * the character off and then opens either the double-coins screen or the end screen. The static
 * pause and game-over flags gate input, scoring and spawning.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class KontrolaBlokova : MonoBehaviour
{

    /// <summary>
    /// Assigned in the constructor, so the most recently created component wins;
    /// DoubleCoins2StackJump reads coinsScore through it to show the doubled bonus.
    /// </summary>
    public static KontrolaBlokova _instanca = null; // pomocna za refrencu

    public StackJumpModelAnimator animatorModela;


    /// <summary>
    /// Child order is spawn order, which ReturnPos, returnSpeed and the last-two-blocks comparison
    /// in KarakterNaZemlji all depend on.
    /// </summary>
    public Transform Container; // prazan objekat za roditelj instanciranih objekata
    public Camera GlavnaKamera;
    public Camera HudCamera;
    private string rez2dKamera;
    public GameObject finalObjekat;
    private GameObject instanciranObjekat;

    public static bool pauseGameStackJump;
    public static bool gameOverStackJump;


    public GameObject character;

    /// <summary>
    /// Set once in Start and handed to every block's SetUpPoz as its side bound.
    /// </summary>
    private float rightBounds;
    private bool grounded = true;
    public float playerJumpHeight = 1f;
    public float lerpTime = 1f;
    private bool lerp;
    private float KameraTargetY;
    /// <summary>
    /// Latch that lets the body of GameOverStackJump run only once per game.
    /// </summary>
    private bool jednomZoviGameOver = true;

    private bool tutorijal;

    [HideInInspector]
    public int coinsScore;
    public Text coinsScoreText;
    public Text ScoreTXT;
    int score;
    public GameObject pausaObjekat;
    public GameObject krajIgreObjekat;
    public GameObject doubleCoinsObjekat;
    public GameObject TutorijalObjekat;
    public GameObject efekatPinPoint;

    private string pom = string.Empty;
    public AudioSource KlikZvuk;
    public AudioSource gameOverZuvk;
    public AudioSource pinPointZvuk;
    public AudioSource jumpZvuk;
    public AudioSource jumpRotateZvuk;
    public AudioSource doskokZvuk;
    public RectTransform grupa1Poz;
    public RectTransform grupa2Poz;
    /// <summary>
    /// Highest background sector already handled by PodesiPozadinu.
    /// </summary>
    int zadnjaGranica;

    int brojSkokova;

    /// <summary>
    /// While true, a burst is running: every block comes from the specijalSmer side, and landings
    /// spawn nothing until brojacSkokova reaches preskociNaredneSkokove.
    /// </summary>
    bool specijalBlokova;
    bool specijalSmer;
    /// <summary>
    /// Number of blocks spawned so far; jumping is blocked while it is zero, and ReturnPos uses it
    /// as a child index.
    /// </summary>
    int counter;
    int brojacSkokova;
    int preskociNaredneSkokove;
    /// <summary>
    /// Written by returnSpeed and applied to the current block at the moment of a jump.
    /// </summary>
    float speedDown;


    public KontrolaBlokova()
    {
        _instanca = this;
    }



    void Start()
    {
        // x of the screen's bottom-left point at the camera's z distance, shifted 3 units further.
        rightBounds = GlavnaKamera.ScreenToWorldPoint(new Vector3(0, 0, GlavnaKamera.transform.position.z)).x;
        rightBounds += 3f;

        // postavljam animaciju mirovanja

        animatorModela.SetAnimationState(0);
        pauseGameStackJump = false;
        gameOverStackJump = false;
        coinsScore = 0;
        coinsScoreText.text = (PlayerPrefs.GetInt("brojKoina") + coinsScore).ToString();
        ScoreTXT.text = (0).ToString();

        PlayerPrefs.DeleteKey("tutorijalStackJump");
        if (!PlayerPrefs.HasKey("tutorijalStackJump"))
        {
            tutorijal = true;
            TutorijalObjekat.SetActive(true);
        }
        else
        {
            tutorijal = false;
            // The first block appears 2 seconds after start.
            Invoke("InstancirajObjekat", 2f);
        }

    }

    void Update()
    {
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
                // Escape pauses only during live play, not while the game is over, already paused
                // or showing the tutorial.
                if (!pauseGameStackJump && !gameOverStackJump && !tutorijal)
                {
                    PaliGasiPauzu(true);
                }
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            // Stored so the release can check that it lands on the same button.
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera.Contains("Dugme"))
            {
                AnimacijaDugmeta(rez2dKamera, 0);
            }
            else if (!pauseGameStackJump && !gameOverStackJump && counter > 0 && grounded == true)
            {
                // Clearing grounded ignores further taps until KarakterNaZemlji sets it again.
                grounded = false;

                // pravimo skok
                character.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
                // The impulse uses this controller's up vector, not the character's own.
                character.GetComponent<Rigidbody2D>().AddForce(transform.up * playerJumpHeight, ForceMode2D.Impulse);

                // Only the most recently spawned block is retimed.
                instanciranObjekat.GetComponent<KretanjeBlokova>().SetSpeed(speedDown);

                brojSkokova++;

                animatorModela.SetAnimationState(1);
                // Every third jump also spins, e.g. jumps 3, 6 and 9.
                if (brojSkokova % 3 == 0)
                {
                    jumpZvuk.Play();
                    jumpRotateZvuk.Play();

                    animatorModela.UpaliAnimacijaOkretanja(true);
                }
                else
                {
                    jumpZvuk.Play();
                }

                // Each jump adds 5 points, so 4 jumps show 20.
                score = score + 5;
                ScoreTXT.text = (score).ToString();

                PodesiPozadinu();
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rezLoc = RaycastFunct2DCamera(Input.mousePosition);
            if (rezLoc.Contains("Dugme") == true)
            {
                // A click counts only when press and release hit the same named object; the
                // pressed animation is cleared either way.
                if (rez2dKamera == rezLoc)
                {
                    KlikNa2DObjekat(rezLoc);
                }
                AnimacijaDugmeta(rez2dKamera, 1);
            }
            else if (tutorijal)
            {
                // The first release outside any button closes the tutorial and schedules the first
                // block.
                tutorijal = false;
                TutorijalObjekat.SetActive(false);
                Invoke("InstancirajObjekat", 2f);
            }
        }
    }

    void PodesiPozadinu()
    {
        // Sector is the camera height in 15-unit bands, rounded up: y 14 gives 1, y 16 gives 2, y
        // 31 gives 3. Each new sector moves one background group up by 6000, with even sectors
        // moving grupa1 and odd ones grupa2, so the two groups leapfrog; sector 1 moves neither.
        int sektor = Mathf.CeilToInt(GlavnaKamera.transform.localPosition.y / 15f);
        if (sektor > zadnjaGranica)
        {
            Debug.Log("sektor " + sektor);
            Debug.Log(transform.localPosition.y);
            zadnjaGranica = sektor;
            if (zadnjaGranica == 1)
            {
                return;
            }
            if (zadnjaGranica % 2 == 0)
            {
                grupa1Poz.localPosition = new Vector3(grupa1Poz.localPosition.x, grupa1Poz.localPosition.y + 6000, grupa1Poz.localPosition.z);
            }
            else
            {
                grupa2Poz.localPosition = new Vector3(grupa2Poz.localPosition.x, grupa2Poz.localPosition.y + 6000, grupa2Poz.localPosition.z);
            }

        }
    }

    public void GameOverStackJump(bool left, bool padaSam)
    {

        if (jednomZoviGameOver)
        {
            jednomZoviGameOver = false;
        }
        else
        {
            return;
        }

        gameOverStackJump = true;
        PlayerPrefs.SetInt("StarJumpCurrentScore", score);
        // padanje
        animatorModela.SetAnimationState(4);

        character.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;

        Vector2 smer = new Vector2(0.1f, 0f);
        // When left is true the push goes toward +x (0.4), otherwise toward -x, scaled by
        // playerJumpHeight.
        if (left)
        {
            smer = new Vector2(0.4f, 0f);
        }
        else
        {
            smer = new Vector2(-0.4f, 0f);
        }
        character.GetComponent<Rigidbody2D>().AddForce(smer * playerJumpHeight, ForceMode2D.Impulse);
        Debug.Log("Kraj Igre");
        gameOverZuvk.Play();
        // The 0.5-second delay lets the fall play before a screen covers it.
        Invoke("UpaliEkranuZaGameOver", 0.5f);
    }

    private void UpaliEkranuZaGameOver()
    {
        doubleCoinsObjekat.SetActive(false);
        krajIgreObjekat.SetActive(false);
        // Doubling is offered only when video ads are available and at least 6 coins were earned;
        // otherwise the end screen opens directly.
        if (Constants.imaVideoReklame == true && coinsScore >= 6)
        {
            doubleCoinsObjekat.SetActive(true);
        }
        else
        {
            krajIgreObjekat.SetActive(true);
        }
    }

    private void InstancirajObjekat()
    {
        // Read before counter is incremented, so ReturnPos sees the previous block.
        float ypos = ReturnPos();
        counter++;
        // The block is parented under Container and its local position reset to zero; SetUpPoz
        // then places it using the side, the bound and the height.
        GameObject go = Instantiate(finalObjekat, Container.position, Quaternion.identity, Container);
        go.GetComponent<PodesiGrafikuZaBrod>().PodesiGrafikuBroda();
        go.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        instanciranObjekat = go;
        go.transform.localEulerAngles = new Vector3(180f, 0f, 180f);
        go.transform.localPosition = Vector3.zero;

        // Even odds for each side, but a running burst forces its fixed side.
        int tempRandID = Random.Range(0, 100);
        bool temp = false;

        if (tempRandID < 50)
        {
            temp = true;
        }


        if (specijalBlokova)
        {
            temp = specijalSmer;
        }


        if (temp == true)
        {
            animatorModela.SetAnimationState(2);
        }
        else
        {
            animatorModela.SetAnimationState(3);
        }
        // returnSpeed also sets speedDown for the jump that follows.
        go.GetComponent<KretanjeBlokova>().SetSpeed(returnSpeed());
        go.GetComponent<KretanjeBlokova>().SetUpPoz(temp, rightBounds, ypos);
    }

    public void KarakterNaZemlji()
    {
        grounded = true;

        // Making the body static holds the character still on the block until the next jump makes
        // it dynamic again.
        character.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        character.transform.localEulerAngles = Vector3.zero;

        animatorModela.SetAnimationState(0);

        if (specijalBlokova)
        {
            // Counts landings during a burst; after as many landings as blocks the burst spawned,
            // normal spawning resumes.
            brojacSkokova++;

            if (brojacSkokova == preskociNaredneSkokove)
            {
                brojacSkokova = 0;
                specijalBlokova = false;
            }
        }

        // proveravam za PERFECT MATCH
        if (Container.childCount > 1)
        {
            // The top two blocks are compared; with only one block, a flat coin is awarded
            // instead.
            Transform blok1 = Container.GetChild(Container.childCount - 2).transform;
            Transform blok2 = Container.GetChild(Container.childCount - 1).transform;

            ProveriZaPinPointEfekat(blok1, blok2);
        }
        else
        {
            coinsScore++;
            coinsScoreText.text = (PlayerPrefs.GetInt("brojKoina") + coinsScore).ToString();
        }

        // ako igra nije u game over modu tada podesavam kretanje objekata
        if (!gameOverStackJump && !specijalBlokova)
        {

            // instanciram jos jedan blok
            if (Random.Range(0, 100) < 70)
            {
                // 70% of landings spawn a single block; the rest start a burst on a random side.
                InstancirajObjekat();
            }
            else
            {
                specijalBlokova = true;
                if (Random.Range(0, 100) < 50)
                {
                    specijalSmer = true;
                }
                else
                {
                    specijalSmer = false;
                }
                // Stopping by name first means any burst still running is ended before a new one
                // starts.
                StopCoroutine("InstancirajObjekatKor");
                StartCoroutine("InstancirajObjekatKor");
            }

        }


        // pustam zvuk zaslona
        doskokZvuk.Play();
    }

    IEnumerator InstancirajObjekatKor()
    {
        // The int Range excludes its maximum, giving 2 to 6 blocks; the gap is drawn once per
        // burst, and the first block spawns without waiting.
        int tempRand = Random.Range(2, 7);
        float timeBetween = Random.Range(0.65f, 0.8f);

        preskociNaredneSkokove = tempRand;
        for (int i = 0; i < tempRand; i++)
        {
            InstancirajObjekat();
            yield return new WaitForSeconds(timeBetween);
        }


    }

    void ProveriZaPinPointEfekat(Transform obj1, Transform obj2)
    {
        if (gameOverStackJump || pauseGameStackJump)
        {
            return;
        }

        // An x difference under 0.07 gives 3 coins, e.g. 0.05; 0.10 gives 1.
        float razlika = Mathf.Abs(obj1.localPosition.x - obj2.localPosition.x);
        // razlika se moze koristi za procena kvaiteta skoka
        if (razlika < 0.07f)
        {
            Debug.Log("Savrseno poklapanje: " + razlika);
            efekatPinPoint.SetActive(true);
            pinPointZvuk.Play();


            coinsScore += 3;
            coinsScoreText.text = (PlayerPrefs.GetInt("brojKoina") + coinsScore).ToString();
        }
        else
        {
            Debug.Log("nije Savrseno poklapanje: " + razlika);
            coinsScore += 1;
            coinsScoreText.text = (PlayerPrefs.GetInt("brojKoina") + coinsScore).ToString();
        }
    }

    bool SetCameraPos()
    {
        // True once more than three blocks exist.
        int brojDece = Container.transform.childCount;
        if (brojDece > 3)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// A burst uses a fixed speed of 3. Otherwise speed rises with block count: 0–1 blocks give
    /// 2.8–3, 2–4 give 3–3.2, 5–6 give 3.2–4, 7–26 give 4–5.5, and 27 or more give 5.5–6, where
    /// speedDown also rises to 4.5.
    /// </summary>
    float returnSpeed()
    {
        float temp = 3f;
        if (specijalBlokova)
        {
            temp = 3f;
            speedDown = 4f;
            return temp;
        }

        int brojDece = Container.transform.childCount;
        if (brojDece < 2)
        {
            temp = Random.Range(2.8f, 3f);
            speedDown = 4f;
        }
        else if (brojDece < 5)
        {
            temp = Random.Range(3f, 3.2f);
            speedDown = 4f;
        }
        else if (brojDece < 7)
        {
            temp = Random.Range(3.2f, 4f);
            speedDown = 4f;
        }
        else if (brojDece < 27)
        {
            temp = Random.Range(4f, 5.5f);
            speedDown = 4f;
        }
        else
        {
            temp = Random.Range(5.5f, 6f);
            speedDown = 4.5f;
        }
        return temp;
    }
    /// <summary>
    /// The first block sits at 0.25; each later block sits at the previous block's world y plus
    /// 0.95. For example, with counter 1, child 0 at y 0.25 gives 1.2.
    /// </summary>
    float ReturnPos()
    {
        float temp;
        if (counter == 0)
        {
            temp = 0.25f;
        }
        else
        {
            temp = Container.GetChild(counter - 1).transform.position.y;
            temp += 0.95f;
        }
        return temp;
    }
    /// <summary>
    /// Runs after a watched video: it doubles the coins and swaps the double-coins screen for the
    /// end screen.
    /// </summary>
    public void OdgledaoVideoStackJump()
    {
        coinsScore = (coinsScore) * 2;
        doubleCoinsObjekat.SetActive(false);
        krajIgreObjekat.SetActive(true);
    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "PauseDugme")
        {
            KlikZvuk.Play();
            PaliGasiPauzu(true);
        }
    }

    public void PaliGasiPauzu(bool arg)
    {
        if (arg == true)
        {
            pauseGameStackJump = true;
            pausaObjekat.SetActive(true);
        }
        else
        {
            pauseGameStackJump = false;
            pausaObjekat.SetActive(false);
        }
    }

    /// <summary>
    /// A press (on 0) stores the name and sets the pressed flag; a release clears the flag on the
    /// stored name, whatever name is passed.
    /// </summary>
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
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }


    /// <summary>
    /// Returns the name of the first collider hit within 30 units from the HUD camera, or an empty
    /// string, for which Contains("Dugme") is false.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
