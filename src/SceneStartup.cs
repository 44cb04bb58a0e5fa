/*
 * Counts app launches in PlayerPrefs and, on the fourth launch, shows the rating screen unless "R"
 * is nonzero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class SceneStartup : MonoBehaviour
{
    public GameObject rate1ekran;

    /// <summary>
    /// Static, so it survives scene reloads and only the first Start per run counts a launch.
    /// </summary>
    public static bool prviUlaz = true;
 

    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("Unity_Ads_Log-------->Start: Ispred ShowInterstitial");

        if (prviUlaz)
        {
            prviUlaz = false;
            // Defaults to 1, so the fourth launch reads 4.
            int sesija = PlayerPrefs.GetInt("sesijaNova", 1);
            if (sesija == 4 && PlayerPrefs.GetInt("R", 0) == 0)
            {
                rate1ekran.SetActive(true);

            }
            sesija = sesija + 1;
            PlayerPrefs.SetInt("sesijaNova", sesija);
        }

        

    }

   

    public void ShowAd()
    {

    }

    void OnDestroy()
    {

    }
}
