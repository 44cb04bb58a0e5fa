/*
 * Sets a daily-reward icon to the coin or diamond sprite according to
 * Constants.dobijaNovciceDnevneNagrade. With specialImage set, Awake also sizes the image and sets
 * the layout group's spacing for that sprite. OnEnable resets only the sprite, each time the
 * object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class PodesiIkonicuDnevneNagrade : MonoBehaviour
{
    public bool specialImage;
    
    public HorizontalLayoutGroup spacingFix;

    public Sprite novcic;
    public Sprite dijamant;

    private void OnEnable()
    {
        if(Constants.dobijaNovciceDnevneNagrade)
        {
            GetComponent<Image>().sprite = novcic;
        }
        else
        {
            GetComponent<Image>().sprite = dijamant;
        }       
    }

    private void Awake()
    {
        if(specialImage)  //if it is there we need to set it up here
        {
            if (Constants.dobijaNovciceDnevneNagrade)
            {
                GetComponent<Image>().sprite = novcic;
                GetComponent<RectTransform>().sizeDelta = new Vector2(109f, 109f);
                // Coins get a 109 by 109 size with spacing -18, and diamonds get 90 by 82 with
                // spacing -4.5.
                spacingFix.spacing = -18f;
            }
            else
            {
                GetComponent<Image>().sprite = dijamant;
                GetComponent<RectTransform>().sizeDelta = new Vector2(90f, 82f);
                spacingFix.spacing = -4.5f;
            }
        }
    }
}
