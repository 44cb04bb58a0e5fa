/*
 * Shows a splash and a language-specific logo, then loads the scene whose build index is in the
 * static sceneForLoadMedjuscena. OnEnable runs before Start, so the sprites are in place before
 * the asynchronous load begins. Callers such as LoaderMiniIgre set the static beforehand; until
 * one does, it holds 11.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MedjuScenaLoader : MonoBehaviour
{
	public static int sceneForLoadMedjuscena = 11;
	public SpriteRenderer splash;
	public SpriteRenderer logo;
	private AsyncOperation async;
	private string[] lokalizovaniLogoi = new string[]
	{
		"Francuski",
		"Hrvatski",
		"Nemacki",
		"Portugalski",
		"Ruski",
		"Spanski",
		"Srpski",
		"Turski"
	};

	private void OnEnable()
	{
		if (splash != null)
		{
			// The first show uses Splash/0 and clears the flag, so every later show uses
			// Constants.randomSplash instead.
			if (Constants.prviPutNePodesavajSplash)
			{
				Constants.prviPutNePodesavajSplash = false;
				splash.sprite = Resources.Load<Sprite>("Splash/" + 0.ToString());
			}
			else
			{
				splash.sprite = Resources.Load<Sprite>("Splash/" + Constants.randomSplash.ToString());
			}
			// Runs only when splash is assigned, and logo must then be assigned as well.
			this.SetRightLogo();
		}
		Debug.Log("MedjuScenaLoader splash je : " + Constants.randomSplash);
		Resources.UnloadUnusedAssets();
	}

	private void SetRightLogo()
	{
		string text = PlayerPrefs.GetString("jezik", "Engleski");
		Debug.Log("nazivXML/" + text);
		// Any language in lokalizovaniLogoi keeps its own name and anything else falls back to
		// Engleski: Srpski loads Logo/Srpski, while Tajlandski loads Logo/Engleski.
		if (text == this.lokalizovaniLogoi[0])
		{
			text = this.lokalizovaniLogoi[0];
		}
		else if (text == this.lokalizovaniLogoi[1])
		{
			text = this.lokalizovaniLogoi[1];
		}
		else if (text == this.lokalizovaniLogoi[2])
		{
			text = this.lokalizovaniLogoi[2];
		}
		else if (text == this.lokalizovaniLogoi[3])
		{
			text = this.lokalizovaniLogoi[3];
		}
		else if (text == this.lokalizovaniLogoi[4])
		{
			text = this.lokalizovaniLogoi[4];
		}
		else if (text == this.lokalizovaniLogoi[5])
		{
			text = this.lokalizovaniLogoi[5];
		}
		else if (text == this.lokalizovaniLogoi[6])
		{
			text = this.lokalizovaniLogoi[6];
		}
		else if (text == this.lokalizovaniLogoi[7])
		{
			text = this.lokalizovaniLogoi[7];
		}
		else
		{
			text = "Engleski";
		}
		this.logo.sprite = Resources.Load<Sprite>("Logo/" + text);
		Debug.Log("Logo/" + text);
	}

	private IEnumerator Start()
	{
		this.async = SceneManager.LoadSceneAsync(MedjuScenaLoader.sceneForLoadMedjuscena);
		yield return this.async;
		Debug.Log("Loading complete");
		yield break;
	}
}
