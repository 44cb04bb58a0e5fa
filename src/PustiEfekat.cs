/*
 * Moves its first child to the given position and activates it.
 */
using UnityEngine;

public class PustiEfekat : MonoBehaviour {

    public void PustiEff(Vector3 poz)
    {
        this.transform.GetChild(0).position = poz;
        this.transform.GetChild(0).gameObject.SetActive(true);
    }

}
