/*
 * Builds and maintains a vertical list of up to five mission buttons and a "rewards waiting"
 * badge, reading mission data from the MissionsMainController singleton and progress flags from
 * PlayerPrefs. SetMissions marks the first five missions without a collected reward as active and
 * refreshes the badge. SetAllMissions then fills the list by calling AddOneButton, whose cursor
 * newMissionNumber walks forward through mission indices. Collecting a reward writes a PlayerPrefs
 * flag, pays coins or diamonds and hides the button; a coroutine later destroys it and adds the
 * next mission in its place. Completion and collection are recorded only as PlayerPrefs keys built
 * from the mission index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MissionController : MonoBehaviour {

    public static MissionController missionController;

	public CoinsController coinsController; 
	public XmlParserKojiVracaText xmlParser; 
	List<MissionElement> missionElement;
	public Transform sliderHolder;
	public Transform missionHolderAnim;
	/// <summary>
	/// Y position of the first button in the list; SortMissions steps 51 units down from it for
	/// each later child.
	/// </summary>
	float Ypos = 10f;
	bool allow = true;
	/// <summary>
	/// Badge objects that are switched on together when any mission is completed but unclaimed, and
	/// off otherwise.
	/// </summary>
	public GameObject[] numberOfNotCollectedMissions; 

	int lastMission; 
	/// <summary>
	/// Cursor for the next mission index AddOneButton considers; it moves past each mission it
	/// handles and wraps back to 0 after the last one.
	/// </summary>
	int newMissionNumber; 
	int index;

    /// <summary>
    /// Keeps one instance, so a second controller destroys its own GameObject. Unity's overloaded
    /// null check treats a destroyed object as null, so a controller in a freshly loaded scene can
    /// take the slot again.
    /// </summary>
    void Awake(){
        if (missionController != null) {
            GameObject.Destroy (gameObject);
        } else {
            missionController = this;
        }
    }
		
	public void TestFunctionUnlockThree()
	{
	}

	public void SetMissions()
	{
		SetActiveMissions ();
		CheckCompletedMissions (); 
	}

	/// <summary>
	/// Clears every active flag, then activates the first five missions in index order whose reward
	/// is not collected; only active missions gain progress in MissionCompleted. With 10 missions
	/// and rewards collected for 0 and 2, missions 1, 3, 4, 5 and 6 become active.
	/// </summary>
	void SetActiveMissions()
	{
		if (MissionsMainController.missionControl == null)
			return; 
		MissionsMainController.missionControl.ResetAllMisions (); 

			int kolikoPostavljenoAktivnihI = 0; 
			for (int i = 0; i < MissionsMainController.missionControl.TotalNumberOfMissions(); i++)
			{
				if (!IsRewardCollected (i))
				{
				if(kolikoPostavljenoAktivnihI<5)
				{
				kolikoPostavljenoAktivnihI++; 
				MissionsMainController.missionControl.SetActiveMission (i);
				}
				}
			}
	}

	/// <summary>
	/// A mission counts as waiting when its completion key exists but its collected key does not;
	/// one such mission is enough to show every badge object.
	/// </summary>
	public void CheckCompletedMissions()
	{
		if (MissionsMainController.missionControl == null)
			return; 
		

		int brojacZaNepokupljene = 0; 
		for (int i = 0; i < MissionsMainController.missionControl.TotalNumberOfMissions (); i++)
		{
			if (IsMissionCompleted (i) && !IsRewardCollected(i))
			{
				Debug.Log ("Mission Completed: " + i); 
				brojacZaNepokupljene++; 
			}
		}

         //notifikacija; 
        if (brojacZaNepokupljene > 0)
        {
            for(int i=0; i< numberOfNotCollectedMissions.Length; i++)
            {
                numberOfNotCollectedMissions[i].gameObject.SetActive(true);
            }
        }
        else
        {
            for (int i = 0; i < numberOfNotCollectedMissions.Length; i++)
            {
                numberOfNotCollectedMissions[i].gameObject.SetActive(false);
            }
        }
    }

	/// <summary>
	/// Resets the cursor to 0 and counts missions with uncollected rewards, capping the count at
	/// five to match SetActiveMissions. It then calls AddOneButton that many times before laying
	/// out the children, so three uncollected missions give three buttons.
	/// </summary>
	public void SetAllMissions()
	{
		newMissionNumber = 0; 
		int kolikoMogucih = 0; 
		if (MissionsMainController.missionControl == null)
			return; 
		for (int i = newMissionNumber; i < MissionsMainController.missionControl.TotalNumberOfMissions(); i++)
		{
			if (!IsRewardCollected(i))
			{
				kolikoMogucih++; 
			}
		}
		if (kolikoMogucih > 5)
			kolikoMogucih = 5; 
		for (int j = 0; j < kolikoMogucih; j++)
		{
			AddOneButton (); 
		}

		SortMissions (); 
	}

	public void AddOneButton()
	{
		if (MissionsMainController.missionControl == null)
			return; 

		// Skips forward from the cursor over missions whose reward is collected, so
		// newMissionNumber lands on the next unclaimed one; if every remaining mission is
		// collected, it ends at TotalNumberOfMissions and brojac below stays 0.
		for (int i = newMissionNumber; i < MissionsMainController.missionControl.TotalNumberOfMissions(); i++)
		{
			if (IsRewardCollected (i))
			{
				newMissionNumber++; 
			}
			else
			{
				newMissionNumber = i;
				break; 
			}
		}

		int brojac = 0; 
		// Counts unclaimed missions from the cursor on; a count of zero means there is nothing
		// left to show.
		for(int i= newMissionNumber; i<MissionsMainController.missionControl.TotalNumberOfMissions(); i++)
		{
			if (!IsRewardCollected (i))
			{
				brojac++; 
			}
		}
		bool dodatotipak = false;
		string nameOfObj = "MisijaDugme" + newMissionNumber.ToString ();
		// Each button is named after its mission index, so this name search stops the same mission
		// from being added twice.
		for (int i = 0; i < sliderHolder.childCount; i++)
		{
			if (sliderHolder.GetChild (i).gameObject.name == nameOfObj)
			{
				dodatotipak = true; 
				break; 
			}
		}
		if(!(brojac<=0) && !dodatotipak)
			AddButton(newMissionNumber);

		// Moves past the mission just handled and wraps to 0; with 10 missions, a cursor of 9
		// becomes 10 and then 0.
		newMissionNumber++; 

		if (newMissionNumber > MissionsMainController.missionControl.TotalNumberOfMissions () - 1)
			newMissionNumber = 0; 
	}

	/// <summary>
	/// Instantiates the button prefab from Resources and names it by mission index so AddOneButton
	/// and CollectRewardForMission can find it. It then fills the text, reward, collect-button
	/// name, progress text and progress bar from a snapshot returned by ReturnMissionElements.
	/// </summary>
	void AddButton(int missionNum)
	{
		GameObject newBtnObj = (GameObject) Instantiate(Resources.Load("Misije/DugmeMisije"));
		newBtnObj.gameObject.name="MisijaDugme"+missionNum.ToString();
		newBtnObj.transform.parent = sliderHolder.transform;
		MissionElement tempHolder = MissionsMainController.missionControl.ReturnMissionElements (missionNum); 
		newBtnObj.GetComponent<PodesiDugmeZaMisije> ().PodesiImeMisije (this.xmlParser.VratiMiTekstMisijeNOVO (tempHolder.xmlNumber));
		// Two interface strings are fetched by fixed index and passed to the button's reward and
		// collect labels.
		string _temp1 = this.xmlParser.VratiMiTekstInterfejs(204);
		string _temp2 = this.xmlParser.VratiMiTekstInterfejs(196);
		newBtnObj.GetComponent<PodesiDugmeZaMisije> ().LokalizujRewardICollect (_temp1, _temp2);
		newBtnObj.GetComponent<PodesiDugmeZaMisije> ().PodesiNagradu ((MissionsMainController.missionRewardType)tempHolder.rewardType, tempHolder.numberOfCoins);
		newBtnObj.GetComponent<PodesiDugmeZaMisije> ().PodesiCollectDugme ("CollectDugme" + missionNum.ToString());
		float totalMission = tempHolder.numberOfMissionToComplete; 
		float doSadaX = tempHolder.numberOfCompletedMissions; 
        
		// The highlighted look needs the completion key, an unclaimed reward and a counter equal
		// to the target; for counted missions, MissionCompleted clamps the counter to the target,
		// so a normal completion ends exactly equal.
		if (IsMissionCompleted (missionNum) && !IsRewardCollected(missionNum)) //obojiMi
		{
			if (doSadaX == totalMission) {
				newBtnObj.GetComponent<PodesiDugmeZaMisije> ().PodesiGrafiku (true);
			}
			else {
				newBtnObj.GetComponent<PodesiDugmeZaMisije> ().PodesiGrafiku (false);
			}
		}
		else 
		{
			newBtnObj.GetComponent<PodesiDugmeZaMisije> ().PodesiGrafiku (false);
		}


		newBtnObj.GetComponent<PodesiDugmeZaMisije> ().PodesiLoaderOdnosTekst (doSadaX + " / " + totalMission);
		// Progress fraction for the bar, so 3 done out of 10 gives 0.3.
		float newPos = doSadaX / totalMission; 
		newBtnObj.GetComponent<PodesiDugmeZaMisije> ().PodesiLoaderBar (newPos);
		Debug.Log ("Set Loader Bar: " + newPos + " For Mission: " + missionNum);
	}

	/// <summary>
	/// Places each child at x -70 and at y equal to Ypos minus 51 per position, so with Ypos 10 the
	/// third child sits at -92. Scale is reset to one because assigning transform.parent keeps the
	/// world scale, which can leave a changed local scale.
	/// </summary>
	void SortMissions()
	{
		for (int i = 0; i < sliderHolder.childCount; i++)
		{
			sliderHolder.GetChild (i).GetComponent<RectTransform> ().localPosition = new Vector3 (-70f, Ypos - i * 51f, 0);
			sliderHolder.GetChild (i).GetComponent<RectTransform> ().localScale = Vector3.one; 
		}
	}

	void OnApplicationPause(bool paused)
	{
	}

	/// <summary>
	/// The collected key is written first so the later refresh in SortElements skips this mission.
	/// The button is found by name, and if no child matches, childNumber stays 0. missionHolderAnim
	/// must order its children like sliderHolder, because the same index drives the removal
	/// animation.
	/// </summary>
	public void CollectRewardForMission(int mission)
	{
		PlayerPrefs.SetString("pokupioNagradu" + mission.ToString(),"miss");
		string nameOfObj = "MisijaDugme" + mission.ToString ();
		int childNumber = 0; 

		//find_the_object
		for (int i = 0; i < sliderHolder.childCount; i++)
		{
			if (sliderHolder.GetChild (i).gameObject.name == nameOfObj)
			{
				childNumber = i; 
				break;
			}

		}
		missionHolderAnim.GetChild (childNumber).GetComponent<Animator> ().SetTrigger ("unistiDugme"); 
		sliderHolder.GetChild (childNumber).gameObject.SetActive (false); 
		MissionElement tempHolder = MissionsMainController.missionControl.ReturnMissionElements (mission); 
		if (tempHolder.rewardType == MissionsMainController.missionRewardType.Diamonds) {
			coinsController.IncreaseNumberOfDiamonds (tempHolder.numberOfCoins);
		} else if (tempHolder.rewardType == MissionsMainController.missionRewardType.Coins) {
			coinsController.IncreaseNumberOfCoins (tempHolder.numberOfCoins);
		} else {
			Debug.Log ("Add Something New Here!");
		}
		// Started by name so that DestroyAllElements can stop it by name with StopCoroutine.
		StartCoroutine ("SortElements", childNumber);
	}

	/// <summary>
	/// The target is taken before the wait so the index still points at the collected button.
	/// Destroy takes effect only at the end of the frame, so the second short wait lets it finish
	/// before AddOneButton searches children by name and SortMissions counts them. The new button
	/// then fills the freed slot.
	/// </summary>
	IEnumerator SortElements(int arg)
	{
		GameObject target = sliderHolder.GetChild (arg).gameObject;
		yield return new WaitForSeconds (0.5f);
		if (target != null)
		{
			Destroy (target);
		}
		yield return new WaitForSeconds (0.001f);
		AddOneButton();
		SortMissions ();
		SetActiveMissions ();
		CheckCompletedMissions (); 
			
	}

	/// <summary>
	/// The pending refresh is stopped first so it cannot add a button back after the list is
	/// cleared. Children are removed at the end of the frame, so childCount stays stable while this
	/// loop runs.
	/// </summary>
	public void DestroyAllElements()
	{
		StopCoroutine ("SortElements"); 
		CheckCompletedMissions (); 
		for (int i = 0; i < sliderHolder.childCount; i++)
		{
		Destroy(sliderHolder.GetChild(i).gameObject);
		}

	}

    /// <summary>
    /// Completion means the key written by MissionsMainController.SetMissionCompleted for this
    /// index exists; the stored value is never read.
    /// </summary>
    bool IsMissionCompleted(int mission)
    {
        if (PlayerPrefs.HasKey("zadatak" + mission.ToString()))
        {
            return true; 
        }
        else
        {
            return false; 
        }
    }

    /// <summary>
    /// Set by CollectRewardForMission; the key's presence alone means the reward was taken.
    /// </summary>
    bool IsRewardCollected(int mission)
    {
        if (PlayerPrefs.HasKey("pokupioNagradu" + mission.ToString()))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

}
