/*
 * Drives a present box's animations through the Animator integer "BrojAnimacijeKutija": 0 is idle,
 * 1 is the fall, 2 or 3 is a shake, and 4 is a click. On enable it hides objectToTurnOff, waits
 * four seconds and shows them again. Only when PlayerPrefs lacks "ballons" does it play the fall
 * with balloons before entering an Invoke-driven idle/shake loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BoxControl : MonoBehaviour {

	public GameObject[] balloons;

	public AnimationsController anim;

	public MainSceneManager mainSceneManager;

	private bool activeBalloons;

	public GameObject[] objectToTurnOff;

	private void OnEnable(){

        for (int i = 0; i < objectToTurnOff.Length; i++) {
            objectToTurnOff [i].SetActive (false);
        }

        // Stopping by name before starting keeps a single copy running when the object is
        // re-enabled. String-based StopCoroutine only stops coroutines that were started by name.
        StopCoroutine ("DelayPresentFall");

		StartCoroutine ("DelayPresentFall");

	}

	IEnumerator DelayPresentFall(){

		yield return new WaitForSeconds (4.0f);

		for (int i = 0; i < objectToTurnOff.Length; i++) {
			objectToTurnOff [i].SetActive (true);
		}

		if (!PlayerPrefs.HasKey ("ballons")) {

			PresentFellOnTheGround ();

			activeBalloons = true;

			// Writing the key makes the fall happen once per device, until PlayerPrefs is cleared.
			PlayerPrefs.SetString ("ballons", "ball");

			SoundController.soundController.PlaySound (109);

		} else {

			GetBackToIdle ();

		}

	}

	public void RemoveBalloons(){

		for (int i = 0; i < balloons.Length; i++) {

			if (balloons [i] != null) {

				balloons [i].SetActive (false);

			}

		}

	}

	public void HidePresentObject(bool state){

		for (int i = 0; i < objectToTurnOff.Length; i++) {

			objectToTurnOff [i].SetActive (state);

		}

		StopCoroutine ("DelayPresentFall");

		if (!state) {

			gameObject.GetComponent<BoxCollider> ().enabled = false;

		} else
			gameObject.GetComponent<BoxCollider> ().enabled = true;

	}

	public void StopPresentCoroutines(){

		StopCoroutine ("DelayPresentFall");

	}

	public void PresentFellOnTheGround(){

		gameObject.GetComponent<Animator> ().SetInteger ("BrojAnimacijeKutija", 1);
        Invoke("GetBackToIdle", 6.7f);
    }

	public void GetBackToIdle(){

		if (activeBalloons) {

			for (int i = 0; i < balloons.Length; i++) {

				if (balloons [i] != null) {

					balloons [i].SetActive (false);

					// These are set only if some balloon is non-null; when every entry is null,
					// activeBalloons stays true.
					activeBalloons = false;

					Constants.rewardedVideoPao = true;

				}

			}

		}

		gameObject.GetComponent<Animator> ().SetInteger ("BrojAnimacijeKutija", 0);

		if (gameObject.transform.gameObject.activeInHierarchy)
        {
            Invoke ("Shake", 2.0f);
		}

	}

	public void Shake(){

        // Integer Random.Range excludes the upper bound, so rand is 2 or 3.
        int rand = Random.Range (2, 4);

		gameObject.GetComponent<Animator> ().SetInteger ("BrojAnimacijeKutija", rand);

		if (rand == 2) {

			Invoke ("GetBackToIdle", 1.0f);

		} else {

			Invoke ("GetBackToIdle", 1.4f);

		}

	}

	public void ClickedOnBox(){

		gameObject.GetComponent<Animator> ().SetInteger ("BrojAnimacijeKutija", 4);

		// With no argument, this cancels every pending Invoke on this component, including the
		// idle/shake loop.
		CancelInvoke ();

		Invoke ("GetBackToIdle", 2.5f);

	}

}
