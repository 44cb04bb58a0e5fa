/*
 * Holds the configured mission list as a persistent singleton and records mission progress in
 * PlayerPrefs. Game code reports events through MissionCompleted with an enum ID, which is mapped
 * to a list index; only missions whose activeMission flag MissionController has set gain progress.
 * Progress counters are stored under each mission's mission_name, and completion under a key built
 * from the list index. SetMissionCompleted writes that key and refreshes the mission screen, while
 * ReturnMissionElements gives MissionController a snapshot of one mission for drawing its button.
 */
using UnityEngine;

public class MissionsMainController : MonoBehaviour {

    public static MissionsMainController missionControl; 

    /// <summary>
    /// Identifies missions for MissionCompleted. List entries carry the matching missionID, and an
    /// entry's position in missionList, not the enum value, becomes the index used in saved keys.
    /// </summary>
    public enum missionName
    {
        Mission0_Go_through_the_tutorial,
        Mission1_Level_up_3_times,
        Mission2_Earn_20_coins_in_Draw_lines_game,
        Mission3_Match_10_fruits_at_once_in_the_game_Juicy_Splash,
        Mission4_Make_your_pet_repeat_what_you_say_10_times,
        Mission5_Win_20_coins_by_playing_Tic_Tac_Toe,
        Mission6_Cuddle_with_your_pet_for_10_seconds,
        Mission7_Earn_50_coins_by_playing_the_Juicy_Splash_game,
        Mission8_Level_up_5_times,
        Mission9_Keep_yourself_busy_Earn_50_coins_in_Draw_lines_game,
        Mission10_Level_up_5_times_in_a_row_in_the_Juicy_Splash_game,
        Mission11_Win_5_times_in_a_row_in_Tic_Tac_Toe_game_in_easy_mode,
        Mission12_Earn_3_stars_in_the_game_Juicy_Splash_5_times,
        Mission13_Make_your_pet_repeat_what_you_say_5_times,
        Mission14_Its_time_for_some_brain_exercise_Earn_70_coins_in_the_game_Draw_lines,
        Mission15_Cuddle_with_your_pet_for_5_seconds,
        Mission16_Earn_70_coins_by_playing_the_game_Juicy_Splash,
        Mission17_Win_10_times_in_a_row_in_Tic_Tac_Toe_game_in_easy_mode,
        Mission18_Reach_a_score_of_4000_in_the_game_Juicy_Splash,
        Mission19_Win_5_times_in_the_game_Tic_Tac_Toe_in_medium_mode,
        Mission20_Play_the_game_Draw_lines_5_times,
        Mission21_Play_the_game_Tic_tac_Toe_5_times_today,
        Mission22_Play_the_Juicy_Splash_game_5_times,
        Mission23_Earn_100_coins_in_Draw_lines_game_Can_you_do_it,
        Mission24_Play_the_game_Draw_lines_10_times,
        Mission25_Reach_a_score_of_5000_in_the_game_Juicy_Splash,
        Mission26_Win_10_times_in_the_game_Tic_Tac_Toe_in_medium_mode,
        Mission27_Match_5_fruits_at_once_in_a_game_the_Juicy_Splash_game,
        Mission28_Show_us_what_youve_got_Complete_5_rounds_in_a_row_in_the_game_Draw_lines,
        Mission29_Take_a_picture_of_your_pet_in_5_different_outfits,
        Mission30_Complete_the_level_with_3_more_moves_left_in_the_Juicy_splash_game,
        Mission31_Challenge_yourself_today_and_play_Tic_Tac_Toe_10_times_today,
        Mission32_Complete_level_with_5_more_moves_left_in_the_Juicy_splash_game,
        Mission33_Have_3_victories_in_the_game_Tic_Tac_Toe_in_hard_mode,
        Mission34_Earn_coins_and_get_your_pet_something_nice_Play_the_game_Draw_lines_15_times,
        Mission35_Take_a_picture_of_your_pet_in_10_different_outfits,
        Mission36_Level_up_10_times_in_a_row_in_the_game_Juicy_Splash,
        Mission37_Pet_your_little_monster_5_times_today,
        Mission38_Are_you_up_for_the_challenge_Complete_10_rounds_in_a_row_in_the_game_Draw_lines,
        Mission39_Play_the_Juicy_Splash_game_10_times,
        Mission40_Complete_15_rounds_in_a_row_in_the_game_Draw_lines,
        Mission41_Reach_a_score_of_7000_in_the_game_Juicy_Splash,
        Mission42_Earn_coins_and_get_your_pet_something_pretty_by_playing_the_game_Tic_Tac_Toe_15_times_today,
        Mission43_Reach_a_score_of_10000_in_the_game_Juicy_Splash,
        Mission44_Cuddle_your_pet_10_times_today,
        Mission45_Play_the_Juicy_Splash_game_20_times,
        Mission46_It_is_time_to_show_what_youre_made_of_Complete_20_rounds_in_a_row_in_the_game_Draw_lines,
        Mission47_Have_7_victories_in_the_game_Tic_Tac_Toe_in_hard_mode,
        Mission48_Earn_100_coins_by_playing_the_game_Juicy_Splash,
        Mission49_Match_15_fruits_at_once_in_the_game_Juicy_Splash,
        Mission50_Complete_30_rounds_in_a_row_in_the_game_Draw_Lines,
        Mission51_Keep_yourself_busy_and_play_Tic_tac_Toe_20_times_today_Youll_earn_many_coins,
        Mission52_Reach_a_score_of_12000_in_the_game_Juicy_Splash,
        Mission53_Win_50_coins_by_playing_Tic_Tac_Toe,
        Mission54_Complete_40_rounds_in_a_row_in_the_game_Draw_Lines,
        Mission55_Reach_a_score_of_14000_in_the_game_Juicy_Splash
    };

