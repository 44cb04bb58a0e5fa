// Stands in for the level-select kit's UIEvents behind Draw Lines (the kit's code is not in src/):
// the handlers of its buttons.
using UnityEngine;

public class UIEvents : MonoBehaviour
{
	public GameObject pauseDialog;

	// A group's pointer shows that group of levels.
	public void PointerButtonEvent(Pointer pointer)
	{
		pointer.group.gameObject.SetActive(true);
	}

	// The pause button stops the round and opens the pause menu.
	public void PauseGameButtonEvent()
	{
		GameManager.isRunning = false;
		pauseDialog.SetActive(true);
	}

	public void ResumeGameButtonEvent()
	{
		GameManager.isRunning = true;
	}
}
