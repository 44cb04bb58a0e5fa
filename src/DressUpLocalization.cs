/*
 * Looks up item strings and a per-item number from an XML text asset picked by the "jezik"
 * PlayerPrefs value. Each method reloads and reparses the resource on every call, then reads the
 * root's child at index arg. Text for "Arapski" passes through ArabicFixer before it is returned.
 */
using System.Xml;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public class DressUpLocalization : MonoBehaviour
{
    /// <summary>
    /// Holds only the asset from the latest call; each method overwrites it before use.
    /// </summary>
    private TextAsset aset;
    public string VratiMiTekst(int arg)
    {
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        aset = (TextAsset)Resources.Load("Lokalizacija/Items/" + jezik);

        XmlDocument xmldoc = new XmlDocument();
        // A null resolver stops the parser fetching external DTDs or entities.
        xmldoc.XmlResolver = null;
        xmldoc.LoadXml(aset.ToString());
        // The asset must start with the item-holding element, since FirstChild takes whatever node
        // comes first.
        XmlNode node = xmldoc.FirstChild;
      
        // arg is a zero-based child index; an out-of-range value throws.
        string tekst = node.ChildNodes[arg].InnerText;
        if(jezik == "Arapski")
        {
            tekst = ArabicFixer.Fix(tekst);
        }
      
        return tekst;

       
    }

    public string VratiMiTekstBezEntera(int arg)
    {
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        aset = (TextAsset)Resources.Load("Lokalizacija/Items/" + jezik);

        XmlDocument xmldoc = new XmlDocument();
        xmldoc.XmlResolver = null;
        xmldoc.LoadXml(aset.ToString());
        XmlNode node = xmldoc.FirstChild;
       
        string tekst = node.ChildNodes[arg].InnerText;
        if (jezik == "Arapski")
        {
            tekst = ArabicFixer.Fix(tekst);
        }
        // For example, "Red\nDress" becomes "Red Dress".
        tekst = tekst.Replace("\n", " ");

        return tekst;


    }

    public float VratiVelicinu(int arg)
    {
        float numberAsFloat =1;  
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        aset = (TextAsset)Resources.Load("Lokalizacija/Items/" + jezik);

        XmlDocument xmldoc = new XmlDocument();
        xmldoc.XmlResolver = null;
        xmldoc.LoadXml(aset.ToString());
        XmlNode node = xmldoc.FirstChild;

     // Only the first attribute is read, whatever its name; float.Parse uses the invariant culture's
     // decimal separator.
     numberAsFloat = float.Parse(node.ChildNodes[arg].Attributes[0].Value, CultureInfo.InvariantCulture);

      string tekst = node.ChildNodes[arg].InnerText;
        Debug.Log("Tekst je " + tekst);


        return numberAsFloat;
    }
}
