/*
 * Hides dugmici while this object is active and shows them again when it is disabled.
 */
using UnityEngine;

public class paliGasiDugmiceEasuMedHard : MonoBehaviour {
    public GameObject dugmici;


    void OnEnable()
    {
        dugmici.SetActive(false);
    }


    void OnDisable()
    {
        dugmici.SetActive(true);
    }
}
