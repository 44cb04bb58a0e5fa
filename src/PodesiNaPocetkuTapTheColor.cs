/*
 * Shows this start screen only the first time Start runs in an app session. The static prikazaoTut
 * survives scene loads, so later loads go straight to glavniEkran with the UI objects shown.
 */
using UnityEngine;

public class PodesiNaPocetkuTapTheColor : MonoBehaviour {

	public static bool prikazaoTut = false;
	public GameObject glavniEkran;
	public GameObject[] UIObjects;

	// Use this for initialization
	void Start () {
		if (!prikazaoTut) {
			prikazaoTut = true;
			for (int i = 0; i < UIObjects.Length; i++) {
				UIObjects [i].SetActive (false);
			}
		} else {
			gameObject.SetActive (false);
			glavniEkran.SetActive (true);

			for (int i = 0; i < UIObjects.Length; i++) {
				UIObjects [i].SetActive (true);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Any mouse release hides this screen, shows the main screen and turns the UI objects on.
		if (Input.GetMouseButtonUp (0)) {
			gameObject.SetActive (false);
			glavniEkran.SetActive (true);
			for (int i = 0; i < UIObjects.Length; i++) {
				UIObjects [i].SetActive (true);
			}
		}
	}
}
