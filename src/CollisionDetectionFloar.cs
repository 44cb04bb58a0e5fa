/*
 * Ends the game on the second contact with an InstancaKocke object; the first such contact is only
 * counted.
 */
using UnityEngine;

public class CollisionDetectionFloar : MonoBehaviour
{
	private bool jednomPosalji = true;

	void OnCollisionEnter2D(Collision2D coll)
	{
		if (coll.gameObject.name.Contains("InstancaKocke"))
		{
			if (jednomPosalji)
			{
				jednomPosalji = false;
			}
			else
			{
				TowerHolder._instanca.GameOver();
			}
		}
	}
}
