/*
 * Sends KrajJedne to the object named Kontrola whenever any collider enters this trigger.
 */
using UnityEngine;

public class SkriptaOpet : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
    void OnTriggerEnter(Collider other)
    {
        UnityEngine.GameObject.Find("Kontrola").SendMessage("KrajJedne");
       
    }
}
