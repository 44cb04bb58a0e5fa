/*
 * Counts down on a button to 23:59:59 of the next Sunday and hides the button when time runs out
 * or when Constants.prikaziSpecial is false. Enabling defers the check by 0.05 s. SetTimer then
 * reads the local clock once and starts a once-per-second tick that subtracts a second and redraws
 * the text. Because the tick only subtracts, resuming the app recomputes the remainder through
 * SetTimer.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class SpecialOfferButtonTimer : MonoBehaviour {
	public Text timerTXT;

	bool pause = false;

	double timeLeftSpecialOffer = -1f;

    private void Start()
    {
		// Lets OnApplicationPause act only after Start has run.
		pause = true;
	}

    void OnEnable(){		
		Invoke ("LateOnEnable", 0.05f);
	}

    void LateOnEnable(){
		if (Constants.prikaziSpecial) {
			SetTimer ();
		} else {
			gameObject.SetActive (false);
		}
	}

	void SetTimer(){
		DateTime CurrentTime = DateTime.Now;
		// Today counts as a match, so on a Sunday the deadline is tonight.
		DateTime cpt = GetNextWeekday (DayOfWeek.Sunday);
		
		TimeSpan TSpan = cpt.Subtract (CurrentTime);

		timeLeftSpecialOffer = TSpan.TotalSeconds;

		if (timeLeftSpecialOffer > 0) {
			CancelInvoke ("TimerButtonSpecialOffer");
			InvokeRepeating ("TimerButtonSpecialOffer", 1f, 1f);
		} else {
			TimesUp ();
		}
	}

	void TimerButtonSpecialOffer(){
		
		timeLeftSpecialOffer = timeLeftSpecialOffer - 1f;
		
		if (timeLeftSpecialOffer <= 0) {
			timeLeftSpecialOffer = 0;
			TimesUp ();
			
		}
		
		// Shows the two largest units, e.g. 90061 s gives days 1 and hours 25 and so "01d:01h",
		// while 3661 s gives "01h:01m".
		int time = Mathf.CeilToInt ((float)timeLeftSpecialOffer);
		float days = time / 86400;
		float hours = time / 3600;
		float timeM = (time / 60) % 60;
		float timeS = time % 60;
		float tempHours = hours % 24f;
		
		if (days >= 1) {
			timerTXT.text = string.Format ("{0:00}d:{1:00}h", days, tempHours);
		} else if (hours >= 1) {
			timerTXT.text = string.Format ("{0:00}h:{1:00}m", hours, timeM);
		} else {
			timerTXT.text = string.Format ("{0:00}m:{1:00}s", timeM, timeS);
		}
		
	}

	void TimesUp(){
		Constants.prikaziSpecial = false;
		CancelInvoke ("TimerButtonSpecialOffer");
		gameObject.SetActive (false);
	}

	DateTime GetNextWeekday(DayOfWeek day){
		DateTime result = DateTime.Now;
		while (result.DayOfWeek != day) {
			result = result.AddDays (1);
		}

		DateTime result2= new DateTime (result.Year, result.Month, result.Day, 23, 59, 59);

		return result2;
	}

	void OnApplicationPause(bool arg){
		if (pause) {
			if (arg) {
				
			} else {
				if (!arg)
					SetTimer ();
			}
		}
	}
}
