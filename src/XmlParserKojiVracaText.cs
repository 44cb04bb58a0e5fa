/*
 * Returns localized strings by loading the XML TextAsset at a folder plus a language name from
 * Resources. The language comes from the PlayerPrefs key jezik and defaults to Engleski. Each
 * method returns the InnerText of the root's child at the given index. There are three folders,
 * for mini games, interface and missions. The methods differ only in whether Arabic text goes
 * through ArabicFixer and whether line breaks become spaces. Every call loads and parses the whole
 * file again, and nothing is cached.
 */
using System.Xml;
using UnityEngine;

public class XmlParserKojiVracaText : MonoBehaviour
{
    TextAsset aset;

    static string pathToLocalizationFile = "Lokalizacija/MiniIgrice/";
    static string pathToLocalizationFileInterfejs = "Lokalizacija/Interfejs/";
    static string pathToLocalizationFile3 = "Lokalizacija/Misije/";
    // Start is called before the first frame update
    void Start()
    {
    }

    public string VratiMiTekstInterfejs(int arg)
    {
        float velicina = 1;
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        // Resources.Load returns null when no file exists for that language, and the ToString call
        // on the next line would then throw.
        aset = (TextAsset)Resources.Load(pathToLocalizationFileInterfejs + jezik);
        XmlDocument document = new XmlDocument();
        document.LoadXml(aset.ToString());
        // Expects the root element to be the document's first node. A leading XML declaration
        // would become FirstChild instead, and its child list is empty.
        XmlNode rootNode = document.FirstChild;
        // arg counts the root's child nodes, and comment nodes count too. An index past the end
        // gives null, so the InnerText access throws.
        string tekst = rootNode.ChildNodes[arg].InnerText;
        if(jezik == "Arapski")
            tekst = ArabicSupport.ArabicFixer.Fix(tekst);
        // Interface text is always flattened to one line, and this happens after any Arabic
        // fixing.
        tekst = tekst.Replace("\n", " ");

        return tekst;

    }

    public string VratiMiTekst(int arg)
    {
        float velicina = 1;
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        aset = (TextAsset)Resources.Load(pathToLocalizationFile + jezik);
        XmlDocument document = new XmlDocument();
        document.LoadXml(aset.ToString());
        XmlNode rootNode = document.FirstChild;
        // Returns the mini-game text with its line breaks kept.
        string tekst = rootNode.ChildNodes[arg].InnerText;
        if (jezik == "Arapski")
            tekst = ArabicSupport.ArabicFixer.Fix(tekst);

        return tekst;

    }

    public string VratiMiTekstMisije(int arg)
    {
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        aset = (TextAsset)Resources.Load(pathToLocalizationFile3 + jezik);
        XmlDocument document = new XmlDocument();
        document.LoadXml(aset.ToString());
        XmlNode rootNode = document.FirstChild;
        // Mission text keeps its line breaks here. VratiMiTekstMisijeBezEntera is the flattened
        // version.
        string tekst = rootNode.ChildNodes[arg].InnerText;
        if (jezik == "Arapski")
            tekst = ArabicSupport.ArabicFixer.Fix(tekst);

        return tekst;

    }
    public string VratiMiTekstMisijeBezEntera(int arg)
    {
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        aset = (TextAsset)Resources.Load(pathToLocalizationFile3 + jezik);
        XmlDocument document = new XmlDocument();
        document.LoadXml(aset.ToString());
        XmlNode rootNode = document.FirstChild;
        string tekst = rootNode.ChildNodes[arg].InnerText;
        // Arabic fixing is skipped when this component's object is named imeMisijeText.
        if (jezik == "Arapski" && gameObject.name != "imeMisijeText")
            tekst = ArabicSupport.ArabicFixer.Fix(tekst);
        tekst = tekst.Replace("\n", " ");
        return tekst;

    }
    public string VratiMiTekstMisijeNOVO(int arg)
    {
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        aset = (TextAsset)Resources.Load(pathToLocalizationFile3 + jezik);
        XmlDocument document = new XmlDocument();
        document.LoadXml(aset.ToString());
        XmlNode rootNode = document.FirstChild;
        // This variant never applies ArabicFixer, whatever the language, but still flattens line
        // breaks.
        string tekst = rootNode.ChildNodes[arg].InnerText;
        tekst = tekst.Replace("\n", " ");
        return tekst;

    }

    public string VratiMiTekstInterfaceBezArabicFixera(int arg)
    {
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        aset = (TextAsset)Resources.Load(pathToLocalizationFileInterfejs + jezik);
        XmlDocument document = new XmlDocument();
        document.LoadXml(aset.ToString());
        XmlNode rootNode = document.FirstChild;
        // Returns the raw interface text, with no fixing and with line breaks kept.
        string tekst = rootNode.ChildNodes[arg].InnerText;
      
        return tekst;

    }

    public string PrimeniArabicFixer(string arg)
    {
        string t = arg;
        // Applies the fixer regardless of the stored language, then flattens line breaks.
        t = ArabicSupport.ArabicFixer.Fix(t);

        t = t.Replace("\n", " ");
        return t;
    }
}
