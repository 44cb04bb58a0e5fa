/*
 * When a collider whose name contains "Veliki" enters, shows Efekat, reports Poginuo to Kontrola,
 * plays PustiEfekat at this position, then disables itself.
 */
using UnityEngine;

public class TriggerMali : MonoBehaviour {
    public GameObject Efekat;

    void OnTriggerEnter(Collider other)
    {
        if(other.name.Contains("Veliki"))
        {
            Efekat.SetActive(true);
            GameObject.Find("Kontrola").SendMessage("Poginuo");
            GameObject.Find("PustiEfekat").SendMessage("PustiEff",this.transform.position);
            this.gameObject.SetActive(false);
        }
    }
}
