/*
 * Moves this object up 0.05 local units every frame, not scaled by time. Each time its y passes
 * into a higher 15-unit sector, it lifts one of two background groups by 6000, alternating between
 * them.
 */
using UnityEngine;

public class testPozadina : MonoBehaviour {

    public RectTransform grupa1Poz;
    public RectTransform grupa2Poz;
    int zadnjaGranica;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        PodesiPozadinu();
        transform.Translate(new Vector3(0f,.05f,0f));
	}

    void PodesiPozadinu()
    {
        // For example, y 31 gives ceil(2.07) = 3. That is above the last sector 2 and odd, so
        // grupa2 moves. Even sectors move grupa1, and sector 1 moves nothing.
        int rez = Mathf.CeilToInt(transform.localPosition.y / 15f);
        if(rez > zadnjaGranica)
        {
            Debug.Log("sektor " + rez);
            Debug.Log(transform.localPosition.y);
            zadnjaGranica = rez;
            if(zadnjaGranica == 1)
                return;
            if(zadnjaGranica%2 == 0)
            {
                grupa1Poz.localPosition = new Vector3(grupa1Poz.localPosition.x,grupa1Poz.localPosition.y+6000f,grupa1Poz.localPosition.z);
            }
            else
            {
                grupa2Poz.localPosition = new Vector3(grupa2Poz.localPosition.x,grupa2Poz.localPosition.y+6000f,grupa2Poz.localPosition.z);
            }
        }
    }
}
