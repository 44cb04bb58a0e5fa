/*
 * Controls two main-screen buttons, a seven-day reward button with a countdown and a code-system
 * button, using PlayerPrefs flags and a reachability check. On enable and on resume it hides both,
 * then checkInternetConnection waits two seconds, fetches a web page, and picks which button to
 * show only if the fetch succeeds. The seven-day deadline is stored once as a DateTime binary
 * string. SetTimer and HaveSevenDaysPassed read it, and StartTimer counts timeLeft down each
 * second until TimesUp swaps in the untimed button. CollectedRewardAfterSevenDays records the
 * claim and unlocks items through dressLogic.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

#pragma warning disable 0414

public class SpecialButtonsController : MonoBehaviour
{

    /// <summary>
    /// Set by the first instance in Awake. Any later instance destroys its own GameObject.
    /// </summary>
    public static SpecialButtonsController _instance;

    public DressUpCharacter dressLogic;
    public GameObject dressUpRoom;
    bool pause;

    public Text timerTXT;
    public GameObject buttonWithTimer;
    public GameObject buttonWithoutTimer;
    public GameObject codeSystemButton;
    public GameObject sevenDaysButton;
    /// <summary>
    /// Seconds until the stored deadline. SetTimer and HaveSevenDaysPassed refresh it, and
    /// StartTimer decrements it.
    /// </summary>
    double timeLeft = -1;

    void Awake()
    {
        if(_instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            _instance = this;
        }
    }

    void Start()
    {
        pause = true;
    }

    void OnEnable()
    {
        // A temporary claim becomes permanent once Sesija has moved past the session saved at
        // claim time. For example, a claim in session 4 is promoted in session 5, after which the
        // seven-day button stays hidden.
        if(PlayerPrefs.HasKey("PokupioNagradaZa7danaTemp"))
        {
            int sessions = PlayerPrefs.GetInt("Sesija", 0);
            int sessionsCollected = PlayerPrefs.GetInt("TrenutnaSesija", 0);
            if(sessions > sessionsCollected)
            {
                PlayerPrefs.SetString("PokupioNagradaZa7dana", "seven");
            }
        }

        TurnOffBothButtons();
        // Stopped by name first, so re-enabling never leaves two checks running.
        StopCoroutine("checkInternetConnection");
        StartCoroutine("checkInternetConnection");
    }

    void OnDisable()
    {
        CancelInvoke("TurnOffCodeSystemButtonWithDelay");
    }

    IEnumerator checkInternetConnection()
    {
        yield return new WaitForSeconds(2f);

        WWW www = new WWW("https://google.com");
        yield return www;

        if (www.error == null)
        {
            // Branch order: both rewards claimed hides everything; only the seven-day reward
            // claimed shows the code button; no claim at all, not even a temporary one, shows the
            // seven-day button; a temporary claim alone hides both.
            if (PlayerPrefs.HasKey("PokupioNagradaZa7dana") && PlayerPrefs.HasKey("PokupioNagradaZaChestCode"))
            {
                TurnOffBothButtons();
            }
            else if (PlayerPrefs.HasKey("PokupioNagradaZa7dana"))
            {
                sevenDaysButton.SetActive(false);
                codeSystemButton.SetActive(true);
            }
            else if (!PlayerPrefs.HasKey("PokupioNagradaZa7danaTemp"))
            {
                sevenDaysButton.SetActive(true);
                codeSystemButton.SetActive(false);

                // The deadline is written only the first time, so later checks count down to the
                // same moment. The test flag replaces it with one minute from now.
                if (!PlayerPrefs.HasKey("Vreme7DanaUnapred"))
                {
                    DateTime oldDate = DateTime.UtcNow;
                    DateTime newDate = oldDate.AddDays(7);

                    // Stored as the ToBinary long in string form, because PlayerPrefs has no long
                    // or DateTime type.
                    PlayerPrefs.SetString("Vreme7DanaUnapred", newDate.ToBinary().ToString());

                    if (Constants.sedamDanaTest == true)
                    {
                        oldDate = DateTime.UtcNow;
                        newDate = oldDate.AddMinutes(1);
                        PlayerPrefs.SetString("Vreme7DanaUnapred", newDate.ToBinary().ToString());
                    }
                }

                if (HaveSevenDaysPassed() == true)
                {
                    TimesUp();
                }
                else
                {
                    SetTimer();
                }
            }
            else
            {
                TurnOffBothButtons();
            }
        }
        else
        {
            Debug.Log("No Internet Connection: " + www.error);
            TurnOffBothButtons();
        }
    }

    public void CollectedRewardAfterSevenDays()
    {
        // The temp key plus the current session number let OnEnable promote the claim in a later
        // session.
        PlayerPrefs.SetString("PokupioNagradaZa7danaTemp", "temp");
        PlayerPrefs.SetInt("TrenutnaSesija", PlayerPrefs.GetInt("Sesija", 0));

        sevenDaysButton.SetActive(false);
        dressLogic.UnlockItemsAfter7Days();
        dressLogic.SetNewElementsBadgeMainInterface();
        // The dress-up room's unlock state is refreshed only if the room is open right now.
        if (dressUpRoom.activeInHierarchy == true)
        {
            dressUpRoom.GetComponent<DressUpRoom>().PodesiStanjeOtkljucavanja();
        }
    }

    public void TurnOffBothButtons()
    {
        sevenDaysButton.SetActive(false);
        codeSystemButton.SetActive(false);
    }

    /// <summary>
    /// Stops the countdown and shows the untimed button. If the dress-up room is open, the reward
    /// is collected immediately.
    /// </summary>
    public void TimesUp()
    {
        CancelInvoke("StartTimer");

        buttonWithTimer.SetActive(false);
        buttonWithoutTimer.SetActive(true);

        if (dressUpRoom.activeInHierarchy == true)
        {
            CollectedRewardAfterSevenDays();
        }
    }

    void SetTimer()
    {
        DateTime currentDate = DateTime.UtcNow;
        // A missing key falls back to now, which gives a timeLeft of about zero and goes straight
        // to TimesUp.
        long temp = Convert.ToInt64(PlayerPrefs.GetString("Vreme7DanaUnapred", DateTime.UtcNow.ToBinary().ToString()));
        DateTime oldDate = DateTime.FromBinary(temp);
        TimeSpan difference = oldDate.Subtract(currentDate);
        timeLeft = difference.TotalSeconds;
        if (timeLeft > 0)
        {
            buttonWithTimer.SetActive(true);
            buttonWithoutTimer.SetActive(false);
            CancelInvoke("StartTimer");
            // Cancelled first so repeated SetTimer calls never stack tick timers.
            InvokeRepeating("StartTimer", 1.0f, 1.0f);
        }
        else
        {
            TimesUp();
        }
    }

    void StartTimer()
    {
        timeLeft -= 1;

        if (timeLeft <= 0)
        {
            timeLeft = 0;
            TimesUp();
        }

        // Rounded up and split into parts. For example, 90061 seconds gives 1 day, 1 hour, 1
        // minute and 1 second and shows as 1d:01h. Under a day it shows hours and minutes, and
        // under an hour minutes and seconds.
        int time = Mathf.CeilToInt((float)timeLeft);

        float seconds = ((time) % (60));
        float minutes = ((time) / (60)) % (60);
        float hours = ((time) / (60 * 60)) % 24;
        float days = (time) / (60 * 60 * 24);

        if (days >= 1.0f)
        {
            timerTXT.text = string.Format("{0}d:{1:00}h", days, hours);
        }
        else if (hours >= 1.0f)
        {
            timerTXT.text = string.Format("{0:00}h:{1:00}m", hours, minutes);
        }
        else
        {
            timerTXT.text = string.Format("{0:00}m:{1:00}s", minutes, seconds);
        }
    }

    public bool HaveSevenDaysPassed()
    {
        DateTime currentDate = DateTime.UtcNow;
        long temp = Convert.ToInt64(PlayerPrefs.GetString("Vreme7DanaUnapred", DateTime.UtcNow.ToBinary().ToString()));
        DateTime oldDate = DateTime.FromBinary(temp);
        TimeSpan difference = oldDate.Subtract(currentDate);
        timeLeft = difference.TotalSeconds;
        if (timeLeft <= 0)
        {
            return true;
        }

        return false;
    }

    void OnApplicationPause(bool arg)
    {
        // pause is set in Start, so resume events before Start are ignored. On resume the
        // connection check restarts.
        if (pause)
        {
            if (arg == true)
            {

            }
            else if (arg == false)
            {
                StopCoroutine("checkInternetConnection");
                StartCoroutine("checkInternetConnection");
            }
        }
    }
}
