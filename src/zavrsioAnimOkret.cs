/*
 * Forwards ZavrsioAnimOkret to the assigned StackJumpModelAnimator's ZavrsioOkret, which clears
 * its turn state.
 */
using UnityEngine;

public class zavrsioAnimOkret : MonoBehaviour {
    public StackJumpModelAnimator animModela;

	public void ZavrsioAnimOkret()
    {
        animModela.ZavrsioOkret();
    }
}
