/*
 * At start, moves the object's x to the world x of the screen's right edge as seen by the given
 * camera, keeping its y and z.
 */
using UnityEngine;

public class zalepiDesno : MonoBehaviour {
    
	public Camera GlavnaKameran;
    private float xPoz;
	void Start () {
        xPoz = GlavnaKameran.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;

        transform.position = new Vector3(xPoz, transform.position.y, transform.position.z);

    }
	
}
