/*
 * On Start, sets the HorizontalLayoutGroup spacing from the screen aspect ratio.
 */
using UnityEngine;
using UnityEngine.UI;

public class HorizontalSpacingFix : MonoBehaviour
{

    HorizontalLayoutGroup horGroupToFix;


    // Use this for initialization
    void Start()
    {
        horGroupToFix = GetComponent<HorizontalLayoutGroup>();

        float widthOfCanvas = (float)Screen.width / (float)Screen.height;

        // This is a linear formula in width divided by height. Example: 16:9 gives about 1.778 ×
        // 432.53 − 199.39 ≈ 569.5, and 9:16 gives about 43.9.
        float zaGraniceDinamski = (widthOfCanvas * 432.52594f) - 199.39447f;



        horGroupToFix.spacing = zaGraniceDinamski;
    }


}
