using UnityEngine;

public class Polje : MonoBehaviour {
    
    public int BrojPolja;
	/// <summary>
	/// Static: one value shared by every Polje, unlike BrojPolja.
	/// </summary>
	public static int Stanje = 0;


	void Start () {
		
    }

	// Update is called once per frame
	void Update () {
		
	}



}
