/*
 * Once KolizijaSeDesila records the local y at a contact, Update ends the game when the object
 * moves more than one unit from that height, then stops checking.
 */
using UnityEngine;

public class checkFalling : MonoBehaviour
{

	float pozYPriKoliziji;
	bool proveriPadanje;


	public void KolizijaSeDesila()
	{
		pozYPriKoliziji = this.transform.localPosition.y;
		proveriPadanje = true;

	}

	void Update()
	{

		if (proveriPadanje)
		{
			if (Mathf.Abs(this.transform.localPosition.y - pozYPriKoliziji) > 1)
			{
				Debug.Log("Pada objekat Kraj Igre: " + this.gameObject.name);
				proveriPadanje = false;
				TowerHolder._instanca.GameOver();
			}
		}
	}

}
