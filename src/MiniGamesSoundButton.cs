/*
 * Toggles sound for the whole app and shows the matching label. The PlayerPrefs key MuzikaOn holds
 * 1 for on and 2 for off, and a missing key counts as on.
 */
using UnityEngine;

public class MiniGamesSoundButton : MonoBehaviour
{
	public static GameObject soundButtonInstance = null;

	public GameObject SoundOFFLabel;

	public GameObject SoundONLabel;

	private void Start()
	{
		// Published for other scripts once Start runs; it stays null before that.
		MiniGamesSoundButton.soundButtonInstance = base.gameObject;
	}

	private void OnEnable()
	{
		this.SetUpButtonLook();
	}

	private void SetUpButtonLook()
	{
		if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1)
		{
			this.SoundOFFLabel.SetActive(false);
			this.SoundONLabel.SetActive(true);
		}
		else
		{
			this.SoundOFFLabel.SetActive(true);
			this.SoundONLabel.SetActive(false);
		}
	}

	public void SoundButtonClicked()
	{
		if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1)
		{
			PlayerPrefs.SetInt("MuzikaOn", 2);
			AudioListener.volume = 0f;
			Constants.muzika = false;
		}
		else
		{
			PlayerPrefs.SetInt("MuzikaOn", 1);
			AudioListener.volume = 1f;
			Constants.muzika = true;
		}
		this.SetUpButtonLook();
	}
}
