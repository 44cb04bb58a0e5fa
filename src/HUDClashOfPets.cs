/*
 * Shows a zero score and the saved coin total when the HUD starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDClashOfPets : MonoBehaviour {

    public Text scoreTXT;
    public Text coinsTXT;

    void Start()
    {
        scoreTXT.text = 0.ToString();
        coinsTXT.text = PlayerPrefs.GetInt("brojKoina", 0).ToString();
    }

}
