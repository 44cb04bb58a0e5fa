using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The dress-up select button: one state object per SelectButtonType (stateObjects is indexed by the
/// enum's value) and the price or level text the state shows.
/// </summary>
public class SelectButtonInterface : MonoBehaviour
{
	public enum SelectButtonType
	{
		Selected=0,
		LockedUntilLevel=1,
		Select=2,
		Premium=3,
		Buy=4,
		PremiumChestCode=5,
		InstallGame=6,
		PremiumChest7Days=7,
		Video=8,
		Diamonds=9
	};

	public GameObject[] stateObjects;
	public Text buyPriceText;
	public Text buyPriceTextDiamonds;
	public Text unlockAtLevelText;

	public void Activate(SelectButtonType type)
	{
		for (int i = 0; i < stateObjects.Length; i++)
		{
			stateObjects[i].SetActive(i == (int)type);
		}
	}

	public void SetBuyPriceText(int price)
	{
		buyPriceText.text = price.ToString();
	}

	public void SetBuyPriceTextDiamonds(int price)
	{
		buyPriceTextDiamonds.text = price.ToString();
	}

	public void SetUnlockAtLevelText(int level)
	{
		unlockAtLevelText.text = level.ToString();
	}
}
