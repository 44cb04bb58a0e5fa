using UnityEngine;

public class PauseScriptConnect : MonoBehaviour {



	public AudioSource KlikZvuk;

	string rez;

	private string pom = string.Empty;
	public GameObject loader;
	public Camera smashCamera;

	private void Start(){


	}



	private string ProveriBubbleZaEksterneIgre(){

		#if  UNITY_ANDROID
			return "da";
		#else
			return "nema";
		#endif

	}


	void OnEnable(){
		LevelManager.THIS.gameStatus = GameState.Pause;
	}
	
	void Update () {
		
		if(Input.GetKeyUp(KeyCode.Escape)){

			if(Constants.Chartboost==false){
				Time.timeScale = 1f;
				LevelManager.THIS.gameStatus = GameState.Playing;
				this.gameObject.SetActive(false);
			}else if(GameObject.Find("Komunikacija") != null ){

				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");

			}


		}

		if(Input.GetMouseButtonDown (0))
		{
			rez = RaycastFunct(Input.mousePosition);
			
			Debug.Log("KLIK NA " + rez);
			
			if (rez!=string.Empty)
			{
				AnimacijaDugmeta(rez,0);
			}
		}
		else if  (Input.GetMouseButtonUp (0))
		{
			if (rez!=string.Empty)
			{
				string hitInfo = RaycastFunct(Input.mousePosition);
				
				if (rez==hitInfo)
				{
					
					
					if(hitInfo=="RestartDugme")
					{
						KlikZvuk.Play();
						
						Time.timeScale = 1f;
						LevelManager.GlobalScore = 0;

						Application.LoadLevel(Application.loadedLevel);
					
					}
					else if (hitInfo=="ExitDugme")
					{
						
						KlikZvuk.Play();


						Time.timeScale = 1f;


						loader.SetActive(true);



						
					}
					else if (hitInfo=="ResumeDugme")
					{
						
						KlikZvuk.Play();
						
						
						Time.timeScale = 1f;
						LevelManager.THIS.gameStatus = GameState.Playing;


						this.gameObject.SetActive(false);

					}
					else if (hitInfo=="ResumeDugme1")
					{
						
						KlikZvuk.Play();
						
						
						Time.timeScale = 1f;
						LevelManager.THIS.gameStatus = GameState.Playing;


						this.gameObject.SetActive(false);

					}
					else if (hitInfo=="HowToDugme")
					{
						KlikZvuk.Play();
					}
					else if (hitInfo=="SoundOnOffDugme")
					{

						if ((MiniGamesSoundButton.soundButtonInstance != null) && (MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>()!=null))
						{
							MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>().SoundButtonClicked();
						}
						KlikZvuk.Play();

					}
					else if (hitInfo=="emmaDugme")
					{
						
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.petappone");

					}
					else if (hitInfo == "oscarDugme")
					{
						
						 Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.petapptwo");
					}
					else if (hitInfo == "mashaDugme")
					{
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.petappthree");

					}
					else if (hitInfo == "ladyDogDugme")
					{
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.petappfour");

					}

				}
			}
			
			AnimacijaDugmeta(rez,1);
		}
	}




	void AnimacijaDugmeta(string arg, int on)
	{
		#pragma warning disable CS0162
		if (on==0)
		{
			pom=arg;
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}
		else
		{
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
		#pragma warning restore CS0162
	}
	
	string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = smashCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
		if (Physics.Raycast(ray, out hit, 30)) {
			return hit.transform.name;
		}
		return string.Empty;
	}
}
