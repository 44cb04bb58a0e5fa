/*
 * Runs a reward dialog that offers a best-look prize for watching a video. On enable it sets
 * Constants.dialogActive and shows the prize amount; on disable it clears the flag. Each frame,
 * Escape either sends SkloniChartboost to the Komunikacija object or closes all dialogs without
 * animation. A tap counts only when the raycast name at press matches the name at release.
 * Claiming asks Komunikacija to play a video, or to show a no-network toast, and coins are added
 * only when WatchedVideoForBestLookReward is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class BestLookRewardDialog : MonoBehaviour {

	public Camera hudCamera;
	/// <summary>
	/// Name of the object hit at mouse press, kept until release so the two can be compared.
	/// </summary>
	string res2dCamera;

    public ScreenFlowController screenFlowController;
	public CoinsController coinsController;

    public Text prizeTXT;
    int coins;

    //zbog ButtonAnimation ispod
    string pom = string.Empty;

    private void OnEnable()
    {
        Constants.dialogActive = true;
        // Builds the label from the constant, e.g. a value of 50 gives "+ 50".
        prizeTXT.text = "+ " + Constants.nagradaZaNajboljiIzgled.ToString();
    }

    private void OnDisable()
    {
        Constants.dialogActive = false;
    }

    void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if(Constants.Chartboost)
			{
				if (GameObject.Find ("Komunikacija") != null)
				{
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			}
			else
			{	
				screenFlowController.TurnOFfAllDialogsWithoutPlayingAnimation();
			}	

		}
					
		if(Input.GetMouseButtonDown(0))
		{
			//To 2D Camera
			res2dCamera = RaycastFunct2DCamera (Input.mousePosition);		
			ButtonAnimation(res2dCamera, 0);
		}
		else if(Input.GetMouseButtonUp(0))
		{    
			////To 2D Camera
			string	_res2dCamera = RaycastFunct2DCamera (Input.mousePosition);

			// Dragging off a button cancels the click. Two empty names also match, but
			// CLickOn2DObject then matches nothing.
			if(res2dCamera == _res2dCamera)
			{
				CLickOn2DObject(_res2dCamera);
			}
			

			// Always clears the pressed state of the object from the press, even when the click
			// was cancelled.
			ButtonAnimation(res2dCamera, 1);
	   }
	}

	void CLickOn2DObject(string objName)
	{
		if(objName == "CloseBestLookRewardButton")
		{
			SoundController.soundController.PlayInterfaceSound(0);

			screenFlowController.TurnOffAllDialogs();
		}
		else if(objName == "ClaimRewardButton")
		{
			SoundController.soundController.PlayInterfaceSound(0);

			if (Constants.ImaNet) //ovde provera da li ima net
			{
				if (GameObject.Find ("Komunikacija") != null)
				{
					// No coins are given here; the grant happens only in
					// WatchedVideoForBestLookReward.
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().PustiVideoReklame ("dressupbestlook");		
				}
			}
			else
			{
				if (GameObject.Find ("Komunikacija") != null)
				{			
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().RazneFunkcije ("NemaNetToast", true);
				}
			}
		}
	}

	/// <summary>
	/// Public entry point that adds Constants.nagradaZaNajboljiIzgled coins and then closes dialogs
	/// with their animation.
	/// </summary>
	public void WatchedVideoForBestLookReward()
	{
		coinsController.IncreaseNumberOfCoins(Constants.nagradaZaNajboljiIzgled);			
		screenFlowController.TurnOffAllDialogs ();
	}

	/// <summary>
	/// With on == 0 it stores arg in pom and sets the pressed bool. Any other value clears the bool
	/// on the object stored at press, so arg is ignored on release.
	/// </summary>
	void ButtonAnimation(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;

			if(GameObject.Find(pom) != null)
			{
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
				{

					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
				}
			}			
		}
		else
		{			
			if(GameObject.Find(pom) != null)
			{
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
				}
			}
		}
	}

	/// <summary>
	/// Casts a ray up to 30 units from hudCamera and returns the hit transform's name, or an empty
	/// string when nothing is hit.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;    
		Ray ray = hudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if(Physics.Raycast(ray, out hit, 30.0F))
		{				
			return hit.transform.name;
		}

		return string.Empty;
	}

}
