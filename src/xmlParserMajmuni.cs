/*
 * Localizes a fixed set of TextMesh labels: it reads the language name saved under "jezik"
 * (default Engleski), loads the matching XML text asset from Resources, picks a font and material
 * for that language and fills each label from one XML node. Each node's first attribute sets the
 * label's uniform scale, and Arabic text is passed through ArabicSupport.ArabicFixer.Fix
 * afterwards. PromeniJezik runs from Start and is public, so it can be called again after the
 * saved language changes.
 */
using UnityEngine;
using System.Xml;
using System.Globalization;

public class xmlParserMajmuni : MonoBehaviour
{
 	public Font specijalniFont;
	public Material specijalniFontMaterijal;
	
	public Font ObicanFont;
	public Material ObicanFontMaterijal;
	
	public Font taiFont;
	public Material taiMaterijal;
	
 
	
 public TextMesh[] Tekstovi;

private TextAsset aset;

private int brojPom;

	/// <summary>
	/// Tekstovi[i] is filled from child node brojkeZaTekstove[i] of the root, so Tekstovi[0] takes
	/// node 31; Tekstovi needs at least 13 entries.
	/// </summary>
	int[] brojkeZaTekstove = 		    {31, 32, 33, 1, 2, 3, 0, 68, 27, 54, 109, 71, 28}; // 13
	string[] ImenaLok = {"Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki",  "Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski","Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski"};
	
	
	
	void Update () 
	{
		
	}
	
	void Start () 
	{
		 
		PromeniJezik();
}
	
	bool ProveriJezikZaFont(string trenutni)
	{
		// Returns false for these six languages, which then get ObicanFont; every other language
		// except Tajlandski gets specijalniFont.
		if(trenutni == "Arapski" || trenutni=="Japanski" || trenutni=="Kineski" || trenutni=="Koreanski" ||trenutni=="Ruski" || trenutni=="Vijetnamski")
		{return false;}else {return true;}
	}
	
	public void PromeniJezik()
	{
					string OvajJezik = PlayerPrefs.GetString("jezik", "Engleski");
		
			Debug.Log("Jezik je  "+OvajJezik);

		float velicinaFonta = 1.0f;
		Vector3 skalaFonta = new Vector3(1,1,1);
		
					 
					aset =(TextAsset) Resources.Load("Lokalizacija/MiniIgrice/"+OvajJezik); 
					
					XmlDocument xmlDoc = new XmlDocument();
					// A missing resource leaves aset null, and this line then throws.
					xmlDoc.LoadXml(aset.ToString());
					 
					XmlNode tekst = xmlDoc.FirstChild;

                                           if(OvajJezik == "Tajlandski"){PromeniFontZaTai();}
					 		else if(ProveriJezikZaFont(OvajJezik)){VratiSpecijalniFont();}
			 				else if(OvajJezik != "Tajlandski") {VartiObicanFont();}
					
				 
									   
							
							 
		 for(int i=0;i<brojkeZaTekstove.Length;i++)
		 {
		 
			 Tekstovi[i].text = tekst.ChildNodes[brojkeZaTekstove[i]].InnerText;  
			 // Invariant culture makes a value like "0.8" parse the same under every device
			 // locale; it becomes the scale (0.8, 0.8, 0.8).
			 velicinaFonta = float.Parse(tekst.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value, CultureInfo.InvariantCulture);
			 skalaFonta.x = velicinaFonta;
			 skalaFonta.y = velicinaFonta;
			 skalaFonta.z = velicinaFonta;
			 Tekstovi[i].transform.localScale = skalaFonta;
		 }
						
						
						
						if(OvajJezik == "Arapski")
						{SrediArapskiObicni();}
						 
						
			
	}
	
	
	void VratiSpecijalniFont()
	{
			for(int i=0;i<Tekstovi.Length;i++)
			{
			  Tekstovi[i].font = specijalniFont;
			  Tekstovi[i].GetComponent<Renderer>().material =specijalniFontMaterijal;
			 } 
	}
	
	void PromeniFontZaTai()
	{
			for(int i=0;i<brojkeZaTekstove.Length;i++)
			{
			 		 Tekstovi[i].font = taiFont;
			 		 Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
			 }
	}
	
	void VartiObicanFont()
	{
		for(int i=0;i<brojkeZaTekstove.Length;i++)
			{
			 Tekstovi[i].font = ObicanFont;
		 	Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
			}
		
	}
	
	void SrediArapskiObicni()
	{
		for(int i=0;i<brojkeZaTekstove.Length;i++)
				{ 
					Tekstovi[i].text = ArabicSupport.ArabicFixer.Fix(Tekstovi[i].text);
				}
	}
	
						 
}
