/*
 * Offers the player a doubled coin bonus after a round: on start it shows twice the stored coin
 * count, and it turns touches into button presses by raycasting from the HUD camera. A press
 * records the name of the hit object and animates that button down; the release raycasts again,
 * acts only if it hits the same object, and then lets the button up. Yes hides this screen and
 * asks Komunikacija to play a video through PustiVideoReklame, while No, the x button and Escape
 * show the end screen and hide this one.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoubleCoins2Clash : MonoBehaviour 
{
  	public Text brojKoinaBonus;
	
	
	public AudioSource KlikZvuk;
	
	private string rez;
	
	public GameObject loader;
	public KontrolaWatchOut kontrola;
	
	public GameObject krajEkran;
	
	 
	
	public Camera hudCamera;
	
	string pom = string.Empty;
	
	// Use this for initialization
	void Start () 
	{
	
			// With 25 saved under CurrentCoinsClash the label reads "+ 50"; the stored value
			// itself is not changed here.
			brojKoinaBonus.text = "+ "+(PlayerPrefs.GetInt("CurrentCoinsClash") *2);
			
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		 if(Input.GetKeyUp(KeyCode.Escape))
		 {
			 // While Constants.Chartboost is set, Escape only asks Komunikacija to run
			 // SkloniChartboost and leaves this screen open.
			 if(Constants.Chartboost==true)
			 {
				if(GameObject.Find("Komunikacija")!=null)
						{   GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");}
			 }
			 else
			 {
			  krajEkran.SetActive(true);
               this.gameObject.SetActive(false);	
			 }
		 }

		
		if(Input.GetMouseButtonDown(0))// KLIK DUGME
			{
				rez = RaycastFunct(Input.mousePosition);
				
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
					
					// Comparing the press and release names means that dragging off a button
					// before letting go cancels the click.
					if(rez == rez2)
					{
						if(rez2 == "YesDugme")
						{
							KlikZvuk.Play();
							
							// KontrolaWatchOut.OdgledaoVideoWatchOut pays the bonus and opens the
							// end screen when the video has been watched.
							this.gameObject.SetActive(false);
							
						  if(GameObject.Find("Komunikacija")!=null)
						  {  GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame","minigames");}
							
						}
						 
							else if(rez2 == "NoDugme")
						{
							KlikZvuk.Play();
											
							krajEkran.SetActive(true);
							this.gameObject.SetActive(false);
							
						}
						else if(rez2 ==  "xDugme")
						{
							KlikZvuk.Play();
							
							krajEkran.SetActive(true);
							this.gameObject.SetActive(false);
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
	
						
							
	string RaycastFunct (Vector3 tach) // 2d dugmici Koristim kameru koja je za GUI
	{
			RaycastHit hit;
			Ray ray = hudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
						
																 
						if (Physics.Raycast (ray, out hit, 30))
			  			{    
							return hit.transform.name; 
							
			  			}
			  
			  			return string.Empty;
	}
 

}
