/*
 * Moves the majmun object sideways between two trigger boundaries, reversing direction when it
 * touches KolGranicaLevo or KolGranicaDesno. Each physics step pins this object's height to its
 * starting y, and it moves only while the static kontrolaMajmuni flags allow play and this
 * instance is not stopped. The shared static speed brzinaMajmunaGore is scaled per instance by
 * korigovanjeBrzine, which PodesiBrzinuGore sets together with the collider size. On StartStop
 * levels a hit on the left boundary may pause all movement for 1.5 seconds, and a bomb hit fades a
 * bomb sprite in.
 */
using UnityEngine;
using System.Collections;

public class kretanjeMajmunaGore : MonoBehaviour 
{
 	public GameObject majmun;
	public static float brzinaMajmunaGore=1.0f;
	public bool levo;
	public bool desno=true;
	
	private int smer=1;
	public bool DrugaVarijanta;
	private float korigovanjeBrzine=1.0f;
	
	public BoxCollider2D kolMajmun;
	 
	private bool bombaPogodak;
	public SpriteRenderer bomba;
	private float alpha;
	private float pozY;
 
	private bool stani;
	private bool smanjen;
	
	
	void Awake () 
	{
		pozY=transform.position.y;
	}
	
	// Use this for initialization
	void Start () 
	{
		bombaPogodak=false;
		alpha=0.0f;
			bomba.color=new Color(bomba.color.r,bomba.color.g,bomba.color.b,0.0f);
				
		// If levo and desno are both set or both clear, smer keeps its starting value of 1
		// (rightward).
		if(levo==true && desno==false)
		{
			
			smer=-1;
		}
		else if(desno==true && levo==false)
		{
			
			smer=1;
		}
	}
	
	
	
	void FixedUpdate () 
	{
	 transform.position=new Vector3(transform.position.x,pozY,0);
		
	
	
					
			if(kontrolaMajmuni.KretanjeMajmuna==true && kontrolaMajmuni.krajIgre==false && kontrolaMajmuni.pauza==false && kontrolaMajmuni.gamePlay==true && stani==false && kontrolaMajmuni.zastaniStartStop==false)
			{
				
			
				// Inside FixedUpdate Time.deltaTime is the fixed step, so the move is in units per
				// second: speed 1, factor 1.1590909 and a 0.02 s step move about 0.023 units.
				majmun.transform.Translate(Vector3.right*smer*brzinaMajmunaGore*korigovanjeBrzine*Time.deltaTime);
			}	
			
			if(kontrolaMajmuni.krajIgre==true && kontrolaMajmuni.animacijaZaKrajIgre==true)
			{
				majmun.transform.Translate(Vector3.right*smer*6*Time.deltaTime);
			}
			
			
			if(gameObject.transform.position.x > -0.1f)
			{
				if(gameObject.transform.position.x < 0.1f)
				{
						kontrolaMajmuni.prviUdario=false;
				}
			}
			if(bombaPogodak==true)
			{
				// Alpha rises by the elapsed time and is clamped at 1, so the bomb becomes fully
				// opaque about one second after PodesiSkinBombu.
				alpha+=Time.deltaTime;
				if(alpha>1.0f){alpha=1.0f;}
			bomba.color=new Color(bomba.color.r,bomba.color.g,bomba.color.b,alpha);
			}
			
			
					
		
	}
	
		public void PodesiBrzinuGore(string arg)
		{
			if(DrugaVarijanta == false){
				if(arg=="smanji")
				{
					kolMajmun.size=new Vector2(0.9f,0.35f);
					kolMajmun.offset=new Vector2(0.12f,0.0f);
					korigovanjeBrzine=1.1590909f;
					smanjen=true;
				}
				else
				{
						kolMajmun.size=new Vector2(1.6f,0.64f);
						kolMajmun.offset=new Vector2(0.12f,1);
						korigovanjeBrzine=1.0f;
						smanjen=false;
				}
			}
		}
		
		public void Stopiraj()
		{
			if(DrugaVarijanta==false){
			stani=true;
			}
		}
		
		public void NastaviKretnju()
		{
			if(DrugaVarijanta==false){
			stani=false;
			}
		}
	
	
	void OnTriggerEnter2D(Collider2D collider)
	{
		
		if (collider.gameObject.name.Contains("KolGranicaLevo")) 
		{
			smer=1;
			if(smanjen==true){	
				korigovanjeBrzine=1.1590909f;
			}
			
			if(kontrolaMajmuni.StartStopNivo==true){StartCoroutine(Zaustavi());}
		}
		else if(collider.gameObject.name.Contains("KolGranicaDesno"))
		{
			smer=-1;	
			if(smanjen==true){	
				korigovanjeBrzine=1.1590909f;
			}
		}
	}
		
		
	
	IEnumerator Zaustavi()
	{
		float rand=Random.Range(0.4f,1.0f);
		yield return new WaitForSeconds(rand);
		StartStopSistem();
	}	
	
	void StartStopSistem()
	{
		// Random.Range(0,100) on ints yields 0 to 99, so the stop happens about 10 times in 100.
		int a=Random.Range(0,100);
		if(a<10)
		{
			kontrolaMajmuni.zastaniStartStop=true;
			StartCoroutine(NastaviKretanje());
		}
		else{
			kontrolaMajmuni.zastaniStartStop=false;
		}
	}
	
	IEnumerator NastaviKretanje()
	{
		yield return new WaitForSeconds(1.5f);
		kontrolaMajmuni.zastaniStartStop=false;
	}
	
	public void PodesiSkinBombu()
	{
		bombaPogodak=true;
	}
}
