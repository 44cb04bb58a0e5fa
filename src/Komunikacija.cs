using System;
using UnityEngine;

/// <summary>
/// The game's bridge to the phone, on the root object "Komunikacija" that every screen finds. On
/// Android it calls the activity's methods of the same names; on iPhone it goes through Binder. The
/// phone answers later by UnitySendMessage to this object, and the answer methods below set what
/// the game reads (Constants, PlayerPrefs) or pay the reward of the video that was waiting.
/// </summary>
public class Komunikacija : MonoBehaviour {

	public static Komunikacija komunikacijaInstance;

	public static bool pozvanInApp;				//kupovina je otvorena, back ne radi nista

	string cekaVideo = string.Empty;			//placement cija se nagrada ceka posle videa

	/// <summary>
	/// One instance survives scene loads, as AudioSources does; the kept one counts the session.
	/// </summary>
	void Awake()
	{
		if (komunikacijaInstance == null)
		{
			komunikacijaInstance = this;
			DontDestroyOnLoad(this.gameObject);
			PlayerPrefs.SetInt("Sesija", PlayerPrefs.GetInt("Sesija", 0) + 1);
		}
		else
		{
			Destroy(this.gameObject);
		}
	}

	void Start()
	{
		ProveriNet();
		ProveriVideoReklame("ostalo");
		ProveriInstagram();
		if (Application.platform == RuntimePlatform.Android)
		{
			PozoviActivity("ProveriCene");
			PozoviActivity("ProveriJacinuZvuka");
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Binder.ProveriCene("");
		}
	}

	void OnApplicationPause(bool pauza)
	{
		if (!pauza)
		{
			ProveriNet();
		}
	}

