/*
 * Hides an optional object when the scene starts. On the first run only, it marks the run in
 * PlayerPrefs and sets MedjuScenaLoader.sceneForLoadMedjuscena to 12. It then loads build index 1
 * asynchronously.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoaderIntro : MonoBehaviour {
    public GameObject Ugasi;
    public SpriteRenderer splash;
    public SpriteRenderer logo;
    AsyncOperation async;

    void OnEnable()
    {
        string izabranJezik = PlayerPrefs.GetString("jezik", "Engleski");
        
        if(izabranJezik == "Portugalski" || izabranJezik == "Ruski")
        {
           
        }
    }

    IEnumerator Start()
    {
        if (Ugasi != null)
        {
            Ugasi.SetActive(false);
        }

		// The stored value "sss" is never read; only the key's presence matters, so on later runs
		// this method leaves sceneForLoadMedjuscena unset.
		if (!PlayerPrefs.HasKey ("tutorialScena")) {
			PlayerPrefs.SetString ("tutorialScena", "sss");
			MedjuScenaLoader.sceneForLoadMedjuscena = 12;
		}
        async = SceneManager.LoadSceneAsync(1);

        yield return async;
        Debug.Log("Loading complete MedjuScena");
    }


}
