/*
 * Pauses the mini game run by kontrolaMajmuni while this screen is active: enabling it hides the
 * shake effect, stops sounds through zvuci and sets the static kontrolaMajmuni.pauza flag.
 * UgasiPauzu undoes this by restarting the looped sound and, when a bomb is active, its sound and
 * the shake effect, then switches kontrolaEkrana to screen 3. Touch input follows a
 * press-then-release pattern: the press raycasts from HudCamera and animates the hit button, and
 * the release runs KlikNaObjekat only if it hits the same object.
 */
using UnityEngine;

public class PauzaEkranMajmuni : MonoBehaviour 
{
 	public Camera HudCamera;
	private string rez2dKamera;
	public kontrolaEkrana upaliEkran;
	public kontrolaZvukaMajmuni zvuci;
	
	public GameObject shakeEfekat;
	public GameObject Loader;
	
	string pom = string.Empty;
	
	
	void Awake () 
	{
	 
	 
	}
	
	void OnDisable ()
	{
	 
	}
	
	void OnEnable () 
	{ 
		// zvuci may be unassigned, so every sound call here and below is guarded by a null check.
		shakeEfekat.SetActive(false);
		if(zvuci!=null){zvuci.PuzirajLoop(0);}
		if(zvuci!=null){zvuci.ZaustaviZvuk(7);}
		kontrolaMajmuni.pauza=true;
	}
	
	  void UgasiPauzu()
	  {
						
						kontrolaMajmuni.pauza=false;
				if(zvuci!=null){zvuci.PustiLoop(0);}
				
				// Sound 7 is resumed only when a bomb is active, matching the ZaustaviZvuk(7) call
				// in OnEnable.
				if(kontrolaMajmuni.aktivnaBomba == true)
				{
					if(zvuci!=null){zvuci.PustiZvuk(7);}
				}
				
								
								upaliEkran.UpaliEkran(3);
								
								if(kontrolaMajmuni.aktivnaBomba==true)
								{
							        shakeEfekat.SetActive(true);
								}
						 
	  }
	
	// Update is called once per frame
	
	void Update ()
	{
		
		if(Input.GetKeyDown(KeyCode.Escape))
		 {
					if(Constants.Chartboost==false)
					{
						UgasiPauzu();
					}
		
		 }
		
		 if(Input.GetMouseButtonDown(0))
		 {
		 	rez2dKamera = RaycastFunct(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);			
		 }
		 else if(Input.GetMouseButtonUp(0))// KLIK DUGME
		 {
			
			string rez3 = RaycastFunct(Input.mousePosition);
			
			 
            
			// An empty name on both press and release also matches; KlikNaObjekat simply ignores
			// names it does not know.
			if(rez2dKamera == rez3)
			{
				KlikNaObjekat(rez3);
			}	
			
			AnimacijaDugmeta(rez2dKamera, 1);	
		 }
		
		 
	}
	
	void KlikNaObjekat(string imeObjekta)
	{
		if(imeObjekta == "ExitDugme")
		{
				if(zvuci!=null){zvuci.PustiZvuk(1);}
				Loader.SetActive(true);
		}
		else if(imeObjekta == "ResumeDugme1")
		{
				if(zvuci!=null){zvuci.PustiZvuk(1);}
				UgasiPauzu();
		}
		
		if(imeObjekta == "RestartDugme")
		{
				if(zvuci!=null){zvuci.PustiZvuk(1);}
				// kontrolaMajmuni.restart is static, so it is still set when the reloaded level
				// starts.
				kontrolaMajmuni.restart=true;
				Application.LoadLevel(Application.loadedLevel);
		}
		else if(imeObjekta == "SoundOnOffDugme")
		{
						if(MiniGamesSoundButton.soundButtonInstance!=null && MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>()!=null)
						{
								MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>().SoundButtonClicked();
			            }
			
						if(zvuci!=null){zvuci.PustiZvuk(1);}
		}
			
		
	}
	
	
	//****************** animiranje dugmica
	void AnimacijaDugmeta(string arg, int on)
	{
            
        	if(on==0)
			{
					pom=arg;
					    
							if((GameObject.Find(pom)!= null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
							{
								
								GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
							}
                
			}
		else
		    {
				  
							if((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
							{
								GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
							}
		    }
			
	}
	 
	
						
							
			        string RaycastFunct (Vector3 tach)
					{
						RaycastHit hit;
						Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
						
						
						
						if (Physics.Raycast (ray, out hit, 30))
			  			{    
							return hit.transform.name; 
							
			  			}
			  
			  			return string.Empty;
					}
					

 
}
