/*
 * Localizes the mini game's TextMesh labels. It reads the "jezik" preference (default "Engleski"),
 * loads the XML asset of that name from Resources, and chooses a font and material for that
 * language. It then copies the text and a scale attribute of selected root child nodes into
 * Tekstovi, and reshapes Arabic text afterwards. PromeniJezik runs at Start and is public.
 */
using UnityEngine;
using System.Xml;
using System.Globalization;

public class XMLWatchOut : MonoBehaviour {
    public Font specijalniFont;
    public Material specijalniFontMaterijal;

    public Font ObicanFont;
    public Material ObicanFontMaterijal;

    public Font taiFont;
    public Material taiMaterijal;

    /// <summary>
    /// Needs at least as many entries as brojkeZaTekstove, which has 14. Entry i receives root
    /// child node brojkeZaTekstove[i].
    /// </summary>
    public TextMesh[] Tekstovi;
    TextAsset aset;
    private int brojPom;
    /// <summary>
    /// list statickih brojeva u kojem su mesta 
    /// </summary>
    int[] brojkeZaTekstove = new int[] { 0, 1, 2, 3, 16, 17, 18, 15, 68, 27, 54, 109, 71, 28 };
    /// <summary>
    /// NIZ STATICKIH STRINGOVA ZA LOKALIZACIJU JEZIKA , POMOCU NJIH SE IZVLACE JEZICI IZ XML-A U Resources/Lokalizacija/MiniIgrice
    /// </summary>
    string[] ImenaLok = new string[] { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski",
            "Holandski","Turski","Danski","Italijanski", "Vijetnamski" , "Malezijski" , "Indonezanski" ,"Tajlandski","Poljski",
            "Srpski","Hrvatski","Kineski","Norveski","Svedski","Japanski","Ceski","Koreanski","Madjarski","Rumunski"};

    void Update()
    {
       

     }
    // Use this for initialization
    void Start()
    {
        this.PromeniJezik();
    }
    /// <summary>
    /// specio = false for non latin languages
    /// </summary>
    /// <returns>specio</returns>
    bool ProveriJezikZaFont(string trenutni)
    {
        if (trenutni == "Arapski" || trenutni == "Japanski" || trenutni == "Kineski" || trenutni == "Koreanski" || trenutni == "Ruski" || trenutni == "Vijetnamski")
        {
            return false;
        }

        return true;
    }
    public void PromeniJezik()
    {
        string ucitavanje = PlayerPrefs.GetString("jezik", "Engleski");

        UnityEngine.Debug.Log("Jezik je " + ucitavanje);

        #region popravka za level menu i potomke igre
        float velicina = 1f;
        Vector3 poz = new Vector3(1f, 1f, 1f);
        #endregion

        #region lokalizacija teksta
        //ucitava xml file pod odredjenim imenom
        aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/" + ucitavanje);
        XmlDocument tekst = new XmlDocument();
        // With a null resolver, no external resources referenced by the XML are fetched.
        tekst.XmlResolver = null;
        tekst.LoadXml(aset.ToString());

        // FirstChild must be the root element, so the file cannot begin with an XML declaration or
        // comment.
        XmlNode root = tekst.FirstChild;

        // Thai gets taiFont. Languages for which ProveriJezikZaFont returns true get
        // specijalniFont, and the six it lists get ObicanFont. For example, "Ruski" gets
        // ObicanFont and "Srpski" gets specijalniFont.
        if (ucitavanje == "Tajlandski")
        {
            PromeniFontZaTai();
        }
        else
        if (ProveriJezikZaFont(ucitavanje))
        {
            VratiSpecijalniFont();

        }
        else
        if (ucitavanje!="Tajlandski")
        {
            VartiObicanFont();

        }

        for (int xx = 0; xx < brojkeZaTekstove.Length; xx++)
        {
            Tekstovi[xx].text = root.ChildNodes[brojkeZaTekstove[xx]].InnerText;
            #region popravka za level menu i potomke igre
            // The first attribute of each node is the uniform scale, e.g. 0.8 gives scale (0.8,
            // 0.8, 0.8); float.Parse uses the invariant culture.
            velicina = float.Parse(root.ChildNodes[brojkeZaTekstove[xx]].Attributes[0].Value, CultureInfo.InvariantCulture);


            poz.x = velicina;
            poz.y = velicina;
            poz.z = velicina;

            Tekstovi[xx].transform.localScale = poz;
            #endregion

        }

        #endregion

        // Applied after the texts are assigned, because Fix rewrites the text already in each
        // label.
        if (ucitavanje == "Arapski")
        {
            SrediArapskiObicni();
        }
    }


    private void VratiSpecijalniFont()
    {
        // Covers every entry of Tekstovi, while the other two font methods cover only the first
        // brojkeZaTekstove.Length entries.
        for (int i = 0; i < Tekstovi.Length; i++)
        {

            Tekstovi[i].font = specijalniFont;
            Tekstovi[i].GetComponent<Renderer>().material = specijalniFontMaterijal;

        }
    }

    private void PromeniFontZaTai()
    {
        for(int i=0;i<brojkeZaTekstove.Length;i++)
        {

            Tekstovi[i].font = taiFont;
            Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;

        }
    }
    private void VartiObicanFont()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {

            Tekstovi[i].font = ObicanFont;
            Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
            
        }
    }
    private void SrediArapskiObicni()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {

            Tekstovi[i].text = ArabicSupport.ArabicFixer.Fix(Tekstovi[i].text);
            
        }
    }
}
