using UnityEngine;
using UnityEngine.UI;

public class ElementsToUnlockInterface : MonoBehaviour
{
    public GameObject[] icons;
    public GameObject dressUpIcon;
    public GameObject[] foodIcons;

    public Text[] text;



    public void SetElement(string elementName)
    {
        // Clears icons left over from an earlier call before showing the new ones.
        TurnOffIcons(); //iskljuujem sve ikone pa ju opet uključujem

        if (Constants.imaNovaGarderoba)
        {
            dressUpIcon.SetActive(true);
        }

        if (Constants.imaNoveHrana)
        {
            SetRightIconForFood();
            SetRightNameForFood(elementName);
        }

        // All icons hide after five seconds, including ones shown by this call.
        Invoke("TurnOffIcons", 5f);

    }

    void TurnOffIcons()
    {
        for (int i = 0; i < icons.Length; i++)
        {
            icons[i].SetActive(false);
        }
    }

    void SetRightIconForFood()
    {
        int currentUnlockedFood = PlayerPrefs.GetInt("currentUnlockedFood", 0);
        // The stored index picks the icon, so it must stay below foodIcons.Length or this throws.
        foodIcons[currentUnlockedFood].SetActive(true);//ucitavam na osnovu kojeg indexa je vraceno

        // The index is advanced and saved, so the next call shows the following food.
        currentUnlockedFood++;//povecavam juer u sljedecem nivou dobivam sljedecu hranu a ne proslu
        PlayerPrefs.SetInt("currentUnlockedFood", currentUnlockedFood);
    }

    void SetRightNameForFood(string elementName)
    {
        for (int i = 0; i < text.Length; i++)
        {
            text[i].text = elementName;
        }
    }
}
