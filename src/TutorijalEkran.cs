/*
 * Shows a tutorial screen and holds the static kontrolaMajmuni.tutorijal flag true for as long as
 * the screen is enabled. Escape (when Constants.Chartboost is off) or the xDugmeTutEkran button
 * closes it by asking kontrolaEkrana for screen 3.
 */
using UnityEngine;

public class TutorijalEkran : MonoBehaviour 
{
 	 
	public Camera HudCamera;
	private string rez2dKamera;
	public kontrolaEkrana upaliEkran;
	public kontrolaZvukaMajmuni pustiZvuk;
	string pom = string.Empty;

   
	
	void Start () 
	{
	
	}
	
	void OnEnable () 
	{
		kontrolaMajmuni.tutorijal=true;
	}
	
	
	void OnDisable ()
	{
		kontrolaMajmuni.tutorijal=false;
		 
	}
	
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct(Input.mousePosition);
			 AnimacijaDugmeta(rez2dKamera, 0);			
		}
		 
		else if(Input.GetMouseButtonUp(0))
		{
			string   rez3 = RaycastFunct(Input.mousePosition);
			
			 
            
			 // A release on the same object as the press calls KlikNaObjekat even when nothing was
			 // hit, since both names are then empty.
			 if(rez2dKamera == rez3)
			 {
			 	KlikNaObjekat(rez3);
			 }	
				
				AnimacijaDugmeta(rez2dKamera, 1);	
		}
		 
		
		 
		 
		 
		 if(Input.GetKeyDown(KeyCode.Escape))
		 {
					if(Constants.Chartboost==false)
					{
							
					   upaliEkran.UpaliEkran(3);		
					}
		 }
		
		
	}
	
	void KlikNaObjekat(string imeObjekta)
	{
				// The click sound plays for every matched press and release, not only for the
				// close button.
				if(pustiZvuk!=null){pustiZvuk.PustiZvuk(1);}
				if(imeObjekta == "xDugmeTutEkran")
				{
					upaliEkran.UpaliEkran(3);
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
				 
							// The release uses the name stored in pom at the press, not its own
							// argument.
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
