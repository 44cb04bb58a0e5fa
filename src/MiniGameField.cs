/*
 * Fills one row of the mini-games list: its icon, title, colors and which action button shows.
 * SetPlayDownloadButton and TurnOnNativeAdButton set the same five objects in opposite ways, so
 * whichever runs last decides the row's state. SetAdIconForExternalApp only hides adChoice2, so a
 * later TurnOnNativeAdButton shows it again.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class MiniGameField : MonoBehaviour
{
	public bool externalApp;
	public Image icon;

	public Text gameNameTXT;

	public GameObject buttonHolder;

	public GameObject buttonPlay;

	public GameObject buttonDownload;

	public GameObject buttonInstall;

	public GameObject adChoice;

	public GameObject adChoice2;

	public Text installText;

	public Font nativeAdFont;

	public void SetIcon(string arg)
	{
		this.icon.overrideSprite = Resources.Load<Sprite>("MiniIgreIkonice/" + arg);
		this.SetAdIconForExternalApp();
	}

	public void SetImageForNativeAd(string arg)
	{
		// arg is not used; the image always comes from the file at Constants.putanjaDoLogoa, and a
		// missing file leaves the current sprite.
		string path = Constants.putanjaDoLogoa;
		if (File.Exists(path))
		{
			byte[] data = File.ReadAllBytes(path);
			// LoadImage resizes the texture to the image, so 128x128 is only the starting size;
			// the sprite then spans the whole texture with a centered pivot.
			Texture2D texture2D = new Texture2D(128, 128);
			texture2D.LoadImage(data);
			this.icon.sprite = Sprite.Create(texture2D, new Rect(0f, 0f, (float)texture2D.width, (float)texture2D.height), new Vector2(0.5f, 0.5f));
		}
	}

	public void SetGameName(string arg, bool nativeAd)
	{
		string a = PlayerPrefs.GetString("jezik", "Engleski");
		if (a == "Tajlandski")
		{
			Color32 color = new Color32(112, 83, 41, byte.MaxValue);
			this.gameNameTXT.color = color;
		}
		else
		{
			Color32 color2 = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);
			this.gameNameTXT.color = color2;
		}
		if (nativeAd)
		{
			// The font is only ever switched to nativeAdFont here, never back.
			this.gameNameTXT.font = this.nativeAdFont;
		}
		this.gameNameTXT.text = arg;
	}

	public void SetButtonName(string arg)
	{
		this.buttonHolder.name = arg;
	}

	public void SetBoxColliderWidth()
	{
		float num = (float)Screen.width / (float)Screen.height;
		// Width scales with aspect ratio: at 16:9, 910 × 1.778 − 3.6 ≈ 1614.2, while the height
		// stays 615.
		float x = 910f * num - 3.6f;
		this.buttonHolder.GetComponent<BoxCollider>().size = new Vector3(x, 615f, 1f);
	}

	public void SetPlayDownloadButton(bool playEnabled)
	{
		this.buttonPlay.SetActive(playEnabled);
		this.buttonDownload.SetActive(!playEnabled);
		this.buttonInstall.SetActive(false);
		this.adChoice.SetActive(false);
		this.adChoice2.SetActive(false);
	}

	public void SetAdIconForExternalApp()
	{
		if (this.externalApp)
		{
			this.adChoice2.SetActive(false);
		}
	}

	public void TurnOnNativeAdButton()
	{
		this.buttonPlay.SetActive(false);
		this.buttonDownload.SetActive(false);
		this.buttonInstall.SetActive(true);
		this.adChoice.SetActive(true);
		this.adChoice2.SetActive(true);
	}

	public void SetTextForNativeInstall(string arg)
	{
		this.installText.font = this.nativeAdFont;
		this.installText.text = arg;
	}
}
