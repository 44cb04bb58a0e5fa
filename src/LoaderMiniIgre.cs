/*
 * Clears shared objects and hands off to MedjuScenaLoader. Start hides Ugasi, destroys the HUD,
 * HudKontrola's object, DataManager and AudioSources, then loads build index 1 asynchronously.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoaderMiniIgre : MonoBehaviour
{
	public GameObject Ugasi;
	public SpriteRenderer splash;
	public SpriteRenderer logo;
	private AsyncOperation async;

	private void OnEnable()
	{
	}

	private IEnumerator Start()
	{
		if (this.Ugasi != null)
		{
			this.Ugasi.SetActive(false);
		}
		if (GameObject.Find("HUD") != null)
		{
			UnityEngine.Object.Destroy(GameObject.Find("HUD").gameObject);
		}
		// Draw Lines hides its kept HUD at a round's end, where Find no longer sees it.
		if (HudKontrola.hudKontrola != null)
		{
			UnityEngine.Object.Destroy(HudKontrola.hudKontrola.gameObject);
		}
		if (GameObject.Find("DataManager") != null)
		{
			UnityEngine.Object.Destroy(GameObject.Find("DataManager").gameObject);
		}
		if (GameObject.Find("AudioSources") != null)
		{
			UnityEngine.Object.Destroy(GameObject.Find("AudioSources").gameObject);
		}
		// Set before the load starts, because MedjuScenaLoader's Start reads this static to choose
		// the scene it loads next.
		MedjuScenaLoader.sceneForLoadMedjuscena = 3;
		this.async = SceneManager.LoadSceneAsync(1);
		yield return this.async;
		Debug.Log("Loading complete MedjuScena");
		yield break;
	}
}
