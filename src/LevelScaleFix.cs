/*
 * Moves and scales the object by the screen aspect ratio: at 16:9 (1.78), x becomes -32.13 and the
 * uniform scale becomes 2.32.
 */
using UnityEngine;

public class LevelScaleFix : MonoBehaviour {



	// Use this for initialization
	void Start () {

		float screenratio = ((float)Screen.width / (float)Screen.height);
		float noviX = -30f * screenratio + 21.2f;
		transform.localPosition = new Vector3 (noviX, 0f, 0f);
		float noviX2 = 1f * screenratio + 0.54f;
		transform.localScale = new Vector3 (noviX2, noviX2, noviX2);

	}
}