    public enum missionRewardType
    {
        Diamonds,
        Coins
    }; 

    [System.Serializable]
    public class Missions
    {
        /// <summary>
        /// Serves as the PlayerPrefs key for the progress counter and as the prefix for per-part
        /// keys, so entries sharing a name would share progress.
        /// </summary>
        public string mission_name;
        public missionName missionID;
        /// <summary>
        /// Passed by MissionController to the XML parser to get the mission text.
        /// </summary>
        public int xmlNumberForMission;

        public bool onlyOneMission;
        public bool multipleSameMissions;
        public bool multipleDiffMissions;
        /// <summary>
        /// Target count; the stored counter is clamped to it.
        /// </summary>
        public int missionNumberToComplete;

        public missionRewardType rewardType; 
        public int rewardAmount;

        /// <summary>
        /// Runtime flag set by MissionController; the mission gains no progress while it is false.
        /// </summary>
        public bool activeMission;
    }
    [System.Serializable]
    public class MissionsFinal : Malee.ReorderableArray<Missions> { }

    [Malee.Reorderable]
    public MissionsFinal missionList;

    string[] achievementCodesIOS = new string[]
    {
        "oscar.levelup",
        "oscar.gameison",
        "oscar.spreadthelove",
        "oscar.caketime",
        "oscar.brokenrecord",
        "oscar.rainingcake",
        "oscar.tapthecolor",
        "oscar.exerciseyourbrain",
        "oscar.sweettooth",
        "oscar.magicpotion",
        "oscar.drawlineschallenge",
        "oscar.fancydecorator",
        "oscar.reflextest",
        "oscar.staybrainfit",
        "oscar.photosession",
        "oscar.cakeboss",
        "oscar.battleoffruits",
        "oscar.tictactoehardmode",
        "oscar.tictactoe20times",
        "oscar.proveyourself",
    };

    /// <summary>
    /// Linear scan that returns the first entry with the given ID; when none matches it returns 0,
    /// so the event is applied to the first entry.
    /// </summary>
    int missionsIndex(missionName sentMission)
    {
        // run through the missions until ids match
        int index = 0;
        for (int i = 0; i < missionList.Length; i++)
        {
            if (missionList[i].missionID == sentMission)
            {
                index = i;
                break;
            }
        }
        return index;
    }

    /// <summary>
    /// Keeps the first instance across scene loads and destroys later copies, so mission data and
    /// active flags survive scene changes.
    /// </summary>
    void Awake() {
        if (missionControl != null) {
            GameObject.Destroy (gameObject);
        } else {
            missionControl = this;
            GameObject.DontDestroyOnLoad (gameObject);
        }
    }

    /// <summary>
    /// Sets the static reference again to the component on this object.
    /// </summary>
    void Start() {
        missionControl = GetComponent<MissionsMainController> ();
    }

