/*
 * Localizes a list of TextMesh entries set up in the inspector, using one XML file in Resources
 * for the language saved under "jezik". Start applies the language only if that file exists.
 * OnEnable reapplies it when the saved language has changed since the last apply. PromeniJezik
 * parses the file, sets the font per entry, writes each entry's text and scale from the child node
 * at its xmlIndex, then reshapes Arabic text. The public getters reload and parse the file on
 * every call to return one node's scale or text.
 */
using System.Text;
using System.Globalization;
using UnityEngine;
using System.Xml;

public class xmlParser : MonoBehaviour {

    #region Fonts
    public Font specijalniFont;
    public Material specijalniFontMaterijal;

    public Font StandardFont;
    public Material StandardFontMat;

    public Font thaiFont;
    public Material ThaiMat;

    #endregion
    
    [System.Serializable]
    public class TextElementList : Malee.ReorderableArray<Texts>{

    }

    [System.Serializable]
    public class Texts
    {
        public Transform textTransform;
        public int xmlIndex;
        public string description = string.Empty;
        public float textScale = 1f;
        /// <summary>
        /// When lokalizuj is false, PromeniJezik leaves the entry's text and scale alone, but still
        /// sets its font and still passes its text through the Arabic fix.
        /// </summary>
        public bool lokalizuj = true;
        /// <summary>
        /// zameniFont decides, per entry, whether the language's special font is used or whether
        /// StandardFont is kept.
        /// </summary>
        public bool zameniFont = true;
    }

    [Malee.Reorderable]
    public TextElementList texts;

    string[] ImenaLok = { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski",
        "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski",
        "Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski"
    };

    private string trenutniJezik = string.Empty;


    /// <summary>
    /// The file path is this folder plus the language name, e.g. Lokalizacija/Interfejs/Srpski.
    /// </summary>
    private static string pathToLocalizationFile = "Lokalizacija/Interfejs/";
    int brojPom;
    TextAsset aset;

    /// <summary>
    /// prviPut is set only after Start has applied a language; OnEnable requires it before
    /// reapplying.
    /// </summary>
    bool prviPut = false;

    bool proveriLokalizaciju = false;
	
	void Update () {
    }

    void ProveriLokalizaciju()
    {
        string izabran = PlayerPrefs.GetString("jezik", "Engleski");
        // If no asset exists for the saved language, Resources.Load returns null and the flag
        // stays false, so Start and OnEnable both skip localization.
        if (Resources.Load(pathToLocalizationFile + izabran) != null) {
            proveriLokalizaciju = true;
        }
    }

    // Use this for initialization
    void Start () {

        ProveriLokalizaciju();

        if (proveriLokalizaciju) {
            PromeniJezik();
            trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
            prviPut = true;
        }

    }

    /// <summary>
    /// Returns false only for the six names listed; any other string, including an unknown one,
    /// returns true.
    /// </summary>
    private bool ProveriJezikZaFont(string trenutni) {
        if (trenutni == "Arapski" || trenutni == "Japanski" || trenutni == "Kineski" || trenutni == "Koreanski" || trenutni == "Ruski" || trenutni == "Vijetnamski") {
            return false;
        }
        return true;
    }

    /// <summary>
    /// On the first enable this runs before Start, while both flags are still false. Only later
    /// re-enables, after a language change, trigger PromeniJezik.
    /// </summary>
    private void OnEnable()
    {
        if (proveriLokalizaciju) {
            if (trenutniJezik != PlayerPrefs.GetString("jezik", "Engleski") && prviPut == true) {
                PromeniJezik();
                trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
            }
        }
    }



    /// <summary>
    /// The language is read from PlayerPrefs, not passed in, so the caller must save "jezik" before
    /// calling this.
    /// </summary>
    public void PromeniJezik() {

        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        float izmenaHitbox = 1f;
        Vector3 skalaPom = new Vector3(1, 1, 1);


        aset = (TextAsset)Resources.Load(pathToLocalizationFile + jezik);


        XmlDocument xm = new XmlDocument();

        xm.LoadXml(aset.ToString());

        XmlNode pomicna;
        pomicna = xm.FirstChild;
        // bajt[k] holds the text of the root's k-th child. The root is taken as FirstChild, so a
        // leading XML declaration or comment would make it the wrong node.
        string[] bajt = new string[xm.FirstChild.ChildNodes.Count];

        for (int i = 0; i < bajt.Length; i++)
        {
            bajt[i] = pomicna.ChildNodes[i].InnerText;
        }


        // Fonts are set before text. Tajlandski goes to PromeniFontZaTai. Names that pass
        // ProveriJezikZaFont go to VratiSpecijalniFont. The six remaining names get StandardFont
        // on every entry.
        if (jezik == "Tajlandski") {
            PromeniFontZaTai();
        }
        else if (ProveriJezikZaFont(jezik)) {
            VratiSpecijalniFont();
        }
        else if(jezik != "Tajlandski")
        {
            VartiObicanFont();
        }

        // Every entry needs a textTransform with a TextMesh, and an xmlIndex below the number of
        // children, otherwise the indexing throws.
        for (int i = 0; i < texts.Length; i++)
        {
            // Skips only the entries not to be localized.
            if (texts[i].lokalizuj == false)
                continue;

            texts[i].textTransform.GetComponent<TextMesh>().text = bajt[texts[i].xmlIndex];
            // The first attribute of each node is the scale, parsed with the invariant
            // number format.
            izmenaHitbox = float.Parse(pomicna.ChildNodes[texts[i].xmlIndex].Attributes[0].Value, CultureInfo.InvariantCulture);

            // The value is parsed with a dot decimal, so an attribute value of "0.8" gives a
            // localScale of (0.8, 0.8, 0.8) and stores 0.8 in textScale. The node must have at
            // least one attribute.
            texts[i].textScale = izmenaHitbox;
            texts[i].textTransform.localScale = new Vector3(izmenaHitbox, izmenaHitbox, izmenaHitbox);
        }

        // This runs after all texts are written, so the reshaping is applied to the final strings
        // of every entry.
        if (jezik == "Arapski") {
            SrediArapskiObicni();
        }

    }

