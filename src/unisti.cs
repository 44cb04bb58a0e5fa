/*
 * Removes its object vreme seconds after Start: it destroys the object when UnistiUgasi is set,
 * and otherwise deactivates it and restarts the timer whenever it is enabled again.
 */
using UnityEngine;
using System.Collections;

public class unisti : MonoBehaviour 
{
 	public float vreme;
	
	public bool UnistiUgasi;
	
	// Use this for initialization
	
	void Start () 
	{
	
			StartCoroutine("Unisti");
	}
	
	   void OnEnable () 
	   {
		
		if(UnistiUgasi==false)
		{
	  			StartCoroutine("Unisti"); 
		}
	   }
	
	IEnumerator Unisti()
	{
		yield return new WaitForSeconds(vreme);
		
		if(UnistiUgasi==true)
		{
			Destroy(this.gameObject);
		}
		else
		{
			this.gameObject.SetActive(false);
		}
	}

}
