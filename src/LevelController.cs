using UnityEngine;

/// <summary>
/// Level points and level, saved in PlayerPrefs "Nivo", "PoeniNivoa" and "PoceoLevelUp".
/// A level needs 100 points times the current level; reaching them raises the level, pays the
/// level's reward from ItemsController and opens the level-up screen. Until that screen is clicked
/// (EnableLevelIncrementation) Constants.poceoLevelUp stays true, which blocks clicks in the main
/// scene, and new points are not counted.
/// </summary>
public class LevelController : MonoBehaviour
{
    public MainSceneManager mainSceneManager;
    public ScreenFlowController screenFlowController;
    public ItemsController itemsController;
    public CoinsController coinsController;

    private int poeni;

    void Start()
    {
        // A level-up screen left open when the app closed is opened again; otherwise the saved
        // poceoLevelUp would keep blocking clicks. Delayed like ScreenFlowController's
        // LevelUpAfterTutorial, so it comes after the start dialog.
        if (Constants.poceoLevelUp)
            Invoke("TurnOnLevelUpDialog", 1f);
    }

    public void LoadOnAwakeFromEneryController()
    {
        Constants.level = PlayerPrefs.GetInt("Nivo", 1);
        Constants.poceoLevelUp = PlayerPrefs.GetInt("PoceoLevelUp", 0) == 1;
        poeni = PlayerPrefs.GetInt("PoeniNivoa", 0);
        SetProgressBar();
    }

    public void IncrementPoints(int points)
    {
        if (Constants.poceoLevelUp)
            return;

        poeni += points;
        if (poeni >= PointsForLevel())
        {
            // Points over the threshold carry into the next level.
            poeni -= PointsForLevel();
            LevelUp();
        }
        else
        {
            Save();
            SetProgressBar();
        }
    }

    public void EnableLevelIncrementation()
    {
        Constants.poceoLevelUp = false;
        Save();
    }

    public void IncrementLevelAfterTutorial()
    {
        LevelUp();
    }

    void LevelUp()
    {
        Constants.level++;
        Constants.poceoLevelUp = true;
        Save();
        SetProgressBar();

        coinsController.IncreaseNumberOfCoins(itemsController.ReturnCoinsForLevel());
        coinsController.IncreaseNumberOfDiamonds(itemsController.ReturnDiamondsForLevel());

        if (MissionsMainController.missionControl != null)
        {
            MissionsMainController.missionControl.MissionCompleted(MissionsMainController.missionName.Mission1_Level_up_3_times, 1);
            MissionsMainController.missionControl.MissionCompleted(MissionsMainController.missionName.Mission8_Level_up_5_times, 1);
        }

        mainSceneManager.StopPettingForLevelUp();
        TurnOnLevelUpDialog();
    }

    void TurnOnLevelUpDialog()
    {
        screenFlowController.TurnOnLevelUpDialog();
    }

    int PointsForLevel()
    {
        return 100 * Constants.level;
    }

    void Save()
    {
        PlayerPrefs.SetInt("Nivo", Constants.level);
        PlayerPrefs.SetInt("PoeniNivoa", poeni);
        PlayerPrefs.SetInt("PoceoLevelUp", Constants.poceoLevelUp ? 1 : 0);
    }

    void SetProgressBar()
    {
        mainSceneManager.lvlProgressBar.fillAmount = (float)poeni / PointsForLevel();
    }
}
