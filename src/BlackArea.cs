/*
 * Controls one shared backdrop Animator through the static Show and Hide, so other code can dim
 * the screen without holding a reference. The first instance to Awake owns the Animator, and both
 * calls do nothing before that.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[DisallowMultipleComponent]
public class BlackArea : MonoBehaviour
{
    static Animator blackAreaAnimator;

    void Awake()
    {
        if(blackAreaAnimator == null)
        {
            blackAreaAnimator = GetComponent<Animator>();
        }
    }

    /// <summary>
    /// Awake runs before OnEnable, so even the first enable can reset the backdrop to hidden.
    /// </summary>
    void OnEnable()
    {
        Hide();
    }

    public static void Show()
    {
        if(blackAreaAnimator == null)
        {
            return;
        }

        blackAreaAnimator.SetTrigger("Running");
    }

    public static void Hide()
    {
        if(blackAreaAnimator != null)
        {
            blackAreaAnimator.SetBool("Running", false);
        }
    }
}
