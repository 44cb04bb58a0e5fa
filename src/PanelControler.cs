/*
 * Insets the panel equally on both sides by an amount that grows with aspect ratio: at 16:9,
 * 694.24 × 1.778 − 320.68 ≈ 913.5 per side.
 */
using UnityEngine;

public class PanelControler : MonoBehaviour
{
	private void Start()
	{
		float aspect = (float)Screen.width / (float)Screen.height;
		float inset = 694.23737f * aspect - 320.67804f;
		base.GetComponent<RectTransform>().offsetMax = new Vector2(-inset, base.GetComponent<RectTransform>().offsetMax.y);
		base.GetComponent<RectTransform>().offsetMin = new Vector2(inset, base.GetComponent<RectTransform>().offsetMin.y);
	}

	private void OnEnable()
	{
	}
}
