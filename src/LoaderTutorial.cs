/*
 * Shows the splash sprite picked earlier by Constants.randomSplash, sets sceneForLoadMedjuscena to
 * 12, and waits for an asynchronous load of build index 1.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoaderTutorial : MonoBehaviour {
    public SpriteRenderer splash;
    public SpriteRenderer logo;
    AsyncOperation async;

    void OnEnable()
    {
        
        splash.sprite = Resources.Load<Sprite>("Splash/" + Constants.randomSplash);
    }

    IEnumerator Start()
    {
        MedjuScenaLoader.sceneForLoadMedjuscena = 12;

        async = SceneManager.LoadSceneAsync(1);

        yield return async;
    }


}
