/*
 * Builds a clickable pointer UI object for a level group, links it to that group's Group
 * component, and sends its clicks to the scene's UIEvents handler.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pointer : MonoBehaviour
{
	public Group group;
	public static void CreatePointer(int groupIndex, GameObject levelsGroup, GameObject pointerPrefab, Transform pointersParent)
	{
		if (levelsGroup == null|| pointerPrefab == null || pointersParent == null )
		{
			return;
		}

		GameObject pointer = Instantiate(pointerPrefab, Vector3.zero, Quaternion.identity);
		pointer.transform.SetParent(pointersParent);
		pointer.name = "Pointer-" + CommonUtil.IntToString(groupIndex + 1);
		pointer.transform.localScale = Vector3.one;
		// Zeroing both offsets makes the RectTransform fill its anchor area inside the new parent.
		pointer.GetComponent<RectTransform>().offsetMax = Vector2.zero;
		pointer.GetComponent<RectTransform>().offsetMin = Vector2.zero;

		pointer.GetComponent<Pointer>().group = levelsGroup.GetComponent<Group>();

		pointer.GetComponent<Button>().onClick.AddListener(delegate
		{
			// UIEvents is looked up when the button is clicked, not when the pointer is created.
			UIEvents uiEvents = FindObjectOfType<UIEvents>();
			uiEvents.PointerButtonEvent(pointer.GetComponent<Pointer>());
		});
	}
}
