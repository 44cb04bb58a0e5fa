/*
 * Runs a paged tutorial: the holder slides 1200 units per page toward a target x, and each page
 * shows its own hand hint after a short delay. Arrow and close calls are ignored for 0.5 s after
 * each accepted call via mozePoziv. Closing from the last page hides the tutorial, starts the game
 * and re-enables the timer.
 */
using UnityEngine;
using System.Collections;

public class TutorialScript : MonoBehaviour {
	public new Transform tutorialHolder;
	public GameObject timer;
	float currentPosition;
	public GameObject[] handTutorial;
	int counter; 
	bool mozePoziv = true;

	void OnEnable(){
		timer.SetActive (false);
		currentPosition = 0f;
		counter = 0;
		tutorialHolder.localPosition = new Vector3 (0f, 0f, 0f);
		StartCoroutine (DelayHandTutorial (0.2f, 0));
	}

	void TurnOffHandTut()
	{
		
		for (int i = 0; i < handTutorial.Length; i++) {
			if (handTutorial [i] != null) {
				handTutorial [i].SetActive (false);
			}
		}
	}

	public float sliderSpeed = 1;
	void Update () 
	{
		// MoveTowards caps each frame's step at sliderSpeed times deltaTime, so at speed 6000 a
		// 1200-unit page change takes 0.2 s.
		tutorialHolder.localPosition = Vector3.MoveTowards (tutorialHolder.localPosition, new Vector3(currentPosition, 0, 0), sliderSpeed * Time.deltaTime);	
	}

	public void MoveTutorialLeft(){
		if (!mozePoziv) {
			return;
		}
		mozePoziv = false;
		Invoke ("OmoguciPoziv", 0.5f);
		if (currentPosition < 0) {
			counter--;
			currentPosition += 1200;
			StartCoroutine (DelayHandTutorial (0.5f,counter));
		}
	}

	public void MoveTutorialRight(){
		if (!mozePoziv) {
			return;
		}
		mozePoziv = false;
		Invoke ("OmoguciPoziv", 0.5f);
		// Targets stop at -3600, giving four pages (0, -1200, -2400, -3600) with counter 0 to 3
		// indexing handTutorial.
		if (currentPosition > -3600) {
			counter++;
			currentPosition -= 1200;
			StartCoroutine (DelayHandTutorial (0.5f,counter));
		}
	}

	void OmoguciPoziv(){
		mozePoziv = true;
	}

	public void CloseTutaMutaButo(){
		if (!mozePoziv) {
			return;
		}
		mozePoziv = false;
		Invoke ("OmoguciPoziv", 0.5f);
		if (currentPosition > -3600) {
			counter++;
			currentPosition -= 1200;
			StartCoroutine (DelayHandTutorial (0.5f,counter));
		} else {
			GameObject.Find ("TutorialHolder").SetActive (false);
			if(GameObject.Find("SelectLevelManualy")!=null){
				GameObject.Find ("SelectLevelManualy").GetComponent <SelectLevelManualy>().UpaliIgru();
			}
			timer.SetActive (true);
			TurnOffHandTut ();
		}
	}

	IEnumerator DelayHandTutorial(float delayTime, int handTut)
	{
		TurnOffHandTut ();
		yield return new WaitForSeconds(delayTime);
		handTutorial [handTut].SetActive (true);
	}
}
