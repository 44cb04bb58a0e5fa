/*
 * Turns a block's 2D physics body static and resets its local rotation.
 */
using UnityEngine;

public class BlockSettings : MonoBehaviour {

    public void ChangeToStaticObject()
    {
        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        // These angles amount to a 180-degree turn about the local Y axis.
        transform.localEulerAngles = new Vector3(180,0,180);
    }
}
