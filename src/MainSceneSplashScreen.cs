/*
 * Picks a random splash sprite each time the object is enabled, then disables the object after
 * turnOffDelay seconds.
 */
using UnityEngine;

public class MainSceneSplashScreen : MonoBehaviour {
    public SpriteRenderer splash;
    public SpriteRenderer logo;

    public float turnOffDelay = 2.0f;

   
    void OnEnable()
    {
        // With int bounds the maximum is excluded, so the index is 0, 1 or 2. It is stored in
        // Constants, where LoaderTutorial reads it.
        Constants.randomSplash = Random.Range(0, 3);
        if(splash != null)
        {
            splash.sprite = Resources.Load<Sprite>("Splash/" + Constants.randomSplash);
        }
        Invoke("TurnOff", turnOffDelay);
    }

    void TurnOff()
    {
        gameObject.SetActive(false);
    }

    public float ReturnSplashScreenDelayTime()
    {
        return turnOffDelay;
    }
}
