using UnityEngine;

public class MenuFailedScript : MonoBehaviour {
	
	public GameObject krajEkran;
	public GameObject doubleCoinsEkran;


	public GameObject doubleCoinsEkran2;
	
	void OnEnable() {
	

		if(LevelManager.THIS.CoinsWon != 0){

			#if  UNITY_IPHONE  ||  UNITY_ANDROID
			if(Constants.imaVideoReklame){


				krajEkran.SetActive(false);
				doubleCoinsEkran.SetActive(true);

			}else{
				doubleCoinsEkran.SetActive(false);
				krajEkran.SetActive(true);
			}
			#endif
		}else{
			#pragma warning disable CS0162
			doubleCoinsEkran.SetActive(false);

			#pragma warning restore CS0162
			krajEkran.SetActive(true);
		}



	}

	

	public void OdgledaoVideoConncet()
	{


		LevelManager.THIS.CoinsWonREAL +=	LevelManager.THIS.CoinsWonREAL;

		PlayerPrefs.SetInt("brojKoina",PlayerPrefs.GetInt("brojKoina") + LevelManager.THIS.CoinsWonREAL / 2);

		krajEkran.SetActive(true);
		doubleCoinsEkran.SetActive(false);	
		doubleCoinsEkran2.SetActive(false);
	}
}
