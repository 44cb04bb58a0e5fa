/*
 * Sizes this object's BoxCollider once, from the screen aspect ratio.
 */
using UnityEngine;
using UnityEngine.UI;


public class ButtonColliderScaleFix : MonoBehaviour {


	void Start () {
		float rat2 = (float)Screen.width / (float)Screen.height;
		// At 16:9 landscape, rat2 ≈ 1.778, giving about 737.9 by 289.8.
		float finalX = 423.333333f * rat2 - 14.733334f;
		float finalY = 83.333333f * rat2 + 141.666667f;
		transform.GetComponent<BoxCollider> ().size = new Vector3 (finalX, finalY, 1f);
	}
}
