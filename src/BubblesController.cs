using UnityEngine;

/// <summary>
/// The speech bubbles over the pet that point to other apps or to a native ad; ScreenFlowController
/// drives them. Both arrays are indexed by the bubble number the callers pass.
/// </summary>
public class BubblesController : MonoBehaviour
{
    public GameObject[] bubbles;
    public GameObject[] bubblesForBedroom;

    public void TurnOnBubble(int arg)
    {
        bubbles[arg].SetActive(true);
    }

    public void TurnOnBubbleForBedroom(int arg)
    {
        bubblesForBedroom[arg].SetActive(true);
    }

    public void TurnOffAllBubbles()
    {
        for (int i = 0; i < bubbles.Length; i++)
        {
            bubbles[i].SetActive(false);
        }
    }

    public void TurnOffAllBubblesForBedroom()
    {
        for (int i = 0; i < bubblesForBedroom.Length; i++)
        {
            bubblesForBedroom[i].SetActive(false);
        }
    }

    public bool ExternalBubbleActive()
    {
        for (int i = 0; i < bubbles.Length; i++)
        {
            if (bubbles[i].activeInHierarchy)
            {
                return true;
            }
        }
        for (int i = 0; i < bubblesForBedroom.Length; i++)
        {
            if (bubblesForBedroom[i].activeInHierarchy)
            {
                return true;
            }
        }
        return false;
    }
}
