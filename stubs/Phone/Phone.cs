// Stands in for the phone side of the game's Android activity: ads, billing, analytics, share,
// leaderboards, notifications and the network check. It answers the calls that reach
// UnityEngine.StandIn.Device as the phone does, by UnitySendMessage to the "Komunikacija" object,
// delivered on a later frame. The calls themselves are recorded in Device.Calls.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.StandIn;

namespace Phone
{
	/// <summary>
	/// Video ads are available and play to their end; interstitials and native ads show nothing;
	/// billing answers unpaid unless a test paid the next purchase; leaderboards are not signed in
	/// (nothing shown, no score kept); the other apps installed are the host's setting
	/// instaliraneAplikacije (by package, none by default); the network answer follows
	/// Application.internetReachability; the media volume is low only when the host says so
	/// (tihZvuk). No outside address is called.
	/// </summary>
	public static class PhoneStandIn
	{
		static readonly List<string[]> odgovori = new List<string[]>();
		static bool platiSledecu;

		/// <summary>Host setting: the phone's media volume is low.</summary>
		public static bool tihZvuk;
		static GameObject nosac;

		/// <summary>The packages of the other apps installed on the phone (a host setting; none by default).</summary>
		public static readonly HashSet<string> instaliraneAplikacije = new HashSet<string>();

		/// <summary>Makes this the device's answerer, with no answer waiting, nothing paid and no other app installed.</summary>
		public static void Install()
		{
			odgovori.Clear();
			platiSledecu = false;
			tihZvuk = false;
			nosac = null;
			instaliraneAplikacije.Clear();
			Device.Answer = Odgovori;
		}

		/// <summary>The next purchase answers paid; later ones are unpaid again.</summary>
		public static void PlatiSledecuKupovinu()
		{
			platiSledecu = true;
		}

		static bool Odgovori(string target, string method, object[] args, out object answer)
		{
			answer = null;
			if (method == "getLaunchIntentForPackage")
			{
				if (instaliraneAplikacije.Contains((string)args[0]))
					answer = new AndroidJavaObject("android.content.Intent");
				return true;
			}
			if (target != "currentActivity")
				return false;

			switch (method)
			{
				case "ProveriNet":
					Posalji("StanjeInterneta", Application.internetReachability != NetworkReachability.NotReachable ? "true" : "false");
					return true;
				case "ProveriJacinuZvuka":
					Posalji("StanjeJacineZvuka", tihZvuk ? "true" : "false");
					return true;
				case "ProveriVideoReklame":
					Posalji("StanjeVideoReklama", "true");
					return true;
				case "PustiVideoReklame":
					Posalji("OdgledanVideo", (string)args[0]);
					return true;
				case "UcitajNativeSaZakasnjenjem":
					Posalji("NativeAdNijeUcitan", (string)args[0]);
					return true;
				case "ProveriCene":
					Posalji("CeneProizvoda", "$1.99|$4.99|$9.99|$19.99|$49.99|$4.99");
					return true;
				case "InAppKupovina":
					Posalji(platiSledecu ? "KupovinaUspesna" : "KupovinaNeuspesna", (string)args[0]);
					platiSledecu = false;
					return true;
			}
			return false;
		}

		static void Posalji(string poruka, string arg)
		{
			odgovori.Add(new string[] { poruka, arg });
			if (nosac == null)
			{
				nosac = new GameObject("PhoneStandIn");
				UnityEngine.Object.DontDestroyOnLoad(nosac);
				nosac.AddComponent<PhoneAnswers>();
			}
		}

		internal static void Isporuci()
		{
			if (odgovori.Count == 0)
				return;
			string[][] sada = odgovori.ToArray();
			odgovori.Clear();
			GameObject komunikacija = GameObject.Find("Komunikacija");
			foreach (string[] o in sada)
			{
				if (komunikacija != null)
					komunikacija.SendMessage(o[0], o[1]);
			}
		}
	}

	/// <summary>Carries the phone's answers to the game, one frame after the call.</summary>
	public class PhoneAnswers : MonoBehaviour
	{
		void Update()
		{
			PhoneStandIn.Isporuci();
		}
	}
}
