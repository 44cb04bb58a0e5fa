// Stands in for the level-select kit's Mission behind Draw Lines (the kit's code is not in src/):
// one mission (a board of levels), and the mission chosen to play.
using UnityEngine;

public class Mission : MonoBehaviour
{
	public static Mission selectedMission;

	public string missionTitle;
}
