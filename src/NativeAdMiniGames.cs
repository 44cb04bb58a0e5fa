/*
 * Each time it is enabled, loads the image file at Constants.putanjaDoLogoa into adImage. A
 * missing file leaves the sprite unchanged, and the three text fields are not set here.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class NativeAdMiniGames : MonoBehaviour
{
	public Image adImage;
	public Text adTitle;
	public Text adDescription;
	public Text callToAction;

	private void OnEnable()
	{
		string path = Constants.putanjaDoLogoa;
		if (File.Exists(path))
		{
			byte[] data = File.ReadAllBytes(path);
			Texture2D texture2D = new Texture2D(128, 128);
			texture2D.LoadImage(data);
			this.adImage.sprite = Sprite.Create(texture2D, new Rect(0f, 0f, (float)texture2D.width, (float)texture2D.height), new Vector2(0.5f, 0.5f));
		}
	}
}
