/*
 * Each time the mini-games screen is enabled, it scrolls back to the top and resizes two elements
 * to the screen's aspect ratio. It also colors every title brown for Thai and white otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniGamesScreenFixer : MonoBehaviour
{
	public ScrollRect scroll;

	public RectTransform[] transformElement;

	public Text[] titleTXT;

	private void OnEnable()
	{
		this.scroll.verticalNormalizedPosition = 1f;
		this.SetButtonSize();
		string a = PlayerPrefs.GetString("jezik", "Engleski");
		if (a == "Tajlandski")
		{
			Color32 color = new Color32(112, 83, 41, byte.MaxValue);
			for (int i = 0; i < this.titleTXT.Length; i++)
			{
				this.titleTXT[i].color = color;
			}
		}
		else
		{
			Color32 color2 = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);
			for (int j = 0; j < this.titleTXT.Length; j++)
			{
				this.titleTXT[j].color = color2;
			}
		}
	}

	private void SetButtonSize()
	{
		float num = (float)Screen.width / (float)Screen.height;
		// At 16:9, x ≈ 655.47 × 1.778 − 1.35 ≈ 1163.9 and x2 ≈ 2327.8; transformElement needs at
		// least two entries.
		float x = 655.4667f * num - 1.3546667f;
		float x2 = 1307.3334f * num + 3.6266668f;
		this.transformElement[0].sizeDelta = new Vector2(x, 450f);
		this.transformElement[1].sizeDelta = new Vector2(x2, 450f);
	}
}
