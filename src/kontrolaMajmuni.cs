/*
 * Runs the monkey mini-game. A rotating sphere fires a projectile along its current angle on each
 * click, and hits on the two monkeys earn coins and score. Shared state lives in public static
 * flags (pauza, krajIgre, gamePlay, aktivnaBomba and others), which kontrolaEkrana resets in its
 * Start. Pucaj sets blokirajPucanje, spawns the shot and raises difficulty. Firing only resumes
 * after ProveriKojiJeSledeciMetak clears that flag and rolls the next shot type. The hit handlers
 * update the coin and score counters and save them to PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class kontrolaMajmuni : MonoBehaviour {

	public Camera                                                 HudCamera;
	/// <summary>
	/// Name of the HUD object under the pointer at mouse-down, compared again at mouse-up.
	/// </summary>
	string                                                       rez2dKamera;

	public GameObject grafikaKuglaObicna;
	public GameObject grafikaKuglaBomba;
	public GameObject metakPrefab;
	public GameObject metakSmanjivanjePrefab;
	public GameObject bombaPrefab;
	public GameObject MajmunGore;
	public GameObject MajmunDole;
	private GameObject metak;
	public GameObject sfera;
	public GameObject pauzaEkran;
	public GameObject MajmuniAnimacija;
	public GameObject efekatGore;
	public GameObject efekatDole;
	public GameObject dimGoreEfekat;
	public GameObject dimDoleEfekat;
	public GameObject shakeCamera;
	public GameObject Hud;


	public Transform   pozNisana;
	/// <summary>
	/// Sphere rotation speed in degrees per second: 130 at start, multiplied by 1.12 every fifth
	/// shot, and decayed to zero after game over.
	/// </summary>
	private float      brzinaOkretanja;
	private float      brzinaOkretanjaSarene;
	private float      ugao;
	public TextMesh brojMetkovatxt;
	public Text     HudScoreTXT ;
	public Text     HudCoinsTXT ;

	private bool       testmod;
	private bool       stani;
	/// <summary>
	/// Static, so these flags are shared with other scripts and outlive this instance.
	/// </summary>
	public  static bool tutorijal, krajIgre, pauza, restart, gamePlay;
	public  static bool KretanjeMajmuna, aktivnaBomba, aktivnoSmanjivanje,blokirajPucanje,prviUdario,StartStopNivo,zastaniStartStop,animacijaZaKrajIgre;
	public kontrolaEkrana upaliEkran;
	/// <summary>
	/// Roll from 0 to 99 taken in Pucaj; the next shot is a bomb when it is below
	/// verovatnocaPojavljivaljaBombe.
	/// </summary>
	private int  rand;
	private int brojMetkova,brojPogodakaMajmunGore, brojPogodakaMajmunDole;
	public static int scoreBroj, coinsBroj;
	public kontrolaZvukaMajmuni                     pustiZvuk;
	private int smer = -1,verovatnocaPojavljivaljaBombe = 10,verovatnocaSmanjivanja = 10;
	private bool smanjenMajmunGore,smanjenMajmunDole;
	/// <summary>
	/// Button name kept between press and release so AnimacijaDugmeta resets the same Animator.
	/// </summary>
	private string pom = string.Empty;
	public static int KojiSvet = 1;

	void OnEnable()
	{
		// Enabling the component starts gameplay and shows the HUD; SetTutorialScreen undoes both.
		gamePlay = true;
		Hud.SetActive (true);
	}
	void OnDisable()
	{
		gamePlay = false;
	}
	public void SetTutorialScreen()
	{
		gamePlay = false;
		Hud.SetActive (false);
	}
	// Use this for initialization
	void Start ()
	{
		Constants.aktiviranaPauzaCatchTheCake = false;
		PodesiNaPocetku();
		// One above the bomb chance, so a bomb check that runs before the first Pucaj cannot pick
		// a bomb.
		rand = verovatnocaPojavljivaljaBombe+1;
		PlayerPrefs.SetInt("CurrentCoinsCatchCandy",0);
	}
	public void PodesiNaPocetku()
	{
		sfera.SetActive(true);
		brojMetkovatxt.GetComponent<MeshRenderer>().enabled = true;
		grafikaKuglaObicna.SetActive(true);
		grafikaKuglaBomba.SetActive(false);
		// Both counters reset to 0. The coin label shows the saved "brojKoina" total, to which
		// later hits add coinsBroj.
		brojMetkova  = 0;
		scoreBroj = brojMetkova; 
		coinsBroj = brojMetkova; 
		HudScoreTXT.text = scoreBroj.ToString();
		HudCoinsTXT.text = PlayerPrefs.GetInt("brojKoina").ToString();
		brojMetkovatxt.text = brojMetkova.ToString();
		if(testmod && KojiSvet != 9)
		{
			brojMetkova = 2;
		}
		smer 								 = -1;
		brzinaOkretanja                      = 130f;
		brojPogodakaMajmunDole               = 0;
		brojPogodakaMajmunGore               = 0;
		kretanjeMajmunaDole.brzinaMajmunaDole = 1f;
		kretanjeMajmunaGore.brzinaMajmunaGore = 1f;
		verovatnocaSmanjivanja = 15;
		verovatnocaPojavljivaljaBombe = 10;
	}
	void FixedUpdate ()
	{
		// stani is set by Pucaj and cleared 0.03 s later by Nastavi, which freezes the aim while a
		// shot leaves. Example: 130 deg/s over a 0.02 s step turns the sphere 2.6 degrees.
		if (!stani && gamePlay && !pauza && !tutorijal)
		{
			sfera.transform.Rotate (0, 0, brzinaOkretanja * Time.deltaTime*smer);
		}
		}
	void Update ()
	{
		// Exponential decay: each frame subtracts speed × 5 × deltaTime, so at 60 fps about 92%
		// remains per frame. The clamp stops a long frame from driving it below zero.
		if (krajIgre && brzinaOkretanja > 0f)
		{
			if (brzinaOkretanja > 0)
			{
				brzinaOkretanja -= Time.deltaTime * brzinaOkretanja*5 ;
				if (brzinaOkretanja < 0)
				{
					brzinaOkretanja = 0;
				}
			}else
			{
				brzinaOkretanja = 0;
			}
			if (brzinaOkretanjaSarene > 0)
			{
				brzinaOkretanjaSarene -= Time.deltaTime * brzinaOkretanjaSarene*5 ;
				if (brzinaOkretanjaSarene < 0)
				{
					brzinaOkretanjaSarene = 0;
				}
			}else
			{
				brzinaOkretanjaSarene = 0;
			}
		}
		// Any press not on the pause button, including empty space, tries to fire. Setting
		// blokirajPucanje before Pucaj allows one shot per unblock.
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct(Input.mousePosition);
			if(rez2dKamera != "PauzaDugme")
			{
				if(!Constants.Chartboost && gamePlay && !Constants.aktiviranaPauzaCatchTheCake && !pauza && !krajIgre && !tutorijal && !blokirajPucanje && GameObject.Find("PauzaEkran") == null)
				{
					blokirajPucanje = true;
					Pucaj();
				}
			}else
			{
				AnimacijaDugmeta(rez2dKamera,0);
			}
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string drugiRaycast = RaycastFunct(Input.mousePosition);
			// The pause screen opens only when both press and release land on "PauzaDugme".
			if(rez2dKamera == drugiRaycast && drugiRaycast == "PauzaDugme")
			{
				if(pustiZvuk != null) pustiZvuk.PustiZvuk(1);
				pauzaEkran.SetActive(true);
				Constants.aktiviranaPauzaCatchTheCake = true;
				AnimacijaDugmeta(rez2dKamera,1);
			}
		}

		// With the Constants flag set, Escape sends "SkloniChartboost" to "Komunikacija"; the
		// gameplay branch only logs.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(Constants.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}else if(gamePlay && !Constants.aktiviranaPauzaCatchTheCake && !pauza && !krajIgre && !tutorijal  && GameObject.Find("PauzaEkran") == null)
			{
				Debug.Log("Palim Pauzu iz gameplay");
			}
		}
		}
	void Pucaj()
	{
		if (Constants.Chartboost)
			return;
		// The shot count starts at 0 or 2, so after the increment this branch is taken.
		brojMetkova++;
		if (brojMetkova >= 0)
		{

			brojMetkovatxt.text = brojMetkova.ToString();
			rand = Random.Range(0, 100);
			stani = true;
			// The shot direction is the sphere's z angle at the moment of firing.
			ugao = sfera.transform.eulerAngles.z;
			// A bomb takes priority over the shrink projectile when both flags are set.
			if (aktivnaBomba)
			{
				metak = Instantiate(bombaPrefab);
				metak.transform.position = pozNisana.position;
				if (pustiZvuk != null) pustiZvuk.PustiZvuk(6);
			}else if(aktivnoSmanjivanje)
			{
				metak = Instantiate(metakSmanjivanjePrefab);
				metak.transform.position = pozNisana.position;
			}				
			else
			{
				if (pustiZvuk != null) pustiZvuk.PustiZvuk(2);
				metak = Instantiate(metakPrefab);
				metak.transform.position = pozNisana.position;
			}
			metak.GetComponent<KretanjeBanana>().KreciSe(ugao);

			sfera.GetComponent<Animation>().Play("pucanjeAnim");
			if (brojMetkova > 0)
				StartCoroutine("Nastavi");

			PovecajBrzinuOkretanjaSfereiMajmuna();
		} else
		{

		}
	}

	
	IEnumerator Nastavi()
	{
		yield return new WaitForSeconds(.03f);
		stani = false;
		if(shakeCamera.activeInHierarchy)
		{
			shakeCamera.SetActive(false);
		}
	}
	/// <summary>
	/// Clears both shot flags and unblocks firing, then decides the next shot from rand. Example:
	/// rand 7 with a bomb chance of 10 gives a bomb. After 12 shots, a separate roll against
	/// verovatnocaSmanjivanja (15 after PodesiNaPocetku) can also set the shrink flag, even
	/// alongside a bomb.
	/// </summary>
	public void ProveriKojiJeSledeciMetak()
	{
		aktivnaBomba = false;
		aktivnoSmanjivanje = false;
		blokirajPucanje = false;
		if (pustiZvuk != null) pustiZvuk.ZaustaviZvuk(7);
		if (rand < verovatnocaPojavljivaljaBombe)
		{
			aktivnaBomba = true;
			aktivnoSmanjivanje = false;
			if (pustiZvuk != null && !krajIgre) pustiZvuk.PustiZvuk(7);
		}
		if (brojMetkova > 12) // nakon sto je predjen napredak onda sansa za smanjenje postane i za nivoe sa bombama
		{
			int igraSe = Random.Range(0,100);
			if(igraSe < verovatnocaSmanjivanja)
			{
				aktivnoSmanjivanje = true;
			}
			else aktivnoSmanjivanje = false;
		}

		// Independent roll with the same chance that sets StartStopNivo.
		if (brojMetkova > 12)
		{
			int igraSe = Random.Range(0,100);
			if(igraSe < verovatnocaSmanjivanja)
			{
				StartStopNivo = true;
			}
			else 
				StartStopNivo = false;
		}
		// The sphere graphic only switches after the first shot.
		if (brojMetkova > 0)
		{
			if (aktivnaBomba)
			{
				grafikaKuglaObicna.SetActive(false);
				grafikaKuglaBomba.SetActive(true);
				if(!krajIgre)
				{
					shakeCamera.SetActive (true);
				}
				if (pustiZvuk != null && !krajIgre) pustiZvuk.PustiZvuk(7);

			}else
			{
				grafikaKuglaObicna.SetActive(true);
				grafikaKuglaBomba.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Difficulty rises by shot count. Every 10th shot raises the pitch by 0.01, and every 5th
	/// multiplies rotation by 1.12, so after 10 shots 130 becomes about 163.1. Shot 10 sets both
	/// monkey speeds to 1.8 and turns on their movement animation. From shot 25, every fifth shot
	/// multiplies those speeds by 1.1.
	/// </summary>
	void PovecajBrzinuOkretanjaSfereiMajmuna()
	{
		if (brojMetkova % 10 == 0 && (pustiZvuk != null))
			pustiZvuk.Zvuci[0].GetComponent<AudioSource>().pitch += 0.01f;

		if (brojMetkova % 5 == 0)
		{
			brzinaOkretanja *= 1.12f;
		}
		if(brojMetkova == 10)
		{
			kretanjeMajmunaDole  .brzinaMajmunaDole = 1.8f;
			kretanjeMajmunaGore .brzinaMajmunaGore = 1.8f;
			KretanjeMajmuna = true; 
			KretanjeMajmunaAnim(KretanjeMajmuna);
		}
		if (brojMetkova > 20 && brojMetkova % 5 == 0)
		{
			kretanjeMajmunaDole.brzinaMajmunaDole *= 1.1f;
			kretanjeMajmunaGore.brzinaMajmunaGore *= 1.1f;
		}
	}
	/// <summary>
	/// Stopping the pending idle coroutines first means idle resumes 2 s after the latest hit. A
	/// bomb hit plays the effect and smoke with no coins. A normal hit restores a shrunk monkey for
	/// 2 coins, otherwise it gives 1 coin.
	/// </summary>
	public void PogodjenMajmun(string arg)
	{
		StopCoroutine ("PustiIdleGore");
		StopCoroutine ("PustiIdleDole");
		if (arg == ("MajmunGore"))
		{
			if(aktivnaBomba)
			{
				if(smanjenMajmunGore)
				{
					MajmunGore.GetComponent<Animation>().Play("MajmunEfekatMali");
				}else
				{
					MajmunGore.GetComponent<Animation>().Play("MajmunEfekat");
				}
				dimGoreEfekat.SetActive(true);
			}else
			{
				if(smanjenMajmunGore)
				{
					smanjenMajmunGore = false;
					MajmunGore.GetComponent<Animation>().Play("MajmunPovecanje");
					MajmunGore.GetComponent<kretanjeMajmunaGore>().PodesiBrzinuGore("povecaj");
					if (pustiZvuk != null) pustiZvuk.PustiZvuk(8);
					coinsBroj += 2;
					HudCoinsTXT.text = (PlayerPrefs.GetInt("brojKoina") + coinsBroj).ToString();
				}else
				{
					MajmunGore .GetComponent<Animation>().Play("MajmunEfekat");
					if (pustiZvuk != null) pustiZvuk.PustiZvuk(3);
					coinsBroj++;
					HudCoinsTXT.text  = (PlayerPrefs.GetInt("brojKoina") + coinsBroj).ToString();
				}
			
				// Hit counters wrap back to 0 when they reach 10.
				brojPogodakaMajmunGore++;
				if (brojPogodakaMajmunGore == 10)
				{
					brojPogodakaMajmunGore = 0; 
				}
				efekatGore.SetActive(true);
			}
			StartCoroutine("PustiIdleGore");
		} else if (arg == ("MajmunDole"))
		{
			if(aktivnaBomba)
			{
				if(smanjenMajmunDole)
				{
					MajmunDole.GetComponent<Animation>().Play("MajmunEfekatMali");
				}else
				{
					MajmunDole.GetComponent<Animation>().Play("MajmunEfekat");
				}
				dimDoleEfekat.SetActive (true);
			}else
			{
				if(smanjenMajmunDole)
				{
					smanjenMajmunDole = false;
					MajmunDole.GetComponent<Animation>().Play("MajmunPovecanje");
					MajmunDole.GetComponent<kretanjeMajmunaDole>().PodesiBrzinuDole("povecaj");
					if (pustiZvuk != null) pustiZvuk.PustiZvuk(8);
					coinsBroj += 2;
					HudCoinsTXT.text  = (PlayerPrefs.GetInt("brojKoina") + coinsBroj).ToString();
				}else
				{
					MajmunDole.GetComponent<Animation>().Play("MajmunEfekat");
					if (pustiZvuk != null) pustiZvuk.PustiZvuk(3);
					coinsBroj++;
					HudCoinsTXT.text  = (PlayerPrefs.GetInt("brojKoina") + coinsBroj).ToString();
				}
				brojPogodakaMajmunDole++;
				if (brojPogodakaMajmunDole == 10)
				{
					brojPogodakaMajmunDole = 0;
				}
				efekatDole.SetActive(true);
			}
			StartCoroutine("PustiIdleDole");
		}
		// Runs for any arg: every call saves coins and adds 2 to the score, even for an unknown
		// name.
		PlayerPrefs.SetInt("CurrentCoinsCatchCandy", coinsBroj);
		scoreBroj += 2;
		HudScoreTXT.text = scoreBroj.ToString();
		PlayerPrefs.SetInt("CurrentScoreCatch", scoreBroj);
	}
	IEnumerator PustiIdleGore()
	{
		yield return new WaitForSeconds(2f);
		MajmunGore.GetComponent<Animation>().Play("MajmunIdle");
	}
	IEnumerator PustiIdleDole()
	{
		yield return new WaitForSeconds(2f);
		MajmunDole.GetComponent<Animation>().Play("MajmunIdle2");
	}
	/// <summary>
	/// Each call gives 1 coin and leaves the score unchanged; this method does not save coins to
	/// PlayerPrefs. Only the first shrink plays the shrink animation and calls PodesiBrzinuGore or
	/// PodesiBrzinuDole with "smanji".
	/// </summary>
	public void SmanjiMajmuna(string arg)
	{
		if (arg == ("MajmunGore"))
		{
			coinsBroj++;
			HudCoinsTXT.text = (PlayerPrefs.GetInt("brojKoina") + coinsBroj).ToString();
			if (!smanjenMajmunGore)
			{
				MajmunGore.GetComponent<Animation>().Play("MajmunSmanjivanje");
				smanjenMajmunGore = true;
				MajmunGore.GetComponent<kretanjeMajmunaGore>().PodesiBrzinuGore("smanji");
				if (pustiZvuk != null) pustiZvuk.PustiZvuk(5);
			}else
			{
				MajmunGore.GetComponent<Animation>().Play("MajmunEfekatMali");
				if (pustiZvuk != null) pustiZvuk.PustiZvuk(3);
			}
		} else if (arg == ("MajmunDole"))
		{
			coinsBroj++;
			HudCoinsTXT.text  = (PlayerPrefs.GetInt("brojKoina") + coinsBroj).ToString();
			if (!smanjenMajmunDole)
			{
				MajmunDole.GetComponent<Animation>().Play("MajmunSmanjivanje");
				smanjenMajmunDole = true;
				MajmunDole.GetComponent<kretanjeMajmunaDole>().PodesiBrzinuDole("smanji");
				if (pustiZvuk != null) pustiZvuk.PustiZvuk(5);
			}else
			{
				MajmunDole.GetComponent<Animation>().Play("MajmunEfekatMali");
				if (pustiZvuk != null) pustiZvuk.PustiZvuk(3);
			}
		}
	}
	public void Promasen()
	{
		MajmunDole.GetComponent<Animation>().Play("MajmunPromasen");
		MajmunGore.GetComponent<Animation>().Play("MajmunPromasen");
	}
	public void KretanjeMajmunaAnim(bool kretanje)
	{
		if (kretanje)
		{
			MajmuniAnimacija.GetComponent<Animation>().enabled = true;

		}else
		{
			MajmuniAnimacija.GetComponent<Animation>().enabled = false;
		}
	}
	/// <summary>
	/// A bomb reaching the boundary gives 2 coins and saves the coin count.
	/// </summary>
	public void PogodjenaGranicaBombom()
	{
		coinsBroj += 2;
		HudCoinsTXT.text  = (PlayerPrefs.GetInt("brojKoina") + coinsBroj).ToString();
		PlayerPrefs.SetInt("CurrentCoinsCatchCandy", coinsBroj);
	}
	public void KrajIgreAnimacija()
	{
			shakeCamera.SetActive(false);
		// With the colliders off, no further monkey hits register after game over;
		// animacijaZaKrajIgre is set 1 s later.
		MajmunDole.GetComponent<BoxCollider2D>().enabled = false;
		MajmunGore.GetComponent<BoxCollider2D>().enabled = false;
		StartCoroutine(AnimKrajIgre());
	}
	IEnumerator AnimKrajIgre()
	{
		yield return new WaitForSeconds(1f);
		animacijaZaKrajIgre = true;
	}
	void UpaliPauzu()
	{
		if (pustiZvuk != null) pustiZvuk.PustiZvuk(1);
		pauzaEkran.SetActive(true);
		Constants.aktiviranaPauzaCatchTheCake = true;
	}
	void OnApplicationPause(bool pause)
	{
		if (pause) 
		{
			// Backgrounding the app opens the pause screen only during live play.
			if(gamePlay && !krajIgre && !tutorijal)
			{
				UpaliPauzu();
			}
		}else
		{

		}
	}
	/// <summary>
	/// on 0 remembers the name and sets "dugmePritisnuto" to true; any other value clears it on the
	/// remembered name.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}else 
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	private string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
		// Rays reach at most 30 units; a miss returns an empty name, which never equals
		// "PauzaDugme".
		if (Physics.Raycast(ray, out hit, 30f))
		{
			return (hit.transform.name);
		} 
		return string.Empty;
	}
}
