/*
 * Holds one element's state: aktivanElement follows enable and disable, and a blue or red state is
 * set by name. It recolors sprites under the first child: indices 0–6 at start, 3–6 at once and
 * 0–2 after 0.2 s on a color change, and index 11 for bojaMasne. On each enable it plays ZabaIdle
 * after a random delay.
 */
using UnityEngine;
using System.Collections;

public class StanjeElementa : MonoBehaviour {

	public bool aktivanElement;
	public bool plavoStanje;
	public bool crvenoStanje;
	void OnEnable(){
		aktivanElement = true;
		// Each element waits a random 0.1–0.4 s, so elements enabled together start their idle
		// animation at different times.
		float time = Random.Range (.1f, .4f);
		StartCoroutine ("PustiAnim", time);
	}
	IEnumerator PustiAnim(float time){
		yield return new WaitForSeconds (time);
		transform.GetChild (0).GetComponent<Animation> ().Play ("ZabaIdle");
	}
	void OnDisable(){
		aktivanElement = false;
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void PodesiBojuElemntaNaPocetku(Color32 boja){
		for(int i=0;i<7;i++){
			transform.GetChild (0).GetChild (i).GetComponent<SpriteRenderer> ().color = boja;
		}
	}
    public void PodesiBojuMasne(Color32 bojaMasne)
    {
        transform.GetChild(0).GetChild(11).GetComponent<SpriteRenderer>().color = bojaMasne;
    }
	public void PodesiBojuElemnta(Color32 boja,Color32 bojaFleka){
		for(int i=3;i<7;i++){
			transform.GetChild (0).GetChild (i).GetComponent<SpriteRenderer> ().color = bojaFleka;
		}
		// Stopping by name cancels a pending recolor, so after rapid calls only the last color
		// lands, 0.2 s after that call.
		StopCoroutine ("PromeniBojeSaKasnjenjem");
		StartCoroutine("PromeniBojeSaKasnjenjem",boja);

	}

	IEnumerator PromeniBojeSaKasnjenjem(Color32 boja){
		yield return new WaitForSeconds (.2f);
		for(int i=0;i<3;i++){
			transform.GetChild (0).GetChild (i).GetComponent<SpriteRenderer> ().color = boja;
		}
	}

	/// <summary>
	/// Any argument other than "plavo" sets the red state.
	/// </summary>
	public void PodesiStanje(string arg){
		if (arg == "plavo") {
			plavoStanje = true;
			crvenoStanje = false;
		} else {
			plavoStanje = false;
			crvenoStanje = true;
		}
	}

	/// <summary>
	/// Returns plavoStanje, meaning true only in the blue state.
	/// </summary>
	public bool VratiAktivnoStanjeElementa(){
		if (plavoStanje) {
			return true;
		} else {
			return false;
		}
	}

	public void AktivirajElement(bool arg){
		aktivanElement = arg;
	}

	public bool VratiDaLiJeAktivan(){
		return aktivanElement;
	}
}
