/*
 * Runs a pause menu: Escape or either resume button restores normal time, shows the HUD, hides
 * this menu and clears Constants.aktiviranaPauzaCatchTheCake. Touches become button presses
 * through a raycast from HudCamera; the press stores the hit name and animates that button down,
 * and the release acts only if it hits the same object, then lets the stored button up. The other
 * buttons reload the current level, activate the loader, toggle sound through the shared
 * MiniGamesSoundButton instance or open external store pages.
 */
using UnityEngine;

public class PauseScriptCatch : MonoBehaviour 
{
 	public AudioSource KlikZvuk;
	
	private string rez;
	public GameObject loader;
	public GameObject HUD;
	public Camera HudCamera;
	
	string pom = string.Empty;
	
	// Use this for initialization
	
	void Start () 
	{
		
	}
	
	void OnEnable() {
	
	}
	
	
	// Update is called once per frame
	void Update () 
	{
	
		 if(Input.GetKeyUp(KeyCode.Escape))
		 {
			// With Constants.Chartboost set, Escape does not resume; it asks Komunikacija to run
			// SkloniChartboost instead.
			if(Constants.Chartboost==false)
					{
								Time.timeScale = 1;
								HUD.SetActive(true);
								this.gameObject.SetActive(false);	
								Constants.aktiviranaPauzaCatchTheCake=false;
					}
		 
			 else
			 {
				if(GameObject.Find("Komunikacija")!=null)
						{ GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");}
			 }
			 
			 
			  
		 }
		
		
		
		
			if(Input.GetMouseButtonDown(0))// KLIK DUGME
			{
				rez = RaycastFunct(Input.mousePosition);
				Debug.Log("KLIK NA "+rez);
				if(rez != string.Empty)
				{
				 
					AnimacijaDugmeta(rez, 0);
                        			
				}
				
				
			}
			else if(Input.GetMouseButtonUp(0))
			{
				 
                	if(rez != string.Empty)
				
				{  
					string rez2 = RaycastFunct(Input.mousePosition);
					
					 
					if(rez == rez2)
					{
					 
						
						if(rez2 == "RestartDugme")
						{
							KlikZvuk.Play();
							// Time scale goes back to 1 before the reload, because Time.timeScale
							// is global and carries over into the reloaded level.
							Time.timeScale = 1;
							Application.LoadLevel(Application.loadedLevel);
							Constants.aktiviranaPauzaCatchTheCake=false;
						}
						else if(rez2 == "ExitDugme")
						{
							KlikZvuk.Play();
							Time.timeScale = 1;
							// Exit only restores time and activates the loader; this menu stays
							// active and the pause flag is left as it is.
							loader.SetActive(true);
							
						}
						
						
							else if(rez2=="ResumeDugme")
						{
							KlikZvuk.Play();
								Time.timeScale = 1;
								HUD.SetActive(true);
							    this.gameObject.SetActive(false);
							Constants.aktiviranaPauzaCatchTheCake=false;
						}
						else if(rez2=="ResumeDugme1")
						{
							KlikZvuk.Play();
								Time.timeScale = 1;
								HUD.SetActive(true);
							    this.gameObject.SetActive(false);
							Constants.aktiviranaPauzaCatchTheCake=false;
						}
						
						else if(rez2 == "SoundOnOffDugme")
						{
									// The sound toggle works only when the shared
									// MiniGamesSoundButton instance exists and carries that
									// component; the click sound plays either way.
									if(MiniGamesSoundButton.soundButtonInstance!=null && MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>()!=null)
										{
										   MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>().SoundButtonClicked();
								        }
									KlikZvuk.Play();
						}
						
						else if(rez2 == "emmaDugme")
						{
								Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.petgame.a");
						}
						
						else if(rez2 == "oscarDugme")
						{
								Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.petgame.b");
						}
						else if(rez2 == "mashaDugme")
						{
								Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.petgame.c");
						}
						else if(rez2 == "ladyDogDugme")
						{
								Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.petgame.d");
						}
						
						
					}
				}	
				AnimacijaDugmeta(rez, 1);
						
			}
		 
	}
	
	//****************** animiranje dugmica
			void AnimacijaDugmeta(string arg, int on)
			{

				 
				 
                  	if(on==0)
					{
							// The pressed name is kept in pom, so the later release call (on==1)
							// lets the same button up whatever name it is given.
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
						
						
						
						// Uses 3D physics with a 30-unit range, so buttons need 3D colliders; a
						// miss returns an empty string, which callers treat as no button.
						if (Physics.Raycast (ray, out hit, 30))
			  			{    
							return hit.transform.name; 
							
			  			}
			  
			  			return string.Empty;
					}
 
}
