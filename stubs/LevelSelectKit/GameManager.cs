// Stands in for the level-select kit's GameManager behind Draw Lines (the kit's code is not in src/):
// whether a round is running, the round's timer, and the level's board: while the round runs, a tap
// through the main camera on one of the board's dots draws its line; the last line completes the
// level, which adds its points and coins to the round's counts and goes on to the next level.
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public static bool isRunning;

	public Timer timer;
	public Transform board;
	public int points = 30, coins = 5;

	void Start()
	{
		isRunning = true;
	}

	void Update()
	{
		RaycastHit hit;
		if (!isRunning || !Input.GetMouseButtonDown(0) || !Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) || hit.transform.parent != board)
			return;
		hit.transform.gameObject.SetActive(false);
		foreach (Transform dot in board)
			if (dot.gameObject.activeSelf)
				return;
		SelectLevelManualy.brojOsvojenihPoena += points;
		SelectLevelManualy.brojOsvojenihNovcica += coins;
		HudKontrola.hudKontrola.PodesiNovcice();
		HudKontrola.hudKontrola.PodesiPoene();
		FindObjectOfType<SelectLevelManualy>().PromeniMisiju();
	}
}
