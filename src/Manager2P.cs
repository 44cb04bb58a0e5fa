/*
 * Runs a two-player tic-tac-toe round on a 3x3 board whose nine cells are kept in Stanje as -1
 * (empty), 0 (X) or 1 (O). Update turns a press and release on the same named collider into a
 * move. Unesi records the move, PromeniPolja shows the marks and the turn sign, and
 * ProveriKrajIgre looks for a completed line. A finished round goes to SacekajIResetuj, which
 * raises and saves the tallies in PlayerPrefs and shows a message. That message stays up until
 * OkDugme calls NastaviIgru, which clears the board through Resetuj.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Manager2P : MonoBehaviour
{
   public AudioSource zvukPotez;
    public GameObject PobedioText;
    public GameObject NereshenoText;
    public GameObject PorukaX;
    public GameObject PorukaY;
    public GameObject GornjiMulti;
    public GameObject TurnZnakX;
    public GameObject TurnZnakY;
    public GameObject SingleGornji;
    public GameObject Singleplayer;
    public GameObject Poruka;
    /// <summary>
    /// Score labels: index 0 shows X wins, 1 shows O wins and 2 shows draws; every refresh rewrites
    /// all three.
    /// </summary>
    public TextMesh[] Rezultati;
    private int brojPobedaX;
    private int brojPobedaO;
    private int brojNereseno;
    /// <summary>
    /// Per-language "wins" phrases, one entry per language, in the order given by the trailing
    /// tags.
    /// </summary>
    string[] JePobedio = { "wins!",   //Eng
"wins!",   //Ind
"Gagne!",  //Fra
"Gewinnt!",//Ger
"Vince!",  //Ita
"Gana!",   //Spa
"Ganha!",  //Bra
"выигранный!",  //Rus
"Kazanır!",//Tur
"Wygrywa!",    //Pol
"Vyhrává!",    //Che
"wint!",   //Net
"vinner!", //Nor
"je pobedio",  //Ser
"je pobedio",  // Cro
"nyeri!",  //Hun
"Vyhrá!",  //Slo
"wins!",   //Rom
"Victorii!",   //Mol
"печели",   //Bul
"는 이긴다!",    //KR
"の勝ち！", //Jap
"κερδίζει",    //Gre
"Vinder!", //Den
"Voittaa!",    //Fin
"Vinner!", //Swen
"Menang!"  //mal 
};
   
    /// <summary>
    /// Per-language "draw" phrases, one entry per language, in the order given by the trailing
    /// tags.
    /// </summary>
    string[] Neresheno =
        { "Draw",  //Eng
            "Draw",    //Ind
            "Match nul",//Fra
            "Remis",//Ger
            "Pareggio", //Ita                      
            "Sorteo",//Spa
            "Empate",//Bra
            "обращает",//Rus
            "Berabere",//Tur
            "Remis",//Pol
            "Remíza",   //Ces
            "Gelijkspel",//Net
            "Oavgjort", // Swen
            "Nerešeno",//Ser
            "Neriješeno", //Cro
            "Eldöntetlen",//hun
            "Remíza",//Slo
            "Draw",//Rom
            "Remiză",//Mol
            "равен резултат",//Bul
            "무승부",    //Korean
            "引き分け",    //Jap
            "Ισοπαλία",    //Grk
            "Uafgjort",    //Den
            "Tasapeli",    //Fin
            "Uavgjort",    //Nor
            "Seri"};//Mal
    private bool PrviIgrac;
    /// <summary>
    /// True when X moves next. Unesi flips it after each move and Resetuj leaves it unchanged, so
    /// the player who did not make the last move opens the next round.
    /// </summary>
    private bool Igrac1;
    private bool igrac2;
    /// <summary>
    /// Eight line overlays, one for each row, column and diagonal, in the same order that
    /// ProveriKrajIgre tests them.
    /// </summary>
    public GameObject[] Linije;
    /// <summary>
    /// Number of moves made this round; reaching 9 without a completed line means a draw.
    /// </summary>
    private int brojPoteza;
    /// <summary>
    /// Board cells 0-8, row by row. Start replaces any inspector value with nine empty cells.
    /// </summary>
    public int[] Stanje;
    private Material save;
    /// <summary>
    /// Set while a finished round's message is shown; Unesi ignores moves until Resetuj clears it.
    /// </summary>
    private bool KrajIgre;
    private int[][] mat;
    /// <summary>
    /// Objects that show the X and O marks, one per cell and indexed like Stanje.
    /// </summary>
    public GameObject[] PoljaXPolja;
    public GameObject[] PoljaYPolja;
    public GameObject loader;
    public AudioSource DugmeZvuk;
    /// <summary>
    /// Name of the object under the pointer at press time, compared against the name found on
    /// release.
    /// </summary>
    private string rez= string.Empty;

    /// <summary>
    /// Name of the button whose pressed animation is on, so the release turns off that same object.
    /// </summary>
    private string pom = string.Empty;

    /// <summary>
    /// Loads the three multiplayer tallies. Only the X key is checked because SacuvajStatistiku
    /// always writes all three together. On first run it writes zeros, and the fields keep their
    /// default 0.
    /// </summary>
    void UcitajStatistiku()
    {
        if (PlayerPrefs.HasKey("brojPobedaXMulti"))
        {
            brojPobedaX = PlayerPrefs.GetInt("brojPobedaXMulti");
            brojPobedaO = PlayerPrefs.GetInt("brojPobedaOMulti");
            brojNereseno = PlayerPrefs.GetInt("brojNeresenoMulti");
        }
        else {
            PlayerPrefs.SetInt("brojPobedaXMulti", 0);
            PlayerPrefs.SetInt("brojPobedaOMulti", 0);
            PlayerPrefs.SetInt("brojNeresenoMulti", 0);
        }

        Rezultati[0].text = brojPobedaX.ToString();
        Rezultati[1].text = brojPobedaO.ToString();
        Rezultati[2].text = brojNereseno.ToString();

    }

    /// <summary>
    /// Writes all three tallies under the same keys that UcitajStatistiku reads.
    /// </summary>
    void SacuvajStatistiku()
    {
        PlayerPrefs.SetInt("brojPobedaXMulti", brojPobedaX);
        PlayerPrefs.SetInt("brojPobedaOMulti", brojPobedaO);
        PlayerPrefs.SetInt("brojNeresenoMulti", brojNereseno);
    }

    void Start()
    {
        // Stats must load before Resetuj(1) runs, so the labels show the saved counts.
        UcitajStatistiku();
        Stanje = new int[9];
        for (int i = 0; i < 9; i++)
        {
            Stanje[i] = -1;
        }
        mat = new int[3][];
        for (int i = 0; i < 3; i++)
        {
            mat[i] = new int[3];
        }
        // Coin toss for the first round: values 0-49 of Random.Range(0, 100) let X start.
        // Otherwise Igrac1 keeps its default false and O starts.
        int pom = Random.Range(0, 100);
        if (pom < 50)
        {
            PrviIgrac = true;
            Igrac1 = true;
        }
        Resetuj(1);

    }
    /// <summary>
    /// Result codes are 1 for an O win, 2 for a draw and 3 for an X win. Tallies are bumped and
    /// saved at once. Nothing runs after the wait; the message stays up until OkDugme calls
    /// NastaviIgru.
    /// </summary>
    IEnumerator SacekajIResetuj(float t, int ishod)
    {
        // Set first, so any tap on a cell while the message is up places no mark.
        KrajIgre = true;
        if (ishod == 1)
        {
            PobedioText.SetActive(true);
            NereshenoText.SetActive(false);
            PorukaX.SetActive(false);
            PorukaY.SetActive(true);
            brojPobedaO++;
        }
        else if (ishod == 2)
        {
            PobedioText.SetActive(false);
            NereshenoText.SetActive(true);
            PorukaX.SetActive(false);
            PorukaY.SetActive(false);
            brojNereseno++;
        }
        else if (ishod == 3)
        {
            PobedioText.SetActive(true);
            NereshenoText.SetActive(false);
            PorukaX.SetActive(true);
            PorukaY.SetActive(false);
            brojPobedaX++;
        }

        Rezultati[0].text = brojPobedaX.ToString();
        Rezultati[1].text = brojPobedaO.ToString();
        Rezultati[2].text = brojNereseno.ToString();

        // Saved right away, so the new tally survives even if the scene is left before OK is
        // pressed.
        SacuvajStatistiku();
        Poruka.SetActive(true);

        yield return new WaitForSeconds(t);


    }

    /// <summary>
    /// Closes the result message and clears the board for a new round. It then counts the finished
    /// game in the shared Constants counter, whose parity DoubleCoinsScriptDrawLines uses to choose
    /// its next screen.
    /// </summary>
    void NastaviIgru()
    { 

        Poruka.SetActive(false);
        Resetuj(0);

        Constants.odigraoMiniIgricu = true;
        Constants.brojacPartijaMiniGames++;
        

    }

    /// <summary>
    /// Returns true if any row, column or diagonal has all three cells equal to vrednost. As a side
    /// effect, it shows the Linije overlay for the first match found. Example: X on cells 2, 4 and
    /// 6 fails the three rows, the three columns and the first diagonal, so the last test turns on
    /// Linije[7]. The callers shown pass only 0 or 1.
    /// </summary>
    public bool ProveriKrajIgre(int vrednost)
    {
        ///Vrsta
        if (Stanje[0] == Stanje[1] && Stanje[1] == Stanje[2] && Stanje[2] == vrednost)
        {
            Linije[0].SetActive(true);
            return true;
        }
        ///Vrsta
        if (Stanje[3] == Stanje[4] && Stanje[4] == Stanje[5] && Stanje[5] == vrednost)
        {
            Linije[1].SetActive(true);
            return true;
        }
        ///Vrsta
        if (Stanje[6] == Stanje[7] && Stanje[7] == Stanje[8] && Stanje[8] == vrednost)
        {
            Linije[2].SetActive(true);
            return true;
        }
        ///Kolona
        if (Stanje[0] == Stanje[3] && Stanje[3] == Stanje[6] && Stanje[6] == vrednost)
        {
            Linije[3].SetActive(true);
            return true;
        }
        ///Kolona
        if (Stanje[1] == Stanje[4] && Stanje[4] == Stanje[7] && Stanje[7] == vrednost)
        {
            Linije[4].SetActive(true);
            return true;
        }
        ///Kolona
        if (Stanje[2] == Stanje[5] && Stanje[5] == Stanje[8] && Stanje[8] == vrednost)
        {
            Linije[5].SetActive(true);
            return true;
        }
        ///Dijagonala
        if (Stanje[0] == Stanje[4] && Stanje[4] == Stanje[8] && Stanje[8] == vrednost)
        {
            Linije[6].SetActive(true);
            return true;
        }
        ///Dijagonala
        if (Stanje[2] == Stanje[4] && Stanje[4] == Stanje[6] && Stanje[6] == vrednost)
        {
            Linije[7].SetActive(true);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Records a move for igrac (0 for X, 1 for O), passes the turn and redraws the board. It then
    /// tests X's lines, then O's lines, then the move count. Only the player who just moved can
    /// have completed a line, because play stops at the first win. Example: if X's move is the
    /// ninth and completes a row, the round ends as an X win (code 3), not a draw.
    /// </summary>
    void Unesi(int polje, int igrac)
    {
        if (KrajIgre)
            return;
        if (igrac == 0)
        {
            ///Igrac je 0 ili 1, Stanje igraca
            Stanje[polje] = 0;
            Igrac1 = false;
        }
        else
        {
            Stanje[polje] = 1;
            Igrac1 = true;
        }
        PromeniPolja();
        brojPoteza++;


        if (ProveriKrajIgre(0))
        {
            ///3 Igrac1, 1 Igrac2, 2 Nereseno
            StartCoroutine(SacekajIResetuj(2, 3));

        }
        else if (ProveriKrajIgre(1))
        {
            StartCoroutine(SacekajIResetuj(2, 1));
        }
        else if (brojPoteza == 9)
        {
            StartCoroutine(SacekajIResetuj(2, 2));
        }

    }

    public void Resetuj(int tez)
    {
        // The cell loop runs only when Stanje holds the nine cells set up in Start.
        if (Stanje.Length > 4)
        {
            for (int j = 0; j < 9; j++)
            {
                Stanje[j] = -1;
                PoljaXPolja[j].SetActive(false);
                PoljaYPolja[j].SetActive(false);
                // Linije has eight entries (three rows, three columns, two diagonals), so there is
                // no overlay for index 8.
                if (j != 8)
                {
                    Linije[j].SetActive(false);
                }

            }
        }

        brojPoteza = 0;
        KrajIgre = false;

        Rezultati[0].text = brojPobedaX.ToString();
        Rezultati[1].text = brojPobedaO.ToString();
        Rezultati[2].text = brojNereseno.ToString();

        // Shows whose turn it is from Igrac1, which the last round left unchanged.
        if (Igrac1 == true)
        {
            TurnZnakX.SetActive(true);
            TurnZnakY.SetActive(false);
        }
        else
        {
            TurnZnakX.SetActive(false);
            TurnZnakY.SetActive(true);
        }

    }

    /// <summary>
    /// Turns on the mark for every filled cell but never hides any mark; clearing is left to
    /// Resetuj. It then shows whose turn is next and plays the move sound.
    /// </summary>
    void PromeniPolja()
    {

        for (int i = 0; i < 9; i++)
        {
            ///0 X, 1 Y, -1 nije odigran
            if (Stanje[i] == 0)
            {
                PoljaXPolja[i].SetActive(true);
            }
            else if (Stanje[i] == 1)
            {
                PoljaYPolja[i].SetActive(true);
            }
        }
        if (Igrac1 == true)
        {
            TurnZnakX.SetActive(true);
            TurnZnakY.SetActive(false);
        }
        else
        {
            TurnZnakX.SetActive(false);
            TurnZnakY.SetActive(true);
        }

        zvukPotez.Play();
    }

    // Update is called once per frame
    void Update()
    {
        // A press records the object under the pointer and starts its pressed animation.
        if (Input.GetMouseButtonDown(0))
        {
            ///tap
            rez = RaycastFunct(Input.mousePosition);
            AnimacijaDugmeta(rez, 0);
        }
        if (Input.GetMouseButtonUp(0))
        {
            // A release acts only when the press and the release hit the same named object, so
            // sliding off cancels the tap.
            if (rez != string.Empty)
            {
                string temp = RaycastFunct(Input.mousePosition);

                if (rez == temp)
                {
                    // Polje0 to Polje8 map to Stanje indices, and a move is allowed only on an
                    // empty cell. The else binds to the nearest if, so it places O when Igrac1 is
                    // false; it does not handle an occupied cell.
                    if (temp == "Polje0")
                    {
                        if (Stanje[0] == -1)
                            if(Igrac1 == true)
                            Unesi(0, 0);
                        else
                                Unesi(0, 1);
                    }
                    else if (temp == "Polje1")
                    {
                        if (Stanje[1] == -1)
                            if (Igrac1 == true)
                                Unesi(1, 0);
                        else
                                Unesi(1, 1);
                    }
                    else if (temp == "Polje2")
                    {
                        if (Stanje[2] == -1)
                            if (Igrac1 == true)
                                Unesi(2, 0);
                            else
                                Unesi(2, 1);
                    }
                    else if (temp == "Polje3")
                    {
                        if (Stanje[3] == -1)
                            if (Igrac1 == true)
                                Unesi(3, 0);
                            else
                                Unesi(3, 1);
                    }
                    else if (temp == "Polje4")
                    {
                        if (Stanje[4] == -1)
                            if (Igrac1 == true)
                                Unesi(4, 0);
                            else
                                Unesi(4, 1);
                    }
                    else if (temp == "Polje5")
                    {
                        if (Stanje[5] == -1)
                            if (Igrac1 == true)
                                Unesi(5, 0);
                            else
                                Unesi(5, 1);
                    }
                    else if (temp == "Polje6")
                    {
                        if (Stanje[6] == -1)
                            if (Igrac1 == true)
                                Unesi(6, 0);
                            else
                                Unesi(6, 1);
                    }
                    else if (temp == "Polje7")
                    {
                        if (Stanje[7] == -1)
                            if (Igrac1 == true)
                                Unesi(7, 0);
                            else
                                Unesi(7, 1);
                    }
                    else if (temp == "Polje8")
                    {
                        if (Stanje[8] == -1)
                            if (Igrac1 == true)
                                Unesi(8, 0);
                            else
                                Unesi(8, 1);
                    }
                    else if (temp == "1PL")
                    {
                        // Switches to the single-player board: hides this mode's UI and enables
                        // the single-player objects. It asks them through SendMessage to reset and
                        // reload their stats, with no error if nothing receives the message. It
                        // then deactivates this object, which stops this Update.
                        DugmeZvuk.Play();
                        Poruka.SetActive(false);
                        GornjiMulti.SetActive(false);
                        Singleplayer.SetActive(true);
                        SingleGornji.SetActive(true);
                        Singleplayer.SendMessage("Resetuj", 1, SendMessageOptions.DontRequireReceiver);
                        Singleplayer.SendMessage("UcitajStatistiku", SendMessageOptions.DontRequireReceiver);
                        this.gameObject.SetActive(false);
                    }
                    else if (temp == "ExitDugme")
                    {
                        // Exit plays a sound and activates the loader object; nothing else happens
                        // here.
                        DugmeZvuk.Play();
                        loader.SetActive(true);
                    }
                    else if (temp == "OkDugme")
                    {
                        // The OK button on the result message starts the next round.
                        NastaviIgru();
                    }

                }

            }
            // Every release clears the pressed animation, even when no action ran.
            AnimacijaDugmeta(rez, 1);

        }


    }
    /// <summary>
    /// Casts a ray of up to 30 units from the main camera through the pointer position, with z
    /// shifted by 4.71. It returns the hit object's name, or an empty string on a miss; object
    /// names serve as cell and button IDs.
    /// </summary>
    string RaycastFunct(Vector3 tach)
    {
        Vector3 whereToClick = tach + Vector3.forward * 4.71f;

        Ray ray = Camera.main.ScreenPointToRay(whereToClick);
        RaycastHit hit;


        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        else
            return string.Empty;


    }
    /// <summary>
    /// With on equal to 0, stores the name in pom and sets dugmePritisnuto to true; any other value
    /// sets it false on the stored name. This resets the pressed object even if the pointer moved,
    /// and objects without an Animator are skipped.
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
            ///on=1
            if (GameObject.Find(pom) != null)
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);

        }

    }
}
