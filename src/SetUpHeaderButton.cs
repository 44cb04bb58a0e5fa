/*
 * Shows the header button's active object when arg is true.
 */
using UnityEngine;

public class SetUpHeaderButton : MonoBehaviour {

    public GameObject active;

    public void SetActiveButton(bool arg)
    {
        active.SetActive(arg);
    }
}
