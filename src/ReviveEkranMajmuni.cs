/*
 * Drives two end-of-round offer screens of the kontrolaMajmuni game, chosen by prviEkran. On
 * enabling, the second screen registers itself as ekrani.ekraniSvi[4] and shows the doubled coin
 * bonus; both hide the shake effect, stop sound 7 and set the pause flag. Declining, by Escape or
 * NoDugme, ends the game, except that the first screen with more than 49 coins switches to
 * missingBonus instead. YesDugme asks Komunikacija to play a video.
 */
using UnityEngine;

public class ReviveEkranMajmuni : MonoBehaviour 
{
  	[Header("Prvi Ekran")]
	public bool prviEkran;
	public GameObject missingBonus;
	
	[Header("Drugi Ekran")]
	public TextMesh brojKoinaBonus;
	
	[Header("Zajednicko")]
	public Camera HudCamera;
	
	private string rez2dKamera = string.Empty;
	public kontrolaEkrana ekrani;
	
	string pom = string.Empty;
	
	public kontrolaZvukaMajmuni pustiZvuk;
	
	public GameObject shakeEfekat;
	
 
	
	void OnEnable () 
	{ 
			if(!prviEkran)
			{
			    ekrani.ekraniSvi[4] = this.gameObject;
				// With kontrolaMajmuni.coinsBroj at 30 the label reads "+60".
				brojKoinaBonus.text = "+"+(kontrolaMajmuni.coinsBroj*2);
			}
		
			shakeEfekat.SetActive(false);
			if(pustiZvuk!=null){pustiZvuk.ZaustaviZvuk(7);}
			kontrolaMajmuni.pauza=true;
	}
	
	void OnDisable ()
	{
	
	 	 
	}
	
	// Update is called once per frame
	
	void Update () 
	{
		
		
		if(Input.GetKeyUp(KeyCode.Escape))
		 {
					if(Constants.Chartboost==false)
					{
						if(!prviEkran)// drugi ekran
						{
							ekrani.KrajIgreMajmuni();
						}
						else if(kontrolaMajmuni.coinsBroj>49)
						{
							missingBonus.SetActive(true);
							this.gameObject.SetActive(false);
						}
						else
						{
							ekrani.KrajIgreMajmuni();
						}
						
					}
		 }
		
		 
		
		 // 2d dugme kamera kliknuta
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            // Only objects whose names contain "Dugme" get the press animation; the name is still
            // kept for the release check.
            if(rez2dKamera.Contains("Dugme"))
			{
					AnimacijaDugmeta(rez2dKamera, 0);
			}			
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			string   rez2dKamera2 = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera.Contains("Dugme"))
			{
				AnimacijaDugmeta(rez2dKamera, 1);
			}
            
			
			 // The click counts only if press and release hit the same object; the button
			 // animation is released before the click is handled.
			 if(rez2dKamera == rez2dKamera2)
			 {
			 	KlikNa2DObjekat(rez2dKamera2);
			 }	
				
				
		}
		 
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
	 
		if(imeObjekta == "NoDugme")
		{
				if(pustiZvuk!=null){pustiZvuk.PustiZvuk(1);}
			
				if(!prviEkran) // drugi ekran
				{
					ekrani.KrajIgreMajmuni();
				}
				else if(kontrolaMajmuni.coinsBroj>49)
				{
						missingBonus.SetActive(true);
						this.gameObject.SetActive(false);
				}
			    else
				{
					ekrani.KrajIgreMajmuni();
				}
			
		}
		else if(imeObjekta == "YesDugme") // +2x
		{
	 
					// The video's end reaches kontrolaEkrana.OdgledaoVideoMajmuni.
					if(pustiZvuk!=null){pustiZvuk.PustiZvuk(1);}
					if(GameObject.Find("Komunikacija")!=null){GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame","minigames");}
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
	 
 
	
	/// <summary>
	/// 3D raycast from HudCamera with a 30-unit range; returns the hit object's name or an empty
	/// string, which the Contains checks above turn into no animation.
	/// </summary>
	string RaycastFunct2DCamera (Vector3 tach)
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
