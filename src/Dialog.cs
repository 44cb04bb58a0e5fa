/*
 * Shows and hides a dialog by driving two Animators: its own, which Start defaults to this
 * object's, and the backdrop, which Start finds through the object named BlackArea. Show and Hide
 * set mirrored parameters and keep visible in step for callers.
 */
using UnityEngine;
using UnityEngine.Events;

public class Dialog : MonoBehaviour
{

        // Animator komponenta objekta
    public Animator animator;
    // Animator komponenta blackArea
    public Animator blackAreaAnimator;

    [HideInInspector]
    public bool visible; // Sadrzi informaciju da li je dijalog prikazan

    void Start()
    {
        visible = false;

        

        if (animator == null)
        {
            animator = GetComponent<Animator>();
           
        }
            
        if (blackAreaAnimator == null)
        {
            blackAreaAnimator = GameObject.Find("BlackArea").GetComponent<Animator>();
            
        }
           
       

    }

    ///<summary>
    /// Prikazivanje dijaloga
    ///</summary>
    public void Show()
    {
        
        
        blackAreaAnimator.SetTrigger("Running");
       
        // Clears the Off bool left by Hide before firing On; Hide likewise clears On before firing
        // Off.
        animator.SetBool("Off", false);
        
        animator.SetTrigger("On");
       

        visible = true;
       

    }

    ///<summary>
    /// Zatvaranje dijaloga
    ///</summary>
    public void Hide()
    {
   
        blackAreaAnimator.SetBool("Running", false);
        animator.SetBool("On", false);
   
        animator.SetTrigger("Off");


        visible = false;

    }

}
