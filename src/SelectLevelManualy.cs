/*
 * Picks a random mission and level for each Draw lines round and switches the scene's UI between
 * tutorial, game and end screens. Start clears the video flag and calls Pokreni after 0.2 seconds.
 * Pokreni chooses a mission child from a range that moves with the static round counter, reports
 * round-count missions, stores the pick in Mission.selectedMission and activates the level holder.
 * MozeUcitavanje then picks and unlocks a random level, showing the tutorial once per PlayerPrefs
 * key or else the game. PromeniMisiju and PromeniLevel reload the active scene; static fields keep
 * their values through the reload, so the round counter keeps growing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SelectLevelManualy : MonoBehaviour
{
    public GameObject misijeHolder;
    public GameObject leveliHolder;
    public GameObject sveOstalo;
    public GameObject tutorijal;
    public GameObject noviCanvas;
    public GameObject tajmer;
    public GameObject hudHolder;

    /// <summary>
    /// Counts rounds started; being static it survives scene reloads and selects the mission band
    /// in Pokreni.
    /// </summary>
    public static int partijaPoRedu;
    //Za pracenje dostignuca
    public static int brojOsvojenihPoena;
    public static int brojOsvojenihNovcica;
    /// <summary>
    /// Index of the mission child chosen by the latest Pokreni call.
    /// </summary>
    public static int kojaTabla;

    /// <summary>
    /// Set by OdgledaoVideoDrawLines and cleared in Start, so it stays true only until the next
    /// scene load.
    /// </summary>
    public static bool odgledaoVideoDrawLines = false;

    public GameObject krajEkran;
    public GameObject revievEkranPrvi;
    public GameObject revievEkranDrugi;


    void Start () 
    {
        odgledaoVideoDrawLines = false;

        Invoke("Pokreni", 0.2f);
		
    }

    public void Pokreni()
    {
        int brojMisija = misijeHolder.transform.childCount;

        int redniBrojMisije = 0;

        Debug.Log("************* Partija po redu: ************* " + partijaPoRedu);

        // Integer Random.Range excludes its maximum, so each band's upper bound is one past the
        // last index; for example round 7 falls in the below-10 band and picks 0 to 3.
        if (partijaPoRedu == 0)
        {
            redniBrojMisije = 0;
        }
        else if(partijaPoRedu < 5)
        {
            //0,1
            redniBrojMisije = Random.Range(0, 2);
        }
        else if(partijaPoRedu < 10)
        {
            //0,1,2,3
            redniBrojMisije = Random.Range(0, 4);
        }
        else if (partijaPoRedu < 15)
        {
            //2,3
            redniBrojMisije = Random.Range(2, 4);
        }
        else if (partijaPoRedu < 20)
        {
            //3,4
            redniBrojMisije = Random.Range(3, 5);
        }
        else
        {
            //4,5,6 
            redniBrojMisije = Random.Range(4, 7);
        }

        kojaTabla = redniBrojMisije;
        // Incremented after the pick, so the very first round always gets index 0 and the
        // thresholds below test the new count.
        partijaPoRedu++;

        // Each threshold is tested on its own, so at 20 rounds the 5, 10, 15 and 20 missions are
        // all reported again on every call; the null checks skip reporting when no mission
        // controller exists.
        if (partijaPoRedu >= 5)
        {
            if (MissionsMainController.missionControl != null)
            {
                MissionsMainController.missionControl.MissionCompleted(MissionsMainController.missionName.Mission28_Show_us_what_youve_got_Complete_5_rounds_in_a_row_in_the_game_Draw_lines, 1);
            }
        }
        if (partijaPoRedu >= 10)
        {
            if (MissionsMainController.missionControl != null)
            {
                MissionsMainController.missionControl.MissionCompleted(MissionsMainController.missionName.Mission38_Are_you_up_for_the_challenge_Complete_10_rounds_in_a_row_in_the_game_Draw_lines, 1);
            }
        }
        if (partijaPoRedu >= 15)
        {
            if (MissionsMainController.missionControl != null)
            {
                MissionsMainController.missionControl.MissionCompleted(MissionsMainController.missionName.Mission40_Complete_15_rounds_in_a_row_in_the_game_Draw_lines, 1);
            }
        }
        if (partijaPoRedu >= 20)
        {
            if (MissionsMainController.missionControl != null)
            {
                MissionsMainController.missionControl.MissionCompleted(MissionsMainController.missionName.Mission46_It_is_time_to_show_what_youre_made_of_Complete_20_rounds_in_a_row_in_the_game_Draw_lines, 1);
            }
        }
        if (partijaPoRedu >= 30)
        {
            if (MissionsMainController.missionControl != null)
            {
                MissionsMainController.missionControl.MissionCompleted(MissionsMainController.missionName.Mission50_Complete_30_rounds_in_a_row_in_the_game_Draw_Lines, 1);
            }
        }
        if (partijaPoRedu >= 40)
        {
            if (MissionsMainController.missionControl != null)
            {
                MissionsMainController.missionControl.MissionCompleted(MissionsMainController.missionName.Mission54_Complete_40_rounds_in_a_row_in_the_game_Draw_Lines, 1);
            }
        }

        // Each mission child must carry the Mission component on its first child, and the chosen
        // index must be below the child count or GetChild throws.
        Mission.selectedMission = misijeHolder.transform.GetChild(redniBrojMisije).GetChild(0).GetComponent<Mission>();
        Debug.Log( Mission.selectedMission.missionTitle);

        leveliHolder.SetActive(true);

    }

    public void MozeUcitavanje()
    {
        // Levels nest as leveliHolder, its first child, a group, then a level; a group is picked
        // uniformly and then a level inside it, so levels in smaller groups come up more often.
        int redniBrojMoraLevela = leveliHolder.transform.GetChild(0).childCount;

        int brojLevela = Random.Range(0, redniBrojMoraLevela);

        int brojIzBrojeva = leveliHolder.transform.GetChild(0).GetChild(brojLevela).childCount;

        int drugiBroj = Random.Range(0, brojIzBrojeva);

        TableLevel.selectedLevel = leveliHolder.transform.GetChild(0).GetChild(brojLevela).GetChild(drugiBroj).GetComponent<TableLevel>();
        // Clears the lock flag on the chosen level.
        TableLevel.selectedLevel.isLocked = false;

        Debug.Log( "zavrsio podesavanje " + TableLevel.selectedLevel.ID);

        // Only the key's presence marks the tutorial as seen; the stored value is never read here.
        if (!PlayerPrefs.HasKey("tutorijalDrawLines"))
        {
            PlayerPrefs.SetString("tutorijalDrawLines", "sss");

            UpaliTutorijal();
        }
        else
        {
            UpaliIgru();
        }   
    }

    /// <summary>
    /// Shows the gameplay objects and hides the tutorial and new canvas; UpaliTutorijal sets the
    /// opposite active states on the same objects.
    /// </summary>
    public void UpaliIgru()
    {
        tutorijal.SetActive(false);
        sveOstalo.SetActive(true);
        noviCanvas.SetActive(false);
        tajmer.SetActive(true);
        hudHolder.SetActive(true);
    }

    void UpaliTutorijal()
    {
        tutorijal.SetActive(true);
        sveOstalo.SetActive(false);
        noviCanvas.SetActive(false);
        tajmer.SetActive(false);
        hudHolder.SetActive(false);
    }

    public void PromeniMisiju()
    {
        Debug.Log("**************** Promena Misije ************** ");

        // Reloading runs Start again, so a new mission is drawn with the increased round counter.
        Application.LoadLevel(Application.loadedLevel);

    }

    /// <summary>
    /// Repeats the random selection of MozeUcitavanje, storing the pick in the static
    /// TableLevel.selectedLevel before the scene is reloaded.
    /// </summary>
    public void PromeniLevel()
    {
        int redniBrojMoraLevela = leveliHolder.transform.GetChild(0).childCount;

        int brojLevela = Random.Range(0, redniBrojMoraLevela);

        int brojIzBrojeva = leveliHolder.transform.GetChild(0).GetChild(brojLevela).childCount;

        int drugiBroj = Random.Range(0, brojIzBrojeva);

        Debug.Log("Level: " + brojLevela + "u: " + drugiBroj);

        TableLevel.selectedLevel = leveliHolder.transform.GetChild(0).GetChild(brojLevela).GetChild(drugiBroj).GetComponent<TableLevel>();
        TableLevel.selectedLevel.isLocked = false;

        Application.LoadLevel(Application.loadedLevel);

    }

    /// <summary>
    /// Records the watched video and replaces both review screens with the end screen.
    /// </summary>
    public void OdgledaoVideoDrawLines()
    {
        odgledaoVideoDrawLines = true;

        revievEkranPrvi.SetActive(false);
        revievEkranDrugi.SetActive(false);
        krajEkran.SetActive(true);
        
    }

	


}
