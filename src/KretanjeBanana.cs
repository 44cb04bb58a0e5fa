/*
 * Moves a thrown banana and resolves what it hits. KreciSe sets the angle and starts the motion,
 * and FixedUpdate then moves the banana at Speed along that angle. The first trigger contact stops
 * it and passes the outcome to the kontrolaMajmuni on GamePlay and the kontrolaEkrana on
 * EkraniMajmuni.
 */
using UnityEngine;

public class KretanjeBanana : MonoBehaviour {

	bool kreni;
	float ugao;
	kontrolaEkrana upaliEkran;
	kontrolaMajmuni glavnaKontrola;
	int brojPogodjenih;

	private float Speed = 10.0f;

	void Start () {
		if (GameObject.Find ("EkraniMajmuni") != null) {
			upaliEkran = GameObject.Find ("EkraniMajmuni").GetComponent<kontrolaEkrana> ();
		}
		if (GameObject.Find ("GamePlay") != null) {
			glavnaKontrola = GameObject.Find ("GamePlay").GetComponent<kontrolaMajmuni> ();
		}
		// Overrides the field's initial 10, so bananas fly at 8 units per second.
		Speed = 8f;
	}
	
	public void KreciSe(float arg)
	{
		ugao = arg;
		kreni = true;
	}

	void FixedUpdate()
	{
		if (kreni) {
			// Both moves are in the banana's own space: angle 0 moves along local x, and 90 moves
			// along local y.
			transform.Translate(Vector3.right * Speed * Mathf.Cos(0.017453292f * ugao) * Time.deltaTime);
			transform.Translate(Vector3.up * Speed * Mathf.Sin(0.017453292f * ugao) * Time.deltaTime);
		}
	}

	void OnTriggerEnter2D(Collider2D collider)
	{
		// Any contact stops the banana, but only border or monkey hits destroy it and ask for the
		// next shot.
		kreni = false;
		if (collider.gameObject.name.Contains ("Granica")) {
			// With no active bomb, a border hit switches to screen 1; with a bomb, it calls
			// PogodjenaGranicaBombom instead.
			if(!kontrolaMajmuni.aktivnaBomba){
				PromasenMajmun ();
				UpaliEkran (1);
			}else{
				glavnaKontrola.PogodjenaGranicaBombom();
			}
			glavnaKontrola.ProveriKojiJeSledeciMetak ();
			Destroy (gameObject);
		}else if (collider.gameObject.name.Contains ("MajmunGore") || collider.gameObject.name.Contains ("MajmunDole")) {
			brojPogodjenih++;
			// A bomb takes precedence over shrinking: a bomb hit counts as a normal hit and also
			// opens screen 1.
			if(kontrolaMajmuni.aktivnaBomba){
				PogodjenMajmun(collider.gameObject.name);
				UpaliEkran (1);
			}else if (kontrolaMajmuni.aktivnoSmanjivanje){
				SmanjiMajmuna(collider.gameObject.name);
			}
			else{
				PogodjenMajmun(collider.gameObject.name);
			}
			glavnaKontrola.ProveriKojiJeSledeciMetak ();
			Destroy (gameObject);
		}
	}

	void SmanjiMajmuna(string arg)
	{
		glavnaKontrola.SmanjiMajmuna (arg);
	}

	void PogodjenMajmun(string arg)
	{
		glavnaKontrola.PogodjenMajmun (arg);
	}

	void PromasenMajmun()
	{
		
	}

	void UpaliEkran(int arg)
	{
		upaliEkran.UpaliNoviEkran (arg);
	}

}
