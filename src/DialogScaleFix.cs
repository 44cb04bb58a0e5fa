/*
 * On each enable, sets this RectTransform's width from the screen aspect ratio, capped at 1132,
 * and keeps its current height.
 */
using UnityEngine;

public class DialogScaleFix : MonoBehaviour {

	private void OnEnable () {
		float aspect = (float)Screen.width / Screen.height;
		float newWidth = 2060f*aspect - 21.6f;
		RectTransform rt = this.transform.GetComponent<RectTransform>();
		float currentHeigth = rt.rect.height;

		// For example, aspect 0.5 gives a width of 1008.4, while aspect 0.5625 gives 1137.15,
		// which is clamped to 1132.
		if(newWidth>1132){
			newWidth = 1132;
		}
		rt.sizeDelta = new Vector2(newWidth, currentHeigth); 
	}
}
