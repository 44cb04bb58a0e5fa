/*
 * Ends the game once when the model's Rigidbody2D falls faster than 100 units per second. It also
 * drives two animators: animator gets the jump state as the integer skokZvezdica, and animator2
 * gets the turn flag stanjeOkreta.
 */
using UnityEngine;

public class StackJumpModelAnimator : MonoBehaviour {

	public Animator animator;
    public Animator animator2;
    bool aktivnaAnim = false;


    bool jednomPosalji = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        float brzinaY = GetComponent<Rigidbody2D>().velocity.y;
        // jednomPosalji makes this fire at most once per object, calling GameOverStackJump(false,
        // true).
        if(brzinaY < -100f && jednomPosalji)
        {
            jednomPosalji = false;
            KontrolaBlokova._instanca.GameOverStackJump(false, true);
        }
	}
	public void SetAnimationState(int arg){
		animator.SetInteger("skokZvezdica",arg);
	}

    /// <summary>
    /// Sets stanjeOkreta only when no turn is active. The flag then stays set until ZavrsioOkret
    /// clears it.
    /// </summary>
    public void UpaliAnimacijaOkretanja(bool arg)
    {
        if(!aktivnaAnim)
            animator2.SetBool("stanjeOkreta",true);
        aktivnaAnim = true;
    }

    /// <summary>
    /// zavrsioAnimOkret.ZavrsioAnimOkret forwards here to clear the turn state.
    /// </summary>
    public void ZavrsioOkret()
    {
        aktivnaAnim = false;
        animator2.SetBool("stanjeOkreta",false);
    }
    
}
