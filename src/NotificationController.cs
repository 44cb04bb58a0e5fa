/*
 * Schedules Android local notifications from the current room energies and from PlayerPrefs state,
 * after cancelling earlier ones. RegisterAllNotifications is the entry point: it copies values
 * from energyController, then calls the room, reminder, offer and prediction schedulers, each of
 * which picks a text index and a delay and hands them to one of two final registrars. Both
 * registrars load the localized XML text, wrap it in emojis from the Emojis component and call the
 * Android activity. RegisterFinalNotification also passes the time through a stored block window
 * and a 09:00–21:59 window, while RegisterFinalNotificationWithoutCondition only spaces
 * notifications apart. Start must run first so the Emojis component is available.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Xml;
using System.Text;

public class NotificationController : MonoBehaviour
{
	/// <summary>
	/// Source of the room energies and per-unit timings that RegisterAllNotifications copies.
	/// </summary>
	public EnergyController energyController;
	/// <summary>
	/// Supplies the list whose positive entries mean unseen items exist.
	/// </summary>
	public DressUpCharacter characterControll;
	/// <summary>
	/// Energy snapshots per room; multiplied by the matching seconds-per-unit field, each gives the
	/// seconds until that room runs out.
	/// </summary>
	private float energySleepingRoom;
	private int energyLivingRoom, energyKitchen;
	private float energyToilet;
	private int energyBathroom;
	/// <summary>
	/// Seconds per energy unit, copied from energyController; the increasing value times the
	/// missing energy gives the time to refill the bedroom to 100.
	/// </summary>
	private int secondsForDecreasingSleepingRoom, secondsForIncreasingSleepingRoom;
	private int secondsForDecreasingLivingRoom;
	private int secondsForDecreasingKitchen;
	private int secondsForDecreasingBathroom;
	private int secondsForDecreasingToilet;
	/// <summary>
	/// Length in seconds of the block window that ReturnNotificationTime stores after each
	/// scheduled notification; 900 is 15 minutes.
	/// </summary>
	private float vremeZabrane = 900; //minuta je 60
	/// <summary>
	/// Set in Start; both final registrars call it, so Start must run before either of them.
	/// </summary>
	private Emojis emojisInstance;

	/// <summary>
	/// Text indices chosen by NotificationToShow for the one-hour, 24-hour and seven-day prediction
	/// notifications.
	/// </summary>
	private int firstPredictionNotif, secondPredictionNotif, thirdPredictionNotif;
	/// <summary>
	/// Text indices that prediction notifications may use; NotificationToShow relies on 24 being at
	/// index 0.
	/// </summary>
	private List<int> shownNotifications = new List<int> {24, 25, 26, 27, 28, 29, 30 };
	/// <summary>
	/// Call count and anchor delay for the spacing rule in
	/// RegisterFinalNotificationWithoutCondition; nothing resets them, so the spacing carries
	/// across repeated RegisterAllNotifications calls on the same component.
	/// </summary>
	private int notifCounter2;
	private int firstNotifTime2;
	/// <summary>
	/// Used only by RegisterFinalNotification and kept apart from the other pair, so the two
	/// registrars never push each other's delays.
	/// </summary>
	private int notifCounter, firstTime; //brojac da li je vec registrovana notifikacija i koje je vreme te notifikacije


	private void Start()
	{
		emojisInstance = gameObject.GetComponent<Emojis>();
	}

	/// <summary>
	/// The snapshots must be taken first, because the room schedulers read these fields rather than
	/// energyController.
	/// </summary>
	public void RegisterAllNotifications()
	{
		energyLivingRoom = energyController.ReturnLivingRoomEnergy();
		energyKitchen = energyController.ReturnKitchenEnergy();
		energyToilet = energyController.ReturnToiletEnergy();
		energySleepingRoom = energyController.ReturnSleepingRoomEnergy();
		energyBathroom = energyController.ReturnBathroomEnergy();
		secondsForDecreasingSleepingRoom = energyController.ReturnSecondsForDecreasingSleepingRoom();
		secondsForIncreasingSleepingRoom = energyController.ReturnSecondsForIncreasingSleepingRoom();
		secondsForDecreasingLivingRoom = energyController.ReturnSecondsForDecreasingLivingRoom();
		secondsForDecreasingKitchen = energyController.ReturnSecondsForDecreasingKitchen();
		secondsForDecreasingBathroom = energyController.ReturnSecondsForDecreasingBathroom();
		secondsForDecreasingToilet = energyController.ReturnSecondsForDecreasingToilet();

		Debug.Log("Notifications: " + Constants.moguNotifikacije);
		Debug.Log("Notifications allowed: " + Constants.notifDozvojene);

		// Cancelling happens before the flag check, so with either flag off this method only
		// cancels.
		DeleteOldNotifications();
		
		if (Constants.moguNotifikacije && Constants.notifDozvojene)
		{
			RegisterNotifications();

			RegisterNotificationInTwoWeeks();
			RegisterNotificationInMonth();
			RegisterNotificationInTenDays();
			RegisterNotificationForThings();
			RegisterNotificationForSpecialOffer();

			// Must run before the three prediction schedulers below, which read the chosen indices
			// from the fields.
			int[] arr = NotificationToShow();
			firstPredictionNotif = arr[0];
			secondPredictionNotif = arr[1];
			thirdPredictionNotif = arr[2];
			RegisterNotificationInHour();
			RegisterNotificationIn24Hours();
			RegisterRandomGiftNotif();

		}
	}

	private void RegisterFinalNotificationWithoutCondition(int notifId, int inWhatTime, int notificationID)
	{
		// Delays under a minute are raised by 60 s, e.g. 30 becomes 90.
		if (inWhatTime < 60)
		{
			inWhatTime = inWhatTime + 60;
		}
		// A delay within 30 minutes of the last anchor is pushed 1800 s later, e.g. anchor 3600
		// and delay 3700 give 5500; a pushed delay does not become the new anchor.
		if (notifCounter2 > 0 && Mathf.Abs(inWhatTime - firstNotifTime2) < 1800)
		{
			Debug.Log("Add half an hour for notification: " + notifId + " v: " + inWhatTime);
			inWhatTime = inWhatTime + 1800;
		}
		else
		{
			firstNotifTime2 = inWhatTime;
		}

		string text = "";
		// The language name stored under jezik selects the XML resource; the root's child at index
		// notifId is the text, so notifId must be a valid child index.
		string language = PlayerPrefs.GetString("jezik", "Engleski");
		TextAsset asset = (TextAsset)Resources.Load("Lokalizacija/Notifikacije/" + language);
		XmlDocument document = new XmlDocument();
		document.LoadXml(asset.ToString());


		XmlNode root = document.FirstChild;
		text = root.ChildNodes[notifId].InnerText;

		if (language == "Arapski")
		{
			// Arabic text goes through ArabicFixer before the emojis are added around it.
			text = ArabicSupport.ArabicFixer.Fix(text);
		}

		text = emojisInstance.VratiEmotikonePreNotifikacije(notifId) + text + emojisInstance.VratiEmotikonePosleNotifikacije(notifId);

		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject myObject = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				// Hands the text, notification ID and delay in seconds to the Android activity;
				// the alternative texts of one scheduler share one ID.
				myObject.Call("NotifikacijaStandardna", text, notificationID, inWhatTime);
			}
		}
		// Counts calls so the spacing rule applies from the second call on.
		notifCounter2++;
	}

	/// <summary>
	/// Like RegisterFinalNotificationWithoutCondition, but the delay is turned into a clock time,
	/// checked against the stored block window, moved out of 22:00–08:59 and converted back into
	/// seconds from now.
	/// </summary>
	private void RegisterFinalNotification(int notifId, int inWhatTime, int notificationID)
	{
		if (inWhatTime < 60)
		{
			inWhatTime = inWhatTime + 60;
		}
		// Same 30-minute spacing as the other registrar, but with its own counter and anchor.
		if (notifCounter > 0 && Mathf.Abs(inWhatTime - firstTime) < 1800)
		{
			inWhatTime = inWhatTime + 1800;
		}
		else
		{
			firstTime = inWhatTime;
		}

		string text = "";
		string language = PlayerPrefs.GetString("jezik", "Engleski");
		TextAsset asset = (TextAsset)Resources.Load("Lokalizacija/Notifikacije/" + language);
		XmlDocument document = new XmlDocument();
		document.LoadXml(asset.ToString());


		XmlNode root = document.FirstChild;
		text = root.ChildNodes[notifId].InnerText;
		if (language == "Arapski")
        {
			text = ArabicSupport.ArabicFixer.Fix(text);
		}

		text = emojisInstance.VratiEmotikonePreNotifikacije(notifId) + text + emojisInstance.VratiEmotikonePosleNotifikacije(notifId);


		// Can return a time later than now plus the delay while a stored block window is still
		// running.
		DateTime notificationTime = ReturnNotificationTime(inWhatTime);

		// Times after 21:59 move to the next morning. For example, 23:30 plus 9 h is 08:30, and
		// adding 9 − 8 = 1 h gives 09:30 the next day. The minutes are kept, so the result is not
		// exactly 09:00.
		if (notificationTime.Hour > 21)
		{
			notificationTime = notificationTime.AddHours(9);
			notificationTime = notificationTime.AddHours(9 - notificationTime.Hour);
		}
		else if (notificationTime.Hour < 9)
		{
			// Early hours move forward by whole hours to 9, e.g. 06:40 becomes 09:40 the same day.
			notificationTime = notificationTime.AddHours(9 - notificationTime.Hour);
		}
		// Seconds are measured from a fresh DateTime.Now, so the delay passed on already includes
		// any block or night shift.
		int timeInSeconds = (int)notificationTime.Subtract(DateTime.Now).TotalSeconds;

		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject myObject = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
			myObject.Call("NotifikacijaStandardna", text, notificationID, timeInSeconds);
			}
		}
		notifCounter++;
	}

	/// <summary>
	/// Turns a delay into a clock time and records in PlayerPrefs both that time and a block end
	/// 900 s after it, as ToBinary strings; a later call whose time falls before the block end is
	/// moved onto it.
	/// </summary>
	private DateTime ReturnNotificationTime(int inWhatTime)
	{
		DateTime notificationTime;

		if (PlayerPrefs.HasKey("ZabranaNotifikacije") == false)// ne postoji prvi put ulazim u playerpref
		{
			// The block ends vremeZabrane seconds after the notification, e.g. a delay of 600
			// gives a block end 1500 s from now.
			DateTime zabrana = (DateTime.Now).AddSeconds(inWhatTime + vremeZabrane);
			DateTime notifikacija = (DateTime.Now).AddSeconds(inWhatTime);
			notificationTime = notifikacija;
			PlayerPrefs.SetString("ZabranaNotifikacije", zabrana.ToBinary().ToString());
			PlayerPrefs.SetString("VremeNotifikacije", notifikacija.ToBinary().ToString()); // zapisujem vreme kada je ta notifikacija zakazana
		}
		else
		{
			long temp = Convert.ToInt64(PlayerPrefs.GetString("ZabranaNotifikacije", DateTime.Now.ToBinary().ToString()));
			DateTime fromBinary = DateTime.FromBinary(temp);   //vreme do kojeg je zabranjeno zakazama notifikacija


			TimeSpan span = new TimeSpan(0);

			// When VremeUlazaNotifikacije is absent, the entry time falls back to now.
			long temp2 = Convert.ToInt64(PlayerPrefs.GetString("VremeUlazaNotifikacije", DateTime.Now.ToBinary().ToString()));
			DateTime vremeKadUdjem = DateTime.FromBinary(temp2);//vreme kada je usao u funckiju notifkacija
			long temp3 = Convert.ToInt64(PlayerPrefs.GetString("VremeNotifikacije", DateTime.Now.ToBinary().ToString()));
			DateTime vremeNotifikacije = DateTime.FromBinary(temp3); //vreme kada je zakazana ta notifkacija

			// Compares the raw stored values; with the entry time lower than the last scheduled
			// time, scheduling restarts from now.
			if (temp2 < temp3) //ako sam gasila game u proizvoljno vreme cuvalo se vreme zabrane
			{

				DateTime zabrana = (DateTime.Now).AddSeconds(inWhatTime + vremeZabrane);
				PlayerPrefs.SetString("ZabranaNotifikacije", zabrana.ToBinary().ToString());
				DateTime notifikacija = (DateTime.Now).AddSeconds(inWhatTime);
				notificationTime = notifikacija;
				PlayerPrefs.SetString("VremeNotifikacije", notifikacija.ToBinary().ToString()); // zapisujem vreme kada je ta notifikacija zakazana
			}
			else if (fromBinary.Subtract(((DateTime.Now).AddSeconds(inWhatTime))) < span) // ako je razlika veca od nule onda se vreme zabrane smanjilo i notifikacija treba da se zapise na osnovu DateTime.now
			{
				//ako je razlika duza od trajanja zabrane vreme zabrane azuriram;

				DateTime zabrana = (DateTime.Now).AddSeconds(inWhatTime + vremeZabrane);
				// This branch is taken when the block ends before now plus the delay: block end
				// 10:15, now 10:00 and delay 1200 give 10:20, so the notification stays at 10:20
				// and the block moves to 10:35.
				PlayerPrefs.SetString("ZabranaNotifikacije", zabrana.ToBinary().ToString());
				DateTime notifikacija = (DateTime.Now).AddSeconds(inWhatTime);
				notificationTime = notifikacija;
				PlayerPrefs.SetString("VremeNotifikacije", notifikacija.ToBinary().ToString());
			}
			else //ako se vreme zabranade povecava, onda trajanje zabrane ne azuriram vec je pomerim za vreme koliko idem unapred
			{
				// Here now plus the delay falls inside the block: block end 10:15, now 10:00 and
				// delay 600 move the notification to 10:15 and the block to 10:30.
				DateTime zabrana = (fromBinary).AddSeconds(vremeZabrane);
				PlayerPrefs.SetString("ZabranaNotifikacije", zabrana.ToBinary().ToString());
				DateTime notifikacija = (fromBinary);
				notificationTime = notifikacija;
				PlayerPrefs.SetString("VremeNotifikacije", notifikacija.ToBinary().ToString());
			}
		}
		return notificationTime;
	}

	/// <summary>
	/// Registers one room notification: the bedroom refill time while the avatar sleeps, otherwise
	/// the room that runs out first.
	/// </summary>
	private void RegisterNotifications()
	{
		if (Constants.spavaAvatar)
		{
			RegisterNotificationBedroomSleeping();
		}
		else
		{
			// Seconds until each room's energy reaches zero, clamped at 0 below.
			int livingroomSeconds = energyLivingRoom * secondsForDecreasingLivingRoom;
			int kitchenSeconds = energyKitchen * secondsForDecreasingKitchen;
			int bathroomSeconds = energyBathroom * secondsForDecreasingBathroom;
			float sleepingSecond = energySleepingRoom * secondsForDecreasingSleepingRoom;
			float toiletSeconds = energyToilet * secondsForDecreasingToilet;

			if (sleepingSecond < 0) sleepingSecond = 0;
			if (livingroomSeconds < 0) livingroomSeconds = 0;
			if (kitchenSeconds < 0) kitchenSeconds = 0;
			if (bathroomSeconds < 0) bathroomSeconds = 0;
			if (toiletSeconds < 0) toiletSeconds = 0;



			// Picks the smallest, with ties going in the order bedroom, kitchen, living room,
			// bathroom, toilet; bedroom 1200, kitchen 1000 and the rest above 1000 select the
			// kitchen. The chosen method recomputes its own seconds, and the bedroom and toilet
			// ones truncate the energy to int first, so 12.7 × 60 is 762 here but 720 there.
			if (sleepingSecond <= livingroomSeconds && sleepingSecond <= kitchenSeconds && sleepingSecond <= bathroomSeconds && sleepingSecond <= toiletSeconds)
			{
				RegisterNotificationBedroomNotSleeping();
			}
			else if (kitchenSeconds <= sleepingSecond && kitchenSeconds <= livingroomSeconds && kitchenSeconds <= bathroomSeconds && kitchenSeconds <= toiletSeconds)
			{
				RegisterNotificationKitchen();
			}
			else if (livingroomSeconds <= sleepingSecond && livingroomSeconds <= kitchenSeconds && livingroomSeconds <= bathroomSeconds && livingroomSeconds <= toiletSeconds)
			{
				RegisterNotificationLivingroom();
			}
			else if (bathroomSeconds <= sleepingSecond && bathroomSeconds <= livingroomSeconds && bathroomSeconds <= kitchenSeconds && bathroomSeconds <= toiletSeconds)
			{
				RegisterNotificationBathroom();
			}
			else if (toiletSeconds <= sleepingSecond && toiletSeconds <= livingroomSeconds && toiletSeconds <= kitchenSeconds && toiletSeconds <= bathroomSeconds)
			{
				RegisterNotificationToilet();
			}
		}
	}

	/// <summary>
	/// Schedules text 17 or 18 under ID 112 for when the bathroom energy runs out.
	/// </summary>
	private void RegisterNotificationBathroom()
	{
		int seconds = energyBathroom * secondsForDecreasingBathroom;
		if (seconds < 0)
		{
			seconds = 0;
		}
		int currentHour = DateTime.Now.Hour;
		// The check adds only whole hours to the current hour, with no wrap at midnight. At 20:00
		// with 3 h left, 23 ≥ 22 triggers the shift. A delay of a day or more skips this check.
		if (seconds < 86400 && (currentHour + (seconds / 3600) >= 22 || currentHour + (seconds / 3600) <= 8))
		{
			// Sets the delay to reach 09:00: today before 09:00, e.g. at 07:30:00 it is 32400 −
			// 27000 = 5400 s, otherwise tomorrow, e.g. at 20:00:00 it is 32400 + 14400 = 46800 s.
			if (currentHour < 9)
			{
				seconds = 32400 - ((currentHour * 60 * 60) + (DateTime.Now.Minute * 60) + DateTime.Now.Second);
			}
			else
			{
				seconds = 32400 + (86400 - ((currentHour * 60 * 60) + (DateTime.Now.Minute * 60) + DateTime.Now.Second));
			}
		}

		// Range with int bounds excludes the upper bound, so this is 0 or 1.
		int random = UnityEngine.Random.Range(0, 2);

		if (random == 0)
		{
			RegisterFinalNotification(17, seconds, 112);
		}
		else if (random == 1)
		{
			RegisterFinalNotification(18, seconds, 112);
		}
	}

	/// <summary>
	/// Same steps as the bathroom scheduler, with texts 15 and 16 under ID 119.
	/// </summary>
	private void RegisterNotificationToilet()
	{
		int seconds = (int)energyToilet * secondsForDecreasingToilet;
		if (seconds < 0)
		{
			seconds = 0;
		}
		int currentHour = DateTime.Now.Hour;
		if (seconds < 86400 && (currentHour + (seconds / 3600) >= 22 || currentHour + (seconds / 3600) <= 8))
		{
			if (currentHour < 9)
			{
				seconds = 32400 - ((currentHour * 60 * 60) + (DateTime.Now.Minute * 60) + DateTime.Now.Second);
			}
			else
			{
				seconds = 32400 + (86400 - ((currentHour * 60 * 60) + (DateTime.Now.Minute * 60) + DateTime.Now.Second));
			}
		}

		int random = UnityEngine.Random.Range(0, 2);
		if (random == 0)
		{
			RegisterFinalNotification(15, seconds, 119);
		}
		else if (random == 1)
		{
			RegisterFinalNotification(16, seconds, 119);
		}
	}

	/// <summary>
	/// Uses the time to refill the bedroom from its energy to 100, e.g. energy 70 at 60 s per unit
	/// gives 30 × 60 = 1800 s; unlike the other room schedulers there is no zero clamp here.
	/// </summary>
	private void RegisterNotificationBedroomSleeping()
	{
		int seconds = (100 - (int)energySleepingRoom) * secondsForIncreasingSleepingRoom;
		int currentHour = DateTime.Now.Hour;
		if (seconds < 86400 && (currentHour + (seconds / 3600) >= 22 || currentHour + (seconds / 3600) <= 8))
		{
			if (currentHour < 9)
			{
				seconds = 32400 - ((currentHour * 60 * 60) + (DateTime.Now.Minute * 60) + DateTime.Now.Second);
			}
			else
			{
				seconds = 32400 + (86400 - ((currentHour * 60 * 60) + (DateTime.Now.Minute * 60) + DateTime.Now.Second));
			}
		}

		int random = UnityEngine.Random.Range(0, 2);
		if (random == 0)
		{
			RegisterFinalNotification(10, seconds, 106);
		}
		else if (random == 1)
		{
			RegisterFinalNotification(11, seconds, 106);
		}
	}

	/// <summary>
	/// Same steps as the bathroom scheduler with texts 8 and 9 under ID 105, from the bedroom's
	/// decreasing rate.
	/// </summary>
	private void RegisterNotificationBedroomNotSleeping()
	{
		int seconds = (int)energySleepingRoom * secondsForDecreasingSleepingRoom;
		if (seconds < 0)
		{
			seconds = 0;
		}
		int currentHour = DateTime.Now.Hour;
		if (seconds < 86400 && (currentHour + (seconds / 3600) >= 22 || currentHour + (seconds / 3600) <= 8))
		{
			if (currentHour < 9)
			{
				seconds = 32400 - ((currentHour * 60 * 60) + (DateTime.Now.Minute * 60) + DateTime.Now.Second);
			}
			else
			{
				seconds = 32400 + (86400 - ((currentHour * 60 * 60) + (DateTime.Now.Minute * 60) + DateTime.Now.Second));
			}
		}

		int random = UnityEngine.Random.Range(0, 2);

		if (random == 0)
		{
			RegisterFinalNotification(8, seconds, 105);
		}
		else if (random == 1)
		{
			RegisterFinalNotification(9, seconds, 105);
		}
	}

	/// <summary>
	/// Same steps for the kitchen, with texts 6 and 7 under ID 104.
	/// </summary>
	private void RegisterNotificationKitchen()
	{
		int seconds = energyKitchen * secondsForDecreasingKitchen;
		if (seconds < 0)
		{
			seconds = 0;
		}
		int currentHour = DateTime.Now.Hour;
		if (seconds < 86400 && (currentHour + (seconds / 3600) >= 22 || currentHour + (seconds / 3600) <= 8))
		{
			if (currentHour < 9)
			{
				seconds = 32400 - ((currentHour * 60 * 60) + (DateTime.Now.Minute * 60) + DateTime.Now.Second);
			}
			else
			{
				seconds = 32400 + (86400 - ((currentHour * 60 * 60) + (DateTime.Now.Minute * 60) + DateTime.Now.Second));
			}
		}
		int random = UnityEngine.Random.Range(0, 2);

		if (random == 0)
		{
			RegisterFinalNotification(6, seconds, 104);
		}
		else if (random == 1)
		{
			RegisterFinalNotification(7, seconds, 104);
		}
	}

	/// <summary>
	/// Computes the living room delay with the same night rule, then hands it to the mini-game or
	/// spin-the-wheel scheduler.
	/// </summary>
	private void RegisterNotificationLivingroom()
	{
		int seconds = energyLivingRoom * secondsForDecreasingLivingRoom;
		if (seconds < 0)
		{
			seconds = 0;
		}
		int currentHour = DateTime.Now.Hour;
		if (seconds < 86400 && (currentHour + (seconds / 3600) >= 22 || currentHour + (seconds / 3600) <= 8))
		{
			if (currentHour < 9)
			{
				seconds = 32400 - ((currentHour * 60 * 60) + (DateTime.Now.Minute * 60) + DateTime.Now.Second);
			}
			else
			{
				seconds = 32400 + (86400 - ((currentHour * 60 * 60) + (DateTime.Now.Minute * 60) + DateTime.Now.Second));
			}
		}

		// Range(1, 3) gives 1 or 2.
		int random = UnityEngine.Random.Range(1, 3);

		if (random == 1)
		{
			RegisterNotificationForMiniGames(seconds);
		}
		else if (random == 2)
		{
			RegisterNotificationSpinTheWheel(seconds);
		}

	}

	/// <summary>
	/// Schedules text 14 under ID 108 when any entry of the list is positive.
	/// </summary>
	private void RegisterNotificationForThings()
	{
		bool unseenThingsExist = false;
		List<int> indecesForElements = characterControll.GetCategoryIndecesAndElementsNumberForUnseenElements();
		for (int i = 0; i < indecesForElements.Count; i++)
		{
			if (indecesForElements[i] > 0)
			{
				unseenThingsExist = true;
			}
		}

		if (unseenThingsExist)
		{
			int time = 600;
			// At most one short-delay notification per 24 hours; otherwise the same text is pushed
			// a day later.
			if (TimeBetweenTwoNotifications("Stvari", 23))
			{
				RegisterFinalNotification(14, time, 108);
			}
			else
			{
				time = time + 86400;
				RegisterFinalNotification(14, time, 108);
			}
		}
	}

	/// <summary>
	/// With prikaziSpecial set, schedules text 12 or 13 in 130 s through the spacing-only
	/// registrar, at most once per 24 hours; otherwise schedules it for the end of the next Friday.
	/// </summary>
	private void RegisterNotificationForSpecialOffer()
	{
		if (Constants.prikaziSpecial)
		{
			int time = 130;
			if (TimeBetweenTwoNotifications("SpecialOffer", 23))
			{
				int random = UnityEngine.Random.Range(0, 2);

				if (random == 0)
				{
					RegisterFinalNotificationWithoutCondition(12, time, 107);
				}
				else if (random == 1)
				{
					RegisterFinalNotificationWithoutCondition(13, time, 107);
				}
			}
			else
			{
				Debug.Log("Vec je bila notif za special offer");
			}

		}
		else
		{
			DateTime trenutno = DateTime.Now;
			// This path goes through RegisterFinalNotification, whose night rule moves Friday
			// 23:59:59 to Saturday 09:59:59 unless the block window moves it further.
			DateTime sledeciPetak = GetNextWeekday(DayOfWeek.Friday);
			TimeSpan timeSpan = sledeciPetak.Subtract(trenutno);
			int seconds = (int)timeSpan.TotalSeconds;

			Debug.Log("Zakazuje special offer unapred: " + seconds);
			int random = UnityEngine.Random.Range(0, 2);

			if (random == 0)
			{
				RegisterFinalNotification(12, seconds, 107);
			}
			else if (random == 1)
			{
				RegisterFinalNotification(13, seconds, 107);
			}
		}
	}

	/// <summary>
	/// Steps one day at a time from today, so on the target day it returns today; the time is set
	/// to 23:59:59.
	/// </summary>
	private DateTime GetNextWeekday(DayOfWeek day)
	{
		DateTime result = DateTime.Now;
		while (result.DayOfWeek != day)
			result = result.AddDays(1);

		DateTime final = new DateTime(result.Year, result.Month, result.Day, 23, 59, 59);

		return final;
	}

	/// <summary>
	/// Texts 19 and 20 under ID 113; the delay arrives already adjusted by the living room
	/// scheduler.
	/// </summary>
	private void RegisterNotificationForMiniGames(int time)
	{
		int seconds = time;

		int random = UnityEngine.Random.Range(0, 2);

		if (random == 0)
		{
			RegisterFinalNotification(19, seconds, 113);
		}
		else if (random == 1)
		{
			RegisterFinalNotification(20, seconds, 113);
		}
	}

	/// <summary>
	/// Texts 21 and 22 under ID 118, with the delay already adjusted by the caller.
	/// </summary>
	private void RegisterNotificationSpinTheWheel(int time)
	{
		int seconds = time;

		int random = UnityEngine.Random.Range(0, 2);

		if (random == 0)
		{
			RegisterFinalNotification(21, seconds, 118);
		}
		else if (random == 1)
		{
			RegisterFinalNotification(22, seconds, 118);
		}
	}

	/// <summary>
	/// Reports a text version label to the Android activity's PredictionNotifikacija method.
	/// </summary>
	private void TextVersionForPredictionNotification(string textVersion)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject myObject = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				myObject.Call("PredictionNotifikacija", textVersion);
			}
		}
	}
	/// <summary>
	/// Returns three text indices for the prediction notifications.
	/// </summary>
	private int[] NotificationToShow()
	{
		int uzmiIzListe1 = 0, uzmiIzListe2 = 0, uzmiIzListe3 = 0;
		// Each pick removes its entry from a copy of shownNotifications, so the three picks are
		// distinct within a call and every call picks from all 7 entries.
		List<int> shownNotifications = new List<int>(this.shownNotifications);
		int random1 = UnityEngine.Random.Range(0, shownNotifications.Count);
		int element = shownNotifications[random1];
		// 25 is never first: drawing it yields 24 and removes index 0, which holds 24 in the fresh
		// copy, so 24 comes first with chance 2/7.
		if (element == 25)
		{
			uzmiIzListe1 = 24;
			shownNotifications.RemoveAt(0);
		}
		else
		{
			uzmiIzListe1 = element;
			shownNotifications.RemoveAt(random1);
		}

		int random2 = UnityEngine.Random.Range(0, shownNotifications.Count);
		int element2 = shownNotifications[random2];
		uzmiIzListe2 = element2;
		shownNotifications.RemoveAt(random2);

		// The third pick is not removed, since no later pick reads the copy.
		int random3 = UnityEngine.Random.Range(0, shownNotifications.Count);
		int element3 = shownNotifications[random3];
		uzmiIzListe3 = element3;
		Debug.Log("Izabrane Notifikacije su: =====>>>>>>>>> " + uzmiIzListe1 + ", " + uzmiIzListe2 + ", " + uzmiIzListe3);

		int[] arr = new int[] { uzmiIzListe1, uzmiIzListe2, uzmiIzListe3 };
		return arr;
	}

	/// <summary>
	/// Maps text indices 24–30 to text_A–text_G and any other value to text_undefined.
	/// </summary>
	private string ReturnTextVersion(int notifText)
	{
		string text;
		string textVersion = "text_";
		if (notifText == 24)
		{
			text = textVersion + "A";
		}
		else if (notifText == 25)
		{
			text = textVersion + "B";
		}
		else if (notifText == 26)
		{
			text = textVersion + "C";
		}
		else if (notifText == 27)
		{
			text = textVersion + "D";
		}
		else if (notifText == 28)
		{
			text = textVersion + "E";
		}
		else if (notifText == 29)
		{
			text = textVersion + "F";
		}
		else if (notifText == 30)
		{
			text = textVersion + "G";
		}
		else
		{
			text = textVersion + "undefined";
		}

		return text;
	}



	/// <summary>
	/// Only when AktivirajChurnNotifikacije1 is set: schedules the first prediction text in one
	/// hour under ID 120, reports its label and writes WelcomeBackDialog if it is not yet stored.
	/// </summary>
	private void RegisterNotificationInHour()
	{

		if (PlayerPrefs.HasKey("AktivirajChurnNotifikacije1"))
		{
			int time = 3600;
			RegisterFinalNotificationWithoutCondition(firstPredictionNotif, time, 120);
			TextVersionForPredictionNotification(ReturnTextVersion(firstPredictionNotif));
			Debug.Log("Prediction Notification No1 :" + firstPredictionNotif + ", " + ReturnTextVersion(firstPredictionNotif));


			if (PlayerPrefs.HasKey("WelcomeBackDialog") == false)
			{
				PlayerPrefs.SetString("WelcomeBackDialog", "welcomeBack1");
			}
		}
	}
	/// <summary>
	/// Same pattern with key 2, a 24-hour delay and ID 121.
	/// </summary>
	private void RegisterNotificationIn24Hours()
	{
		int time = 86400;
		
		if (PlayerPrefs.HasKey("AktivirajChurnNotifikacije2"))
		{
			RegisterFinalNotificationWithoutCondition(secondPredictionNotif, time, 121);
			TextVersionForPredictionNotification(ReturnTextVersion(secondPredictionNotif));
			Debug.Log("Prediction Notification No2 :" + secondPredictionNotif + ", " + ReturnTextVersion(secondPredictionNotif));

			if (PlayerPrefs.HasKey("WelcomeBackDialog2") == false)
			{
				PlayerPrefs.SetString("WelcomeBackDialog2", "welcomeBack2");
			}

		}


	}

	/// <summary>
	/// Same pattern with key 3, a seven-day delay and ID 122; it sets WelcomeBackDialog2, the same
	/// key the 24-hour scheduler uses.
	/// </summary>
	private void RegisterRandomGiftNotif()
	{
		int time = 604800;

		if (PlayerPrefs.HasKey("AktivirajChurnNotifikacije3"))
		{
			RegisterFinalNotificationWithoutCondition(thirdPredictionNotif, time, 122);
			TextVersionForPredictionNotification(ReturnTextVersion(thirdPredictionNotif));
			Debug.Log("Prediction Notification No3 :" + thirdPredictionNotif + ", " + ReturnTextVersion(thirdPredictionNotif));

			if (PlayerPrefs.HasKey("WelcomeBackDialog2") == false)
			{
				PlayerPrefs.SetString("WelcomeBackDialog2", "welcomeBack2");
			}
		}
	}

	/// <summary>
	/// 1209600 s is 14 days; text 2 or 3 under ID 102.
	/// </summary>
	private void RegisterNotificationInTwoWeeks()
	{
		int time = 1209600;

		int random = UnityEngine.Random.Range(0, 2);
		if (random == 0)
		{
			RegisterFinalNotificationWithoutCondition(2, time, 102);
		}
		else if (random == 1)
		{
			RegisterFinalNotificationWithoutCondition(3, time, 102);
		}
	}

	/// <summary>
	/// 2592000 s is 30 days; text 4 or 5 under ID 103.
	/// </summary>
	private void RegisterNotificationInMonth()
	{
		int time = 2592000;

		int random = UnityEngine.Random.Range(0, 2);

		if (random == 0)
		{
			RegisterFinalNotificationWithoutCondition(4, time, 103);
		}
		else if (random == 1)
		{
			RegisterFinalNotificationWithoutCondition(5, time, 103);
		}
	}

	/// <summary>
	/// 864000 s is 10 days; text 1 under ID 101 is registered on every call.
	/// </summary>
	private void RegisterNotificationInTenDays()
	{
		int time = 864000;

		int random = UnityEngine.Random.Range(0, 2);
			RegisterFinalNotificationWithoutCondition(1, time, 101);
	}

	/// <summary>
	/// Schedules text 30 under ID 121 for 24 units after the time stored under
	/// StaroVremeDnevniZadatak, plus 20 s.
	/// </summary>
	private void RegisterForDailyBonus()
	{
		DateTime now = DateTime.Now; //sadasnje vreme
		long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeDnevniZadatak", DateTime.Now.ToBinary().ToString()));
		DateTime fromBinary = DateTime.FromBinary(temp); //vreme kad je zadnji put komunicirao sa unityom

		TimeSpan span = now.Subtract(fromBinary); //izracunaj razliku u vremenu

		int t1 = 0, t21 = 0;//koliko traje zadatak izmedju komunikacija sa unitijem
		int time = 0;
		if (Constants.dnevniBonustest)
		{
			// Test mode uses minutes as the unit and reads only the minutes component of the span:
			// 10 minutes elapsed gives (24 − 10) × 60 + 20 = 860 s.
			t1 = span.Minutes;
			t21 = 24 - t1;
			time = t21 * 60 + 20;//prate se minuti u rezervisanom prostoru umesto sati za vreme testa
		}
		else
		{
			// Whole hours elapsed: 5 h gives 19 × 3600 + 20 = 68420 s, while 25 h gives −3580, so
			// nothing is scheduled.
			t1 = (int)span.TotalHours;
			t21 = 24 - t1;
			time = t21 * 60 * 60 + 20; //seracunavaju se sati jer se ne radi test
		}
		if (time < 0)
		{
			return;
		}
		RegisterFinalNotification(30, time, 121);
	}
	/// <summary>
	/// Cancels earlier notifications through the Komunikacija component on the object of that name,
	/// and does nothing if no such object exists.
	/// </summary>
	public void DeleteOldNotifications()
	{
		if (GameObject.Find("Komunikacija") != null)//da se izbrisu stare notifikacije kad se pokrene igrica
		{
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtkaziNotifikacije();
		}
	}

	private void SetNotificationRegisterTime(string arg)
	{
		PlayerPrefs.SetString("VremeKadJeNotifZakazana" + arg, DateTime.Now.ToBinary().ToString());
	}

	/// <summary>
	/// Returns true when no time is stored for arg or more than the given whole hours have passed,
	/// and then records now; with 23, an elapsed 23.9 h truncates to 23 and returns false, while 24
	/// h returns true.
	/// </summary>
	private bool TimeBetweenTwoNotifications(string arg, int time)
	{
		DateTime now = DateTime.Now; //sadasnje vreme
		long temp = Convert.ToInt64(PlayerPrefs.GetString("VremeKadJeNotifZakazana" + arg, DateTime.Now.ToBinary().ToString()));
		DateTime fromBinary = DateTime.FromBinary(temp); //vreme kad je zadnji put komunicirao sa unityom

		TimeSpan span = now.Subtract(fromBinary); //izracunaj razliku u vremenu
		int difference = (int)span.TotalHours;
		if (difference > time || !PlayerPrefs.HasKey("VremeKadJeNotifZakazana" + arg))
		{
			SetNotificationRegisterTime(arg);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Takes the low 8 bits of each char as one byte and decodes the bytes as UTF-8, so a string
	/// whose chars each hold one UTF-8 byte, such as "Ã©", becomes "é".
	/// </summary>
	public string DecodeFromUtf8(string utf8String) //inace pali na telefonu mali probelm, ovo se nece desiti
	{
		// copy the given string into a byte array
		byte[] utf8Bytes = new byte[utf8String.Length];
		for (int i = 0; i < utf8String.Length; ++i)
		{
			utf8Bytes[i] = (byte)utf8String[i];
		}

		return Encoding.UTF8.GetString(utf8Bytes, 0, utf8Bytes.Length);
	}

}
