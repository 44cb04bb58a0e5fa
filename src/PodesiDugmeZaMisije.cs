/*
 * Fills in one mission entry. Callers set its claimed state, progress fill, name, reward amount
 * and type, collect-button name and localized labels through the public setters. Fonts for the
 * name and labels follow the "jezik" preference. Update raycasts from the HUD camera, which is
 * looked up by name on enable, to turn a pressed animation on and off on whatever object is hit.
 */
using UnityEngine;
using UnityEngine.UI;

public class PodesiDugmeZaMisije : MonoBehaviour
{
    private Camera hudCamera;
    private string res2dCamera;   
    public GameObject grafikaNijeUzetaNagrada;
    public GameObject grafikaUzetaNagrada;
    public Image loaderBar;
    public RectTransform loaderBarDesno;
    public Text imeMisije2TXT;
    public Text loaderOdnos2TXT;
    public Text brojDijamanataTXT;
    public Text brojDijamanata2TXT;
    public Text brojDijamanata3TXT;
    public Text brojDijamanata4TXT;
    public GameObject collectDugme;
    public GameObject collectDiamonds;
    public GameObject collectCoins;
    public Text rewardTXT;
    public Text collectTXT;

    public Font specijalniFont;
    public Material specijalniFontMaterijal;

    public Font ObicanFont;
    public Material ObicanFontMaterijal;

    public Font taiFont;
    public Material taiMaterijal;

    public GameObject progressbarNotFull;
    public GameObject progressbarFull;
    public GameObject dijamantiNijePokupljena;
    public GameObject dijamantiNijeIspunjena;
    public GameObject novciciNijePokupljena;
    public GameObject novciciNijeIspunjena;

    private string pom = string.Empty;

    void OnEnable()
    {
        // GameObject.Find sees only active objects, so "HUD Camera" must be active when this
        // enables, or the GetComponent call throws.
        hudCamera = GameObject.Find("HUD Camera").GetComponent<Camera>();
    }
       
    /// <summary>
    /// true activates grafikaNijeUzetaNagrada and progressbarFull and hides the other two; false
    /// reverses all four.
    /// </summary>
    public void PodesiGrafiku(bool arg)
    {
        grafikaNijeUzetaNagrada.SetActive(arg);
        grafikaUzetaNagrada.SetActive(!arg);
        progressbarNotFull.SetActive(!arg);
        progressbarFull.SetActive(arg);
    }

    /// <summary>
    /// arg is the 0 to 1 fill amount, and the right-hand marker moves with it: 0 puts it at x
    /// -46.19, 0.5 at about -11.02, and 1 at 24.16.
    /// </summary>
    public void PodesiLoaderBar(float arg)
    {       
        loaderBar.fillAmount = arg;
        float x = (70.35f * arg) - 46.19f;
        loaderBarDesno.localPosition = new Vector3(x, -3.5f, 0f);
    }

    public void PodesiImeMisije(string text)
    {
        string store_lang = PlayerPrefs.GetString("jezik", "Engleski");

        // Tajlandski uses taiFont, the six languages ProveriJezikZaFont rejects use ObicanFont,
        // and all others use specijalniFont.
        if(store_lang == "Tajlandski")
        {
            imeMisije2TXT.font = taiFont;
        }
        else if(ProveriJezikZaFont(store_lang))
        {
            imeMisije2TXT.font = specijalniFont;
        }
        else
        {
            imeMisije2TXT.font = ObicanFont;
        }
        imeMisije2TXT.text = text.ToString();
    }

    public void PodesiCollectDugme(string imeDugmeta)
    {
        // Renames the collect button's GameObject. That name is what the raycast in Update reports
        // for it.
        collectDugme.name = imeDugmeta.ToString();
    }

    public void PodesiLoaderOdnosTekst(string text)
    {
        loaderOdnos2TXT.text = text.ToString();
    }

    public void PodesiNagradu(MissionsMainController.missionRewardType tipNagrade, int kolicina)
    {
        // The amount goes to all four labels first. A type other than Diamonds or Coins changes no
        // visibility.
        PodesiBrojDijamanataZaOsvajanje(kolicina.ToString());
        if (tipNagrade == MissionsMainController.missionRewardType.Diamonds)
        {
            dijamantiNijePokupljena.SetActive(true);
            dijamantiNijeIspunjena.SetActive(true);
            collectCoins.SetActive(false);
            collectDiamonds.SetActive(true);
        }
        else if(tipNagrade == MissionsMainController.missionRewardType.Coins)
        {
            novciciNijePokupljena.SetActive(true);
            novciciNijeIspunjena.SetActive(true);
            collectCoins.SetActive(true);
            collectDiamonds.SetActive(false);
        }
    }

    public void PodesiBrojDijamanataZaOsvajanje(string text)
    {
        // For example, "5" becomes "+5" on each label.
        brojDijamanataTXT.text = "+" + text.ToString();
        brojDijamanata2TXT.text = "+" + text.ToString();       
        brojDijamanata3TXT.text = "+" + text.ToString();
        brojDijamanata4TXT.text = "+" + text.ToString();
    }

    public void LokalizujRewardICollect(string reward, string collect)
    {
        // Same font rule as PodesiImeMisije, applied to both the reward and collect labels.
        string store_lang = PlayerPrefs.GetString("jezik", "Engleski");

        if (store_lang == "Tajlandski")
        {
            rewardTXT.font = taiFont;
            collectTXT.font = taiFont;
        }
        else if (ProveriJezikZaFont(store_lang))
        {
            rewardTXT.font = specijalniFont;
            collectTXT.font = specijalniFont;
        }
        else
        {
            rewardTXT.font = ObicanFont;
            collectTXT.font = ObicanFont;
        }

        rewardTXT.text = reward;
        collectTXT.text = collect;      
    }

    private bool ProveriJezikZaFont(string trenutni)
    {
        if(trenutni == "Arapski" || trenutni == "Japanski" || trenutni == "Kineski" || trenutni == "Koreanski" || trenutni == "Ruski" || trenutni == "Vijetnamski")
        {
            return false;
        }
        return true;
    }


    void Update()
    {
        if (Input.GetMouseButtonDown(0)) //Ko god kad da je kliknuto u svakom trenutku == On Update zato se mora levo dugme proveravati
        {
            res2dCamera = RaycastFunct2DCamera(Input.mousePosition); 
            // Runs even when nothing was hit, and then records the empty name as pom.
            ButtonAnimation(res2dCamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string up = RaycastFunct2DCamera(Input.mousePosition);            
            // The release clears the flag on the object from the press, regardless of what is
            // under the pointer now.
            ButtonAnimation(res2dCamera, 1);         
        }
    }

    private void ButtonAnimation(string arg, int on)
    {  
        if(on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }
    private string RaycastFunct2DCamera(Vector3 tach)
    {        
        RaycastHit hit;

        Ray ray = hudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
       
        // Returns the name of the first collider within 30 units, or an empty string.
        if(Physics.Raycast(ray, out hit, 30.0f))
        {           
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }

}
