/*
 * Unity component whose Start method is empty, adding no behavior.
 */
using UnityEngine;
public class PanelControlerIphoneX : MonoBehaviour {
	void Start () {
		
	}
	
	
}
