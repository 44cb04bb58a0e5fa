/*
 * Two seconds after each enable, moves the object's x to the camera's left screen edge and logs
 * the new x.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class zalepiLevoCasa : MonoBehaviour
{
    public Camera GlavnaKamera;
    private float xPoz;
    private void OnEnable()
    {
        StartCoroutine("POdesi");
    }

    IEnumerator POdesi()
    {
        yield return new WaitForSeconds(2);
        // Uses the object's own z as the depth for ScreenToWorldPoint, which matters for a
        // perspective camera.
        xPoz = GlavnaKamera.ScreenToWorldPoint(new Vector3(0, 0, transform.position.z)).x;
        Debug.Log(xPoz);
        transform.position = new Vector3(xPoz, transform.position.y, transform.position.z);
    }
}
