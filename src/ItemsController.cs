using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// What a new level brings: the clothes and food that unlock at Constants.level, shown on the
/// level-up screen, and the level's reward of 50 coins per level and one diamond per five levels
/// (at least one).
/// </summary>
public class ItemsController : MonoBehaviour
{
    public DressUpCharacter dressControll;
    public FoodShop foodShop;
    public ElementsToUnlockInterface elementsToUnlock;

    public void SetLevelUp()
    {
        List<LevelElement> novaOdeca = dressControll.ReturnElementsOnLevelDressUp(Constants.level);
        List<LevelElement> novaHrana = foodShop.ReturnElementsOnLevel(Constants.level);

        Constants.imaNovaGarderoba = novaOdeca.Count > 0;
        Constants.imaNoveHrana = novaHrana.Count > 0;

        // The name shown is the first food category unlocked on this level, as the fridge names it.
        string imeHrane = string.Empty;
        if (Constants.imaNoveHrana)
            imeHrane = foodShop.xmlParser.VratiMiTekstInterfejs(novaHrana[0].nameOfElementIndex);

        elementsToUnlock.SetElement(imeHrane);
    }

    public int ReturnCoinsForLevel()
    {
        return 50 * Constants.level;
    }

    public int ReturnDiamondsForLevel()
    {
        return 1 + Constants.level / 5;
    }
}
