// Stands in for the level-select kit's UIEvents behind Draw Lines (the kit's code is not in src/):
// the handlers of its buttons.
using UnityEngine;

public class UIEvents : MonoBehaviour
{
	// A group's pointer shows that group of levels.
	public void PointerButtonEvent(Pointer pointer)
	{
		pointer.group.gameObject.SetActive(true);
	}

	public void ResumeGameButtonEvent()
	{
		GameManager.isRunning = true;
	}
}
