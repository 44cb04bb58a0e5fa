/*
 * Runs a wheel-of-fortune screen. On enable it turns the field transforms in 45-degree steps,
 * fills them alternately with random coin and diamond rewards, and shows the stop button with a
 * hint hand that appears for three seconds in every six. When WheelStoped is called, the wheel's z
 * angle selects the winning field and its reward is displayed. CollectReward then credits coins or
 * diamonds through coinsController, and whether another spin is allowed depends on the video-ad
 * flag checked through Komunikacija. Each field keeps its reward data in FieldSettingsOnWheel,
 * which both SetWinnings and CollectRewards read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SpinTheWheelController : MonoBehaviour
{
    public ScreenFlowController screenFlowController;
    public MainSceneManager mainSceneManager;

    public EnergyController energyController;
    public CoinsController coinsController;

    public Transform[] fields;
    public WheelOfFortune wheel;

    bool receivingCoins;
    bool receivingDiamonds;

    bool allowedToQuit;

    /// <summary>
    /// Index into fields, chosen by SetWinnings from the wheel angle and read again by
    /// CollectRewards.
    /// </summary>
    int winField;
    int coinsAmountReceived;
    int diamondsAmountReceive;

    public GameObject watchButton;
    public GameObject closeVideoButton;
    public GameObject stopSpinButton;
    public Animator rewardAnimator;

    public GameObject handForStop;

    public GameObject icoCoin;
    public GameObject icoDiamond;

    public Text[] rewardText;
    public GameObject[] rewardTxtObjects;

    void OnEnable()
    {
        SoundController.soundController.StopAllSounds();
        MusicController._instance.HappyMusicTheme();
        MusicController._instance.ResetAllBools();

        Constants.wheelOfFortuneActive = true;
        allowedToQuit = false;
        RotateFields();
        SetOnStart();
        SetButtons(false);
        stopSpinButton.SetActive(true);

        // Started by name so TurnOffHand and BeginSlowingDown can stop it by the same name.
        StartCoroutine("HandPointingToStop");
    }

    void OnDisable()
    {
        Constants.wheelOfFortuneActive = false;
    }

    /// <summary>
    /// Shows the hand after three seconds and hides it three seconds later. TurnOffHand restarts
    /// the coroutine, so the cycle repeats until BeginSlowingDown stops it.
    /// </summary>
    IEnumerator HandPointingToStop()
    {
            yield return new WaitForSeconds(3.0f);
            handForStop.SetActive(true);

            yield return new WaitForSeconds(3.0f);
            TurnOffHand();
    }

    void TurnOffHand()
    {
        handForStop.SetActive(false);
        StopCoroutine("HandPointingToStop");
        StartCoroutine("HandPointingToStop");
    }

    void RotateFields()
    {
        for (int i = 0; i < fields.Length; i++)
        {
            // Field i is turned by i times -45 degrees, so field 2 sits at -90 and each field is
            // one 45-degree step from the last.
            fields[i].localEulerAngles = new Vector3(0.0f, 0.0f, i * (-45.0f));
        }
    }

    void SetOnStart()
    {
        rewardAnimator.SetBool("rewardState", false);
        TurnOffRewardsDisplayedOnFields();
        SetFields();
    }

    void SetButtons(bool spinActive)
    {
        watchButton.SetActive(spinActive);
        closeVideoButton.SetActive(spinActive);
    }

    public void WheelStoped()
    {    
        allowedToQuit = false;
        SetWinnings();
        SoundController.soundController.PlayInterfaceSound(12);
        // ukljuci animaciju za nagradu 

        rewardAnimator.SetBool("rewardState", true);

        stopSpinButton.SetActive(false);
    }

    void SetWinnings()
    {
        // Each 45-degree sector of the absolute z angle maps to one field. For example, 100
        // degrees falls in the range above 90 and up to 135 and gives field 2.
        float ugao = Mathf.Abs(wheel.transform.localEulerAngles.z);

        if (ugao > 0f && ugao <= 45f)
        {
            winField = 0;
        }
        else if (ugao > 45f && ugao <= 90f)
        {
            winField = 1;
        }
        else if (ugao > 90f && ugao <= 135f)
        {
            winField = 2;
        }
        else if (ugao > 135f && ugao <= 180f)
        {
            winField = 3;
        }
        else if (ugao > 180f && ugao <= 225f)
        {
            winField = 4;
        }
        else if (ugao > 225f && ugao <= 270f)
        {
            winField = 5;
        }
        else if (ugao > 270f && ugao <= 315f)
        {
            winField = 6;
        }
        else if (ugao > 315f && ugao <= 360f)
        {
            winField = 7;
        }
        Debug.Log("Wheel stops at: " + ugao + " field: " + winField);

        // for diamonds
        if (fields[winField].GetComponent<FieldSettingsOnWheel>().receivingDiamonds)
        {
            rewardTxtObjects[1].SetActive(true);
            rewardTxtObjects[0].SetActive(false);
            icoCoin.SetActive(false);
            icoDiamond.SetActive(true);

            // The payout itself is read from the field in CollectRewards.
            diamondsAmountReceive = fields[winField].GetComponent<FieldSettingsOnWheel>().rewardForField;
            rewardText[1].text = "+" + diamondsAmountReceive.ToString();
        }
        else if (fields[winField].GetComponent<FieldSettingsOnWheel>().receivingCoins)
        {
            rewardTxtObjects[0].SetActive(true);
            rewardTxtObjects[1].SetActive(false);
            icoDiamond.SetActive(false);
            icoCoin.SetActive(true);
            // for coins
            coinsAmountReceived = fields[winField].GetComponent<FieldSettingsOnWheel>().rewardForField;
            rewardText[0].text = "+" + coinsAmountReceived.ToString();
        }
    }

    /// <summary>
    /// Credits the reward, checks ads to decide whether another spin is offered, then hides the
    /// reward animation.
    /// </summary>
    public void CollectReward()
    {
        SoundController.soundController.PlaySound(10);
        CollectRewards();
        CheckVideoAds();
        allowedToQuit = true;
        wheel.LightAnimation(0);
        rewardAnimator.SetBool("rewardState", false);
    }
    
    public void QuitScreen()
    {
        if (Constants.pustenVideoNaKutiju)
        {
            Constants.pustenVideoNaKutiju = false;
        }
        screenFlowController.TurnOnMainScene();
        mainSceneManager.WheelOfFortuneCamera();
    }

    void CheckVideoAds()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriVideoReklame("sss");
        }

        // Constants.imaVideoReklame decides whether the watch button appears and the wheel may
        // spin again. The close button is shown in both cases.
        if (Constants.imaVideoReklame == true)
        {
            VideoAdsChecked(true);
        }
        else
        {
            VideoAdsChecked(false);
        }
    }

    void VideoAdsChecked(bool videoFound)
    {
        if (videoFound)
        {
            SetButtons(true);
            closeVideoButton.SetActive(true);
            wheel.SetIfWheelCanSpin(true);
        }
        else
        {
            SetButtons(false);
            closeVideoButton.SetActive(true);
            wheel.SetIfWheelCanSpin(false);
        }
    }

    public void ResetStateWhenWatchingVideoAgain()
    {
        SetButtons(false);
        SetOnStart();
        // Deactivating and then reactivating the wheel object fires its OnDisable and OnEnable
        // callbacks, preparing a fresh spin.
        wheel.gameObject.SetActive(false);
        wheel.gameObject.SetActive(true);
        stopSpinButton.SetActive(true);
    }

    public void BeginSlowingDown()
    {
        stopSpinButton.SetActive(false);

        handForStop.SetActive(false);
        StopCoroutine("HandPointingToStop");
    }

    #region sets reward on fields
    void SetFields()
    {
        for (int i = 0; i < fields.Length; i++)
        {
            // ReturnChildForActivation sets either receivingCoins or receivingDiamonds, and the
            // branch below consumes and clears that flag.
            int randomReward = ReturnChildForActivation();

            // Provera randoma za inicijalizaciju polja
            if (receivingCoins)
            {
                receivingCoins = false;
                int rewardCoins = ReturnRewardCoins();
                // The value, the reward amount and the visible state are all set on the field, and
                // CollectRewards later pays out from rewardForField.
                fields[i].GetComponent<FieldSettingsOnWheel>().SetCoinValue(rewardCoins);
                fields[i].GetComponent<FieldSettingsOnWheel>().SetRewardForField(rewardCoins);
                fields[i].GetComponent<FieldSettingsOnWheel>().SetCoinFieldState(true);

                fields[i].GetComponent<FieldSettingsOnWheel>().receivingCoins = true;
                fields[i].GetComponent<FieldSettingsOnWheel>().receivingDiamonds = false;
            }
            else if (receivingDiamonds)
            {
                receivingDiamonds = false;
                int rewardDiamonds = ReturnRewardDiamonds();
                fields[i].GetComponent<FieldSettingsOnWheel>().SetDiamondValue(rewardDiamonds);
                fields[i].GetComponent<FieldSettingsOnWheel>().SetRewardForField(rewardDiamonds);
                fields[i].GetComponent<FieldSettingsOnWheel>().SetDiamondFieldState(true);

                fields[i].GetComponent<FieldSettingsOnWheel>().receivingCoins = false;
                fields[i].GetComponent<FieldSettingsOnWheel>().receivingDiamonds = true;
            }
        }
    }

    void TurnOffRewardsDisplayedOnFields()
    {
        for (int i = 0; i < fields.Length; i++)
        {
            fields[i].GetComponent<FieldSettingsOnWheel>().SetCoinFieldState(false);
            fields[i].GetComponent<FieldSettingsOnWheel>().SetDiamondFieldState(false);
        }
    }

    void CollectRewards()
    {
        if (fields[winField].GetComponent<FieldSettingsOnWheel>().receivingDiamonds)
        {
            int diamonds = fields[winField].GetComponent<FieldSettingsOnWheel>().rewardForField;
            coinsController.IncreaseNumberOfDiamonds(diamonds);
        }
        else if (fields[winField].GetComponent<FieldSettingsOnWheel>().receivingCoins)
        {
            int coins = fields[winField].GetComponent<FieldSettingsOnWheel>().rewardForField;
            coinsController.IncreaseNumberOfCoins(coins);
        }
    }

    int ReturnRewardCoins()
    {
        // Random.Range with int arguments excludes the upper bound, so coins run from 100 to 299
        // and diamonds from 2 to 11.
        int randomCoins = Random.Range(100, 300);
        return randomCoins;
    }

    int ReturnRewardDiamonds()
    {
        int randomDiamonds = Random.Range(2, 12);
        return randomDiamonds;
    }
    
    /// <summary>
    /// Kept across spins, so the coin/diamond alternation continues from where the last layout
    /// ended. With an even number of fields, every layout starts again on coins.
    /// </summary>
    int counter = 0;

    int ReturnChildForActivation()
    {
        int randomDigit = 0;
        // An even count gives a coin field and an odd count gives a diamond field.
        if(counter % 2 == 0)
        {
            receivingCoins = true;
            receivingDiamonds = false;
            randomDigit = 0;
        }
        else
        {
            receivingCoins = false;
            receivingDiamonds = true;
            randomDigit = 1;
        }

        counter++;

        return randomDigit;
    }

    #endregion
}
