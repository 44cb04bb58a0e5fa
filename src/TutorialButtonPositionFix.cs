/*
 * Sets the horizontal layout's spacing and left padding as linear functions of the screen aspect
 * ratio, once at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialButtonPositionFix : MonoBehaviour
{
    HorizontalLayoutGroup hLayoutGroup;
    // Start is called before the first frame update
    void Start()
    {
        hLayoutGroup = GetComponent<HorizontalLayoutGroup>();

        float f = (float)Screen.width / (float)Screen.height;
        // Example: at 16:9, f is about 1.778, so the padding comes to 169 and the spacing to about
        // 556.4. At 4:3 they come to 95 and about 313.4.
        float pos = (166.66667f * f) - 126.666664f;

        float spacing = (546.6667f * f) - 415.46667f;

        hLayoutGroup.spacing = spacing;
        hLayoutGroup.padding.left = (int)pos;
    }
}
