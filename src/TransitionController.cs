/*
 * Alternates between two transitions on each enable, tracked by Constants.zatvaranjeTranzicija.
 * When that flag is false, it shows the current splash, sets transState 1 and hides itself after
 * one second; when true, it shows the next splash and sets transState 2.
 */
using UnityEngine;

public class TransitionController : MonoBehaviour {

	public Animator transitionAnim;
	public GameObject splash;

	void OnEnable(){
		if (!Constants.zatvaranjeTranzicija) {
			if (splash != null) {
				splash.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Splash/" + Constants.randomSplash);
			}
			Constants.zatvaranjeTranzicija = true;			
			transitionAnim.SetInteger ("transState", 1);
			Invoke ("DisableTransitionObject", 1f);

		} else {
			// Steps the splash index through 0, 1 and 2, wrapping from 3 back to 0 before loading
			// "Splash/" plus the index.
			Constants.randomSplash++;
			if (Constants.randomSplash == 3) {
				Constants.randomSplash = 0;
			}
			if (splash != null) {
				splash.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Splash/" + Constants.randomSplash);
			}
			Constants.zatvaranjeTranzicija = false;			
			transitionAnim.SetInteger ("transState", 2);

		}
	}

	void DisableTransitionObject(){
		gameObject.SetActive (false);
	}

}
