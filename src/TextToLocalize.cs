using UnityEngine;
using UnityEngine.UI;

public class TextToLocalize : MonoBehaviour
{

    public ScriptableText textContainer;                        // sluzi za postavljanje na skriptable objekat unutar inspektora

    #region Refreshers

    // pri ulasku u scenu ucitava text na svim komponentama stavljenim unutar skriptable objekta.
    void OnEnable()                                             
    {
        // Registers first so later language changes reach this text, then shows the current string
        // at once.
        textContainer.RegisterNewListener(this);
        RefreshMe();
    }

    // resetuje u slucaju onDisable
    void OnDisable()
    {
        // Unregisters so a disabled text is not refreshed.
        textContainer.DeleteListener(this);
    }

    public void RefreshMe()                                     
    {
        string strr = textContainer.textData;

		// Arabic is reshaped for every text except the object with this name.
		if (LanguageControlScript._instance.IsArabianLanguage () && name != "noInternetTextSpec") {
			strr = ArabicSupport.ArabicFixer.Fix (strr);
		}

        // Text is checked first; an object with neither Text nor TextMesh is left unchanged.
        if(GetComponent<Text>() != null)
        {
            GetComponent<Text>().font = LanguageControlScript._instance.GetActiveFont();           // getuje currentlyLocalizedFont
            GetComponent<Text>().text = strr;
        }

        else if(GetComponent<TextMesh>() != null)
        {
            GetComponent<TextMesh>().font = LanguageControlScript._instance.GetActiveFont();        // getuje currentlyLocalizedFont
            // Assigns the material to the font asset, so every TextMesh sharing that font changes
            // too.
            GetComponent<TextMesh>().font.material = LanguageControlScript._instance.GetActiveMaterial();      // getuje currentlyLocalizedMaterial
            GetComponent<TextMesh>().text = strr;
        }
    }   
    #endregion    
}