    /// <summary>
    /// The language is read again from PlayerPrefs. When it is Tajlandski the second test holds, so
    /// each entry gets thaiFont and ThaiMat.
    /// </summary>
    private void PromeniFontZaTai() {
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        for (int i = 0; i < texts.Length; i++)
        {
            if (texts[i].zameniFont || jezik == "Tajlandski")
            {
                texts[i].textTransform.GetComponent<TextMesh>().font = thaiFont;
                texts[i].textTransform.GetComponent<TextMesh>().GetComponent<Renderer>().material = ThaiMat;
            }

            else
            {
                texts[i].textTransform.GetComponent<TextMesh>().font = StandardFont;
                texts[i].textTransform.GetComponent<TextMesh>().GetComponent<Renderer>().material = StandardFontMat;
            }
        }
    }

    
    /// <summary>
    /// Sets the font on the TextMesh and the material on its Renderer. Both are needed for the
    /// glyphs to draw with the matching atlas.
    /// </summary>
    private void VartiObicanFont()
    {
        for (int i = 0; i < texts.Length; i++)
        {
            texts[i].textTransform.GetComponent<TextMesh>().font = StandardFont;
            texts[i].textTransform.GetComponent<TextMesh>().GetComponent<Renderer>().material = StandardFontMat;
            
        }
    }

    /// <summary>
    /// Entries with zameniFont get specijalniFont and its material; the others get StandardFont.
    /// </summary>
    private void VratiSpecijalniFont()
    {
        for (int i = 0; i < texts.Length; i++)
        {
            if (texts[i].zameniFont)
            {
                texts[i].textTransform.GetComponent<TextMesh>().font = specijalniFont;
                texts[i].textTransform.GetComponent<TextMesh>().GetComponent<Renderer>().material = specijalniFontMaterijal;
            }

            else
            {
                texts[i].textTransform.GetComponent<TextMesh>().font = StandardFont;
                texts[i].textTransform.GetComponent<TextMesh>().GetComponent<Renderer>().material = StandardFontMat;
            }
        }
    }


    

    /// <summary>
    /// This reads the text currently on each TextMesh, so calling it twice would reshape already
    /// reshaped text.
    /// </summary>
    private void SrediArapskiObicni() {
        for (int i = 0; i < texts.Length; i++)
        {
            texts[i].textTransform.GetComponent<TextMesh>().text = ArabicSupport.ArabicFixer.Fix(texts[i].textTransform.GetComponent<TextMesh>().text);
        }
    }


    /// <summary>
    /// Returns the first attribute of child arg as a float, e.g. 1.2 from "1.2". It loads and
    /// parses the whole file on each call.
    /// </summary>
    public float VratiVelicinu(int arg)
    {
        float izmenaHitbox = 1f;

        string jezik = PlayerPrefs.GetString("jezik", "Engleski");

        aset = (TextAsset)Resources.Load(pathToLocalizationFile + jezik);

        XmlDocument xm = new XmlDocument();
        xm.LoadXml(aset.ToString());

        XmlNode pomicna;
        pomicna = xm.FirstChild;




        izmenaHitbox = float.Parse(pomicna.ChildNodes[arg].Attributes[0].Value, CultureInfo.InvariantCulture);
        string bajt = pomicna.ChildNodes[arg].InnerText;

        return izmenaHitbox;

    }

    /// <summary>
    /// Returns the text of child arg, reshaped when the saved language is Arapski. The file is
    /// reloaded on every call.
    /// </summary>
    public string VratiMiTekst(int arg)
    {
        float izmenaHitbox = 1f;

        string jezik = PlayerPrefs.GetString("jezik", "Engleski");

        aset = (TextAsset)Resources.Load(pathToLocalizationFile + jezik);

        XmlDocument xm = new XmlDocument();
        xm.LoadXml(aset.ToString());

        XmlNode pomicna;
        pomicna = xm.FirstChild;


        
        string bajt = pomicna.ChildNodes[arg].InnerText;

        if (jezik == "Arapski") {
            bajt = ArabicSupport.ArabicFixer.Fix(bajt);
        }
        return bajt;
    }

    /// <summary>
    /// Gives the same result as VratiMiTekst: the node's text, reshaped for Arapski.
    /// </summary>
    public string VratiMiTekst2(int arg) {

        string jezik = PlayerPrefs.GetString("jezik", "Engleski");

        aset = (TextAsset)Resources.Load(pathToLocalizationFile + jezik);

        XmlDocument xm = new XmlDocument();
        xm.LoadXml(aset.ToString());

        XmlNode pomicna;
        pomicna = xm.FirstChild;

        string bajt = pomicna.ChildNodes[arg].InnerText;

        if (jezik == "Arapski") {
            bajt = ArabicSupport.ArabicFixer.Fix(bajt);
        }

        return bajt;
    }
}
