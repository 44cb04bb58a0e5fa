/*
 * Shows coins (saved "brojKoina" plus SelectLevelManualy.brojOsvojenihNovcica) and
 * SelectLevelManualy.brojOsvojenihPoena points in two texts. The first instance persists across
 * scene loads via the static field; later copies destroy themselves.
 */
using UnityEngine;
using UnityEngine.UI;

public class HudKontrola : MonoBehaviour {

	public static HudKontrola hudKontrola;

	public Text novcici;
	public Text poeni;

	void Start () 
	{
		novcici.text = PlayerPrefs.GetInt ("brojKoina").ToString();
		poeni.text = SelectLevelManualy.brojOsvojenihPoena.ToString();
		if (hudKontrola == null) 
		{
			hudKontrola = this;
			DontDestroyOnLoad (gameObject);
		} 
		else 
		{
			Destroy (gameObject);
		}
		PodesiNovcice();
	}

	public void PodesiNovcice()
	{
		novcici.text = (PlayerPrefs.GetInt ("brojKoina") + SelectLevelManualy.brojOsvojenihNovcica).ToString ();
	}

	public void PodesiPoene()
	{
		poeni.text = SelectLevelManualy.brojOsvojenihPoena.ToString();
	}
}
