/*
 * Moves a monkey sideways, bouncing between trigger borders, while kontrolaMajmuni's static flags
 * show that play is running. FixedUpdate pins the object's height and moves majmun. In the
 * end-game animation it runs majmun off at a fixed speed, and after a bomb hit it fades in the
 * bomb sprite. The shrink, stop and resume methods all do nothing when DrugaVarijanta is set.
 */
using UnityEngine;

public class kretanjeMajmunaDole : MonoBehaviour {

	public GameObject majmun;
	/// <summary>
	/// Static, so this one value sets the base speed of every instance.
	/// </summary>
	public static float brzinaMajmunaDole = 1f;
	public bool desno = true;
	public bool levo;
	public bool DrugaVarijanta;
	bool bombaPogodak;
	float alpha;
	public BoxCollider2D kolMajmun;
	public SpriteRenderer bomba;
	int smer = 1;
	float pozY;
	bool stani;
	bool smanjen;
	float korigovanjeBrzine = 1;
	void Awake () {
		// The height is captured once so that FixedUpdate can hold the object at it.
		pozY = transform.position.y;
	}
	void Start () {
		bombaPogodak = false;
		alpha = 0;
		bomba.color = new Color(bomba.color.r, bomba.color.g, bomba.color.b, 0);
		// Only a single set flag picks a direction; if both or neither are set, smer keeps its
		// initial 1, which is rightward.
		if (levo && !desno) {
			smer = -1;
		}else if (desno && !levo){
			smer = 1;
		}
	}

	void FixedUpdate () {

		transform.position = new Vector3 (transform.position.x,pozY, 0);

		// Normal movement needs every flag in this chain, including the game being unpaused and
		// this monkey not stopped.
		if (kontrolaMajmuni.KretanjeMajmuna && !kontrolaMajmuni.krajIgre && !kontrolaMajmuni.pauza && kontrolaMajmuni.gamePlay && !stani && !kontrolaMajmuni.zastaniStartStop) {
			majmun.transform.Translate(Vector3.right * smer * brzinaMajmunaDole * korigovanjeBrzine *  Time.deltaTime);
		}
		if (kontrolaMajmuni.krajIgre && kontrolaMajmuni.animacijaZaKrajIgre) {
			// The end-game run is six units per second, regardless of brzinaMajmunaDole,
			// korigovanjeBrzine or stani.
			majmun.transform.Translate(Vector3.right * smer * 6 * Time.deltaTime);
		}
		if (bombaPogodak) {
			// Alpha climbs with elapsed time and is capped at 1, so the bomb sprite fades in over
			// about one second.
			alpha += Time.deltaTime;
			if (alpha > 1)
				alpha = 1;
			bomba.color = new Color(bomba.color.r, bomba.color.g, bomba.color.b, alpha);
		}
	}

	public void PodesiBrzinuDole(string arg)
	{
		if(!DrugaVarijanta){
			// The argument "smanji" shrinks and lowers the collider and raises the speed factor;
			// any other string restores full size and a factor of 1.
			if (arg == "smanji") {
				kolMajmun.size = new Vector2(0.9f, 0.35f);
				kolMajmun.offset = new Vector2(0f, -0.52f);
				korigovanjeBrzine = 1.1590909f;
				smanjen = true;
			}else{
				kolMajmun.size = new Vector2(1.6f, 0.64f);
				kolMajmun.offset = new Vector2(0f, 0.32f);
				korigovanjeBrzine = 1f;
				smanjen = false;
			}
		}
	}

	public void Stopiraj()
	{
		if(!DrugaVarijanta){
			stani = true;
		}
	}

	public void NastaviKretnju()
	{
		if(!DrugaVarijanta){
			stani = false;
		}
	}

	void OnTriggerEnter2D(Collider2D collider)
	{
		// Each border points smer back inward, and a shrunk monkey keeps its faster speed.
		if (collider.gameObject.name.Contains ("KolGranicaLevo")) {
			smer = 1;
			if(smanjen){
				korigovanjeBrzine = 1.1590909f;
			}
		}else if (collider.gameObject.name.Contains ("KolGranicaDesno")){
			smer = -1;
			if(smanjen){
				korigovanjeBrzine = 1.1590909f;
			}
			
		}
	}

	public void PodesiSkinBombu()
	{
		bombaPogodak = true;

	}


}
