/*
 * Runs a block-stacking mini game. A pointer release that is not on a HUD button drops the current
 * block prefab from the moving crane into Container. The public FloorCollision and SetUpForLerp
 * each count one more placed block, add to gameScore and award coins for alignment. Every
 * tezinaIgre placed blocks, the crane model and the block prefab step up one size, that group of
 * blocks becomes static on the next drop, and the crane speeds up. From the fourth placed block
 * on, each block raises this object's target height by one unit, which Update eases toward. The
 * static pauseGame and gameOver flags gate dropping, scoring and the easing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TowerHolder : MonoBehaviour
{

    /// <summary>
    /// Set in the constructor, so the most recently constructed TowerHolder is the one other
    /// scripts reach.
    /// </summary>
    public static TowerHolder _instanca = null;
    public Camera HudCamera;

    /// <summary>
    /// Name under the pointer at the last press; it is compared on release to decide whether a HUD
    /// button was clicked.
    /// </summary>
    private string rez2dKamera;

    public Transform Crane;
    public Transform CraneHolder;
    public Transform Container;
    public Transform osnova;

    public Animator cranAnimator;
    public Animator dizalicaAnimator;

    public GameObject[] prefabObjekati;

    GameObject finalObjekat;
    /// <summary>
    /// Number of blocks reported as placed. It drives the sound index, score increments, size
    /// steps, freezing and camera movement.
    /// </summary>
    private int counter;
    /// <summary>
    /// While true, Update moves this object's y toward targetY by a fraction lerpTime * deltaTime
    /// of the remaining distance each frame.
    /// </summary>
    bool lerp;
    public float lerpTime =1f;
    float targetY;

    public Text coinsScoreTXT;

    [HideInInspector]
    public int coinsScore;

    public int gameScore;

    //GameStatus 
    public static bool pauseGame;
    /// <summary>
    /// Being static, these flags can be read without a reference and keep their values across a
    /// scene reload, so Start resets both.
    /// </summary>
    public static bool gameOver;

    public GameObject pausaObjekat;
    public GameObject krajIgreObjekat;
    public GameObject doubleCoinsObjekat;
    public GameObject tutorijal;
    public GameObject efekatPinPoint;

    public AudioSource KlikZvuk;
    public AudioSource pinPointZvuk;
    public AudioSource gameOverZuvk;
    public AudioSource[] redjanjeZgradaZvuci;

    /// <summary>
    /// Instance flag that makes GameOver run its panels and sound only once per TowerHolder.
    /// </summary>
    bool detectgameOver;

    /// <summary>
    /// Blocks per step: with 6, sizes step up and blocks freeze at counts 6, 12, 18 and so on. It
    /// must be nonzero, since it is used with %.
    /// </summary>
    public int tezinaIgre = 6;
    int craneSize;

    /// <summary>
    /// True while SpustiKranDole runs, which blocks new drops for about 1.2 seconds of scaled time;
    /// freezOnNext is set by SetUpForLerp at a step count and consumed by the next drop.
    /// </summary>
    bool blokirajPustanje;
    bool freezOnNext;

    /// <summary>
    /// Index into prefabObjekati for the next dropped block, clamped to the last prefab.
    /// </summary>
    int blockSize;
    private int counterCrane = 1;

    string pom = string.Empty;

    public TowerHolder()
    {
        _instanca = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        // The static flags are reset here because they outlive the scene reloads that the restart
        // buttons perform.
        blokirajPustanje = false;
        pauseGame = false;
        gameOver = false;
        lerp = false;

        coinsScore = 0;
        coinsScoreTXT.text = coinsScore.ToString();
        gameScore = 0;
        // CraneSetUp(0) never steps the size, since 0 fails the > 1 test, so it only activates
        // CraneHolder child 0.
        CraneSetUp(0);

        //Inicijalni pozif dizalice
        dizalicaAnimator.SetInteger("stanjeDizalice", 0);

        //prikazi tutorijal samo 1 put , ako nije zadat u playerPrefs
        if (!PlayerPrefs.HasKey("tutoralTowers"))
        {
            // Any stored value marks the tutorial as seen; only the key's presence is checked.
            PlayerPrefs.SetString("tutoralTowers", "sss");
            tutorijal.SetActive(true);
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            //zatvori chartboost.. ak je prikazan
            if (Constants.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else {
                    // Escape pauses only from active play; it never unpauses.
                    if (!pauseGame && !gameOver)
                    {
                        PaliGasiPauzu(true);
                    }
            }

        }


        if (Input.GetMouseButtonDown(0))
        {
            //Ostalo na cameri 2D
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            // Only names containing Dugme count as HUD buttons, so a press anywhere else is not
            // animated.
            if (rez2dKamera.Contains("Dugme"))
            {
                AnimacijaDugmeta(rez2dKamera, 0);
            }

        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rezv1kamera = RaycastFunct2DCamera(Input.mousePosition);
            //Na kameri gde se nalaze dugad
            if (rezv1kamera.Contains("Dugme"))
            {
                if (rez2dKamera == rezv1kamera)
                {
                    KlikNa2DObjekat(rezv1kamera);
                }
                AnimacijaDugmeta(rez2dKamera, 1);
            }
            else
            {

                // A release anywhere that is not a button drops a block, unless the game is
                // paused, over, or the crane is still lowering; the press position is not checked.
                if (!pauseGame && !gameOver && !blokirajPustanje)
                {
                    finalObjekat = ReturnBlockSize();

                    // The block is spawned as the newest Container child, which the child-index
                    // lookups in SetUpForLerp, FloorCollision and FreezBlocks rely on.
                    GameObject objekat = Instantiate(finalObjekat, Crane.position, Quaternion.identity, Container);
                    objekat.transform.localEulerAngles = new Vector3(180, 0, 180);

                    objekat.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
                    objekat.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
                    Crane.GetComponent<moveLeftRight>().StopMoving();

                    CranAnimacija();

                    // Freezing is deferred to this drop. Counter still equals the step count here,
                    // so FreezBlocks freezes the group placed before the new block: at 6 that is
                    // children 0 to 5, while the new block is child 6.
                    if (freezOnNext)
                    {
                        freezOnNext = false;
                        FreezBlocks();

                    }

                    //If tutorial is active and   player puts block close him
                    if (tutorijal.activeInHierarchy)
                    {
                        tutorijal.SetActive(false);
                    }


                }


            }

        }

        if (lerp && !pauseGame && !gameOver)
        {
            // With lerpTime 1 at 60 frames per second, each frame covers about 1.7 percent of the
            // remaining distance, so the approach slows down and the 0.0001 threshold ends it.
            // While paused, the easing halts but lerp stays true.
            float interpolation =Mathf.Lerp( transform.position.y, targetY, lerpTime * Time.deltaTime);
            transform.position = new Vector3(transform.position.x, interpolation, transform.position.z);

            //proveri da kaze da je dosla da snjom
            if (Vector3.Distance(transform.position, new Vector3(transform.position.x, targetY, transform.position.z)) < 0.0001f)
            {
                lerp = false;
            }


        }


    }
    /// <summary>
    /// 2D HUD OBJECT INTERACTION
    /// </summary>

    void KlikNa2DObjekat(string imeObjekta)
    {
        // Only PauseDugme is handled; other button names are ignored.
        if (imeObjekta == "PauseDugme")
        {
            KlikZvuk.Play();
            PaliGasiPauzu(true);
        }


    }

    //Pali i ugasi pauzu
    public void PaliGasiPauzu(bool arg)
    {
        // Sets the static pause flag and shows or hides the pause object to match; it does not
        // change Time.timeScale.
        if (arg)
        {
            pauseGame = true;
            pausaObjekat.SetActive(true);
        }
        else
        {
            pauseGame = false;
            pausaObjekat.SetActive(false);

        }
    }
    //Game Over
    public void GameOver()
    {
        // Repeat calls do nothing. Both panels are hidden first; then the double-coins panel is
        // shown only when video ads are available and at least one coin was earned, and the
        // regular end panel otherwise.
        if (!detectgameOver)
        {
            detectgameOver = true;

            gameOver = true;
            //prikazi prozor
            doubleCoinsObjekat.SetActive(false);
            krajIgreObjekat.SetActive(false);
            if (Constants.imaVideoReklame && coinsScore > 0)
            {
                //panel za video reklame
                doubleCoinsObjekat.SetActive(true);
            }
            else
            {
                krajIgreObjekat.SetActive(true);
            }


            gameOverZuvk.Play();

            Debug.Log(" GAME OVER ");
        }

    }
    //Zadobijanje bonusa za video reklamu
    public void OdgledaoVideoTower()
    {
        // Doubles the coins, so 14 becomes 28, then swaps the double-coins panel for the end
        // panel; coinsScoreTXT is left as it was.
        coinsScore = coinsScore * 2;
        //Game Over
        doubleCoinsObjekat.SetActive(false);
        krajIgreObjekat.SetActive(true);
    }


    void CraneSetUp(int arg)
    {
        // Example with tezinaIgre 6 and three prefabs: counts 6 and 12 raise craneSize to 1 and 2,
        // and 18 would make it 3 but is clamped to 2. Only CraneHolder child craneSize stays
        // active, so CraneHolder needs more children than the largest craneSize.
        if (arg % tezinaIgre == 0 && arg > 1)
        {
            craneSize++;

            if (craneSize > prefabObjekati.Length - 1)
            {
                craneSize = prefabObjekati.Length - 1;
            }
        }

        for (int i = 0; i < CraneHolder.childCount; i++)
        {
            CraneHolder.GetChild(i).gameObject.SetActive(false);
        }

        CraneHolder.GetChild(craneSize).gameObject.SetActive(true);

    }

    void CranAnimacija()
    {
        blokirajPustanje = true;

        // blokirajPustanje is cleared only at the end of SpustiKranDole.
        StartCoroutine("SpustiKranDole");
    }

    /// <summary>
    /// Lowering states 1, 3, 5 and 7 pair with raising states 0, 2, 4 and 6 for craneSize 0, 1, 2
    /// and anything larger. CraneHolder is hidden while cranGoreDole is true and shown again when
    /// it is reset.
    /// </summary>
    IEnumerator SpustiKranDole()
    {
        //da spusti magnet
        if (craneSize == 0)
        {
            dizalicaAnimator.SetInteger("stanjeDizalice", 1);
        }
        else if (craneSize == 1)
        {
            dizalicaAnimator.SetInteger("stanjeDizalice", 3);
        }
        else if (craneSize == 2)
        {
            dizalicaAnimator.SetInteger("stanjeDizalice", 5);
        }
        else
        {
            dizalicaAnimator.SetInteger("stanjeDizalice", 7);
        }
        yield return new WaitForSeconds(0.2f);

        CraneHolder.gameObject.SetActive(false);

        cranAnimator.SetBool("cranGoreDole", true);
        yield return new WaitForSeconds(1f);


        //da podigne magnet
        if (craneSize == 0)
        {
            dizalicaAnimator.SetInteger("stanjeDizalice", 0);
        }
        else if (craneSize == 1)
        {
            dizalicaAnimator.SetInteger("stanjeDizalice", 2);
        }
        else if (craneSize == 2)
        {
            dizalicaAnimator.SetInteger("stanjeDizalice", 4);
        }
        else
        {
            dizalicaAnimator.SetInteger("stanjeDizalice", 6);
        }


        CraneHolder.gameObject.SetActive(true);

        cranAnimator.SetBool("cranGoreDole", false);
        blokirajPustanje = false;

    }

    //UPDATE FLOOR COUNTER COLISISON
    public void FloorCollision()
    {
        // Counts a block placed against the base: the sound is picked by the current counter, and
        // the new counter is added to gameScore, so the first block adds 1. The alignment check
        // compares osnova with the newest Container child.
        redjanjeZgradaZvuci[counter].Play();

        counter++;

        if (blockSize == 0)
        {
            gameScore += counter;
        }
        else
        {
            gameScore += counter;
        }

        ProveriZaPinPointEfekat(osnova, Container.GetChild(Container.childCount - 1).transform);


    }

    public void SetUpForLerp()
    {
        //za slucaj kad se naprave previse visoke kule da pusti poslednji zvuk

        if (counter < redjanjeZgradaZvuci.Length - 1)
        {
            redjanjeZgradaZvuci[counter].Play();
        }
        else {
            redjanjeZgradaZvuci[redjanjeZgradaZvuci.Length - 1].Play();
        }


        counter++;

        // SetCameraPos is true from the fourth placed block. targetY builds on a pending target
        // while easing is still running, so two quick landings raise it by two units rather than
        // restarting from the current height.
        if (SetCameraPos())
        {
            targetY = (lerp ? targetY : base.transform.position.y) +1f;
            lerp = true;
        }


        // The score adds the new counter each time, so placed blocks give 1, 2, 3 and so on: four
        // blocks total 10.
        if (blockSize == 0)
        {
            gameScore += counter;
        }
        else
        {
            gameScore += counter;
        }


        //Ovde da se proveri za da li da se freza neki objekat
        freezOnNext = CheckForFreez();
        // Both the freeze check and the crane step use the already incremented counter, so with
        // tezinaIgre 6 the sixth placed block sets freezOnNext and switches the crane model.
        CraneSetUp(counter);


        Debug.Log(counter);

        // Needs at least two Container children; the pair compared is the two newest blocks.
        Transform obj1 = Container.GetChild(Container.childCount - 2).transform;
        Transform obj2 = Container.GetChild(Container.childCount - 1).transform;
        ProveriZaPinPointEfekat(obj1, obj2);

        // From the second placed block on, the block just below the newest gets staro appended to
        // its name.
        if (counter > 1)
        {
            int indexBlokaScale = Container.childCount - 2;
            Container.GetChild(indexBlokaScale).gameObject.name = Container.GetChild(indexBlokaScale).gameObject.name + "staro";
        }
    }

    /// <summary>
    /// Awards no coins while paused or over. The same mesh name, or the first block, counts as a
    /// match: a horizontal offset under 0.05 gives 5 coins plus the effect and sound (x 1.02 over
    /// 1.00 gives 0.02), and a larger offset gives 2. Different meshes always give 2.
    /// </summary>
    void ProveriZaPinPointEfekat(Transform obj1, Transform obj2)
    {

        if (gameOver)
        {
            return;
        }
        if (pauseGame)
        {
            return;
        }


        //----------Provera PinPoint bonusa - da li se dva identicna bloka poklapaju
        if (obj1.GetComponent<MeshFilter>().mesh.name == obj2.GetComponent<MeshFilter>().mesh.name || counter == 1)
        {
            float rezUdaljenost = Mathf.Abs(obj1.position.x - obj2.position.x);
            if (rezUdaljenost < 0.05f)
            {
                Debug.Log("Savrseno poklapanje: " + rezUdaljenost);
                efekatPinPoint.SetActive(true);

                pinPointZvuk.Play();

                coinsScore += 5;
                coinsScoreTXT.text =coinsScore.ToString();

            }
            else
            {
                Debug.Log("nije Savrseno poklapanje: " + rezUdaljenost);

                coinsScore += 2;
                coinsScoreTXT.text = coinsScore.ToString();
            }
        }
        else
        {
            Debug.Log("Mesh nije isti");

            coinsScore += 2;
            coinsScoreTXT.text = coinsScore.ToString();
        }
        //--------------------


    }

      bool CheckForFreez()
    {
        if (counter % tezinaIgre == 0 && counter > 1)
        {
            return true;
        }

        return false;
    }

    void FreezBlocks()
    {
        // With counter 12 and tezinaIgre 6, this freezes children 6 to 11, the last completed
        // group, then speeds up the crane.
        int from = counter - tezinaIgre;
        int to = counter;

        for (int i = from; i < to; i++)
        {
            Container.GetChild(i).GetComponent<BlockSettings>().ChangeToStaticObject();
        }

        Crane.GetComponent<moveLeftRight>().IncreaseSpeed();
    }
    GameObject ReturnBlockSize()
    {

        // Steps blockSize on each drop made while counter passes the same test as CheckForFreez,
        // clamped to the last prefab index.
        if (counter % tezinaIgre == 0 && counter > 1)
        {
            blockSize++;

            if (blockSize > prefabObjekati.Length - 1)
            {
                blockSize = prefabObjekati.Length - 1;
            }
        }
        return prefabObjekati[blockSize];
    }


    bool SetCameraPos()
    {
        if (counter > 3)
        {
            return true;
        }
        return false;
    }



    /// <summary>
    /// When on is 0, arg is remembered in pom and set pressed; otherwise pom is unpressed
    /// regardless of arg.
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

    string RaycastFunct2DCamera(Vector3 tach)
    {
        // Returns the name of the nearest 3D collider within 30 units along the ray from
        // HudCamera, or an empty string, so the Contains checks in Update see no button on a miss.
        Vector3 vect = Vector3.forward * 4.71f;
        Ray ray = HudCamera.ScreenPointToRay(tach + vect);

        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 30))
        {
            return (hit.transform.name);
        }
        return string.Empty;
    }
}
