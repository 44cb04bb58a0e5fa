// Stands in for the level-select kit's GameManager behind Draw Lines (the kit's code is not in src/):
// whether a round is running, and the round's timer.
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public static bool isRunning;

	public Timer timer;
}
