/*
 * Lets the player pick the interface language from a row of flag buttons. OnEnable highlights the
 * flag whose index in namesLocation holds the saved "jezik" name. A tap on a button named
 * LanguageButton followed by two digits saves that index's name, relocalizes all texts through ls
 * and returns to settings. As in the other dialogs, a tap counts only when the press and the
 * release raycasts hit the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageDialog : MonoBehaviour {
	public Camera hudCamera;

	public ScreenFlowController screenFlowController;
	public LanguageControlScript ls;
	public static int numberOfLanguages = 0;

	private string res2dCamera;

	public Image[] countryFlags;
	public Color greenColor, brownColor;

	public Text arabicText;

	/// <summary>
	/// Index i here must match flag i in countryFlags and the two digits in the name of button i.
	/// </summary>
	private readonly string[] namesLocation = {"Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski" , "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski",
		"Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski"};
	/// <summary>
	/// Name of the currently marked language, used to ignore a tap on the language that is already
	/// active.
	/// </summary>
	private string lastLanguage = string.Empty;

	string pom = string.Empty;


	void OnEnable()
	{
		CheckLanguage ();
		Constants.dialogOverDialogActive = true;
	}

	void Start () {
		arabicText.GetComponent<Text>().text = ArabicSupport.ArabicFixer.Fix (arabicText.GetComponent<Text>().text);
	}

	void OnDisable()
	{
		Constants.dialogOverDialogActive = false;
	}

	/// <summary>
	/// Marks the flag whose namesLocation entry equals the saved name, with Engleski used when
	/// nothing is saved. If none of the first countryFlags.Length names matches, index 1 is marked
	/// and lastLanguage is left unchanged.
	/// </summary>
	void CheckLanguage()
	{
		string language = PlayerPrefs.GetString ("jezik", "Engleski");
		int markedLanguage = 1;
		for (int i = 0; i < countryFlags.Length; i++) {
			if (namesLocation [i] == language) {
				markedLanguage = i;
				lastLanguage = namesLocation [i];
			}
		}
		for (int j = 0; j < countryFlags.Length; j++) {
			if (j == markedLanguage) {
				countryFlags [j].color = greenColor;
			} else {
				countryFlags [j].color = brownColor;
			}
		}
	}

	/// <summary>
	/// Recolors the flags, then saves the name and reads it back to relocalize the texts before
	/// returning to settings.
	/// </summary>
	void ChangeLanguage(int languageNum)
	{
		Debug.Log ("Change Language: " + languageNum);
		for (int i = 0; i < countryFlags.Length; i++) {
			if (i == languageNum) {
				countryFlags [i].color = greenColor;
			} else {
				countryFlags [i].color = brownColor;
			}
		}
		PlayerPrefs.SetString ("jezik", namesLocation [languageNum]);
		ls.LocalizeAllTexts (PlayerPrefs.GetString ("jezik", "Engleski"));
		screenFlowController.TurnOnSettings ();
	}

	void Update () {

		if (Input.GetKeyUp(KeyCode.Escape)){
			if (Constants.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			} else {
				screenFlowController.TurnOnSettings ();
			}
		}

		if (Input.GetMouseButtonDown(0))
		{
			res2dCamera = RaycastFunct2DCamera (Input.mousePosition);
			ButtonAnimation (res2dCamera, 0);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string curent = RaycastFunct2DCamera (Input.mousePosition);
			if (res2dCamera == curent) {
				ClickOn2DObject (curent);
			}
			ButtonAnimation (res2dCamera, 1);
		}
	}

	void ClickOn2DObject(string objName){
		if (objName.Contains ("LanguageButton")) {
			SoundController.soundController.PlayInterfaceSound (0);
			// "LanguageButton" is 14 characters long, so the next two characters give the index:
			// LanguageButton03 parses to 3, which selects Ruski. Button names need exactly two
			// digits at that position.
			string number = objName.Substring (14, 2);
			int numberParsed = int.Parse (number);

			if (namesLocation [numberParsed] != lastLanguage) {
				lastLanguage = namesLocation [numberParsed];
				ChangeLanguage (numberParsed);
			}
		} else if (objName == "xButtonLanguage") {
			SoundController.soundController.PlayInterfaceSound (0);
			screenFlowController.TurnOnSettings ();
		}
	}

	// FUNCTIONS FOR BUTTON ANIMATION
	void ButtonAnimation (string arg, int on) {
		if (on == 0) {
			pom = arg;
			if(GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator>() != null){
				GameObject.Find (pom).GetComponent<Animator> ().SetBool("dugmePritisnuto", true);
			}
		} else {
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator>() != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool("dugmePritisnuto", false);
			}
		}
	}

	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		Ray raycast = hudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);

		if (Physics.Raycast (raycast, out hit, 30.0f)) {
			return hit.transform.name;
		}

		return string.Empty;
	}
}
