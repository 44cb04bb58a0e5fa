using UnityEngine;

public class PodesiGrafikuZaBrod : MonoBehaviour {

    public GameObject[] deloviBroda;

	/// <summary>
	/// Shows one of the first three parts at random and hides every other part. deloviBroda needs
	/// at least three entries.
	/// </summary>
	public void PodesiGrafikuBroda()
    {
        // Random.Range with ints returns 0 to 99: 0–32 picks part 0, 33–65 picks part 1, 66–99
        // picks part 2.
        int rez = Random.Range(0, 100);
        if(rez < 33)
            UpaliDeo(0);
        else if(rez < 66)
            UpaliDeo(1);
        else
            UpaliDeo(2);
    }
    void UpaliDeo(int arg)
    {
        for(int i=0;i<deloviBroda.Length;i++)
        {
            deloviBroda[i].SetActive(false);
        }
        deloviBroda[arg].SetActive(true);
    }
}
