/*
 * Localizes a list of UI Text objects from a per-language XML file in Resources under
 * Lokalizacija/Interfejs/, named by the PlayerPrefs key jezik. Start applies strings and fonts if
 * that file exists and records the language. OnEnable reapplies only after that first success, and
 * only when the stored language has changed. The entries are the child nodes of the document's
 * first node, addressed purely by position, and the public lookups reload and reparse the file on
 * every call.
 */
using System;
using System.Globalization;
using System.Xml;
using ArabicSupport;
using Malee;
using UnityEngine;
using UnityEngine.UI;

public class xmlParserUIText : MonoBehaviour
{
	[Serializable]
	public class TextElementList : ReorderableArray<xmlParserUIText.Texts>
	{
	}

	[Serializable]
	public class Texts
	{
		public Transform textTransform;

		/// <summary>
		/// Position of the child node whose text this entry shows; it must be below the node count
		/// or PromeniJezik throws.
		/// </summary>
		public int xmlIndex;

		public string description = string.Empty;

		/// <summary>
		/// When set, newlines become spaces. The flattened string is written back into the shared
		/// array, so later entries with the same xmlIndex also get it.
		/// </summary>
		public bool flatTheText = true;

		/// <summary>
		/// When cleared, the entry keeps its text but still gets the language's font and, for
		/// Arapski, the ArabicFixer pass.
		/// </summary>
		public bool lokalizujText = true;
	}

	public Font specijalniFont;

	public Font StandardFont;

	public Font thaiFont;

	[Reorderable]
	public xmlParserUIText.TextElementList texts;

	private static string pathToLocalizationFile = "Lokalizacija/Interfejs/";

	private int brojPom;

	private TextAsset aset;

	private bool prviPut;

	/// <summary>
	/// Set in Start when a file exists for the language stored at that moment; it is not rechecked
	/// later.
	/// </summary>
	private bool proveriLokalizaciju;

	private string[] ImenaLok = new string[]
	{
		"Engleski",
		"Francuski",
		"Spanski",
		"Ruski",
		"Portugalski",
		"Nemacki",
		"Arapski",
		"Holandski",
		"Turski",
		"Danski",
		"Italijanski",
		"Vijetnamski",
		"Malezijski",
		"Indonezanski",
		"Tajlandski",
		"Poljski",
		"Srpski",
		"Hrvatski",
		"Kineski",
		"Norveski",
		"Svedski",
		"Japanski",
		"Ceski",
		"Koreanski",
		"Madjarski",
		"Rumunski"
	};

	private string trenutniJezik = string.Empty;

	private void Update()
	{
	}

	private void ProveriLokalizaciju()
	{
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");
		if (Resources.Load(xmlParserUIText.pathToLocalizationFile + jezik) != null)
		{
			this.proveriLokalizaciju = true;
		}
	}

	private void Start()
	{
		this.ProveriLokalizaciju();
		if (this.proveriLokalizaciju)
		{
			this.PromeniJezik();
			this.trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
			this.prviPut = true;
		}
	}

	private void OnEnable()
	{
		// On the first enable Start has not run yet, so nothing happens. Later enables reapply
		// only when jezik differs from the language last applied.
		if (this.proveriLokalizaciju && this.trenutniJezik != PlayerPrefs.GetString("jezik", "Engleski") && this.prviPut)
		{
			this.PromeniJezik();
			this.trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
		}
	}

	private bool ProveriJezikZaFont(string trenutni)
	{
		// True for languages outside this six-name list. PromeniJezik gives those specijalniFont
		// and gives the six StandardFont.
		return trenutni != "Arapski" && trenutni != "Japanski" && trenutni != "Kineski" && trenutni != "Koreanski" && trenutni != "Ruski" && trenutni != "Vijetnamski";
	}

