using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the coin and diamond visuals and the reward value for one prize wheel field.
/// </summary>
public class FieldSettingsOnWheel : MonoBehaviour
{
    //Coin field
    public GameObject coinField;
    public GameObject diamondField;
    public Text coinRewardText;
    public Text diamondRewardText;
    public bool receivingCoins;
    public bool receivingDiamonds;
    public int rewardForField;

    //Metoda za setovanje polja
    public void SetCoinFieldState(bool state)
    {
        coinField.SetActive(state);
    }

    public void SetDiamondFieldState(bool state)
    {
        diamondField.SetActive(state);
    }

    //Metoda za setovanje coina u polju
    public void SetCoinValue(int value)
    {
        // Text gets a leading plus sign; a negative value would show as "+-5".
        coinRewardText.text = "+" + value.ToString();
    }

    //Metoda za setovanje diamanda u polju
    public void SetDiamondValue(int value)
    {
        diamondRewardText.text = "+" + value.ToString();
    }

    //Metoda za setovanje reward za polje
    public void SetRewardForField(int value)
    {
        // Only the stored number is changed; the label text is set separately through SetCoinValue
        // or SetDiamondValue.
        rewardForField = value;
    }
}
