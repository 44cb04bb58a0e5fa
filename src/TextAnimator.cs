/*
 * Reveals a Text component's content one character at a time, clearing it first and appending with
 * delayTime seconds between characters.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TextAnimator : MonoBehaviour
{
	public Text textComponent;
	[Range(0, 1)]
	public float delayTime = 0.01f;
	public bool runOnStart = true;

	private void Start()
	{
		if (runOnStart)
			ShowText();
	}

	public void ShowText()
	{
		if (textComponent == null)
			return;

		// The text is cached before it is cleared so the coroutine can re-add it.
		string textCache = textComponent.text;
		textComponent.text = string.Empty;

		if (string.IsNullOrEmpty(textCache))
			return;

		StartCoroutine(ShowText(textCache));
	}

	private IEnumerator ShowText(string text)
	{
		int textLength = text.Length;

		for (int i = 0; i < textLength; i++)
		{
			textComponent.text += text[i];
			// For example, 100 characters at 0.01 seconds take at least one second.
			yield return new WaitForSeconds(delayTime);
		}
	}
}
