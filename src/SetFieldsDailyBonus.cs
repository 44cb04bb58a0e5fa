/*
 * Drives one day field of the daily bonus panel. It holds two parallel sets of state objects, and
 * Constants.dobijaNovciceDnevneNagrade chooses fieldStateC when true and fieldStateD otherwise.
 * Within each set the index is the state: 0 active, 1 completed, 2 skipped and 3 other. It also
 * sets the reward text, the reward animation and the check marks.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetFieldsDailyBonus : MonoBehaviour {

    public GameObject[] fieldStateD; //fiksiran dijamant
	public GameObject[] fieldStateC; //klasicna, mozda se njom dobije dijamant
    public Text valueText;
    public GameObject rewardAnimation;
    public GameObject checkMark;
    public GameObject checkMark2;
    public Text[] allRewardFiledTexts;
    public Text dayText;
    public Text missedText;

    public bool IsActiveField()
    {
        // Index 0 is the active-state object, so this is true only while the field is in
        // ActiveState in either set.
        if (fieldStateD[0].activeInHierarchy || fieldStateC[0].activeInHierarchy)
            return true;
        else
            return false;
    }

    public void ActivateRewardAnimation()
    {
        rewardAnimation.SetActive(true);
    }

    public void DeactivateRewardAnimation()
    {
        rewardAnimation.SetActive(false);
    }

    public void ActivateCheckMark()
    {
        checkMark.SetActive(true);
        checkMark2.SetActive(true);
    }

    public void SetRewardValue(int value)
    {
        // Every reward text gets the same value with a plus sign, e.g. 25 gives "+25".
        for (int i = 0; i < allRewardFiledTexts.Length; i++)
            allRewardFiledTexts[i].text = "+" + value.ToString();
    }

	public void SetActiveState(DailyRewardController.DailyBonusFieldState state) {
		
		// Both arrays are cleared using fieldStateD.Length, so fieldStateC needs at least as many
		// elements, and each needs at least four for the states below.
		for (int i = 0; i < fieldStateD.Length; i++) {

			fieldStateD [i].SetActive (false);
			fieldStateC [i].SetActive (false);
		}

		// A state matching none of these branches leaves every state object off and the day and
		// missed texts unchanged.
		if (state == DailyRewardController.DailyBonusFieldState.ActiveState) {

			if (Constants.dobijaNovciceDnevneNagrade) {

				fieldStateC [0].SetActive (true);
			} else {

				fieldStateD [0].SetActive (true);
			}

			dayText.gameObject.SetActive (true);
			missedText.gameObject.SetActive (false);
		} else if(state == DailyRewardController.DailyBonusFieldState.CompletedState) {

			if (Constants.dobijaNovciceDnevneNagrade) {

				fieldStateC [1].SetActive (true);
			} else {

				fieldStateD [1].SetActive (true);
			}

			dayText.gameObject.SetActive (true);
			missedText.gameObject.SetActive (false);
		}else if(state == DailyRewardController.DailyBonusFieldState.SkippedState) {

			if (Constants.dobijaNovciceDnevneNagrade) {

				fieldStateC [2].SetActive (true);
			} else {

				fieldStateD [2].SetActive (true);
			}

			// Skipped is the only state that shows missedText instead of dayText.
			dayText.gameObject.SetActive (false);
			missedText.gameObject.SetActive (true);
		} else if(state == DailyRewardController.DailyBonusFieldState.OtherState) {

			if (Constants.dobijaNovciceDnevneNagrade) {

				fieldStateC [3].SetActive (true);
			} else {

				fieldStateD [3].SetActive (true);
			}
            
            dayText.gameObject.SetActive (true);
			missedText.gameObject.SetActive (false);
		}
		
	}
}
