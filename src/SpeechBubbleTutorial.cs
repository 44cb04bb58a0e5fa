/*
 * Keeps exactly one speech-bubble text visible by turning all of them off and then enabling the
 * one at the given index. It can also move the bubble holder to a fixed bedroom position.
 */
using UnityEngine;

public class SpeechBubbleTutorial : MonoBehaviour
{
    public GameObject[] speechBubbleText;
    public GameObject bubbleHolder;

    public void TurnOffAllTexts()
    {
        for (int i = 0; i < speechBubbleText.Length; i++)
        {
            speechBubbleText[i].SetActive(false);
        }
    }

    public void ActivateCurrentText(int counter)
    {
        TurnOffAllTexts();
        speechBubbleText[counter].SetActive(true);
    }

    public void BedroomBubblePosition()
    {
        bubbleHolder.transform.localPosition = new Vector2(-95.23f, 582);
    }
}
