/*
 * Runs a trade dialog that shows how many coins are missing and a diamond amount, then buys
 * through dressUpRoom on confirm. OnEnable loads interface text 284 from xmlParser and replaces a
 * placeholder with Constants.brojKoinaKojiFaleDoCene. The placeholder chosen depends on the saved
 * language. A tap counts when the raycast names at press and release match. Both buttons close
 * dialogs without animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExchangeDialog : MonoBehaviour {

	public Camera hudCamera;
	string res2dCamera;

	public Text tradeText;
	public Text diamondsText;
	public ScreenFlowController screenFlowController;
	public XmlParserKojiVracaText xmlParser;
	public DressUpRoom dressUpRoom;

	//zbog ButtonAnimation ispod
	string pom = string.Empty;

	void Start()
	{		
	}

	private void OnEnable()
	{
		Constants.dialogActive = true;

		tradeText.text = xmlParser.VratiMiTekstInterfejs(284);

		// A missing "jezik" key defaults to "Engleski". For example, 120 missing coins turns
		// "[1234]" into "120"; text without the placeholder is left unchanged.
		if(PlayerPrefs.GetString("jezik", "Engleski") == "Engleski")
		{
			tradeText.text = tradeText.text.Replace("[1234]",Constants.brojKoinaKojiFaleDoCene.ToString());
		}
		else
		{
			tradeText.text = tradeText.text.Replace("{number}",Constants.brojKoinaKojiFaleDoCene.ToString());
		}

		// Display only; this dialog does not change diamonds itself.
		diamondsText.text = Constants.brojDijamantaZaTrade.ToString();
	  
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
				// Only the Escape path clears shopIzFrizidera before closing.
				Constants.shopIzFrizidera = false;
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

			// Dragging off a button cancels the click, and empty names match nothing.
			if(res2dCamera == _res2dCamera)
			{
				ClickOn2DObject(_res2dCamera);
			}

			ButtonAnimation(res2dCamera, 1);
		}
	}

	void ClickOn2DObject(string objectName)
	{
		if(objectName == "xButtonExchange")
		{
			SoundController.soundController.PlayInterfaceSound(0);

			screenFlowController.TurnOFfAllDialogsWithoutPlayingAnimation();
		}
		else if(objectName == "ExchangButton")
		{
			SoundController.soundController.PlayInterfaceSound(0);

			// Buys before closing, so BuyItem runs while the dialog is still active.
			dressUpRoom.BuyItem();

			screenFlowController.TurnOFfAllDialogsWithoutPlayingAnimation();
		}
	}

	/// <summary>
	/// Returns the hit transform's name within 30 units, or an empty string.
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

	void ButtonAnimation(string arg, int on)
	{
		// Press stores the name in pom; release clears the pressed bool on that stored object, not
		// on arg.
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

}
