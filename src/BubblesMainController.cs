using UnityEngine;

/// <summary>
/// Sits on the main mood bubble, which MainSceneManager turns on when a need is pending; on enable
/// it shows that need's icon, the first of the mood flags in the order TurnOnMainBubble checks them.
/// </summary>
public class BubblesMainController : MonoBehaviour
{
    // One per need: toilet, hungry, tired, bored, dirty.
    public GameObject[] needIcons;

    void OnEnable()
    {
        TurnOffAllIcons();
        bool[] needs = { Constants.piskiMuSe, Constants.gladanJe, Constants.umoranJe, Constants.smorenJe, Constants.prljavJe };
        for (int i = 0; i < needs.Length; i++)
        {
            if (needs[i])
            {
                needIcons[i].SetActive(true);
                return;
            }
        }
    }

    void TurnOffAllIcons()
    {
        for (int i = 0; i < needIcons.Length; i++)
        {
            needIcons[i].SetActive(false);
        }
    }
}