	public void PromeniJezik()
	{
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");
		this.aset = (TextAsset)Resources.Load(xmlParserUIText.pathToLocalizationFile + jezik);
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.LoadXml(this.aset.ToString());
		XmlNode firstChild = xmlDocument.FirstChild;
		string[] array = new string[xmlDocument.FirstChild.ChildNodes.Count];
		for (int i = 0; i < array.Length; i++)
		{
			array[i] = firstChild.ChildNodes[i].InnerText;
		}
		// Tajlandski gets thaiFont, Ruski (in the list) gets StandardFont and Francuski (not in
		// it) gets specijalniFont.
		if (jezik == "Tajlandski")
		{
			this.PromeniFontZaTai();
		}
		else if (this.ProveriJezikZaFont(jezik))
		{
			this.VratiSpecijalniFont();
		}
		else if (jezik != "Tajlandski")
		{
			this.VartiObicanFont();
		}
		// Null entries are logged by index and skipped; the font loops above skip them too.
		for (int j = 0; j < this.texts.Length; j++)
		{
			if (this.texts[j] != null)
			{
				if (this.texts[j].lokalizujText)
				{
					if (this.texts[j].flatTheText)
					{
						array[this.texts[j].xmlIndex] = array[this.texts[j].xmlIndex].Replace("\n", " ");
					}
					this.texts[j].textTransform.GetComponent<Text>().text = array[this.texts[j].xmlIndex];
				}
			}
			else
			{
				Debug.LogError("Text fali: " + j);
			}
		}
		// Runs after all texts are set, and over every entry, including those with lokalizujText
		// cleared.
		if (jezik == "Arapski")
		{
			this.SrediArapskiObicni();
		}
	}

	private void PromeniFontZaTai()
	{
		for (int i = 0; i < this.texts.Length; i++)
		{
			if (this.texts[i] != null)
			{
				this.texts[i].textTransform.GetComponent<Text>().font = this.thaiFont;
			}
		}
	}

	private void VartiObicanFont()
	{
		for (int i = 0; i < this.texts.Length; i++)
		{
			if (this.texts[i] != null)
			{
				this.texts[i].textTransform.GetComponent<Text>().font = this.StandardFont;
			}
		}
	}

	private void VratiSpecijalniFont()
	{
		for (int i = 0; i < this.texts.Length; i++)
		{
			if (this.texts[i] != null)
			{
				this.texts[i].textTransform.GetComponent<Text>().font = this.specijalniFont;
			}
		}
	}

	private void SrediArapskiObicni()
	{
		for (int i = 0; i < this.texts.Length; i++)
		{
			if (this.texts[i] != null)
			{
				this.texts[i].textTransform.GetComponent<Text>().text = ArabicFixer.Fix(this.texts[i].textTransform.GetComponent<Text>().text);
			}
		}
	}

	/// <summary>
	/// Returns the number in the first attribute of child node arg; the node's text is only logged.
	/// </summary>
	public float VratiVelicinu(int arg)
	{
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");
		this.aset = (TextAsset)Resources.Load(xmlParserUIText.pathToLocalizationFile + jezik);
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.LoadXml(this.aset.ToString());
		XmlNode firstChild = xmlDocument.FirstChild;
		// float.Parse uses the invariant culture, so the XML's decimal dot reads the same on every
		// device locale.
		float result = float.Parse(firstChild.ChildNodes[arg].Attributes[0].Value, CultureInfo.InvariantCulture);
		string str = firstChild.ChildNodes[arg].InnerText;
		Debug.Log("Tekst je " + str);
		return result;
	}

	/// <summary>
	/// Returns the text of child node arg, passed through ArabicFixer for Arapski; unlike
	/// PromeniJezik, it keeps newlines.
	/// </summary>
	public string VratiMiTekst(int arg)
	{
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");
		this.aset = (TextAsset)Resources.Load(xmlParserUIText.pathToLocalizationFile + jezik);
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.LoadXml(this.aset.ToString());
		XmlNode firstChild = xmlDocument.FirstChild;
		string tekst = firstChild.ChildNodes[arg].InnerText;
		if (jezik == "Arapski")
		{
			tekst = ArabicFixer.Fix(tekst);
		}
		return tekst;
	}

	/// <summary>
	/// Same lookup as VratiMiTekst, reparsing the file on each call.
	/// </summary>
	public string VratiMiTekst2(int arg)
	{
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");
		this.aset = (TextAsset)Resources.Load(xmlParserUIText.pathToLocalizationFile + jezik);
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.LoadXml(this.aset.ToString());
		XmlNode firstChild = xmlDocument.FirstChild;
		string tekst = firstChild.ChildNodes[arg].InnerText;
		if (jezik == "Arapski")
		{
			tekst = ArabicFixer.Fix(tekst);
		}
		return tekst;
	}
}
