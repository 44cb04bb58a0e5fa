/*
 * Holds one mission's settings and progress as public fields with no logic, and counters start at
 * zero.
 */
using UnityEngine;

public class MissionElement
{
    public string mission_name;
    public int xmlNumber = 0;
    public bool multipleTasks;
    
    public int numberOfMissionToComplete = 0;
    /// <summary>
    /// Nothing here keeps this at or below numberOfMissionToComplete.
    /// </summary>
    public int numberOfCompletedMissions = 0;

    public int numberOfCoins = 0;

    public MissionsMainController.missionRewardType rewardType;
}
