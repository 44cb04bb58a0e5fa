/*
 * Runs the daily reward dialog, with a chest, day fields and coin or diamond holders. OnEnable
 * reads dayEntered from PlayerPrefs (default -1) and resets the chest, close button and hands.
 * OnDisable stops the field animations and both named coroutines. A tap counts when the raycast
 * names at press and release match. Without collection allowed, a tap plays the field for
 * dayEntered and starts TurnOffScreen, which polls dailyRewardController.AllowedToQuitDialog to
 * close. After AllowRewardCollection(true), the collect button runs
 * CollectRewardAtTheEndOfDailyBonus and AnimateCoinsOrDiamonds. blockClick is shared between the
 * click handler and both coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DailyRewardDialog : MonoBehaviour {

	public Camera hudCamera;
	string res2dCamera;

	public ScreenFlowController screenFlowController;
	public DailyRewardController dailyRewardController;
	public EnergyController energyCOntroller;

    /// <summary>
    /// Read from PlayerPrefs in OnEnable and used by PlayAnimationForDay as a child index into
    /// fieldHolder.
    /// </summary>
    int dayEntered;

	/// <summary>
	/// Set when a reward sequence starts and cleared near the end of either coroutine, so taps
	/// during the animations only log.
	/// </summary>
	bool blockClick;
	/// <summary>
	/// Changed only by AllowRewardCollection and the start of AnimateCoinsOrDiamonds. It picks the
	/// collect button's branch and the chest's PunKovceg state.
	/// </summary>
	bool allowedToTakeReward;


	public GameObject closeButton;
    public GameObject chest;
    public GameObject openChest;
    public GameObject closedChest;

	public Transform coinHolder;
	public Transform diamondHolder;
	public GameObject hand;
	public GameObject hand2;

	public Transform fieldHolder;
	public SetFieldsDailyBonus[] fields;

	public Text logText;

	//zbog ButtonAnimation ispod
    string pom = string.Empty;

    private void OnEnable ()
	{
        Constants.dialogActive = true;

        blockClick = false;
		// Hidden until a sequence ends; both coroutines turn it back on.
		closeButton.SetActive(false);

        dayEntered = PlayerPrefs.GetInt("dayEntered", -1);

        openChest.SetActive(false);
		closedChest.SetActive(true);

		// Uses whatever allowedToTakeReward holds when the dialog opens, because OnEnable does not
		// reset it.
		SetChestAnimation();
        hand.SetActive(true);
        hand2.SetActive(true);
    }


    private void OnDisable()
    {
        Constants.dialogActive = false;

		// Every child of fieldHolder must carry SetFieldsDailyBonus, or GetComponent returns null
		// and the call throws.
		for (int i = 0; i < fieldHolder.childCount; i++)
		{
			fieldHolder.GetChild(i).GetComponent<SetFieldsDailyBonus>().DeactivateRewardAnimation();
		}					

		// StopCoroutine by name stops only coroutines started by the same string, as both are
		// here.
		StopCoroutine("TurnOffAnimation");
		StopCoroutine("TurnOffScreen");
	}


	/// <summary>
	/// Scans all fields without stopping early; an empty array gives false.
	/// </summary>
	bool ReturnIfThereIsActiveField()
	{
		bool ima = false;

		for(int i = 0; i < fields.Length; i++)
		{
			if(fields[i].IsActiveField())
			{
				ima = true;
			}
		}

		return ima;
	}

	void Start ()
	{		
	}

	void Update()
	{
		// Escape acts only in the Chartboost case; otherwise it does nothing here.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if(Constants.Chartboost)
			{
				if (GameObject.Find ("Komunikacija") != null)
				{
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
			    }
			}    
		}


		if(Input.GetMouseButtonDown(0))
		{
			//To 2D Camera
			res2dCamera = RaycastFunct2DCamera (Input.mousePosition);		
			ButtonAnimation2D(res2dCamera, 0);				
		}
		else if(Input.GetMouseButtonUp(0))
		{    
			////To 2D Camera
			string	_res2dCamera = RaycastFunct2DCamera (Input.mousePosition);

			if(res2dCamera == _res2dCamera)
			{
				ClickOn2DObject(_res2dCamera);
			}
			

			ButtonAnimation2D(res2dCamera, 1);
		}
	}


    public void TestToast(string arg)
    {
        // Appends each message on its own line, so the log grows for as long as the dialog lives.
        logText.text += arg + "\n";		
	}

    void ClickOn2DObject(string objectName)
    {
		// While a sequence runs, every tap is only logged.
		if (blockClick == true)
		{
			TestToast ("Click is Blocked!");
			return;
		}



        // Contains matches any object whose name includes AktivnoStanje, and it is checked before
        // the exact button names.
        if (objectName.Contains("AktivnoStanje"))
		{
            TestToast("Click On ActiveState!");
			blockClick = true;

            PlayAnimationForDay();
            StartCoroutine("TurnOffScreen");

            hand.SetActive(false);
            hand2.SetActive(false);
        }
		else if(objectName == "SakupiNagraduDugme")
		{
			if(allowedToTakeReward)
			{	
				blockClick = true;

				dailyRewardController.CollectRewardAtTheEndOfDailyBonus();
			    StartCoroutine("AnimateCoinsOrDiamonds");
			}
			else
			{
				blockClick = true;

				PlayAnimationForDay ();
				StartCoroutine("TurnOffScreen");
                hand.SetActive(false);
                hand2.SetActive(false);
            }
		}
        else if (objectName == "CloseDugmeDnevneNagrade")
        {
            TestToast("Click on Close!");
            screenFlowController.TurnOffAllDialogs();
        }

    }

	/// <summary>
	/// Calls CollectedReward first, plays two interface sounds 0.3 s apart, and fills the chest for
	/// 2 s. It then restores the close button and clicks and checks AllowedToQuitDialog six times,
	/// about 2.3, 2.5, 2.7, 2.9, 3.2 and 3.3 s after the start. If no check passes, the dialog
	/// stays open with the close button shown.
	/// </summary>
	IEnumerator TurnOffScreen()
	{
        dailyRewardController.CollectedReward();
        SoundController.soundController.PlayInterfaceSound(14);
        yield return new WaitForSeconds(0.3f);
        SoundController.soundController.PlayInterfaceSound(16);

        chest.GetComponent<Animator>().SetBool("puniSeDijamantima", true);
		yield return new WaitForSeconds (2.0f);
        chest.GetComponent<Animator>().SetBool("puniSeDijamantima", false);
		closeButton.SetActive(true);
		blockClick = false;

		if(dailyRewardController.AllowedToQuitDialog())
		{
			QuitCurrentScreen ();
		}

		yield return new WaitForSeconds (0.2f);

		if(dailyRewardController.AllowedToQuitDialog())
		{
			QuitCurrentScreen ();
		}

		yield return new WaitForSeconds (0.2f);

		if(dailyRewardController.AllowedToQuitDialog())
		{
			QuitCurrentScreen ();
		}

		yield return new WaitForSeconds (0.2f);

		if(dailyRewardController.AllowedToQuitDialog())
		{
			QuitCurrentScreen ();
		}

		yield return new WaitForSeconds (0.3f);

		if(dailyRewardController.AllowedToQuitDialog())
		{
			QuitCurrentScreen ();
		}

		yield return new WaitForSeconds (0.1f);

		if(dailyRewardController.AllowedToQuitDialog())
		{
			QuitCurrentScreen ();
		}
	}

	void QuitCurrentScreen ()
	{
        // Re-reads PlayerPrefs rather than using the dayEntered field.
        int dayenter = PlayerPrefs.GetInt("dayEntered", -1);

        if (dayenter == 1)
		{
            // The stored key makes TurnOnAfterTheFirstDailyRewardDialog run only once per saved
            // preferences, and only when the saved day is 1.
            if (!PlayerPrefs.HasKey("TurnOnAfterFirstDailyBonusDialog"))
            {
                PlayerPrefs.SetString("TurnOnAfterFirstDailyBonusDialog", "dial");
                screenFlowController.TurnOnAfterTheFirstDailyRewardDialog();
			}
            else
            {
                screenFlowController.TurnOffAllDialogs();
            }
		}
		else
		{				
			screenFlowController.TurnOffAllDialogs();
		}
	}

	/// <summary>
	/// Clears allowedToTakeReward before SetChestAnimation, so PunKovceg goes false, then shows the
	/// open chest. Constants.dobijaNovciceDnevneNagrade chooses coins or diamonds. Each child's
	/// Animator is enabled in order, 0.1 s apart, with a sound; for 5 children that is 0.5 s plus
	/// 0.5 s before the dialogs close.
	/// </summary>
	IEnumerator AnimateCoinsOrDiamonds()
	{
		allowedToTakeReward = false;

        SetChestAnimation();

        openChest.SetActive(true);
        closedChest.SetActive(false);

        if (Constants.dobijaNovciceDnevneNagrade)
		{
			coinHolder.gameObject.SetActive(true);

            Debug.Log(coinHolder.gameObject.activeInHierarchy);

            // The explicit RectTransform cast in foreach throws if a child is not a RectTransform.
            foreach (RectTransform r in coinHolder)
			{
				r.gameObject.SetActive(true);
			}

			for (int i = 0; i < coinHolder.childCount; i++)
			{
				// Every child must have an Animator, or this line throws.
				coinHolder.GetChild(i).gameObject.GetComponent<Animator>().enabled = true;

                yield return new WaitForSeconds(0.1f);
                SoundController.soundController.PlayInterfaceSound(6);
                
			}
            
		}
		else
		{
			diamondHolder.gameObject.SetActive(true);

			foreach (RectTransform r in diamondHolder)
			{
				r.gameObject.SetActive(true);
			}

			for (int i = 0; i < diamondHolder.childCount; i++)
			{
				diamondHolder.GetChild(i).gameObject.GetComponent<Animator>().enabled = true;

                yield return new WaitForSeconds(0.1f);
                SoundController.soundController.PlayInterfaceSound(6);               
            }
                
		}

		yield return new WaitForSeconds (0.5f);

		closeButton.SetActive(true);
		blockClick = false;

		screenFlowController.TurnOffAllDialogs();
	}

	void PlayAnimationForDay()
	{
		// dayEntered indexes fieldHolder's children, so only 0 to 5 play; the saved default of -1
		// is skipped too.
		if(dayEntered < 0 || dayEntered > 5)
		{
			return;
		}

		// fieldHolder needs at least dayEntered + 1 children.
		fieldHolder.GetChild(dayEntered).GetComponent<SetFieldsDailyBonus>().ActivateRewardAnimation();
	}

	/// <summary>
	/// Public; true shows only the holder chosen by Constants.dobijaNovciceDnevneNagrade, and false
	/// hides both. The chest animation is not updated here.
	/// </summary>
	public void AllowRewardCollection(bool state)
	{
		allowedToTakeReward = state;

		if(state)
		{		
			if(Constants.dobijaNovciceDnevneNagrade)
			{
				coinHolder.gameObject.SetActive(true);
				diamondHolder.gameObject.SetActive(false);
			}
			else
			{
				coinHolder.gameObject.SetActive(false);
				diamondHolder.gameObject.SetActive(true);
			}
		}
		else
		{
			coinHolder.gameObject.SetActive(false);
			diamondHolder.gameObject.SetActive(false);
		}
	}

	void SetChestAnimation()
	{
        if (allowedToTakeReward)
        {
			chest.GetComponent<Animator>().SetBool("PunKovceg", true);
		}
        else
        {
			chest.GetComponent<Animator>().SetBool("PunKovceg", false);
		}
	}

	//2D
	void ButtonAnimation2D(string arg, int on)
	{
		// Same press and release scheme as the other dialogs, and it logs every call.
		Debug.Log("ButtonAnimation: " + arg + " : " + on);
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
	/// Returns the name of the first object hit within 30 units from hudCamera, or an empty string.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 touch)
	{

		RaycastHit hit;   

		Ray ray = hudCamera.ScreenPointToRay (touch + Vector3.forward * 4.71f);

		if(Physics.Raycast(ray, out hit, 30.0F))
		{		
			return hit.transform.name;
		}

		return string.Empty;
	}
}
