using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fades the alpha of one CanvasGroup toward opaque and then back toward transparent, each way over
/// a quarter second.
/// </summary>
public class Fade : MonoBehaviour
{
    //Ovo je za koji canvas ce da vazi efekat fejda
    public CanvasGroup canvasGroup;

    //Metoda koja menja transparentnost, tj fade uradi
    IEnumerator FadeCanvasGroup(CanvasGroup cg, float start, float end, float lerpTime = 0.25f)
    {
        // The start time is captured once, so progress depends only on elapsed game time and not
        // on frame count.
        float timeStartedLerping = Time.time;
        float timeSinceStarted = Time.time - timeStartedLerping;
        float percentageCompleted = timeSinceStarted / lerpTime;

        while (true)
        {
            timeSinceStarted = Time.time - timeStartedLerping;

            percentageCompleted = timeSinceStarted / lerpTime;

            // Mathf.Lerp clamps its fraction to 0..1, so the last frame past lerpTime lands
            // exactly on the end value.
            float currentValue = Mathf.Lerp(start, end, percentageCompleted);

            cg.alpha = currentValue;

            // The check comes after the alpha is written, so the final frame always sets the end
            // value before the loop stops.
            if (percentageCompleted >= 1) break;

            yield return new WaitForEndOfFrame();
        }
    }

    //Pocetak fejdovanja
    void FadeIn()
    {
        StartCoroutine(FadeCanvasGroup(canvasGroup, canvasGroup.alpha, 1, 0.25f));
    }

    //Kraj fejdovanja
    void FadeOut()
    {
        StartCoroutine(FadeCanvasGroup(canvasGroup, canvasGroup.alpha, 0, 0.25f));
    }

    //Koji je TOTAL cas fejdovanja IN + OUT
    IEnumerator ActivateFadeEffect(float delayTime)
    {
        FadeIn();
        // delayTime counts from the start of the fade in; a delay under 0.25 starts the fade out
        // while the fade in is still running.
        yield return new WaitForSeconds(delayTime);
        FadeOut();
    }

    //Metoda za aktiviranje celog efekta(P.S.ovu metodu zovemo u main scripti)
    public void ActivateFade(float delayTime)
    {
        StartCoroutine(ActivateFadeEffect(delayTime));
    }
}