    public void MissionCompleted(missionName whatMission2, int amount, int whatPart = 0) {
        // three cases, 
        //a) mission only happens once in a game and needs to finish as we play game ( never starts more than once by code) 
        //b) mission starts and ends during one game (ie: earn 10 coins in game xxx)
        //c) mission already active and started, new event for mission should happen to add x, ( ie hair - 5 photos in 3 days )

        int nowMission = missionsIndex(whatMission2);

        // Completion is final: once the key exists, further events are ignored.
        if (IsMissionCompleted(nowMission))//If Mission is already completed, skip it
        {
            return;
        }

        // Inactive missions ignore events, and MissionController activates at most five at a time.
        if (missionList[nowMission].activeMission)
        {
            // Each distinct whatPart counts once: its own key is written the first time, and later
            // events with that part fail this test. With target 5, counter 4 and amount 3, the sum
            // of 7 is clamped to 5 and the mission completes.
            if (missionList[nowMission].multipleDiffMissions && !PlayerPrefs.HasKey(missionList[nowMission].mission_name + whatPart.ToString()))
            {
                PlayerPrefs.SetString(missionList[nowMission].mission_name + whatPart.ToString(), "mission");

                int nowMissionNumber = PlayerPrefs.GetInt(missionList[nowMission].mission_name, 0);
                nowMissionNumber = nowMissionNumber + amount;
                if (nowMissionNumber > missionList[nowMission].missionNumberToComplete)
                    nowMissionNumber = missionList[nowMission].missionNumberToComplete;
                PlayerPrefs.SetInt(missionList[nowMission].mission_name, nowMissionNumber);

                if (nowMissionNumber >= missionList[nowMission].missionNumberToComplete)
                {
                    SetMissionCompleted(nowMission);
                }

            }
            else if (missionList[nowMission].multipleSameMissions)
            {
                // Every event adds amount, so repeats of the same kind accumulate; clamping and
                // completion work as in the branch above.
                int nowMissionNumber = PlayerPrefs.GetInt(missionList[nowMission].mission_name, 0);
                nowMissionNumber = nowMissionNumber + amount;
                if (nowMissionNumber > missionList[nowMission].missionNumberToComplete)
                    nowMissionNumber = missionList[nowMission].missionNumberToComplete;
                PlayerPrefs.SetInt(missionList[nowMission].mission_name, nowMissionNumber);

                if (nowMissionNumber >= missionList[nowMission].missionNumberToComplete)
                {
                    SetMissionCompleted(nowMission);
                }
            }
            else if (missionList[nowMission].onlyOneMission)
            {
                // Reward The Mission Once!
                PlayerPrefs.SetInt(missionList[nowMission].mission_name, 1);
                // Completes on the first event regardless of amount or target; the counter value
                // of 1 written above is what the progress text then shows.
                SetMissionCompleted(nowMission);

            }
        }
    }

    /// <summary>
    /// Writes the completion key that IsMissionCompleted reads in both controllers. Then, if they
    /// exist in the loaded scene, it refreshes MissionController's badge and triggers the
    /// notification animation. Both lookups are by GameObject name, so renaming those objects stops
    /// the refresh without any error.
    /// </summary>
    void SetMissionCompleted(int whatMission)
    {
        PlayerPrefs.SetString("zadatak" + whatMission.ToString(), "ispunjen");

        if (GameObject.Find("MissionController"))
        {
            GameObject.Find("MissionController").GetComponent<MissionController>().CheckCompletedMissions();
        }

        if (GameObject.Find("MisijeNotifikacija"))
        {
            GameObject.Find("MisijeNotifikacija").GetComponent<Animator>().SetTrigger("spustiAnim");

        }

    }
    
    /// <summary>
    /// Returns a new MissionElement on each call, so changes to it do not touch the list. The
    /// completed count is read from the same PlayerPrefs counter that MissionCompleted writes, and
    /// it is 0 before any progress.
    /// </summary>
    public MissionElement ReturnMissionElements(int mission)
    {
		MissionElement newMissionElement = new MissionElement (); 
        newMissionElement.mission_name = missionList [mission].mission_name;
        newMissionElement.xmlNumber = missionList [mission].xmlNumberForMission; 
        newMissionElement.numberOfMissionToComplete = missionList [mission].missionNumberToComplete;
        int currentMissionNum = PlayerPrefs.GetInt (missionList [mission].mission_name.ToString (), 0);
        newMissionElement.numberOfCompletedMissions = currentMissionNum;
        newMissionElement.numberOfCoins = missionList [mission].rewardAmount;
        newMissionElement.rewardType = missionList [mission].rewardType; 
        return newMissionElement;
    }

	public int TotalNumberOfMissions()
	{
		return missionList.Length;
	}

	/// <summary>
	/// Clears only the in-memory flags, which are not stored in PlayerPrefs; MissionController
	/// rebuilds them by calling this before SetActiveMission.
	/// </summary>
	public void ResetAllMisions()
	{
		for (int i = 0; i < missionList.Length; i++)
		{
			missionList [i].activeMission = false; 
		}
	}

	/// <summary>
	/// Called by MissionController for each mission it activates, right after ResetAllMisions.
	/// </summary>
	public void SetActiveMission(int mission)
	{
		missionList [mission].activeMission = true; 
	}

    /// <summary>
    /// Same key check as MissionController.IsMissionCompleted; both must build the key the same way
    /// for a completion to show in the list.
    /// </summary>
    bool IsMissionCompleted(int mission)
    {
        if (PlayerPrefs.HasKey("zadatak" + mission.ToString()))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
