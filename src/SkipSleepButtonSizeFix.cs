/*
 * Sizes two buttons and their BoxColliders from the screen's width-to-height ratio once, at Start.
 * Widths and collider x centres are linear in the ratio and height stays 129, so each visible rect
 * and its clickable box share one width. Each button needs a BoxCollider for the collider writes
 * to succeed.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkipSleepButtonSizeFix : MonoBehaviour {

    public RectTransform diamondButton;
    public RectTransform videoButton;

    private void Start () {
        float deviceAspect = (float)Screen.width / (float)Screen.height;

        // At ratio 0.75 the diamond button is about 385.9 wide with its collider centred at x
        // 189.2, and the video button is 975.1 wide, centred at x 481.1.
        float temp_size=413.33334f * deviceAspect + 75.86667f;
        float temp_size2 = 1490f * deviceAspect - 142.4f;
        float temp_diamond_center=193.5f * deviceAspect + 44.09f;
        float temp_video_center = 714.2f * deviceAspect - 54.592f;
        diamondButton.sizeDelta = new Vector2(temp_size, 129f);
        videoButton.sizeDelta = new Vector2(temp_size2, 129f);

        diamondButton.GetComponent<BoxCollider>().size = new Vector3(temp_size,129f, 1);
        videoButton.GetComponent<BoxCollider>().size = new Vector3(temp_size2,129f, 1);

        diamondButton.GetComponent<BoxCollider>().center = new Vector3(temp_diamond_center,0f, 0f);
        videoButton.GetComponent<BoxCollider>().center = new Vector3(temp_video_center,0f, 0f);
    }
}
