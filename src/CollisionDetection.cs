/*
 * Routes this object's first 2D contacts by the other object's name to TowerHolder's game over,
 * lerp setup or floor handling.
 */
using UnityEngine;

public class CollisionDetection : MonoBehaviour
{

	private bool jednomPosalji = true;
	private bool jednomPosalji2 = true;

	private void OnCollisionEnter2D(Collision2D coll)
	{
		if (coll.gameObject.name.Contains("staro"))
		{
			if (jednomPosalji2)
			{
				jednomPosalji2 = false;
				TowerHolder._instanca.GameOver();
			}
		}
		else if (coll.gameObject.name.Contains("InstancaKocke"))
		{
			if (jednomPosalji)
			{
				jednomPosalji = false;
				TowerHolder._instanca.SetUpForLerp();
				this.GetComponent<checkFalling>().KolizijaSeDesila();
			}
		}
		else if (coll.gameObject.name.Contains("pod"))
		{
			TowerHolder._instanca.FloorCollision();
		}

        // Removing the component ends later callbacks; the flags guard contacts reported before
        // the removal takes effect.
        Destroy(gameObject.GetComponent<CollisionDetection>());

	}
}
