using UnityEngine;
using UnityEngine.UI;
using System.Xml;


// Ovu skriptu pokreces, globalna je, tj. cela u svakoj sceni jedna ista je.

// All texts koji se pojavljuju iz xmla nisu pokriveni olovkom, a svi ostali jesu, mogu se sa necim menjati.

public class LanguageControlScript : MonoBehaviour {

    /// <summary>
    /// Set in Awake and kept across scenes; TextToLocalize reads fonts and language through it.
    /// </summary>
    public static LanguageControlScript _instance;            
    
    // fontovi i materijali koji se menjaju, inicijalno cita se iz Resources foldera, tamo su smesteni i standardni su ali su zakucani u inspektoru
    public Font specialFont;                    
	public Material specialFontMat;
    public Font standardFont;
    public Material standardFontMat;
    public Font thaiFont;
    public Material thaiFontMat;

    private Font activeFont;
    private Material activeMaterial;

    // Inicijalizacija Scriptable Objekata, koji cuvaju lokalizovane stringove, i skoro svi su UI notifikacioni

    public ScriptableText[] allUITexts;
    public ScriptableText[] allItemsText;
    public ScriptableText[] allMiniGamesText;
    public ScriptableText[] allNotificationText;

    // Putevi do XML fajlova iz Resources foldera, promeniti u skladu sa njihovom lokacijom
    private static string pathToLocalizationUI = "Lokalizacija/Interfejs/";             
    private static string pathToLocalizationItems = "Lokalizacija/Items/";
    private static string pathToLocalizationMiniGames = "Lokalizacija/MiniIgrice/";
    private static string pathToLocalizationNotif = "Lokalizacija/Notifikacije/";

    // Sluze za cuvanje ucitanih fajlova
    private TextAsset asset1;
    private TextAsset asset2;
    private TextAsset asset3;
    private TextAsset asset4;

    // sluzi kao lokalna kopija izabranog jezika.
    private string currentLanguage = "Engleski";
	
    void Awake()
    {
        _instance = this;
        DontDestroyOnLoad(this.gameObject);
    }

   
    void Start()
    {
        LocaliseOnStart();           
    }

    // Pri pocetku ucitava iz PlayerPreffsa izabran jezik, pozivom LocalizeAllTexts
    public void LocaliseOnStart()
    {
        // "Engleski" is used when no language has been saved.
        currentLanguage = PlayerPrefs.GetString("jezik" , "Engleski");

        LocalizeAllTexts(currentLanguage);
    }

    // snima originalne stringove na kroz svaki UI Scriptable objekat
    public void SaveTheOriginal()
    {
        for (int i = 0; i < allUITexts.Length; i++)
        {
            allUITexts[i].SaveOriginal();
        }
    }

    // Sve Localize metode rade skoro istu stvar. Ucitavaju iz XML fajla sadrzaj, razlaze ga i smesta u Scriptable objekat
    // Svaki lokalizovani tekst ima svoj slot. 

    public void LocalizeLanguageUI(string language)
    {
        string jezik = language;

        // The resource name is the language name, so a language without a file here gives a null
        // asset and LoadXml throws.
        asset1 = (TextAsset)Resources.Load(pathToLocalizationUI + jezik);

        XmlDocument xm = new XmlDocument();

        
        xm.LoadXml(asset1.ToString());

        XmlNode pomicna;
        // Texts are picked by child index under the first node, so file order must match
        // numberInXml.
        pomicna = xm.FirstChild;

        for (int i = 0; i < allUITexts.Length; i++)
        {
            allUITexts[i].SetData(allUITexts[i].numberInXml, pomicna.ChildNodes[allUITexts[i].numberInXml].InnerText);
            allUITexts[i].Refresh();
        }
        
    }

    public void LocalizeLanguageItems(string language)
    {
        string jezik = language;

        asset2 = (TextAsset)Resources.Load(pathToLocalizationItems + jezik);

        XmlDocument xm = new XmlDocument();


        xm.LoadXml(asset2.ToString());

        XmlNode pomicna;
        pomicna = xm.FirstChild;

        for (int i = 0; i < allItemsText.Length; i++)
        {
            allItemsText[i].SetData(allItemsText[i].numberInXml, pomicna.ChildNodes[allItemsText[i].numberInXml].InnerText);
            allItemsText[i].Refresh();
        }
    }

    public void LocalizeLanguageMiniGames(string language)
    {
        string jezik = language;

        asset3 = (TextAsset)Resources.Load(pathToLocalizationMiniGames + jezik);

        XmlDocument xm = new XmlDocument();


        xm.LoadXml(asset3.ToString());

        XmlNode pomicna;
        pomicna = xm.FirstChild;

        for (int i = 0; i < allMiniGamesText.Length; i++)
        {
            allMiniGamesText[i].SetData(allMiniGamesText[i].numberInXml, pomicna.ChildNodes[allMiniGamesText[i].numberInXml].InnerText);
            allMiniGamesText[i].Refresh();
        }
    }

    public void LocalizeLanguageNotif(string language)
    {
        string jezik = language;

        asset4 = (TextAsset)Resources.Load(pathToLocalizationNotif + jezik);

        XmlDocument xm = new XmlDocument();


        xm.LoadXml(asset4.ToString());

        XmlNode pomicna;
        pomicna = xm.FirstChild;

        for (int i = 0; i < allNotificationText.Length; i++)
        {
            allNotificationText[i].SetData(allNotificationText[i].numberInXml, pomicna.ChildNodes[allNotificationText[i].numberInXml].InnerText);
            allNotificationText[i].Refresh();
        }
    }

    // Checks language for specific fonts 
    private bool CheckLanguageForFont(string current)
    {
        // These languages use the special font; any other language uses the standard one.
        if (current == "Arapski" || current == "Japanski" || current == "Kineski" || current == "Koreanski" || current == "Ruski" || current == "Vijetnamski")
        {
            return false;
        }
        return true;
    }

    //Localizes all types of lang texts, and changes the fonts to Standard, Thai or Special font. 
    public void LocalizeAllTexts(string language)
    {
        currentLanguage = language;

        // Checked before CheckLanguageForFont, which would otherwise give Thai the standard font.
        if(language == "Tajlandski") // za tai jezik poseban font, mora se kreirati nov im je bilo dosta muka za naci pravi
        {
            activeFont = thaiFont;
            activeMaterial = thaiFontMat;
        }

        else if(CheckLanguageForFont(language))
        {
            activeFont = standardFont;
            activeMaterial = standardFontMat;
        }
               
        else
        {
            activeFont = specialFont;
            activeMaterial = specialFontMat;
        }
        
        // The font is set first because each Refresh below reads the active font.
        LocalizeLanguageUI(language);
        LocalizeLanguageItems(language);
        LocalizeLanguageMiniGames(language);
        LocalizeLanguageNotif(language);

    }


    // getteri
    public Font GetActiveFont()
    {
        return activeFont;
    }

    public Material GetActiveMaterial()
    {
        return activeMaterial;
    }

    public string GetCurrentLanguage()
    {
        return currentLanguage;
    }

	public bool IsArabianLanguage(){
		if (currentLanguage == "Arapski")
			return true;
		return false;	
	}
		

}
