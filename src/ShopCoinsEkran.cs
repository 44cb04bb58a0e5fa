/*
 * Runs the in-game shop screen, which switches between a coins tab and a diamonds tab. Both tabs
 * are drawn from one serialized list of offer entries, chosen in Awake by Constants.ATest.
 * SetUpShopOffers fills prices and reward texts from Constants and from the share and follow
 * dialogs, then restarts a once-per-second check that shows or hides entry 0's items according to
 * Constants.imaVideoReklame. Update turns mouse presses into clicks by raycasting through
 * HudCamera on press and on release, and passes the name to KlikNa2DObjekat only when both hits
 * match; AktivanSlajder can cancel a release that ended a drag. Clicks trade diamonds for coins
 * locally, hand diamond purchases and video offers to the Komunikacija object, or switch tabs and
 * navigate back, while Update also counts the special offer down to the end of the coming Sunday.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopCoinsEkran : MonoBehaviour {

	public ScreenFlowController kontrolaProtoka;

	public ShareOffersDialog sharePonude;

	public FollowOffersDialog followPonude;

	public CoinsController coinsKontroler;

	public MainSceneManager mainSceneManager;

	public FullScreenController fullScreenController;

	public Camera HudCamera;

	/// <summary>
	/// Name of the object under the pointer at press time; a release counts as a click only when
	/// its own raycast yields the same name.
	/// </summary>
	string rez2dKamera;

	/// <summary>
	/// Object hit at press time, kept so that the release clears the pressed animation on that same
	/// object even if the pointer has moved.
	/// </summary>
	GameObject buttonAnim;

	/// <summary>
	/// One serialized shop entry. Which Text and GameObject fields are read depends on itemType and
	/// the active tab, so an entry only needs the references its branch in SetUpShopOffers touches.
	/// </summary>
	[System.Serializable]
	public class ShopItems
	{
		public string Name;

		public ItemType itemType;

		/// <summary>
		/// Objects shown or hidden as a group: share and follow entries toggle their own items, and
		/// entry 0's items are toggled by the video check.
		/// </summary>
		public GameObject[] items;

		/// <summary>
		/// Diamond cost of a coin package; it is shown on the coins tab and charged through
		/// VratiCenuCoinaZaPaket.
		/// </summary>
		public int cenaCoinaZaDijamante;

		public Text priceText;

		public Text diamondPriceText;

		public Text valueTextCoins;

		public Text valueTextDiamonds;

		public Text specialOfferOldValueText;

		public Text timerTxt;

		public GameObject specialOfferItem;
	}
	/// <summary>
	/// Ordinal values double as indices: handfull through safe (2 to 6) select the matching slot of
	/// Constants.dobitakCoinShop and of the formatted reward arrays, and special (0) selects slot 0
	/// of dobitakDiamondsShopFormated.
	/// </summary>
	public enum ItemType
	{
		special,
		video,
		handfull,
		pile,
		bag,
		chest,
		safe,
		share,
		follow
	}

	/// <summary>
	/// Concrete non-generic subclass, so that the reorderable array of entries can be serialized
	/// and edited in the Inspector.
	/// </summary>
	[System.Serializable]
	public class Shop : Malee.ReorderableArray<ShopItems> { }
	/// <summary>
	/// Active entry list, set to shopOffersA or shopOffersB in Awake; the rest of the class reads
	/// only this field, never the two variants.
	/// </summary>
	[Malee.Reorderable]
	Shop shopOffers;

	[Malee.Reorderable]
	public Shop shopOffersA;

	[Malee.Reorderable]
	public Shop shopOffersB;

	/// <summary>
	/// Seconds left on the special offer; it stays -1 until SetTimer computes it from the clock.
	/// </summary>
	double timeLeftSpecialOffer = -1;

	/// <summary>
	/// True while a slider reports dragging; a mouse release seen while it is set is treated as the
	/// end of a drag, not as a click.
	/// </summary>
	bool aktivanSlajder;

	public GameObject[] foodBowls;

	/// <summary>
	/// Enables the per-frame countdown in Update; SetTimer sets it, and it is cleared when the time
	/// runs out.
	/// </summary>
	bool activateTimer;

	public GameObject coinsActiveTab;

	public GameObject diamondsActiveTab;

	/// <summary>
	/// Each time the screen opens, the full-screen flag is raised, the offers are rebuilt for the
	/// current tab, the Komunikacija object (if present) is asked to ProveriNet, and all sounds are
	/// stopped.
	/// </summary>
	void OnEnable()
	{
		Constants.fullScreenActive = true;
		SetUpShopOffers();
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriNet();
		}
		SoundController.soundController.StopAllSounds();
	}

	/// <summary>
	/// Cancels the repeating video check that SetUpShopOffers starts, alongside lowering the
	/// full-screen flag.
	/// </summary>
	void OnDisable()
	{
		Constants.fullScreenActive = false;
		CancelInvoke("ProveravajVideoReklame");
	}


	void Start () {

    }

	/// <summary>
	/// Awake runs before the first OnEnable, so shopOffers is chosen here before SetUpShopOffers
	/// first reads it; the share and follow dialogs choose their own variant at the same point.
	/// </summary>
	void Awake()
	{
		CheckABVersion();
		sharePonude.CheckABVersionShare();
		followPonude.CheckABVersionFollow();
	}

	void CheckABVersion()
	{
		if (Constants.ATest)
		{
			shopOffers = shopOffersA;
		}
		else
		{
			shopOffers = shopOffersB;
		}
	}
	
	/// <summary>
	/// A true argument marks a drag at once, while false clears it only after OdblokirajKlik's 0.1
	/// s delay, so the release that ends the drag still finds the flag set. The coroutine is
	/// stopped and started by name, so repeated false calls restart the delay rather than stacking.
	/// </summary>
	public void AktivanSlajder(bool arg)
	{
		if (arg)
		{
			aktivanSlajder = arg;
		}
		else
		{
				StopCoroutine("OdblokirajKlik");
				StartCoroutine("OdblokirajKlik");
		}
	}

	IEnumerator OdblokirajKlik()
	{
		yield return new WaitForSeconds(0.1f);
		aktivanSlajder = false;
	}

	void Update () {
		// Countdown for the special offer: once the time drops below zero it is clamped to 0 and
		// TimesUp hides the offer, and the text is still written one last time in that frame.
		if (activateTimer)
		{
			timeLeftSpecialOffer -= Time.deltaTime;
			if (timeLeftSpecialOffer < 0f)
			{
				timeLeftSpecialOffer = 0f;
				activateTimer = false;
				TimesUp();
			}
			// Rounds up and splits the seconds; for example, 90061 s gives dayTime 1, hourTime 25,
			// remHour 1, minTime 1 and secTime 1, shown as 01d:01h:01m. Under a day the hour form
			// is used (3725 s shows 01h:02m:05s), and under an hour only minutes and seconds are
			// shown.
			int intTime = Mathf.CeilToInt((float)timeLeftSpecialOffer);
			float dayTime = intTime / (24 * 3600);
			float hourTime = intTime / (3600);
			float minTime = (intTime / 60) % 60;
			float secTime = intTime % 60;
			float remHour = (hourTime) % 24;
			if (dayTime >= 1)
			{
				shopOffers[0].timerTxt.text = string.Format("{0:00}d:{1:00}h:{2:00}m", (int)dayTime, remHour, (int)minTime);
			} else if (hourTime >= 1)
			{
				shopOffers[0].timerTxt.text = string.Format("{0:00}h:{1:00}m:{2:00}s", (int)hourTime, (int)minTime, (int)secTime);
			} else
			{
				shopOffers[0].timerTxt.text = string.Format("{0:00}m:{1:00}s", (int)minTime, (int)secTime);

			}
		}
		// Escape takes the same return path as BackButton in KlikNa2DObjekat, except that it does
		// not switch the food bowls.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// When the matching Constants flag is set and Komunikacija exists, that object
			// receives a SendMessage before navigation happens.
			if (Constants.Chartboost && GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}

			// These flags record where the shop was opened from; each is cleared as it is used, so
			// a later exit falls back to the previous room.
			if (Constants.upaliShopIzListeMiniIgrica)
			{
				Constants.upaliShopIzListeMiniIgrica = false;
				kontrolaProtoka.TurnOnMiniGames();
			} else if (Constants.shopIzAboutDeveloper)
			{
				Constants.shopIzAboutDeveloper = false;
				kontrolaProtoka.TurnOnAboutDeveloperDialog();
				gameObject.SetActive(false);
			} else
			{
				kontrolaProtoka.TurnOnPreviousRoom();
			}
		}

		// A press records the hit name and object, and shows the pressed animation unless a drag
		// is active.
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			buttonAnim = RaycastFunct2DCameraAnim(Input.mousePosition);
			if (!aktivanSlajder)
				AnimacijaDugmeta(buttonAnim, 0);
		} else if (Input.GetMouseButtonUp(0))
		{
			string kamera2Dp = RaycastFunct2DCamera(Input.mousePosition);
			// An active drag consumes the release: the flag is cleared, the button is visually
			// released, and no click fires.
			if (aktivanSlajder)
			{
				aktivanSlajder = false;
				AnimacijaDugmeta(buttonAnim, 1);
				return;
			}
			// A release over empty space gives an empty string; if the press also missed, the
			// empty name is passed on but matches no branch.
			if (rez2dKamera == kamera2Dp)
			{
				KlikNa2DObjekat(kamera2Dp);
			}
			AnimacijaDugmeta(buttonAnim, 1);
		}
	}

	/// <summary>
	/// Dispatches a click by object name. The first chain handles offer buttons and the second,
	/// separate chain handles tabs and navigation, so each name is tested against both.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta)
	{
		// Watching a video requires Constants.ImaNet. Komunikacija is asked to play a video tagged
		// "shop", an event name is chosen by the active tab, and full screens are turned off;
		// offline, Komunikacija shows a toast instead.
		if (imeObjekta == "ButtonBuyWatchOffer")
		{
			if (Constants.ImaNet)
			{
				SoundController.soundController.PlayInterfaceSound(0);
				if (GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("shop");
					if (Constants.coinsShop)
						GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("rw_shop_coins_start");
					else
						GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("rw_shop_diamonds_start");
				}
				fullScreenController.TurnOffScreens();
			}
			else
			{
				if (GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast", true);
				}
			}
		} else if (imeObjekta == "DugmeShopItemSpecial")
		{
			// The sound plays in both tabs, but only the diamonds tab acts:
			// Constants.pokreceSpecialOfferIzShopa is raised before the two InAppKupovina calls.
			SoundController.soundController.PlayInterfaceSound(0);
			if (Constants.ImaNet)
			{
				if (Constants.coinsShop)
				{

				} else
				{
					Constants.pokreceSpecialOfferIzShopa = true;
					if (GameObject.Find("Komunikacija") != null)
					{
						GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("SpecialOfferDijamanti");
						GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("Inapp_special_offer_4_99_click");
					}
				}
			}
			else
			{
				if (GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast", true);
				}
			}
		} else if (imeObjekta == "ButtonBuyHandfullOffer")
		{
			// Coin packages handfull through safe share one pattern. In the coins tab the price
			// comes from VratiCenuCoinaZaPaket, and if Constants.brojDijamanata covers it,
			// diamonds are deducted and the reward at the type's ordinal index in dobitakCoinShop
			// is added, with an event name that depends on Constants.ATest.
			if (Constants.coinsShop)
			{
				// The test is >=, so owning exactly the price is enough; for example, a price of
				// 100 with 100 diamonds buys and leaves 0.
				if (Constants.brojDijamanata >= VratiCenuCoinaZaPaket(ItemType.handfull))
				{
					coinsKontroler.DecreaseNumberOfDiamonds(VratiCenuCoinaZaPaket(ItemType.handfull));
					coinsKontroler.IncreaseNumberOfCoins(Constants.dobitakCoinShop[2]);
					SoundController.soundController.PlayInterfaceSound(5);
					if (Constants.ATest)
					{
						if (GameObject.Find("Komunikacija") != null)
						{
							GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("coins_bought_handfullofcoins_for_50_diamonds");
						}
					} else
					{
						if (GameObject.Find("Komunikacija") != null)
						{
							GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("coins_bought_handfullofcoins_for_55_diamonds");
						}
					}
				}
				else
				{
					// When diamonds fall short, the not-enough-diamonds dialog opens, full screens
					// close, and Constants.dialogIzShopa is raised.
					Debug.Log("Nemas dovoljno dijamanata");
					kontrolaProtoka.TurnOnNotEnoughDiamondsDialog();
					fullScreenController.TurnOffScreens();
					Constants.dialogIzShopa = true;
					SoundController.soundController.PlayInterfaceSound(1);
				}
			}
			else
			{
				// The diamonds tab sells this slot through two InAppKupovina calls, package key
				// first, when online; offline it shows a toast.
				if (Constants.ImaNet)
				{
					if (GameObject.Find("Komunikacija") != null)
					{
						GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("PaketDijamanti1");
						GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("Inapp_200_diamonds_1_99_click");
					}
				}
				else
				{
					if (GameObject.Find("Komunikacija") != null)
					{
						GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast", true);
					}
				}
			}
		} else if (imeObjekta == "ButtonBuyPileOffer")
		{
			// Same flow as the handfull button, using the pile price and reward index 3.
			if (Constants.coinsShop)
			{
				if (Constants.brojDijamanata >= VratiCenuCoinaZaPaket(ItemType.pile))
				{
					coinsKontroler.DecreaseNumberOfDiamonds(VratiCenuCoinaZaPaket(ItemType.pile));
					coinsKontroler.IncreaseNumberOfCoins(Constants.dobitakCoinShop[3]);
					SoundController.soundController.PlayInterfaceSound(5);
					if (Constants.ATest)
					{
						if (GameObject.Find("Komunikacija") != null)
						{
							GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("coins_bought_pileofcoins_for_110_diamonds");
						}
					} else
					{
						if (GameObject.Find("Komunikacija") != null)
						{
							GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("coins_bought_pileofcoins_for_205_diamonds");
						}
					}
				}
				else
				{
					Debug.Log("Nemas dovoljno dijamanata");
					kontrolaProtoka.TurnOnNotEnoughDiamondsDialog();
					fullScreenController.TurnOffScreens();
					Constants.dialogIzShopa = true;
					SoundController.soundController.PlayInterfaceSound(1);
				}
			}
			else
			{
				if (Constants.ImaNet)
				{
					if (GameObject.Find("Komunikacija") != null)
					{
						GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("PaketDijamanti2");
						GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("Inapp_550_diamonds_4_99_click");
					}
				}
				else
				{
					if (GameObject.Find("Komunikacija") != null)
					{
						GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast", true);
					}
				}
			}
		} else if (imeObjekta == "ButtonBuyBagOffer")
		{
			// Same flow, using the bag price and reward index 4.
			if (Constants.coinsShop)
			{
				if (Constants.brojDijamanata >= VratiCenuCoinaZaPaket(ItemType.bag))
				{
					coinsKontroler.DecreaseNumberOfDiamonds(VratiCenuCoinaZaPaket(ItemType.bag));
					coinsKontroler.IncreaseNumberOfCoins(Constants.dobitakCoinShop[4]);
					SoundController.soundController.PlayInterfaceSound(5);
					if (Constants.ATest)
					{
						if (GameObject.Find("Komunikacija") != null)
						{
							GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("coins_bought_bagofcoins_for_250_diamonds");
						}
					} else
					{
						if (GameObject.Find("Komunikacija") != null)
						{
							GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("coins_bought_bagofcoins_for_355_diamonds");
						}
					}
				}
				else
				{
					Debug.Log("Nemas dovoljno dijamanata");
					kontrolaProtoka.TurnOnNotEnoughDiamondsDialog();
					fullScreenController.TurnOffScreens();
					Constants.dialogIzShopa = true;
					SoundController.soundController.PlayInterfaceSound(1);
				}
			}
			else
			{
				if (Constants.ImaNet)
				{
					if (GameObject.Find("Komunikacija") != null)
					{
						GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("PaketDijamanti3");
						GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("Inapp_1250_diamonds_9_99_click");
					}
				}
				else
				{
					if (GameObject.Find("Komunikacija") != null)
					{
						GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast", true);
					}
				}
			}
		} else if (imeObjekta == "ButtonBuyChestOffer")
		{
			// Same flow, using the chest price and reward index 5.
			if (Constants.coinsShop)
			{
				if (Constants.brojDijamanata >= VratiCenuCoinaZaPaket(ItemType.chest))
				{
					coinsKontroler.DecreaseNumberOfDiamonds(VratiCenuCoinaZaPaket(ItemType.chest));
					coinsKontroler.IncreaseNumberOfCoins(Constants.dobitakCoinShop[5]);
					SoundController.soundController.PlayInterfaceSound(5);
					if (Constants.ATest)
					{
						if (GameObject.Find("Komunikacija") != null)
						{
							GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("coins_bought_chestofcoins_for_550_diamonds");
						}
					} else
					{
						if (GameObject.Find("Komunikacija") != null)
						{
							GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("coins_bought_chestofcoins_for_875_diamonds");
						}
					}
				}
				else
				{
					Debug.Log("Nemas dovoljno dijamanata");
					kontrolaProtoka.TurnOnNotEnoughDiamondsDialog();
					fullScreenController.TurnOffScreens();
					Constants.dialogIzShopa = true;
					SoundController.soundController.PlayInterfaceSound(1);
				}
			}
			else
			{
				if (Constants.ImaNet)
				{
					if (GameObject.Find("Komunikacija") != null)
					{
						GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("PaketDijamanti4");
						GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("Inapp_2000_diamonds_19_99_click");
					}
				}
				else
				{
					if (GameObject.Find("Komunikacija") != null)
					{
						GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast", true);
					}
				}
			}
		} else if (imeObjekta == "ButtonBuySafeOffer")
		{
			// Same flow, using the safe price and reward index 6.
			if (Constants.coinsShop)
			{
				if (Constants.brojDijamanata >= VratiCenuCoinaZaPaket(ItemType.safe))
				{
					coinsKontroler.DecreaseNumberOfDiamonds(VratiCenuCoinaZaPaket(ItemType.safe));
					coinsKontroler.IncreaseNumberOfCoins(Constants.dobitakCoinShop[6]);
					SoundController.soundController.PlayInterfaceSound(5);
					if (Constants.ATest)
					{
						if (GameObject.Find("Komunikacija") != null)
						{
							GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("coins_bought_safeofcoins_for_1950_diamonds");
						}
					} else
					{
						if (GameObject.Find("Komunikacija") != null)
						{
							GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("coins_bought_safeofcoins_for_2505_diamonds");
						}
					}
				}
				else
				{
					Debug.Log("Nemas dovoljno dijamanata");
					kontrolaProtoka.TurnOnNotEnoughDiamondsDialog();
					fullScreenController.TurnOffScreens();
					Constants.dialogIzShopa = true;
					SoundController.soundController.PlayInterfaceSound(1);
				}
			}
			else
			{
				if (Constants.ImaNet)
				{
					if (GameObject.Find("Komunikacija") != null)
					{
						GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("PaketDijamanti5");
						GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("Inapp_6500_diamonds_49_99_click");
					}
				}
				else
				{
					if (GameObject.Find("Komunikacija") != null)
					{
						GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast", true);
					}
				}
			}
		} else if (imeObjekta == "ButtonBuyShareOffer")
		{
			// Share and follow buttons only play a sound and open their dialog; nothing is
			// credited here.
			SoundController.soundController.PlayInterfaceSound(8);
			kontrolaProtoka.TurnOnShareDialog();

		} else if (imeObjekta == "ButtonBuyFollowOffer")
		{
			SoundController.soundController.PlayInterfaceSound(8);
			kontrolaProtoka.TurnOnFollowDialog();
		}

		if (imeObjekta == "Coins")
		{
			SoundController.soundController.PlayInterfaceSound(0);
			UpaliShopZaKoine();
		}
		else if (imeObjekta == "Diamonds")
		{
			SoundController.soundController.PlayInterfaceSound(0);
			UpaliShopZaDijamante();
		}
		else if (imeObjekta == "DiamondsBalanceShop")
		{
			SoundController.soundController.PlayInterfaceSound(0);
			UpaliShopZaDijamante();
		}
		else if (imeObjekta == "CoinsTabButton")
		{
			SoundController.soundController.PlayInterfaceSound(0);
			UpaliShopZaKoine();
		}
		else if (imeObjekta == "CoinsBalanceShop")
		{
			SoundController.soundController.PlayInterfaceSound(0);
			UpaliShopZaKoine();
		}
		else if (imeObjekta == "DiamondsTabButton")
		{
			SoundController.soundController.PlayInterfaceSound(0);
			UpaliShopZaDijamante();
		}
		else if(imeObjekta == "DugmeFacebookLogIn" || imeObjekta == "DugmeFacebookinvite" )
		{

		}
		else if (imeObjekta == "BackButton")
		{
			SoundController.soundController.PlayInterfaceSound(0);
			if (Constants.upaliShopIzListeMiniIgrica)
			{
				Constants.upaliShopIzListeMiniIgrica = false;
				kontrolaProtoka.TurnOnMiniGames();
			} else if (Constants.shopIzAboutDeveloper)
			{
				Constants.shopIzAboutDeveloper = false;
				kontrolaProtoka.TurnOnAboutDeveloperDialog();
				gameObject.SetActive(false);
			} else
			{
				kontrolaProtoka.TurnOnPreviousRoom();
			}
			// After leaving, if Constants.poceoIdleZaJedenje is set, the first bowl is hidden and
			// the second shown, so foodBowls needs at least two entries.
			if (Constants.poceoIdleZaJedenje)
			{
				foodBowls[0].SetActive(false);
				foodBowls[1].SetActive(true);
			}
		}

	}

	/// <summary>
	/// Tab switches keep coinsShop and diamondsShop mutually exclusive before rebuilding, because
	/// SetUpShopOffers tests coinsShop first and checks diamondsShop only otherwise.
	/// </summary>
	void UpaliShopZaKoine()
	{
		Constants.coinsShop = true;
		Constants.diamondsShop = false;
		SetUpShopOffers();
	}

	void UpaliShopZaDijamante()
	{

		Constants.diamondsShop = true;
		Constants.coinsShop = false;
		SetUpShopOffers();
	}

	/// <summary>
	/// Sets the countdown to the seconds from now until 23:59:59 on the coming Sunday; for example,
	/// Friday at 12:00:00 gives 215999 s. Only a result of exactly -1.0 ends the offer at once.
	/// </summary>
	void SetTimer()
	{
		DateTime now = DateTime.Now;
		DateTime nextSunday = GetNextWeekday(DayOfWeek.Sunday);
		TimeSpan difference = nextSunday.Subtract(now);
		timeLeftSpecialOffer = difference.TotalSeconds;
		if (timeLeftSpecialOffer != -1.0)
		{
			activateTimer = true;
		}
		else
		{
			TimesUp();
		}
	}

	/// <summary>
	/// Clears Constants.prikaziSpecial so that later rebuilds keep the offer hidden, stops the
	/// countdown, and hides entry 0's specialOfferItem, which entry 0 must therefore have assigned.
	/// </summary>
	void TimesUp()
	{
		Constants.prikaziSpecial = false;
		activateTimer = false;
		shopOffers[0].specialOfferItem.SetActive(false);
	}

	/// <summary>
	/// Steps forward one day at a time from today, so today counts if it already is the requested
	/// weekday, and returns that date at 23:59:59 local time; on a Sunday morning it returns the
	/// same evening.
	/// </summary>
	DateTime GetNextWeekday(DayOfWeek day)
	{
		DateTime result = DateTime.Now;
		while (result.DayOfWeek != day)
			result = result.AddDays(1);
		DateTime endOfThatDay = new DateTime(result.Year, result.Month, result.Day, 23, 59, 59);
		return endOfThatDay;
	}

	/// <summary>
	/// Rebuilds the visible tab: it marks the active tab, hides entry 0's items, then fills each
	/// entry according to its type.
	/// </summary>
	void SetUpShopOffers()
	{
		if (Constants.coinsShop)
		{
			coinsActiveTab.SetActive(true);
			diamondsActiveTab.SetActive(false);
		}
		else
		{
			coinsActiveTab.SetActive(false);
			diamondsActiveTab.SetActive(true);
		}

		// Entry 0's items are hidden first; the InvokeRepeating at the end calls
		// ProveravajVideoReklame with no delay, which shows them again if a video is available.
		for (int i = 0; i < shopOffers[0].items.Length; i++)
		{
			shopOffers[0].items[i].SetActive(false);
		}

		// The coins tab shows diamond prices and coin rewards, and the diamonds tab shows store
		// price strings from paketD1 to paketD5 with diamond rewards. Video entries are left
		// alone, and the coins tab never touches special entries; if neither tab flag is set, no
		// entry is filled.
		for (int i = 0; i < shopOffers.Length; i++)
		{

			if (Constants.coinsShop)
			{
				if (shopOffers[i].itemType == ItemType.video)
				{

				}
				else if (shopOffers[i].itemType == ItemType.handfull)
				{
					shopOffers[i].diamondPriceText.text = shopOffers[i].cenaCoinaZaDijamante.ToString();
					shopOffers[i].valueTextCoins.text = "+" + Constants.dobitakCoinShopFormated[2];
				}
				else if (shopOffers[i].itemType == ItemType.pile)
				{
					shopOffers[i].diamondPriceText.text = shopOffers[i].cenaCoinaZaDijamante.ToString();
					shopOffers[i].valueTextCoins.text = "+" + Constants.dobitakCoinShopFormated[3];
				}
				else if (shopOffers[i].itemType == ItemType.bag)
				{
					shopOffers[i].diamondPriceText.text = shopOffers[i].cenaCoinaZaDijamante.ToString();
					shopOffers[i].valueTextCoins.text = "+" + Constants.dobitakCoinShopFormated[4];
				}
				else if (shopOffers[i].itemType == ItemType.chest)
				{
					shopOffers[i].diamondPriceText.text = shopOffers[i].cenaCoinaZaDijamante.ToString();
					shopOffers[i].valueTextCoins.text = "+" + Constants.dobitakCoinShopFormated[5];
				}
				else if (shopOffers[i].itemType == ItemType.safe)
				{
					shopOffers[i].diamondPriceText.text = shopOffers[i].cenaCoinaZaDijamante.ToString();
					shopOffers[i].valueTextCoins.text = "+" + Constants.dobitakCoinShopFormated[6];
				}
				else if (shopOffers[i].itemType == ItemType.share)
				{
					// Share and follow entries appear only while their dialog reports at least one
					// active offer; otherwise all of their items are hidden.
					if (sharePonude.CountActiveOffers() == 0)
					{
						for (int j = 0; j < shopOffers[i].items.Length; j++)
						{
							shopOffers[i].items[j].SetActive(false);
						}
					}
					else
					{
						for (int j = 0; j < shopOffers[i].items.Length; j++)
						{
							shopOffers[i].items[j].SetActive(true);
						}
						shopOffers[i].valueTextCoins.text = "+ " + sharePonude.ReturnCoinsNumberForShare();
					}
				}
				else if (shopOffers[i].itemType == ItemType.follow)
				{
					if (followPonude.CountActiveOffers() == 0)
					{
						for (int j = 0; j < shopOffers[i].items.Length; j++)
						{
							shopOffers[i].items[j].SetActive(false);
						}
					}
					else
					{
						for (int j = 0; j < shopOffers[i].items.Length; j++)
						{
							shopOffers[i].items[j].SetActive(true);
						}
						shopOffers[i].valueTextCoins.text = "+ " + followPonude.ReturnCoinAmountForFollow();
					}
				}
			}
			else if (Constants.diamondsShop)
			{
				if (shopOffers[i].itemType == ItemType.video)
				{

				}
				else if (shopOffers[i].itemType == ItemType.handfull)
				{
					shopOffers[i].priceText.text = Constants.paketD1;
					shopOffers[i].valueTextDiamonds.text = "+" + Constants.dobitakDiamondsShopFormated[2];
				}
				else if (shopOffers[i].itemType == ItemType.pile)
				{
					shopOffers[i].priceText.text = Constants.paketD2;
					shopOffers[i].valueTextDiamonds.text = "+" + Constants.dobitakDiamondsShopFormated[3];
				}
				else if (shopOffers[i].itemType == ItemType.bag)
				{
					shopOffers[i].priceText.text = Constants.paketD3;
					shopOffers[i].valueTextDiamonds.text = "+" + Constants.dobitakDiamondsShopFormated[4];
				}
				else if (shopOffers[i].itemType == ItemType.chest)
				{
					shopOffers[i].priceText.text = Constants.paketD4;
					shopOffers[i].valueTextDiamonds.text = "+" + Constants.dobitakDiamondsShopFormated[5];
				}
				else if (shopOffers[i].itemType == ItemType.safe)
				{
					shopOffers[i].priceText.text = Constants.paketD5;
					shopOffers[i].valueTextDiamonds.text = "+" + Constants.dobitakDiamondsShopFormated[6];
				}
				else if (shopOffers[i].itemType == ItemType.special)
				{
					// The special entry appears only while Constants.prikaziSpecial holds, and
					// showing it also restarts the Sunday countdown through SetTimer.
					if (Constants.prikaziSpecial)
					{
						shopOffers[i].specialOfferItem.SetActive(true);
						SetTimer();
						shopOffers[i].priceText.text = Constants.cenaSpecialOfferD;
						shopOffers[i].valueTextDiamonds.text = "+" + Constants.dobitakDiamondsShopFormated[0];
						shopOffers[i].specialOfferOldValueText.text = "+" + Constants.dobitakDiamondsShopSpecialOfferOldValue;
					}
					else
					{
						shopOffers[i].specialOfferItem.SetActive(false);
					}
				}
				else if (shopOffers[i].itemType == ItemType.share)
				{
					if (sharePonude.CountActiveOffers() == 0)
					{
						for (int j = 0; j < shopOffers[i].items.Length; j++)
						{
							shopOffers[i].items[j].SetActive(false);
						}
					}
					else
					{
						for (int j = 0; j < shopOffers[i].items.Length; j++)
						{
							shopOffers[i].items[j].SetActive(true);
						}
						shopOffers[i].valueTextDiamonds.text = "+ " + sharePonude.ReturnDiamondsNumberForShare();
					}
				}
				else if (shopOffers[i].itemType == ItemType.follow)
				{
					if (followPonude.CountActiveOffers() == 0)
					{
						for (int j = 0; j < shopOffers[i].items.Length; j++)
						{
							shopOffers[i].items[j].SetActive(false);
						}
					}
					else
					{
						for (int j = 0; j < shopOffers[i].items.Length; j++)
						{
							shopOffers[i].items[j].SetActive(true);
						}
						shopOffers[i].valueTextDiamonds.text = "+ " + followPonude.ReturnDiamondAmountForFollow();
						Debug.Log("+ " + followPonude.ReturnDiamondAmountForFollow());
					}
				}
			}
		}
		// Cancelling first stops repeated rebuilds from stacking several one-second repeats.
		CancelInvoke("ProveravajVideoReklame");
		InvokeRepeating("ProveravajVideoReklame", 0, 1);
	}

	/// <summary>
	/// Finds the first entry of the given type and returns its diamond price; if none matches, the
	/// index stays 0 and the first entry's price is returned.
	/// </summary>
	int VratiCenuCoinaZaPaket(ItemType tipPaketa)
	{
		int ceVratiti = 0;
		for (int i = 0; i < shopOffers.Length; i++)
		{
			if (shopOffers[i].itemType == tipPaketa)
			{
				ceVratiti = i;
				break;
			}
		}
		return shopOffers[ceVratiti].cenaCoinaZaDijamante;
	}

	/// <summary>
	/// Runs every second after a rebuild: it shows entry 0's items when Constants.imaVideoReklame
	/// is true and hides them otherwise, then asks Komunikacija to ProveriVideoReklame with
	/// "ostalo".
	/// </summary>
	void ProveravajVideoReklame()
	{
		if (Constants.imaVideoReklame)
		{
			for (int i = 0; i < shopOffers[0].items.Length; i++)
			{
				shopOffers[0].items[i].SetActive(true);
			}
		}
		else
		{
			for (int i = 0; i < shopOffers[0].items.Length; i++)
			{
				shopOffers[0].items[i].SetActive(false);
			}
		}

		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriVideoReklame("ostalo");
		}
	}

	/// <summary>
	/// On resume, PodesiDugmicePosleVracanjauIgru waits 0.5 s and then rebuilds the offers, so the
	/// screen is refreshed after the pause.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		if (!paused)
		{
			StartCoroutine("PodesiDugmicePosleVracanjauIgru");
		}
	}

	IEnumerator PodesiDugmicePosleVracanjauIgru()
	{
		yield return new WaitForSeconds(0.5f);
		SetUpShopOffers();
	}

	/// <summary>
	/// Sets the Animator bool dugmePritisnuto to true when on is 0 and to false for any other
	/// value. Null objects and objects without an Animator are skipped, so presses on other
	/// colliders change nothing.
	/// </summary>
	void AnimacijaDugmeta(GameObject arg, int on)
	{
		if (arg == null)
		{
			return;
		}
		if (on == 0)
		{
			if (arg.GetComponent<Animator>() != null)
			{
				arg.GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else
		{
			if (arg.GetComponent<Animator>() != null)
			{
				arg.GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}

	/// <summary>
	/// Casts a 3D physics ray from HudCamera through the screen point, up to 30 units, and returns
	/// the first hit's name, or an empty string on a miss.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		RaycastHit hit;

		if (Physics.Raycast(ray, out hit, 30.0f))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}

	/// <summary>
	/// Casts the same ray as RaycastFunct2DCamera but returns the hit GameObject, or null; a press
	/// uses both functions, while a release uses only the name.
	/// </summary>
	GameObject RaycastFunct2DCameraAnim(Vector3 tach)
	{
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		RaycastHit hit;

		if (Physics.Raycast(ray, out hit, 30.0f))
		{
			return hit.transform.gameObject;
		}
		return null;
	}
}
