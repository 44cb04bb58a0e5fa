/*
 * Hop, which is public, sends KrajJedne to the object named Kontrola.
 */
using UnityEngine;

public class ZavrshioSkok : MonoBehaviour {

	public void Hop () {
        GameObject.Find("Kontrola").SendMessage("KrajJedne");

    }
}
