/*
 * Checks the attached particle system every half second and, once neither it nor its children are
 * alive, deactivates the GameObject when OnlyDeactivate is set or otherwise destroys it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
//! Automatically destroy a Shuriken-based particle system when it is done playing.
[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour {
	public bool OnlyDeactivate;
 
	void OnEnable() {
		StartCoroutine("CheckIfAlive");
	}

	IEnumerator CheckIfAlive ()  {
		while(true) {
			yield return new WaitForSeconds(0.5f);
			if(!GetComponent<ParticleSystem>().IsAlive(true)) {
				if(OnlyDeactivate) {
					this.gameObject.SetActive(false);
				} else
					GameObject.Destroy(gameObject);
				break;
			}
		}
	}
}
