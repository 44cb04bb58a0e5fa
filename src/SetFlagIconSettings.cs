/*
 * Shows the saved language's name in the flag holder's text. When the "R" preference is 1 and a
 * RateUsButton exists, it hides that button and repositions two other buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetFlagIconSettings : MonoBehaviour
{
	public Transform flagHolder;
	public Sprite[] flags;

	/// <summary>
	/// The int stored under "FLAG" indexes this array, so only values 0 to 25 map to a name.
	/// </summary>
	private string[] languages = new string[] { "English", "Français", "Pусский", "Español", "Italiano",
												"Português", "Deutsch", "Türk", "中文", "日本語", "한국어/조선말",
												"Melayu", "Norsk", "Svenska", "Polski", "Nederlands",
												"Srpski", "Hrvatski", "Magyar", "Română", "Việt",
												"ภาษาไทย", "Indonesia", "Danske", "Čeština", "العربية" };

	private int selectedFlag;

	void OnEnable()
	{
		// This is read in OnEnable, so the label refreshes each time the object is re-enabled.
		selectedFlag = PlayerPrefs.GetInt("FLAG", 0);

		flagHolder.GetComponent<Text>().text = languages[selectedFlag];
	}

	void Start()
	{
		if(PlayerPrefs.GetInt("R", 0) == 1 && GameObject.Find("RateUsButton") != null)
		{
			GameObject.Find("RateUsButton").SetActive(false);

			GameObject.Find("VisitOurPageButton").GetComponent<RectTransform>().localPosition = new Vector3(1.6f, -185.0f, 0.0f);
			GameObject.Find("PrivacyPolicyButton").GetComponent<RectTransform>().localPosition = new Vector3(1.6f, -255.0f, 0.0f);

			PlayerPrefs.SetInt("R", 1);
		}
	}
}
