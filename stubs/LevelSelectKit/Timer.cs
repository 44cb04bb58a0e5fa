// Stands in for the level-select kit's Timer behind Draw Lines (the kit's code is not in src/):
// counts the seconds of a round; Pause stops the count and Resume goes on.
using UnityEngine;

public class Timer : MonoBehaviour
{
	float seconds;
	bool paused;

	void Update()
	{
		if (!paused)
		{
			seconds += Time.deltaTime;
		}
	}

	public void Pause()
	{
		paused = true;
	}

	public void Resume()
	{
		paused = false;
	}
}
