/*
 * Fits a mission element to the screen's aspect ratio once at start. The ratio width/height feeds
 * linear formulas for a button width, an icon x position or a bar x position, and each result is
 * clamped. dugme takes precedence over ikonica, and with neither set, the object is treated as the
 * bar.
 */
using UnityEngine;

public class MissionPositionFix : MonoBehaviour
{
    public bool ikonica;
    public bool dugme;       

    void Start()
    {
        // At 16:9 the ratio is about 1.778. That gives a width of about 3619, which is clamped to
        // 1000, an icon x of about -372, clamped to -91.4, and a bar x of about 218, clamped to
        // 47.
        float scale = (float)Screen.width / (float)Screen.height;

        float yIcon = (-229f * scale) + 35.44f;
        float yBar = 141f * scale - 32.26f;
        float ySize = 2146 * scale - 196.46f;
        if(dugme)
        {
            GetComponent<RectTransform>().sizeDelta = new Vector2(ySize, 80f);

            if (GetComponent<RectTransform>().sizeDelta.x > 1000f)
            {
                GetComponent<RectTransform>().sizeDelta = new Vector2(1000f, 80f);
            }
        }
        else if (ikonica)
        {
            transform.localPosition = new Vector2(yIcon, transform.localPosition.y);
            if (transform.localPosition.x < -91.4f)
            {
                transform.localPosition = new Vector2(-91.4f, transform.localPosition.y);
            }
        }
        else
        {
            transform.localPosition = new Vector2(yBar, transform.localPosition.y);
            if(transform.localPosition.x > 47f)
            {
                transform.localPosition = new Vector2(47f, transform.localPosition.y);
            }
        }       
    }   
}
