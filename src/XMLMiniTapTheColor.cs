/*
 * Localises twelve TextMesh labels from an XML text asset chosen by the language saved under
 * "jezik", which defaults to "Engleski". PromeniJezik, run from Start, loads the asset, sets fonts
 * by language, copies text and scale from selected nodes into Tekstovi and then reshapes Arabic
 * text.
 */
using UnityEngine;

using System.Xml;
using System.Globalization;


public class XMLMiniTapTheColor : MonoBehaviour
{

	public Font specijalniFont, ObicanFont, taiFont;
	public Material specijalniFontMaterijal, ObicanFontMaterijal, taiMaterijal;

	TextAsset aset;
	
	public TextMesh[] Tekstovi;
	private int brojPom;

	/// <summary>
	/// Entry i is the index of the root's child node that fills Tekstovi[i], so Tekstovi needs at
	/// least twelve elements.
	/// </summary>
	private int[] brojkeZaTekstove = new int[12] { 0, 1, 2, 3, 68, 54, 27, 72, 47, 70, 71, 28 };

	private string[] ImenaLok = new string[26] { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski" };



	void Update()
	{

	}

	// Use this for initialization
	void Start()
	{

		PromeniJezik();
	}

	/// <summary>
	/// Returns false for the six languages listed here; those get ObicanFont, while the others get
	/// specijalniFont.
	/// </summary>
	bool ProveriJezikZaFont(string trenutni)
	{

		if (trenutni == "Arapski" || trenutni == "Japanski" || trenutni == "Kineski" ||
			trenutni == "Koreanski" || trenutni == "Ruski" || 
			trenutni == "Vijetnamski")
		{
			return false;
		}
		return true;

	}

	void PromeniJezik()
	{
		string moj = PlayerPrefs.GetString("jezik", "Engleski");
		Debug.Log("Jezik je " + moj);

		float velicina = 1.0f;
		Vector3 nesto = new Vector3(1.0f, 1.0f, 1.0f);

		// When no asset has the saved name, aset is null and the ToString call below throws.
		aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/"+moj);

		XmlDocument doc = new XmlDocument();
		// With no resolver, external resources referenced by the XML are not fetched.
		doc.XmlResolver = null;
		doc.LoadXml(aset.ToString());
		XmlNode lok = doc.FirstChild;

		if (moj == "Tajlandski")
		{
			PromeniFontZaTai();
		}
		else if (ProveriJezikZaFont(moj))
		{
			VratiSpecijalniFont();
		}
		else if (moj != "Tajlandski")
		{
			VartiObicanFont();
		}




		for (int i = 0; i < brojkeZaTekstove.Length; i++)
		{
			Tekstovi[i].text = lok.ChildNodes[brojkeZaTekstove[i]].InnerText;
			// The first attribute of each text node holds its scale, parsed with the invariant
			// culture's number format.
			velicina = float.Parse(lok.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value, CultureInfo.InvariantCulture);


			nesto.x = velicina;
			nesto.y = velicina;
			nesto.z = velicina;
			Tekstovi[i].transform.localScale = nesto;
		}


		if (moj == "Arapski")
		{
			SrediArapskiObicni();
		}

	}

	/// <summary>
	/// Unlike the other two font setters, this one covers every element of Tekstovi, not just the
	/// first twelve.
	/// </summary>
	void VratiSpecijalniFont()
	{
		for (int i = 0; i < Tekstovi.Length; i++)
		{
			Tekstovi[i].font = specijalniFont;
			Tekstovi[i].GetComponent<Renderer>().material = specijalniFontMaterijal;
		}
	}

	void PromeniFontZaTai()
	{
		for (int i=0; i < brojkeZaTekstove.Length; i++)
		{
			Tekstovi[i].font = taiFont;
			Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
		}
	}

	void VartiObicanFont()
	{
		for (int i = 0; i < brojkeZaTekstove.Length; i++)
		{
			Tekstovi[i].font = ObicanFont;
			Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
		}
	}

	/// <summary>
	/// Runs after the text is set, so it reshapes the final localised strings.
	/// </summary>
	void SrediArapskiObicni()
	{
		for (int i = 0; i < brojkeZaTekstove.Length; i++)
		{
			Tekstovi[i].text = ArabicSupport.ArabicFixer.Fix(Tekstovi[i].text);
		}

	}


}