	void PozoviActivity(string metoda, params object[] args)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				activity.Call(metoda, args);
			}
		}
	}

	/// <summary>
	/// ImaInstagram is kept only while the app is installed (AboutDeveloperDialog opens it then).
	/// </summary>
	void ProveriInstagram()
	{
		bool imaInstagram = false;
		if (Application.platform == RuntimePlatform.Android)
		{
			using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					AndroidJavaObject packageManager = activity.Call<AndroidJavaObject>("getPackageManager");
					imaInstagram = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", "com.instagram.android") != null;
				}
			}
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			imaInstagram = Binder.CheckIfExternalGameInstalled("instagram://");
		}

		if (imaInstagram)
			PlayerPrefs.SetString("ImaInstagram", "ima");
		else
			PlayerPrefs.DeleteKey("ImaInstagram");
	}

	//POZIVI IZ IGRE

	/// <summary>
	/// flag true is a toast (NemaNetToast); false opens a page. RateUS marks the game as rated.
	/// </summary>
	public void RazneFunkcije(string akcija, bool flag)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			PozoviActivity("RazneFunkcije", akcija, flag);
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if (flag)
				Binder.Toastuj(akcija);
			else
				Binder.RazneFunkcije(akcija);
		}

		if (akcija == "RateUS")
		{
			PlayerPrefs.SetInt("R", 1);
			PlayerPrefs.SetInt("rejtovao", 1);
		}
	}

	public void LogujFlurryDogadjaj(string dogadjaj)
	{
		if (Application.platform == RuntimePlatform.Android)
			PozoviActivity("LogujFlurryDogadjaj", dogadjaj);
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
			Binder.Flurry(dogadjaj);
	}

	public void ProveriVideoReklame(string placement)
	{
		if (Application.platform == RuntimePlatform.Android)
			PozoviActivity("ProveriVideoReklame", placement);
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
			Binder.ProveriVideoReklame(placement);
	}

	/// <summary>
	/// The placement is kept until the phone says the video was watched to the end.
	/// </summary>
	public void PustiVideoReklame(string placement)
	{
		cekaVideo = placement;
		if (Application.platform == RuntimePlatform.Android)
			PozoviActivity("PustiVideoReklame", placement);
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
			Binder.PustiVideoReklame(placement);
	}

	/// <summary>
	/// Each purchase is called twice: the product key, then its "Inapp_..._click" event, which is
	/// only logged.
	/// </summary>
	public void InAppKupovina(string proizvod)
	{
		if (proizvod.StartsWith("Inapp_"))
		{
			LogujFlurryDogadjaj(proizvod);
			return;
		}

		pozvanInApp = true;
		if (Application.platform == RuntimePlatform.Android)
		{
			PozoviActivity("InAppKupovina", proizvod);
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if (proizvod == "PaketDijamanti1") Binder.KupiPaket1Diamonds(proizvod);
			else if (proizvod == "PaketDijamanti2") Binder.KupiPaket2Diamonds(proizvod);
			else if (proizvod == "PaketDijamanti3") Binder.KupiPaket3Diamonds(proizvod);
			else if (proizvod == "PaketDijamanti4") Binder.KupiPaket4Diamonds(proizvod);
			else if (proizvod == "PaketDijamanti5") Binder.KupiPaket5Diamonds(proizvod);
			else if (proizvod == "SpecialOfferDijamanti") Binder.KupiSpecialOfferDiamonds(proizvod);
		}
	}

	public void NativePrikazanUnity(string koji)
	{
		if (Application.platform == RuntimePlatform.Android)
			PozoviActivity("NativePrikazanUnity", koji);
	}

	public void UcitajNativeSaZakasnjenjem(string koji)
	{
		if (Application.platform == RuntimePlatform.Android)
			PozoviActivity("UcitajNativeSaZakasnjenjem", koji);
	}

	public void OtvoriNativeAd()
	{
		if (Application.platform == RuntimePlatform.Android)
			PozoviActivity("OtvoriNativeAd");
	}

	public void OtvoriNativeAdMiniGames()
	{
		if (Application.platform == RuntimePlatform.Android)
			PozoviActivity("OtvoriNativeAdMiniGames");
	}

	/// <summary>
	/// Google Play screens pause the game; the activity is told not to treat the return as a
	/// resume.
	/// </summary>
	public void OnemoguciResume()
	{
		if (Application.platform == RuntimePlatform.Android)
			PozoviActivity("OnemoguciResume");
	}

	public void OtvoriLeaderBoard(int igrica)
	{
		if (Application.platform == RuntimePlatform.Android)
			PozoviActivity("OtvoriLeaderBoard", igrica);
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
			Binder.OpenLeaderboard(igrica.ToString());
	}

	public void PrikaziInterstitalReklamu(string placement)
	{
		if (Application.platform == RuntimePlatform.Android)
			PozoviActivity("PrikaziInterstitalReklamu", placement);
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
			Binder.Reklame(placement);
	}

	public void Reklame(string placement)
	{
		if (Application.platform == RuntimePlatform.Android)
			PozoviActivity("Reklame", placement);
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
			Binder.Reklame(placement);
	}

	public void SkloniChartboost()
	{
		if (Application.platform == RuntimePlatform.Android)
			PozoviActivity("SkloniChartboost");
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
			Binder.SkloniNativeAdInterstitial("");
	}

	public void OtkaziNotifikacije()
	{
		if (Application.platform == RuntimePlatform.Android)
			PozoviActivity("OtkaziNotifikacije");
	}

	public void OsveziGaleriju(string putanja)
	{
		if (Application.platform == RuntimePlatform.Android)
			PozoviActivity("OsveziGaleriju", putanja);
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
			Binder.OsveziGaleriju(putanja);
	}

	public void ProveriNet()
	{
		if (Application.platform == RuntimePlatform.Android)
			PozoviActivity("ProveriNet");
		else
			Constants.ImaNet = Application.internetReachability != NetworkReachability.NotReachable;
	}

	void ProveraInterneta()
	{
		ProveriNet();
	}

	//SHARE SLIKE (putanja do slike)
	void DefaultShareSlike(string putanja)
	{
		if (Application.platform == RuntimePlatform.Android)
			PozoviActivity("DefaultShareSlike", putanja);
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
			Binder.ShareSlikeDefault(putanja);
	}

	void FaceShareSlike(string putanja)
	{
		if (Application.platform == RuntimePlatform.Android)
			PozoviActivity("FaceShareSlike", putanja);
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
			Binder.ShareSlikeFB(putanja);
	}

	void InstagramShareSlike(string putanja)
	{
		if (Application.platform == RuntimePlatform.Android)
			PozoviActivity("InstagramShareSlike", putanja);
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
			Binder.ShareSlikeIN(putanja);
	}

	void TwitterShareSlike(string putanja)
	{
		if (Application.platform == RuntimePlatform.Android)
			PozoviActivity("TwitterShareSlike", putanja);
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
			Binder.ShareSlikeTW(putanja);
	}

	//SKOROVI ZA LEADERBOARD
	void PostaviSkor(string igrica, int skor)
	{
		if (Application.platform == RuntimePlatform.Android)
			PozoviActivity(igrica, skor);
		else if (igrica == "ScoreZaConnect")
			Binder.PostScoreConnect(skor.ToString());
		else if (igrica == "ScoreZaStarJump")
			Binder.PostScoreStarJump(skor.ToString());
	}

	void ScoreZaCatchTheCake(int skor) { PostaviSkor("ScoreZaCatchTheCake", skor); }
	void ScoreZaConnect(int skor) { PostaviSkor("ScoreZaConnect", skor); }
	void ScoreZaDrawLines(int skor) { PostaviSkor("ScoreZaDrawLines", skor); }
	void ScoreZaMajmune(int skor) { PostaviSkor("ScoreZaMajmune", skor); }
	void ScoreZaStarJump(int skor) { PostaviSkor("ScoreZaStarJump", skor); }
	void ScoreZaTapTheColor(int skor) { PostaviSkor("ScoreZaTapTheColor", skor); }
	void ScoreZaTheBigGuyJumps(int skor) { PostaviSkor("ScoreZaTheBigGuyJumps", skor); }

	//ODGOVORI TELEFONA (UnitySendMessage, uvek string)

	void StanjeInterneta(string ima)
	{
		Constants.ImaNet = ima == "true";
	}

	/// <summary>
	/// "true" when the phone's media volume is low: the main scene then offers the volume dialog.
	/// </summary>
	void StanjeJacineZvuka(string tiho)
	{
		Constants.upaliVolumeEkran = tiho == "true";
	}

	void StanjeVideoReklama(string ima)
	{
		Constants.imaVideoReklame = ima == "true";
	}

	void StanjeChartboosta(string prikazan)
	{
		Constants.Chartboost = prikazan == "true";
	}

	/// <summary>
	/// "nativeAd" or "nativeAdMiniGames", then title, description, call to action, ad choice url
	/// and logo path, separated by '|'.
	/// </summary>
	void NativeAdUcitan(string podaci)
	{
		string[] p = podaci.Split('|');
		if (p[0] == "nativeAdMiniGames")
		{
			Constants.imaNativeAdMiniGames = true;
			Constants.adtitleMiniGames = p[1];
			Constants.adDescriptionMiniGames = p[2];
			Constants.adCalltoActionMiniGames = p[3];
			Constants.adAdChoiceUrlMiniGames = p[4];
			Constants.putanjaDoLogoaMiniGames = p[5];
		}
		else
		{
			Constants.imaNativeAd = true;
			Constants.adtitle = p[1];
			Constants.adDescription = p[2];
			Constants.adCalltoAction = p[3];
			Constants.adAdChoiceUrl = p[4];
			Constants.putanjaDoLogoa = p[5];
		}
	}

	void NativeAdNijeUcitan(string koji)
	{
		if (koji == "nativeAdMiniGames")
			Constants.imaNativeAdMiniGames = false;
		else
			Constants.imaNativeAd = false;
	}

	/// <summary>
	/// Store prices of PaketDijamanti1..5 and of the special offer, separated by '|'.
	/// </summary>
	void CeneProizvoda(string cene)
	{
		string[] c = cene.Split('|');
		Constants.paketD1 = c[0];
		Constants.paketD2 = c[1];
		Constants.paketD3 = c[2];
		Constants.paketD4 = c[3];
		Constants.paketD5 = c[4];
		Constants.cenaSpecialOfferD = c[5];
	}

	void KupovinaNeuspesna(string proizvod)
	{
		pozvanInApp = false;
	}

	/// <summary>
	/// Only this answer grants a purchase. Diamond packs pay what the shop shows for them
	/// (dobitakDiamondsShopFormated by ItemType: 2..6 the packs, 0 the special offer).
	/// </summary>
	void KupovinaUspesna(string proizvod)
	{
		pozvanInApp = false;
		PlayerPrefs.SetInt("BlokirajReklame", 1);

		if (proizvod == "DoubleCoins")
		{
			PlayerPrefs.SetInt("KupioIgru", 1);
		}
		else if (proizvod == "SpecialOfferDijamanti")
		{
			PlayerPrefs.SetString("KupioSpecialOfferDijamanti", DateTime.Now.ToBinary().ToString());
			Constants.prikaziSpecial = false;
			Constants.pokreceSpecialOfferIzShopa = false;
			Constants.pokreceSpecialOfferSaDugmeta = false;
			FindObjectOfType<SpecialOfferController>().BoughtSpecialOfferTurnOffButton();
			NagradaDijamanti(int.Parse(Constants.dobitakDiamondsShopFormated[(int)ShopCoinsEkran.ItemType.special]));
		}
		else if (proizvod.StartsWith("PaketDijamanti"))
		{
			int paket = int.Parse(proizvod.Substring("PaketDijamanti".Length));
			NagradaDijamanti(int.Parse(Constants.dobitakDiamondsShopFormated[(int)ShopCoinsEkran.ItemType.handfull + paket - 1]));
		}
	}

	/// <summary>
	/// The video was watched to the end: the reward goes to whoever waits for that placement.
	/// </summary>
	void OdgledanVideo(string placement)
	{
		string ceka = cekaVideo;
		cekaVideo = string.Empty;

		if (ceka == "levelUP")
			FindObjectOfType<LevelUpScreen>().WatchedVideoForLevelUp();
		else if (ceka == "hrana")
			FindObjectOfType<FoodShop>().WathedVideoAdForFood();
		else if (ceka == "dressup")
			FindObjectOfType<DressUpRoom>().OdgledaoVideoZaDressUp();
		else if (ceka == "dressupbestlook")
			FindObjectOfType<BestLookRewardDialog>().WatchedVideoForBestLookReward();
		else if (ceka == "totiredDijalog")
			FindObjectOfType<ToTiredDialog>().WatchedVideoToTired();
		else if (ceka == "tocakSrece")
			FindObjectOfType<SpinTheWheelController>().ResetStateWhenWatchingVideoAgain();
		else if (ceka == "spavanje")
			FindObjectOfType<MainSceneManager>().SkippedSleepOnButton(50);
		else if (ceka == "kutija")
		{
			// Poklon je jos jedno okretanje tocka srece.
			Constants.pustenVideoNaKutiju = true;
			FindObjectOfType<MainSceneManager>().WheelOfFortuneCamera();
		}
		else if (ceka == "dugme")
		{
			NagradaKoini(Constants.dobitakCoinShop[(int)ShopCoinsEkran.ItemType.video]);
		}
		else if (ceka == "shop")
		{
			// The reward dialog hands the player back to the shop, which the video closed.
			Constants.dialogIzShopa = true;
			if (Constants.coinsShop)
				NagradaKoini(Constants.dobitakCoinShop[(int)ShopCoinsEkran.ItemType.video]);
			else
				NagradaDijamanti(int.Parse(Constants.dobitakDiamondsShopFormated[(int)ShopCoinsEkran.ItemType.video]));
		}
		else if (ceka == "minigames")
		{
			if (FindObjectOfType<KontrolaBlokova>() != null)
				FindObjectOfType<KontrolaBlokova>().OdgledaoVideoStackJump();
			else if (FindObjectOfType<KontrolaWatchOut>() != null)
				FindObjectOfType<KontrolaWatchOut>().OdgledaoVideoWatchOut();
			else if (FindObjectOfType<MenuFailedScript>() != null)
				FindObjectOfType<MenuFailedScript>().OdgledaoVideoConncet();
			else if (FindObjectOfType<SelectLevelManualy>() != null)
				FindObjectOfType<SelectLevelManualy>().OdgledaoVideoDrawLines();
			else if (FindObjectOfType<TapTheColorKontroler>() != null)
				FindObjectOfType<TapTheColorKontroler>().OdgledaoTapTheColorVideo();
			else if (FindObjectOfType<TowerHolder>() != null)
				FindObjectOfType<TowerHolder>().OdgledaoVideoTower();
			else if (FindObjectOfType<kontrolaEkrana>() != null)
				FindObjectOfType<kontrolaEkrana>().OdgledaoVideoMajmuni();
		}
	}

	void NagradaKoini(int koini)
	{
		FindObjectOfType<CoinsController>().IncreaseNumberOfCoins(koini);
		ScreenFlowController flow = FindObjectOfType<ScreenFlowController>();
		flow.SetRewardDialog(koini, true, 0);
		flow.RewardDialog();
	}

	void NagradaDijamanti(int dijamanti)
	{
		FindObjectOfType<CoinsController>().IncreaseNumberOfDiamonds(dijamanti);
		ScreenFlowController flow = FindObjectOfType<ScreenFlowController>();
		flow.SetRewardDialog(dijamanti, false, dijamanti);
		flow.RewardDialog();
	}
}
