/*
 * Decides whether the diamond special offer is available, and hides its button and dialog when it
 * is not. Awake clears the purchase flag once more than six days have passed since the stored
 * purchase time. On enable and on resume it requires both enough play history and an offer day
 * with no recorded purchase, and writes the result to Constants.prikaziSpecial.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class SpecialOfferController : MonoBehaviour
{
    public DialogController dialogController;
    public GameObject buttonSpecialOffer;
    bool pause;

    void Awake()
    {
        pause = true;
        DateTime newDat = System.DateTime.Now;
        // A missing key falls back to now, which gives zero days, so nothing is deleted.
        long temp = System.Convert.ToInt64(PlayerPrefs.GetString("KupioSpecialOfferDijamanti", DateTime.Now.ToBinary().ToString()));
        DateTime oldDate = System.DateTime.FromBinary(temp);
        TimeSpan difference = newDat.Subtract(oldDate);
        double days = difference.TotalDays;

        if (days > 6)
        {
            PlayerPrefs.DeleteKey("KupioSpecialOfferDijamanti");
        }
    }

    void OnEnable()
    {
        CheckSpecialOffer();
    }

    void CheckSpecialOffer()
    {
        if(CheckTimeSinceStartup() && CheckDay())
        {
            Constants.prikaziSpecial = true;
        }
        else
        {
            Constants.prikaziSpecial = false;
            buttonSpecialOffer.SetActive(false);
            // Dialog 13 is closed through dialogController whenever the offer is not available.
            dialogController.QuitDialog(13);
        }
    }

    public void BoughtSpecialOfferTurnOffButton()
    {
        buttonSpecialOffer.SetActive(false);
    }

    /// <summary>
    /// Offer days are Friday to Sunday in local time, or only Tuesday while the test flag is on. In
    /// either mode a recorded purchase makes this return false.
    /// </summary>
    bool CheckDay()
    {
        DateTime today = DateTime.Now;
        Debug.Log("Today is: " + today.DayOfWeek);

        if(Constants.dnevniBonustest)
        {
            if (today.DayOfWeek == DayOfWeek.Tuesday)
            {
                if (!PlayerPrefs.HasKey("KupioSpecialOfferDijamanti"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            if (today.DayOfWeek == DayOfWeek.Friday || today.DayOfWeek == DayOfWeek.Saturday || today.DayOfWeek == DayOfWeek.Sunday)
            {
                if (!PlayerPrefs.HasKey("KupioSpecialOfferDijamanti"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
    }

    bool CheckTimeSinceStartup()
    {
        DateTime newDat = System.DateTime.Now;
        long temp = System.Convert.ToInt64(PlayerPrefs.GetString("PrvoPaljenjeIgre", DateTime.Now.ToBinary().ToString()));
        DateTime oldDate = System.DateTime.FromBinary(temp);
        TimeSpan difference = newDat.Subtract(oldDate);
        // Both spans are truncated to whole units, so 23.9 hours counts as 23 and fails the hour
        // test.
        int hours = (int)difference.TotalHours;

        int days = (int)difference.TotalDays;
        // Logs a retention event once, when the player is seen more than six whole days after
        // first launch. The vratioSeUIgruPosleSedamDana key prevents repeats.
        if (days > 6)
        {
            if (!PlayerPrefs.HasKey("vratioSeUIgruPosleSedamDana"))
            {
                PlayerPrefs.SetString("vratioSeUIgruPosleSedamDana", "back");

                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("7_days_retention");
                }
            }
        }

        // Either more than 23 whole hours since first launch or a Sesija count above 1 is enough.
        // GetInt returns 0 when the key is absent.
        if (hours > 23 || PlayerPrefs.GetInt("Sesija") > 1)
        {
            return true;
        }
        else
        {
            return false;
        }

    }

    void OnApplicationPause(bool arg)
    {
        if (pause)
        {
            if (arg == true)
            {

            }
            else if (arg == false)
            {
                CheckSpecialOffer();
            }
        }
    }
}
