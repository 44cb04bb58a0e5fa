using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Coins and diamonds of the main scene. Coins live in PlayerPrefs "brojKoina", the key the
/// mini-games add to directly, diamonds in "brojDijamanata". Both are loaded on Awake, so coins
/// won in a mini-game show on return, and Constants.brojKoina/brojDijamanata follow every change.
/// </summary>
public class CoinsController : MonoBehaviour
{
    public Text coinsText;
    public Text diamondsText;

    void Awake()
    {
        Constants.brojKoina = PlayerPrefs.GetInt("brojKoina", 0);
        Constants.brojDijamanata = PlayerPrefs.GetInt("brojDijamanata", 0);
        SetTexts();
    }

    public void IncreaseNumberOfCoins(int coins)
    {
        SaveCoins(Constants.brojKoina + coins);
    }

    public void DecreaseNumberOfCoins(int coins)
    {
        SaveCoins(Constants.brojKoina - coins);
    }

    public void IncreaseNumberOfDiamonds(int diamonds)
    {
        SaveDiamonds(Constants.brojDijamanata + diamonds);
    }

    public void DecreaseNumberOfDiamonds(int diamonds)
    {
        SaveDiamonds(Constants.brojDijamanata - diamonds);
    }

    /// <summary>
    /// Pays the price and returns true when the balance covers it; otherwise nothing changes.
    /// </summary>
    public bool CheckIfThereIsEnoughCoinsAndBuy(int price)
    {
        if (Constants.brojKoina >= price)
        {
            DecreaseNumberOfCoins(price);
            return true;
        }
        return false;
    }

    public bool CheckIfThereIsEnoughDiamondsAndBuy(int price)
    {
        if (Constants.brojDijamanata >= price)
        {
            DecreaseNumberOfDiamonds(price);
            return true;
        }
        return false;
    }

    void SaveCoins(int coins)
    {
        Constants.brojKoina = coins;
        PlayerPrefs.SetInt("brojKoina", coins);
        SetTexts();
    }

    void SaveDiamonds(int diamonds)
    {
        Constants.brojDijamanata = diamonds;
        PlayerPrefs.SetInt("brojDijamanata", diamonds);
        SetTexts();
    }

    void SetTexts()
    {
        coinsText.text = Constants.brojKoina.ToString();
        diamondsText.text = Constants.brojDijamanata.ToString();
    }
}
