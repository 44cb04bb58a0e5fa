/*
 * Runs a timed tapping game over a grid of elements in holder, each showing one of two states,
 * "plavo" or "crveno", painted from two palette colours picked per run. OnEnable resets the run
 * and builds a board; each tap on a "Zaba" object flips that element, scores and pays one coin,
 * and then the ProveriKraj coroutine checks whether every active element now matches. A matched
 * board raises tezina, builds a new board and adds a second to the clock. Update drives input and
 * StelujTimer, which counts down and, at zero, opens either the revive screen or the end screen
 * with the saved high score.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using UnityEngine;

public class TapTheColorKontroler : MonoBehaviour
{
	public Camera HudCamera;
	/// <summary>
	/// Name of the object hit on press; a release over the same name counts as a click.
	/// </summary>
	private string rez2dKamera;
	public AudioSource pozMuzika, tapSound, kadPogine, zvukDugme;
	/// <summary>
	/// Index 0 holds the "plavo" colour and index 1 the "crveno" colour; finalBojaMasna pairs with
	/// it the same way, and both are filled from the parallel palettes below by the same index.
	/// </summary>
	public Color32[] boje;
	public Color32[] finalBojaMasna;
	public Color32[] PaletaBoja;
	public Color32[] PaletaBojaMasne;
	/// <summary>
	/// An element is addressed by the number after the first four characters of its object name, so
	/// "Zaba5" maps to holder[5].
	/// </summary>
	public Transform[] holder;
	private int brojKoinaNOVO;
	private bool krajIgre;
	public GameObject pauzaObjekat;
	private bool pauza;


	public Text scoreHudTXT, coinHudTXT, ukupnoTXT, scoreKrajTXT, highScoreKrajTXT;
	/// <summary>
	/// brojNovcica only collects the per-level bonus from PodesiElementeIBoje and gates the revive
	/// offer; brojKoinaNOVO counts taps in this run.
	/// </summary>
	private int brojNovcica, score, brojRunde;

	/// <summary>
	/// The board size; sirina * visina is the element count a matched board must reach.
	/// </summary>
	private int sirina = 3;
	private int visina = 4;
	/// <summary>
	/// Bar scale per remaining second, recomputed every frame the clock runs.
	/// </summary>
	private float korakLoadera;
	/// <summary>
	/// Seconds left, at most 10; faktorUbrzanja multiplies the countdown rate and grows by 0.1 each
	/// time tezina reaches 8.
	/// </summary>
	private float timer = 10, faktorUbrzanja = 1;
	private int tezina = 1;

	public TextMesh timerText;


	public Transform timerSkale;

	private bool radiTimer;

	public GameObject krajIgreEkran, revievEkran, revievEkran2;
	/// <summary>
	/// Guards the expiry branch so the end of a run is handled once.
	/// </summary>
	private bool poginuoJeFinal;
	public GameObject tajmerGame;
	private int brojNovcicaZaPrikaz;

	
	public void Odpauziraj()
	{
		Debug.Log("Odpauziraj");
		radiTimer = true;
	}

	void Start()
	{
		scoreHudTXT.text = 0.ToString();
		coinHudTXT.text = PlayerPrefs.GetInt("brojKoina").ToString();
		ukupnoTXT.text = 0.ToString();

		pauza = true;
		brojKoinaNOVO = 0;

		if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1)
		{
			AudioListener.volume = 1;
			Constants.muzika = true;
			if (!pozMuzika.isPlaying)
			{
				pozMuzika.Play();
			}
		}
		else
		{
			AudioListener.volume = 0;
			Constants.muzika = false;
		}

		//Ukoliko postoji oglas u kupu da se reprodukuje, reprodukuj ga
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame", "minigames");
		}
	}

	/// <summary>
	/// Unity calls this before Start on first activation and again on each re-enable, so
	/// reactivating the object starts a fresh run.
	/// </summary>
	void OnEnable()
	{
		brojRunde = 0;
		tezina = 1;
		faktorUbrzanja = 1;
		score = 0;
		brojNovcica = 0;
		brojKoinaNOVO = 0;
		scoreHudTXT.text = score.ToString();
		IzaberiBoje();
		PodesiElementeIBoje();
		UkljuciTimer();
	}

	void PodesiElementeIBoje()
	{
		// A check still pending from the previous board would otherwise evaluate the new one.
		StopCoroutine("ProveriKraj");

		// Integer Random.Range excludes its maximum: tezina 1 always gives 1 by 2, tezina 3 gives
		// 2–3 wide by 2–4 high. Levels from 2 up add a coin bonus, and the last branch also picks
		// new colours.
		if (tezina == 1)
		{
			sirina = Random.Range(1, 2);
			visina = Random.Range(2, 3);
		}
		else if (tezina == 2)
		{
			sirina = Random.Range(2, 3);
			visina = Random.Range(1, 3);
			brojNovcica += 3;
		}
		else if (tezina == 3)
		{
			sirina = Random.Range(2, 4);
			visina = Random.Range(2, 5);
			brojNovcica += 3;
		}
		else if (tezina == 4)
		{
			sirina = Random.Range(3, 4);
			visina = Random.Range(2, 5);
			brojNovcica += 3;
		}
		else if (tezina == 5)
		{
			sirina = Random.Range(3, 4);
			visina = Random.Range(2, 5);
			brojNovcica += 4;
		}
		else if (tezina == 6)
		{
			sirina = Random.Range(3, 4);
			visina = Random.Range(3, 5);
			brojNovcica += 4;
		}
		else if (tezina == 7)
		{
			sirina = Random.Range(3, 4);
			visina = Random.Range(4, 5);
			brojNovcica += 4;
		}
		else
		{
			sirina = Random.Range(3, 4);
			visina = Random.Range(4, 5);
			brojNovcica += 5;
			IzaberiBoje();
		}
		brojNovcicaZaPrikaz = brojNovcica;
		PodesiElemente(sirina, visina);
		PodesiBoje(sirina * visina);
	}

	private void IzaberiBoje()
	{
		// Two palette indices are drawn; if they match, the second moves one step, down at the
		// last index and up otherwise: with 5 colours, 4 and 4 become 4 and 3, 2 and 2 become 2
		// and 3.
		var iskoristljeneBoje = new int[2];

		iskoristljeneBoje[0] = Random.Range(0, PaletaBoja.Length);
		iskoristljeneBoje[1] = Random.Range(0, PaletaBoja.Length);

		if (iskoristljeneBoje[1] == iskoristljeneBoje[0])
		{
			if (iskoristljeneBoje[1] == PaletaBoja.Length - 1)
			{
				iskoristljeneBoje[1] -= 1;
			}
			else
			{
				iskoristljeneBoje[1] += 1;
			}
		}

		Debug.Log("Random Boja 1: " + iskoristljeneBoje[0]);
		Debug.Log("Random Boja 2: " + iskoristljeneBoje[1]);

		boje[0] = PaletaBoja[iskoristljeneBoje[0]];
		boje[1] = PaletaBoja[iskoristljeneBoje[1]];
		finalBojaMasna[0] = PaletaBojaMasne[iskoristljeneBoje[0]];
		finalBojaMasna[1] = PaletaBojaMasne[iskoristljeneBoje[1]];
	}

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (Constants.Chartboost)
			{
				if (GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else
			{
				if (!pauzaObjekat.activeSelf && !revievEkran.activeSelf && !revievEkran2.activeSelf &&
				    !krajIgreEkran.activeSelf)
				{
					pauzaObjekat.SetActive(true);
					radiTimer = false;
				}
			}
		}

		// An element reacts on press, while buttons such as the pause button need press and
		// release over the same object.
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

			AnimacijaDugmeta(rez2dKamera, 0);

			if (rez2dKamera.Contains("Zaba"))
			{
				KlikNa2DObjekatDole(rez2dKamera);
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string rez = RaycastFunct2DCamera(Input.mousePosition);

			if (rez2dKamera == rez)
			{
				KlikNa2DObjekat(rez);
			}

			AnimacijaDugmeta(rez2dKamera, 1);

		}

		StelujTimer();
	}

	void KlikNa2DObjekatDole(string imeObjekta)
	{
		if (imeObjekta.Contains("Zaba"))
		{
			// "Zaba12" gives "12", which int.Parse turns into holder index 12.
			string sledeciBr = imeObjekta.Substring(4, imeObjekta.Length - 4);
			int broj = int.Parse(sledeciBr);

			if (!krajIgre)
			{
				KlikNaElement(broj);
			}
			else
			{
				// After the run ends taps only cancel a pending match check.
				StopCoroutine("ProveriKraj");
			}
		}
	}


	public void ClickOnPauseButton()
	{
		zvukDugme.Play();
		pauzaObjekat.SetActive(true);
		radiTimer = false;
	}

	void KlikNa2DObjekat(string imeObjekta)
	{

		if (imeObjekta == "PauseDugme")
		{
			zvukDugme.Play();
			pauzaObjekat.SetActive(true);
			Debug.Log("Pauza je aktivirana!");
			radiTimer = false;
		}

	}

	void OnApplicationPause(bool paused)
	{
		// On return to the app the pause screen opens unless an end or revive screen is showing,
		// so the clock does not resume by itself.
		if (!paused)
		{
			if (pauza)
			{
				if (!krajIgreEkran.activeInHierarchy
				    && !revievEkran.activeInHierarchy
				    && !revievEkran2.activeInHierarchy)
				{
					pauzaObjekat.SetActive(true);
					radiTimer = false;
				}
			}
		}
	}

	void KlikNaElement(int koji)
	{

		holder[koji].GetChild(0).GetComponent<Animation>().Stop("ZabaIdle");
		holder[koji].GetChild(0).GetComponent<Animation>().Play("KlikNaZabu 1");

		// When VratiAktivnoStanjeElementa is true the element takes the "crveno" colours,
		// otherwise the "plavo" ones, so each tap flips it.
		if (holder[koji].GetComponent<StanjeElementa>().VratiAktivnoStanjeElementa())
		{
			holder[koji].GetComponent<StanjeElementa>().PodesiBojuMasne(finalBojaMasna[1]);
			holder[koji].GetComponent<StanjeElementa>().PodesiBojuElemnta(boje[1], boje[0]);
			holder[koji].GetComponent<StanjeElementa>().PodesiStanje("crveno");
		}
		else
		{
			holder[koji].GetComponent<StanjeElementa>().PodesiBojuMasne(finalBojaMasna[0]);
			holder[koji].GetComponent<StanjeElementa>().PodesiBojuElemnta(boje[0], boje[1]);
			holder[koji].GetComponent<StanjeElementa>().PodesiStanje("plavo");
		}

		tapSound.Play();

		// Each tap adds 1 plus a third of the seconds left, truncated: score 10 with 7.5 s left
		// becomes (int)(10 + 1 + 2.5) = 13.
		score = (int) (score + 1 + (timer / 3f));
		scoreHudTXT.text = score.ToString();

		// The stored coin total rises on every tap, while brojKoinaNOVO keeps this run's count for
		// the end screens.
		PlayerPrefs.SetInt("brojKoina", PlayerPrefs.GetInt("brojKoina") + 1);
		coinHudTXT.text = PlayerPrefs.GetInt("brojKoina").ToString();
		brojKoinaNOVO += 1;

		// Restarting the coroutine means rapid taps lead to a single check, after the last tap's
		// animation.
		StopCoroutine("ProveriKraj");
		StartCoroutine("ProveriKraj", koji);

	}

	/// <summary>
	/// Waits out the tap animation, takes the state of the first active element as reference
	/// (holder[0] if none is active), counts active elements in that state and treats the board as
	/// matched when the count equals sirina * visina.
	/// </summary>
	IEnumerator ProveriKraj(int koji)
	{
		yield return new WaitForSeconds(holder[koji].GetChild(0).GetComponent<Animation>().GetClip("KlikNaZabu 1").length);

		//Proveri da li su svi isti
		bool plavoStanje = holder[0].GetComponent<StanjeElementa>().VratiAktivnoStanjeElementa();

		//Prvo proveri koje je stanje da bi proveravao da li su svi isti
		for (int i = 0; i < holder.Length; i++)
		{
			if (holder[i].GetComponent<StanjeElementa>().VratiDaLiJeAktivan() == true)
			{
				plavoStanje = holder[i].GetComponent<StanjeElementa>().VratiAktivnoStanjeElementa();
				break;
			}
		}

		int brojIstih = 0;

		for (int i = 0; i < holder.Length; i++)
		{
			if (holder[i].GetComponent<StanjeElementa>().VratiDaLiJeAktivan() == true)
			{
				if (holder[i].GetComponent<StanjeElementa>().VratiAktivnoStanjeElementa() == plavoStanje)
				{
					brojIstih++;
				}
			}
		}

		if (brojIstih == sirina * visina)
		{
			tezina++;
			brojRunde++;
			// tezina reaching 8 speeds the clock; the next match pushes it to 9, which is rerolled
			// to 2–6 (Random.Range(2, 7)), so it climbs back to 8 and speeds up again.
			if (tezina % 8 == 0)
			{
				faktorUbrzanja += 0.1f;
			}

			if (tezina > 8)
			{
				tezina = Random.Range(2, 7);
			}

			PodesiElementeIBoje();
			Debug.Log("Svi su isti KRAJ IGRE " + tezina);
			PovecajVreme(1);
		}
		else
		{
			// A board that is not yet matched puts the tapped element back on its idle animation.
			holder[koji].GetChild(0).GetComponent<Animation>().Play("ZabaIdle");
		}
	}

	void StampajNiz(Transform[] niz)
	{
		for (int i = 0; i < niz.Length; i++)
		{
			Debug.Log("El: " + i + " : " + niz[i]);
		}
	}

	/// <summary>
	/// brojPlavih falls in 1..n-1, so a board of n ≥ 2 elements gets both states: with 6 elements
	/// the first 1–5 shuffled elements take one state and the rest the other.
	/// </summary>
	void PodesiBoje(int brojElemanata)
	{
		int brojPlavih = Random.Range(1, brojElemanata);

		#region NEW BOJE

		//Uzmi aktivne elemente
		Transform[] aktivniElementi = new Transform[brojElemanata];
		int broj = 0;
		// This fills the array only if exactly brojElemanata holder entries are active, as
		// PodesiElemente arranges just before.
		for (int i = 0; i < holder.Length; i++)
		{
			if (holder[i].GetComponent<StanjeElementa>().VratiDaLiJeAktivan() == true)
			{
				aktivniElementi[broj] = holder[i];
				broj++;
			}
		}

		//Izmešaj aktivne elemente
		for (int t = 0; t < aktivniElementi.Length; t++)
		{
			Transform tmp = aktivniElementi[t];
			int r = Random.Range(t, aktivniElementi.Length);
			aktivniElementi[t] = aktivniElementi[r];
			aktivniElementi[r] = tmp;
		} // for

		//Postavi plave i crvene na ove aktivne elemente ali pazi da li je prosto plavo ili prosto crveno

		int prostoPlavoCrveno = Random.Range(0, 100);

		for (int i = 0; i < aktivniElementi.Length; i++)
		{
			if (prostoPlavoCrveno < 50)
			{
				//Plavo prvo
				if (i < brojPlavih)
				{
					aktivniElementi[i].GetComponent<StanjeElementa>().PodesiStanje("plavo");
					aktivniElementi[i].GetComponent<StanjeElementa>().PodesiBojuMasne(finalBojaMasna[0]);
					aktivniElementi[i].GetComponent<StanjeElementa>().PodesiBojuElemntaNaPocetku(boje[0]);
				}
				else //Pa tek onda crveno
				{
					aktivniElementi[i].GetComponent<StanjeElementa>().PodesiStanje("crveno");
					aktivniElementi[i].GetComponent<StanjeElementa>().PodesiBojuMasne(finalBojaMasna[1]);
					aktivniElementi[i].GetComponent<StanjeElementa>().PodesiBojuElemntaNaPocetku(boje[1]);
				}
			}
			else
			{
				//Crveno prvo
				if (i < brojPlavih)
				{
					aktivniElementi[i].GetComponent<StanjeElementa>().PodesiStanje("crveno");
					aktivniElementi[i].GetComponent<StanjeElementa>().PodesiBojuMasne(finalBojaMasna[1]);
					aktivniElementi[i].GetComponent<StanjeElementa>().PodesiBojuElemntaNaPocetku(boje[1]);
				}
				else //Pa tek onda plavo
				{
					aktivniElementi[i].GetComponent<StanjeElementa>().PodesiStanje("plavo");
					aktivniElementi[i].GetComponent<StanjeElementa>().PodesiBojuMasne(finalBojaMasna[0]);
					aktivniElementi[i].GetComponent<StanjeElementa>().PodesiBojuElemntaNaPocetku(boje[0]);
				}
			}
		}

		// If every active element shares holder[0]'s state, holder[0] is flipped so the new board
		// does not start already matched.
		bool plavoStanje = holder[0].GetComponent<StanjeElementa>().VratiAktivnoStanjeElementa();

		//Proveri da li su svi isti u stanju
		int brojIstih = 0;
		for (int i = 0; i < holder.Length; i++)
		{
			if (holder[i].GetComponent<StanjeElementa>().VratiDaLiJeAktivan() == true)
			{
				if (holder[i].GetComponent<StanjeElementa>().VratiAktivnoStanjeElementa() == plavoStanje)
				{
					brojIstih++;
				}
			}
		}

		//Ako su svi isti promeni stanje prvog elementa!
		if (brojIstih == sirina * visina)
		{
			if (plavoStanje)
			{
				holder[0].GetComponent<StanjeElementa>().PodesiBojuMasne(finalBojaMasna[1]);
				holder[0].GetComponent<StanjeElementa>().PodesiBojuElemntaNaPocetku(boje[1]);
				holder[0].GetComponent<StanjeElementa>().PodesiStanje("crveno");
			}
			else
			{
				holder[0].GetComponent<StanjeElementa>().PodesiBojuMasne(finalBojaMasna[0]);
				holder[0].GetComponent<StanjeElementa>().PodesiBojuElemntaNaPocetku(boje[0]);
				holder[0].GetComponent<StanjeElementa>().PodesiStanje("plavo");
			}
		}

		#endregion NEW BOJE

	}

	/// <summary>
	/// Turns everything off, then lights visina rows: short boards use rows from 1 (visina 2 gives
	/// rows 1 and 2), taller ones from 0 (visina 4 gives rows 0–3). The first two child columns are
	/// then placed at ±1 for width 2, or at -1.62 and 0 otherwise.
	/// </summary>
	void PodesiElemente(int sirina, int visina)
	{
		UgasiSveElemente();

		//Upali u pravilnom redosledu elemente kako bi se stvorila platforma
		if (visina < 3)
		{
			for (int i = 1; i < visina + 1; i++)
			{
				UpaliOdredjenBrojElemenata(i, sirina);
			}
		}
		else
		{
			for (int i = 0; i < visina; i++)
			{
				UpaliOdredjenBrojElemenata(i, sirina);
			}
		}


		if (sirina == 2)
		{
			transform.GetChild(0).localPosition = new Vector3(-1, 0, 0);
			transform.GetChild(1).localPosition = new Vector3(1, 0, 0);
		}
		else
		{
			transform.GetChild(0).localPosition = new Vector3(-1.62f, 0, 0);
			transform.GetChild(1).localPosition = new Vector3(0, 0, 0);
		}
	}

	//Upali odredjeni red i odredjeni broj elemenata
	void UpaliOdredjenBrojElemenata(int red, int kolikoEl)
	{
		// A single column uses child column 1; wider rows use columns 0 to kolikoEl-1, so kolikoEl
		// 3 lights columns 0, 1 and 2.
		if (kolikoEl == 1)
		{
			for (int i = 1; i < kolikoEl + 1; i++)
			{
				transform.GetChild(i).GetChild(red).gameObject.SetActive(true);
			}
		}
		else
		{
			for (int i = 0; i < kolikoEl; i++)
			{
				transform.GetChild(i).GetChild(red).gameObject.SetActive(true);
			}
		}
	}

	void UgasiSveElemente()
	{
		for (int i = 0; i < holder.Length; i++)
		{
			holder[i].gameObject.SetActive(false);
		}
	}

	void StelujTimer()
	{

		if (radiTimer)
		{
			timer -= Time.deltaTime * faktorUbrzanja;
			korakLoadera = timerSkale.localScale.x / timer;

			// Expiry stops the clock and closes the run; an ad check runs before the end sound.
			if (timer < 0)
			{
				if (poginuoJeFinal)
				{
					return;
				}
				poginuoJeFinal = true;
				radiTimer = false;
				krajIgre = true;
				tajmerGame.SetActive(false);

				//Ukoliko postoji oglas u kupu da se reprodukuje, reprodukuj ga
				if (GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame", "minigames");
				}
				kadPogine.Play();

				//Ako je dozvoljeno da se gledaju videi i da poseduje bar 30 novcica i da nije kupovao igru da se da contuinue
				if (Constants.imaVideoReklame && !PlayerPrefs.HasKey("KupioIgru") && brojNovcica >= 30)
				{
					ReviveEkranTapTheColor.brojOsvojenihnovcica = brojKoinaNOVO;
					revievEkran.SetActive(true);
				}
				else
				{
					krajIgreEkran.SetActive(true);
					brojNovcicaZaPrikaz = brojKoinaNOVO;
					ukupnoTXT.text = "+ " + brojNovcicaZaPrikaz.ToString();
					scoreKrajTXT.text = score.ToString();
					if (PlayerPrefs.GetInt("scoreTapTheColor", 0) < score)
					{
						PlayerPrefs.SetInt("scoreTapTheColor", score);
					}

					highScoreKrajTXT.text = PlayerPrefs.GetInt("scoreTapTheColor", 0).ToString();


					if (GameObject.Find("Komunikacija") != null)
					{
						GameObject.Find("Komunikacija").SendMessage("ScoreZaTapTheColor", score);
					}

				}
			}


			timerText.text = Mathf.RoundToInt(timer).ToString();


			// The bar moves a Time.deltaTime fraction of one step toward one step shorter: at
			// scale 11.55 with 10 s left the step is 1.155, so at 60 fps it shrinks by about
			// 0.019.
			float startValue = timerSkale.localScale.x;
			float endValue = (timerSkale.localScale.x) - korakLoadera;
			float value = Mathf.Lerp(startValue, endValue, Time.deltaTime);
			timerSkale.localScale = new Vector3(value, 1, 1);
		}
	}

	/// <summary>
	/// Doubles only the amount shown on the end screen, e.g. 12 taps show "+ 24", and then closes
	/// the run.
	/// </summary>
	public void OdgledaoTapTheColorVideo()
	{
		brojNovcicaZaPrikaz = brojKoinaNOVO * 2;
		PoginuoSigurno();
	}

	/// <summary>
	/// Closes both revive screens, adds this run's tap count to the stored coins, updates the saved
	/// best score if beaten, shows the end screen and reports the score to the "Komunikacija"
	/// object when present.
	/// </summary>
	public void PoginuoSigurno()
	{
		revievEkran.SetActive(false);
		revievEkran2.SetActive(false);
		int brojNov = PlayerPrefs.GetInt("brojKoina");
		int noviBrojNovcica = brojNov + brojKoinaNOVO;
		PlayerPrefs.SetInt("brojKoina", noviBrojNovcica);

		ukupnoTXT.text = "+ " + brojNovcicaZaPrikaz.ToString();
		scoreKrajTXT.text = score.ToString();
		if (PlayerPrefs.GetInt("scoreTapTheColor", 0) < score)
		{
			PlayerPrefs.SetInt("scoreTapTheColor", score);
		}

		highScoreKrajTXT.text = PlayerPrefs.GetInt("scoreTapTheColor", 0).ToString();

		krajIgreEkran.SetActive(true);


		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("ScoreZaTapTheColor", score);
		}

		Debug.Log(brojNovcicaZaPrikaz);
	}

	/// <summary>
	/// Closes the revive screens and shows the end screen without changing the stored coin total.
	/// </summary>
	public void NeDodajKoineAkoVideoNijeOdgledan()
	{
		revievEkran.SetActive(false);
		revievEkran2.SetActive(false);
		ukupnoTXT.text = "+ " + brojKoinaNOVO.ToString();
		scoreKrajTXT.text = score.ToString();
		if (PlayerPrefs.GetInt("scoreTapTheColor", 0) < score)
		{
			PlayerPrefs.SetInt("scoreTapTheColor", score);
		}

		highScoreKrajTXT.text = PlayerPrefs.GetInt("scoreTapTheColor", 0).ToString();

		krajIgreEkran.SetActive(true);
	}


	/// <summary>
	/// A full bar of scale 11.55 over 10 seconds gives an initial step of 1.155 per second.
	/// </summary>
	void UkljuciTimer()
	{
		timerSkale.localScale = new Vector3(11.55f, 1, 1);
		timer = 10;
		poginuoJeFinal = false;
		krajIgre = false;
		radiTimer = true;
		timerText.text = timer.ToString();

		korakLoadera = timerSkale.localScale.x / timer;
	}

	/// <summary>
	/// Holds the clock, adds time capped at 10 s (9.6 + 1 gives 10), grows the bar by time × step
	/// within 0..11.55, and resumes after 0.2 s unless the pause screen is up.
	/// </summary>
	void PovecajVreme(float time)
	{
		radiTimer = false;
		timer += time;

		if (timer > 10)
		{
			timer = 10;
		}
		timerText.text = Mathf.RoundToInt(timer).ToString();
		float skala = timerSkale.localScale.x;
		skala += time * korakLoadera;

		skala = Mathf.Clamp(skala, 0f, 11.55f);
		timerSkale.localScale = new Vector3(skala, 1, 1);

		StopCoroutine("NastaviTimer");
		StartCoroutine("NastaviTimer");
	}

	IEnumerator NastaviTimer()
	{
		yield return new WaitForSeconds(0.2f);
		if (!pauzaObjekat.activeInHierarchy)
		{
			radiTimer = true;
		}
	}

	#region Animacija Dugmeta

	/// <summary>
	/// Remembers the pressed object's name so the release resets the same Animator even if the
	/// finger has moved.
	/// </summary>
	string pom = string.Empty;

	void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0)
		{
			pom = arg;

			if (GameObject.Find(pom) != null)
			{
				if (GameObject.Find(pom).GetComponent<Animator>() != null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
				}
			}
		}
		else
		{
			if (GameObject.Find(pom) != null)
			{
				if (GameObject.Find(pom).GetComponent<Animator>() != null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
				}
			}
		}
	}

	#endregion Animacija Dugmeta

	#region TOUCH FUNKCIJE

	/// <summary>
	/// Casts a 3D physics ray up to 30 units from the HUD camera and returns the hit object's name,
	/// or an empty string when nothing is hit, which no name check matches.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		var ray = HudCamera.ScreenPointToRay(tach + new Vector3(0, 0, 4.71f));

		RaycastHit hit;
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}

	#endregion TOUCH FUNKCIJE
}
