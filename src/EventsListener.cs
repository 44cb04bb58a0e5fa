/*
 * Hooks private handlers onto LevelManager's static events while the component is enabled; only
 * the win handler acts, raising the "OpenLevel" PlayerPrefs value by one. KlikaNaBaner plays a
 * click, sets LevelManager.allowTimer and runs SkloniBaner. SkloniBaner hides PreCompleteBanner,
 * messages a Komunikacija object when one exists, then deactivates the banner.
 */
using UnityEngine;
using System.Collections;

public class EventsListener : MonoBehaviour {
	private int currentLevel;
	private void OnEnable() {
		LevelManager.OnMapState += OnMapState;
		LevelManager.OnEnterGame += OnEnterGame;
		LevelManager.OnLevelLoaded += OnLevelLoaded;
		LevelManager.OnMenuPlay += OnMenuPlay;
		LevelManager.OnMenuComplete += OnMenuComplete;
		LevelManager.OnStartPlay += OnStartPlay;
		LevelManager.OnWin += OnWin;
		LevelManager.OnLose += OnLose;
	}
	
	/// <summary>
	/// Removing each handler mirrors OnEnable, so the static events keep no reference to a disabled
	/// listener.
	/// </summary>
	private void OnDisable() {
		LevelManager.OnMapState -= OnMapState;
		LevelManager.OnEnterGame -= OnEnterGame;
		LevelManager.OnLevelLoaded -= OnLevelLoaded;
		LevelManager.OnMenuPlay -= OnMenuPlay;
		LevelManager.OnMenuComplete -= OnMenuComplete;
		LevelManager.OnStartPlay -= OnStartPlay;
		LevelManager.OnWin -= OnWin;
		LevelManager.OnLose -= OnLose;
	}

	private void OnMapState() {

	}
	
	private void OnEnterGame() {

	}
	
	private void OnLevelLoaded() {
		
	}
	
	private void OnMenuPlay() {
		
	}
	
	private void OnMenuComplete() {
		
	}
	
	private void OnStartPlay() {}
	
	private void OnWin() {


		// PlayerPrefs.GetInt returns 0 for a missing key, so a missing key becomes 1; a stored 4
		// becomes 5.
		currentLevel = PlayerPrefs.GetInt("OpenLevel");

		Debug.Log("currentlevel = " + currentLevel);
		
		PlayerPrefs.SetInt("OpenLevel",currentLevel + 1);
		
	}
	
	private void OnLose() {

	}
	
	public void KlikaNaBaner(){
		SoundBase.Instance.PlaySound(SoundBase.Instance.click);
		Debug.Log("KlikaNaBaner");
		StartCoroutine("SkloniBaner");
		
		LevelManager.allowTimer = true;
		
	}
	
	IEnumerator SkloniBaner(){
		
		GameObject.Find("PreCompleteBanner").GetComponent<Animation>().Play("bannerCompleteHide");
		

		if(GameObject.Find("Komunikacija") != null ){
			
			GameObject.Find("Komunikacija").SendMessage("PrikaziInterstitalReklamu","diamonds_splash_kliknuonareklamu");
		}
	
	
		// The short wait lets the hide animation start before the banner object is switched off.
		yield return new WaitForSeconds(0.01f);
		

	
		GameObject.Find("NoviMeniji").transform.Find("PreCompleteBanner").gameObject.SetActive(false);
	}

	

}
