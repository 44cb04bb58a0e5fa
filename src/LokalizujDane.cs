/*
 * Localizes a row of day labels from an XML text resource chosen by the "jezik" preference, which
 * defaults to Engleski. Start gathers a Text transform from each child of this object plus
 * sedmiDanText into texts, then applies the language if a resource exists for it. PromeniJezik
 * picks a font for the language and writes one XML entry into each label, numbering it by
 * position. For Arapski it then reshapes the text. OnEnable applies the language again when the
 * stored language differs from the one last applied.
 */
using ArabicSupport;
using System;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

public class LokalizujDane : MonoBehaviour
{
    [Serializable]
    public class TextElementList : Malee.ReorderableArray<Texts> { }

    [Serializable]
    public class Texts
    {
        public Transform textTransform;
        public string description = string.Empty;
        public float textScale = 1f;
    }

    [Malee.Reorderable]
    public TextElementList texts;

    public Font ParamecFont;
    public Font StandardFont;
    public Font thaiFont;
    /// <summary>
    /// Index of the child node under the XML root whose text is used as the template for every
    /// label.
    /// </summary>
    public int indexZaDanULok = 0;

    private int brojPom = 0;
    private static string pathToLocalizationFile = "Lokalizacija/Interfejs/";

    private TextAsset aset;

    private bool prviPut = false;

    private string[] ImenaLok = { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski",
                                      "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski",
                                      "Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski" };
    private string trenutniJezik = string.Empty;

    private bool proveriLokalizaciju = false;

    public Text sedmiDanText;

    private Texts sedmiDan = new Texts();
   
    private void Update()
    {              
    }

    private void ProveriLokalizaciju()
    {
        string store_lang = PlayerPrefs.GetString("jezik", "Engleski");

        if(Resources.Load(pathToLocalizationFile + store_lang) != null)
        {
            proveriLokalizaciju = true;
        }
    }

    void Start()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Texts newText = new Texts();
            newText.textScale = 1f;
            // GetChild(10) is the eleventh child, so each child of this object must have at least
            // eleven children.
            newText.textTransform = transform.GetChild(i).GetChild(10);
            texts.Add(newText);
        }

        sedmiDan.textScale = 1f;
        sedmiDan.textTransform = sedmiDanText.transform;

        texts.Add(sedmiDan);

        // Without a resource for the stored language, proveriLokalizaciju and prviPut stay false,
        // and neither Start nor OnEnable ever changes the labels.
        ProveriLokalizaciju();   
        if(proveriLokalizaciju)
        {
            PromeniJezik();
            trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
            prviPut = true;
        }
    }

    void OnEnable()
    {
        //Ovde proveravamo da li je jezik promenjen na sceni
        if (proveriLokalizaciju)
        {
            // prviPut becomes true only after Start applies a language. The first OnEnable, which
            // runs before Start, therefore does nothing.
            if (trenutniJezik != PlayerPrefs.GetString("jezik", "Engleski") && prviPut)
            {
                PromeniJezik();
                trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
            }
        }
    }

    public void PromeniJezik()
    {
        string store_lang = PlayerPrefs.GetString("jezik", "Engleski"); 

        aset = Resources.Load(pathToLocalizationFile + store_lang) as TextAsset;

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(aset.ToString());
        XmlNode rootNode = xmlDoc.FirstChild;

        string[] rezultat = new string[xmlDoc.FirstChild.ChildNodes.Count];

        // Tajlandski gets thaiFont. The six languages for which ProveriJezikZaFont returns false
        // get StandardFont. Every other language gets ParamecFont.
        if (store_lang == "Tajlandski")
        {
            PromeniFontZaTai();
        }
        else if (ProveriJezikZaFont(store_lang))
        {
            VratiSpecijalniFont();
        }
        else if(store_lang != "Tajlandski")
        {
            VartiObicanFont();
        }        

        // Every "1" in the template becomes the label's 1-based position. With six children, "Day
        // 1" yields Day 1 through Day 6, and sedmiDan, added last, gets Day 7.
        string textToPut = rootNode.ChildNodes[indexZaDanULok].InnerText;

        for (int i = 0; i < texts.Length; i++)
        {
            texts[i].textTransform.GetComponent<Text>().text = textToPut.Replace("1", (i + 1).ToString());
        }

        // Reshaping runs after the numbered text is written, because it rewrites each label's
        // current contents.
        if (store_lang == "Arapski")
        {
            SrediArapskiObicni();
        }
    }   

    private void VratiSpecijalniFont()
    {
        for (int i = 0; i < texts.Length; i++)
        {
            texts[i].textTransform.GetComponent<Text>().font = ParamecFont;
        }
    }

    private void PromeniFontZaTai()
    {
        for (int i = 0; i < texts.Length; i++)
        {
            texts[i].textTransform.GetComponent<Text>().font = thaiFont;
        }
    }

    private void VartiObicanFont()
    {
        for (int i = 0; i < texts.Length; i++)
        {
            texts[i].textTransform.GetComponent<Text>().font = StandardFont;
        }
    }

    private void SrediArapskiObicni()
    {
        for (int i = 0; i < texts.Length; i++)
        {
            texts[i].textTransform.GetComponent<Text>().text = ArabicFixer.Fix(texts[i].textTransform.GetComponent<Text>().text);
        }
    }

    private bool ProveriJezikZaFont(string trenutni)
    {
        // A true result sends the language to ParamecFont in PromeniJezik.
        if (trenutni == "Arapski" || trenutni == "Japanski" || trenutni == "Kineski" || trenutni == "Koreanski" || trenutni == "Ruski" || trenutni == "Vijetnamski")
        {
            return false;
        }
        return true;
    }   
}
