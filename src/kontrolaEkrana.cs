/*
 * Controls which screen panel is shown in the monkey mini-game and runs the single switch to game
 * over. Start resets the static flags that kontrolaMajmuni shares across scripts and starts
 * looping sound 0. On the first load it shows screen 0 with the tutorial; once the static
 * kontrolaMajmuni.restart is set, it goes straight to gameplay on screen 3. Both end paths are
 * guarded by podesiEkran: they play the miss and end animations, then show screen 1 after a
 * two-second coroutine.
 */
using UnityEngine;
using System.Collections;

public class kontrolaEkrana : MonoBehaviour {

	public GameObject[] ekraniSvi;
	public kontrolaMajmuni                          glavnaKontrola;
	public kontrolaZvukaMajmuni                     pustiZvuk;
	public GameObject shakeEfekat;
	public GameObject dimGoreEfekat;
	public GameObject dimDoleEfekat;
	/// <summary>
	/// Set once the end-of-game sequence starts, so UpaliNoviEkran and KrajIgreMajmuni run it at
	/// most once per scene load; Start clears it.
	/// </summary>
	private bool podesiEkran;
	/// <summary>
	/// Lets the screen-4 detour in UpaliNoviEkran happen only once per instance.
	/// </summary>
	private bool jednomUpaliReviev = true;
	// Use this for initialization
	void Awake () {
		// Scaled-time waits such as WaitForSeconds in UpaliEkranSaKasnjenjem only advance while
		// timeScale is above zero.
		Time.timeScale = 1;
	}
	private void Start () {
		if (GameObject.Find("Komunikacija") != null)
			GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame", "minigames");
		kontrolaMajmuni.pauza           = false;
		kontrolaMajmuni.krajIgre        = false;
		kontrolaMajmuni.gamePlay        = false;
		kontrolaMajmuni.aktivnaBomba    = false;
		kontrolaMajmuni.blokirajPucanje = false;
		kontrolaMajmuni.aktivnoSmanjivanje = false;
		kontrolaMajmuni.scoreBroj          = 0;
		kontrolaMajmuni.coinsBroj          = 0;
		kontrolaMajmuni.prviUdario         = false;
		kontrolaMajmuni.zastaniStartStop   = false;
		kontrolaMajmuni.KretanjeMajmuna    = false;
		kontrolaMajmuni.animacijaZaKrajIgre= false;

		podesiEkran               = false;
		if (pustiZvuk != null)
			pustiZvuk.ZaustaviZvuk(4);
		if (pustiZvuk != null)
			pustiZvuk.Zvuci[0].GetComponent<AudioSource>().pitch = 1f;
		if (pustiZvuk != null)
			pustiZvuk.Zvuci[0].GetComponent<AudioSource>().volume = 1f;
		if (pustiZvuk != null)
			pustiZvuk.PustiLoop(0);
		// restart is static, so it keeps its value across scene reloads, and only the first load
		// shows the tutorial.
		if (!kontrolaMajmuni.restart)
		{
			UpaliEkran (0);
			glavnaKontrola.SetTutorialScreen ();
			kontrolaMajmuni.restart = true;
		} else
		{
			kontrolaMajmuni.pauza    = false;
			kontrolaMajmuni.krajIgre = false;
			kontrolaMajmuni.tutorijal = false;
			kontrolaMajmuni.gamePlay = true;
			UpaliEkran (3); 
		}
	}
	public void UpaliNoviEkran(int arg)
	{
		if(GameObject.Find("Komunikacija") != null)
			GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame", "minigames");
		
		// When every condition holds, the detour replaces the requested screen. Shooting is
		// blocked, and screen 4 appears after 1.5 s if a bomb is active, otherwise after 0.1 s.
		if (Constants.imaVideoReklame && jednomUpaliReviev && !PlayerPrefs.HasKey("KupioIgru") && kontrolaMajmuni.coinsBroj >= 9)
		{
			jednomUpaliReviev = false;
			kontrolaMajmuni.blokirajPucanje = true;
			if (kontrolaMajmuni.aktivnaBomba)
			{
				StartCoroutine(this.UpaliEkranSaKasnjenjem(1.5f,4));
			}else
			{
				StartCoroutine(this.UpaliEkranSaKasnjenjem(0.1f,4));
			}
		}else
		{

			// Only arg 1 ends the game; any other value does nothing here.
			if (arg == 1 && !podesiEkran)
			{
				glavnaKontrola.Promasen();
				podesiEkran = true;
				Debug.Log ("******** Kraj Igre ******** ");
				kontrolaMajmuni.krajIgre = true;
				glavnaKontrola.KretanjeMajmunaAnim (false);

				glavnaKontrola.KrajIgreAnimacija ();
				StartCoroutine(this.UpaliEkranSaKasnjenjem(2f, 1));
				if (pustiZvuk != null)
					pustiZvuk.Zvuci[0].GetComponent<AudioSource>().pitch = 1f;
						if (pustiZvuk != null)
							pustiZvuk.PustiZvuk(4);
			}
		}
	}
	public void KrajIgreMajmuni()
	{
		if (!podesiEkran)
		{
			UpaliEkran(3);
			glavnaKontrola.Promasen();
			podesiEkran = true;
			Debug.Log ("******** Kraj Igre ******** ");
			kontrolaMajmuni.krajIgre = true;
			glavnaKontrola.KretanjeMajmunaAnim (false);

			glavnaKontrola.KrajIgreAnimacija ();
			StartCoroutine(this.UpaliEkranSaKasnjenjem(2f, 1));
			if (pustiZvuk != null)
				pustiZvuk.Zvuci[0].GetComponent<AudioSource>().pitch = 1f;
			if (pustiZvuk != null)
				pustiZvuk.PustiZvuk(4);
		}
	}
	IEnumerator UpaliEkranSaKasnjenjem(float arg, int kojiEkran)
	{
		yield return new WaitForSeconds(arg);
		dimGoreEfekat.SetActive(false);
		dimDoleEfekat.SetActive(false);
		UpaliEkran(kojiEkran);
	}
	/// <summary>
	/// Enables screen arg and disables every other one, except when arg is 0: then only screen 0 is
	/// turned on and the rest keep their state. Example: arg 3 with five screens enables index 3
	/// and disables 0, 1, 2 and 4.
	/// </summary>
	public void UpaliEkran(int arg)
	{
		for(int i=0; i < ekraniSvi.Length; i++)
		{
			if(i == arg)
			{
				ekraniSvi [i].SetActive (true);
			}else if(arg != 0)
			{
				ekraniSvi [i].SetActive (false);
			}
		}
	}
	/// <summary>
	/// Flags the watched video in Constants and goes straight to screen 1.
	/// </summary>
	public void OdgledaoVideoMajmuni()
	{
		Constants.odgledaoVideoCatch = true;
		UpaliEkran (1);
	}
}
