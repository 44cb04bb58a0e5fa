using UnityEngine;

/// <summary>
/// Back during play hides the HUD and opens the pause screen, unless an ad is showing.
/// </summary>
public class HUDSpikes : MonoBehaviour 
{
 	public GameObject HUD;
	public GameObject pauzaGame;
	
	// Update is called once per frame
	void Update () 
	{
		
		 if(Input.GetKeyUp(KeyCode.Escape)) // BACK DUGME PAUZE
		 {
				if(Constants.Chartboost==false)
				{
				    HUD.SetActive(false);
					
					
					pauzaGame.SetActive(true);
				}
			  
		 }
		
	
	
	 
			
		
	}
}
