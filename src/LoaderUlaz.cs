/*
 * Picks a logo sprite for the language saved under "jezik" in PlayerPrefs. It then sets
 * MedjuScenaLoader.sceneForLoadMedjuscena to 2 on the first run and to 3 on every later run, and
 * loads build index 1 asynchronously. The logo is set in OnEnable, so it is already in place
 * before Start begins loading.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoaderUlaz : MonoBehaviour {
    public GameObject Ugasi;
    
    public SpriteRenderer logo;
    AsyncOperation async;

    /// <summary>
    /// Only these languages have their own sprite under Resources/Logo; every other language uses
    /// Logo/Engleski.
    /// </summary>
    private string[] lokalizovaniLogoi = new string[] {"Francuski" , "Hrvatski" , "Nemacki" , "Portugalski" , "Ruski" , "Spanski" , "Srpski" , "Turski" };

    void OnEnable()
     {
        SetRightLogo();
    }

    private void SetRightLogo()
    {
        
        string izabranJezik = PlayerPrefs.GetString("jezik", "Engleski");
        
        Debug.Log("nazivXML/" + izabranJezik);
        // Each branch keeps the name it matched. Anything outside the list, such as "Arapski",
        // falls to the else branch and becomes "Engleski".
        if (izabranJezik == lokalizovaniLogoi[0])
        {
            izabranJezik = lokalizovaniLogoi[0];
        }
        else if(izabranJezik == lokalizovaniLogoi[1])
        {
            izabranJezik = lokalizovaniLogoi[1];
        }
        else if (izabranJezik == lokalizovaniLogoi[2])
        {
            izabranJezik = lokalizovaniLogoi[2];
        }
        else if (izabranJezik == lokalizovaniLogoi[3])
        {
            izabranJezik = lokalizovaniLogoi[3];
        }
        else if (izabranJezik == lokalizovaniLogoi[4])
        {
            izabranJezik = lokalizovaniLogoi[4];
        }
        else if (izabranJezik == lokalizovaniLogoi[5])
        {
            izabranJezik = lokalizovaniLogoi[5];
        }
        else if (izabranJezik == lokalizovaniLogoi[6])
        {
            izabranJezik = lokalizovaniLogoi[6];
        }
        else if (izabranJezik == lokalizovaniLogoi[7])
        {
            izabranJezik = lokalizovaniLogoi[7];
        }
        else
        {
            izabranJezik = "Engleski";
        }
        // For example, "Srpski" loads Logo/Srpski and "Japanski" loads Logo/Engleski.
        logo.sprite = Resources.Load<Sprite>("Logo/" + izabranJezik);
        Debug.Log("Logo/" + izabranJezik);
        
    }
        

    IEnumerator Start()
    {
        if (Ugasi != null)
        {
            Ugasi.SetActive(false);
        }

        // The "introScena" key marks the first run, so the value 2 is chosen exactly once per
        // install until PlayerPrefs is cleared.
        if (!PlayerPrefs.HasKey("introScena"))
        {
            PlayerPrefs.SetString("introScena", "sss");
            MedjuScenaLoader.sceneForLoadMedjuscena = 2;
        }
        else
        {
            MedjuScenaLoader.sceneForLoadMedjuscena = 3;
        }
        async = SceneManager.LoadSceneAsync(1);
        yield return async;
        Debug.Log("Loading complete MedjuScena");
    }
    
    
}
