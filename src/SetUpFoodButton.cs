/*
 * Shows the purchase button that matches a food item's buying type and writes its price into the
 * price texts. lockedFoodPrices is optional.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetUpFoodButton : MonoBehaviour
{


    public GameObject[] foodButtons;

    public Text prices;
    public Text lockedFoodPrices;

    public void TurnOnButton(FoodShop.BuyingFoodType type)
    {
        for (int i = 0; i < foodButtons.Length; i++)
            foodButtons[i].SetActive(false);

        // Diamond and Coin share button 0, Video uses button 1 and Locked uses button 2. Any other
        // type leaves every button hidden.
        if (type == FoodShop.BuyingFoodType.Diamond)
            foodButtons[0].SetActive(true);
        else if (type == FoodShop.BuyingFoodType.Coin)
            foodButtons[0].SetActive(true);
        else if (type == FoodShop.BuyingFoodType.Video)
            foodButtons[1].SetActive(true);
        else if (type == FoodShop.BuyingFoodType.Locked)
            foodButtons[2].SetActive(true);

    }

    public void ResetAllAmounts()
    {
    }

    public void SetAmount(int am)
    {
    }



    public void ResetAllPrices()
    {
        prices.text = 0.ToString();
        // A missing locked-price text is skipped; the writes give "0".
        if(lockedFoodPrices!=null)
            lockedFoodPrices.text = 0.ToString();
    }

    public void SetPrices(int price)
    {
        prices.text = price.ToString();
        if (lockedFoodPrices != null)
        {
            lockedFoodPrices.text = price.ToString();
        }
    }
}
