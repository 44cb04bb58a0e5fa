/*
 * Localizes the mini-games screen's UI Text objects from a per-language XML file under
 * Lokalizacija/MiniIgrice/ in Resources, chosen by the PlayerPrefs key jezik. It follows the same
 * order as xmlParserUIText: Start checks the file and applies it once, OnEnable reapplies only
 * after a language change, and the lookups reparse the file on each call. Every non-null entry is
 * localized as written, since Texts has no flattening or skip option.
 */
using System;
using System.Globalization;
using System.Xml;
using ArabicSupport;
using Malee;
using UnityEngine;
using UnityEngine.UI;

public class xmlParserUITextMiniGames : MonoBehaviour
{
	[Serializable]
	public class TextElementList : ReorderableArray<xmlParserUITextMiniGames.Texts>
	{
	}

	[Serializable]
	public class Texts
	{
		public Transform textTransform;

		/// <summary>
		/// Position of the child node under the document's first node; it must be below the node
		/// count.
		/// </summary>
		public int xmlIndex;

		public string description = string.Empty;
	}

	public Font specijalniFont;

	public Font StandardFont;

	public Font thaiFont;

	[Reorderable]
	public xmlParserUITextMiniGames.TextElementList texts;

	private static string pathToLocalizationFile = "Lokalizacija/MiniIgrice/";

	private int brojPom;

	private TextAsset aset;

	private bool prviPut;

	/// <summary>
	/// Set only in Start, for the language stored then; a language chosen later is not rechecked
	/// for a file.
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
		if (Resources.Load(xmlParserUITextMiniGames.pathToLocalizationFile + jezik) != null)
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
			// Marks the first successful apply; OnEnable reapplies nothing before it.
			this.prviPut = true;
		}
	}

	private void OnEnable()
	{
		// The first enable comes before Start, so only later enables act, and only when jezik
		// differs from trenutniJezik.
		if (this.proveriLokalizaciju && this.trenutniJezik != PlayerPrefs.GetString("jezik", "Engleski") && this.prviPut)
		{
			this.PromeniJezik();
			this.trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
		}
	}

	private bool ProveriJezikZaFont(string trenutni)
	{
		// True outside these six languages. Those get specijalniFont, and the six get
		// StandardFont.
		return trenutni != "Arapski" && trenutni != "Japanski" && trenutni != "Kineski" && trenutni != "Koreanski" && trenutni != "Ruski" && trenutni != "Vijetnamski";
	}

	public void PromeniJezik()
	{
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");
		Debug.Log("*************************** Jezik je *************************** " + jezik);
		// Start calls this only after ProveriLokalizaciju found a file for the current language.
		this.aset = (TextAsset)Resources.Load(xmlParserUITextMiniGames.pathToLocalizationFile + jezik);
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.LoadXml(this.aset.ToString());
		XmlNode firstChild = xmlDocument.FirstChild;
		// Holds every entry's text by position; an xmlIndex past its end throws.
		string[] array = new string[xmlDocument.FirstChild.ChildNodes.Count];
		for (int i = 0; i < array.Length; i++)
		{
			array[i] = firstChild.ChildNodes[i].InnerText;
		}
		// Tajlandski gets thaiFont, Japanski gets StandardFont and Nemacki gets specijalniFont.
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
		// Null entries are skipped without a log; every other entry's text is replaced, with
		// newlines kept.
		for (int j = 0; j < this.texts.Length; j++)
		{
			if (this.texts[j] != null)
			{
				this.texts[j].textTransform.GetComponent<Text>().text = array[this.texts[j].xmlIndex];
			}
		}
		// Runs last so that ArabicFixer sees the final strings of every entry.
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
	/// Reads the first attribute of the node as a float with the invariant culture; a node with no
	/// attribute throws.
	/// </summary>
	public float VratiVelicinu(int arg)
	{
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");
		this.aset = (TextAsset)Resources.Load(xmlParserUITextMiniGames.pathToLocalizationFile + jezik);
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.LoadXml(this.aset.ToString());
		XmlNode firstChild = xmlDocument.FirstChild;
		float result = float.Parse(firstChild.ChildNodes[arg].Attributes[0].Value, CultureInfo.InvariantCulture);
		// The node's text is read only for the log.
		string str = firstChild.ChildNodes[arg].InnerText;
		Debug.Log("Tekst je " + str);
		return result;
	}

	/// <summary>
	/// Returns the text of child node arg, reshaped by ArabicFixer for Arapski; the file is loaded
	/// again on each call.
	/// </summary>
	public string VratiMiTekst(int arg)
	{
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");
		this.aset = (TextAsset)Resources.Load(xmlParserUITextMiniGames.pathToLocalizationFile + jezik);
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
	/// Same as VratiMiTekst; an arg past the node count throws.
	/// </summary>
	public string VratiMiTekst2(int arg)
	{
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");
		this.aset = (TextAsset)Resources.Load(xmlParserUITextMiniGames.pathToLocalizationFile + jezik);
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
