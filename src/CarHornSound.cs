/*
 * Any collider entering this trigger plays the car horns through MusicController._instance.
 */
using UnityEngine;

public class CarHornSound : MonoBehaviour {

	void OnTriggerEnter(Collider col){

		MusicController._instance.PlayCarHorns ();

	}

}
