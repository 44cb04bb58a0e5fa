/*
 * After vreme seconds, the object is either destroyed, when UnistiUgasi is true, or deactivated.
 * In deactivate mode the timer starts again on every enable, so the object hides itself each time
 * it is shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UnistiUgasiObjekatNaVreme : MonoBehaviour
{
    public float vreme;
    public bool UnistiUgasi;
    void Start()
    {
        StartCoroutine("Unisti");
    }

    private void OnEnable()
    {
        if (!UnistiUgasi)
            StartCoroutine("Unisti");
    }

    IEnumerator Unisti()
    {
        yield return new WaitForSeconds(vreme);
        if (UnistiUgasi)
        {
            Destroy(gameObject);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
