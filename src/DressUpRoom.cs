/*
 * Runs the dress-up screen. On enable it resets the room state, shows the current element of
 * category 0 and badges every category that has unseen elements. Update raycasts through the HUD
 * camera on press and again on release, and acts only when both rays hit the same button. Category
 * and arrow buttons step through elements via ClickOnNonCostumesButton or ClickOnCostumesButton,
 * which then refresh the active marker, the name text, the select-button state and the badges. The
 * select button's paid, video and unlock paths end the same way: mark the element bought, make it
 * active for its category, show Selected and set Constants.promenioOutFit.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DressUpRoom : MonoBehaviour {
	public AnimationsController animacije;
	public DressUpCharacter logicScript;
	public MainSceneManager mainSceneManager;
	public ScreenFlowController screenFlowController;
	/// <summary>
	/// The trailing numbers do not always match the category index that Update passes: btn_Naocare
	/// opens category 3, btn3_Kostimi opens category 2, btn_UpperOutfit 7, btn_LowerOutfit 8,
	/// btn_FacePaint 5, btn3_KapeKose 4 and btn_CipeleDugme 6.
	/// </summary>
	public Transform btn_Oci;//0
	public Transform btn_Krzna;//1
	public Transform btn_Naocare;//2
	public Transform btn3_Kostimi;//3
	public Transform btn_UpperOutfit;//4
	public Transform btn_LowerOutfit;//5
	public Transform btn_FacePaint;//6
	public Transform btn3_KapeKose;//7
	public Transform btn_OgrliceDugme;//8
	public Transform btn_CipeleDugme;//9
	/// <summary>
	/// The left and right arrows step within the category stored in activeButtonIndex, or within
	/// the costume category when aktivanIndeks is 2.
	/// </summary>
	public Transform btnLeft;
	public Transform btnRight;
	public Transform btnExit;
	/// <summary>
	/// A tap on btnSelect runs ClickedSelectedButton. What that tap does depends on the state the
	/// logic script reports for the element being viewed.
	/// </summary>
	public Transform btnSelect;
	//dodatna dugmad
	public Transform btnSminkanje;
	public Transform btnManikir;
	public Transform btnVisit;
	public Transform btnScreenshot;
	public Transform btnshopZaCoins;
	public Transform btnshopZaDiamonds;
	
	//************scrini************

	public ScreenShotController screenShootKontroler;
	
	//************private************
	private Transform tempTransform;//koristi se za kontroladu pritiska na dugme. Da li se nakon spustanja dugmeta nalazi na istom mestu kao i pre pritiska.
	//************public************
	public GameObject[] activeButtons;
	/// <summary>
	/// Indexed by category, in the same order as the list from
	/// GetCategoryIndecesAndElementsNumberForUnseenElements. Child 1 of each badge may hold a Text
	/// that shows the unseen count.
	/// </summary>
	public GameObject[] newItemBadges;
	/// <summary>
	/// Shown while a step lands on an unseen element. Hidden at the start of every step and
	/// whenever the select button switches to Selected.
	/// </summary>
	public GameObject newItemDugme;
	/// <summary>
	/// A hint shown only on the first enable ever, and hidden again by the first press in Update.
	/// </summary>
	public GameObject strelica;
	/// <summary>
	/// Written only by ButtonSetActive. The arrow handlers read it to know which non-costume
	/// category to step.
	/// </summary>
	private int activeButtonIndex;//mora da se poklope sa kategorijama kod SetActiveButton(0,false);
	/// <summary>
	/// Static, so it keeps its value across scene objects. IspitajIPosaljiNaFireBase sets it to
	/// false when the stored snapshot of active elements changes.
	/// </summary>
	public static bool jednomPosaljiNaFirebase = true;
	public enum NextOrPrev{
	   next = 0,
	   previous = 1
	};

	public static bool outfitBoys;
	public static bool outfitGirls;
	public Text ElementName;//ovde stavi canvas>konrtola>buttons>tekst u kojem ispisuje trenutno selektovano ime i broj elementa
	/// <summary>
	/// Dialogs and the return to the main scene go through the ScreenFlowController fetched from
	/// this transform, though the video dialogs use the screenFlowController field.
	/// </summary>
	public Transform ControlFlow;
	/// <summary>
	/// Coin and diamond debits go through the CoinsController on this transform.
	/// </summary>
	public Transform ControlCoins;
	/// <summary>
	/// Update builds its press and release rays from this camera at the mouse position.
	/// </summary>
	public Camera HUDCamera;
	/// <summary>
	/// Shown only while the element being viewed is premium (see PodesiZvezdicu).
	/// </summary>
	public GameObject zvezdica;

	private bool firstTime = true;

	/// <summary>
	/// Mirrored one to one onto SelectButtonInterface.SelectButtonType in SetSelectButton, except
	/// that LockedUntil maps to LockedUntilLevel.
	/// </summary>
	public enum SelectButtonType
	{
		Selected=0,
		LockedUntil=1,
		Select=2,
		Premium=3,
		Buy=4,
		PremiumChestCode=5,
		InstallGame=6,
		PremiumChest7Days=7,
		Video=8,
		Diamonds=9
	};

	/// <summary>
	/// Hold the direction of the last arrow press; after any arrow press exactly one of them is
	/// true.
	/// </summary>
	bool bilaDesno, bilaLevo;
	/// <summary>
	/// kliknuoNa is the name of the transform hit on press. pom keeps that name so the release
	/// animation targets the same object.
	/// </summary>
	private string kliknuoNa=string.Empty, pom=string.Empty;
	/// <summary>
	/// The category opened by the last category button. A value of 2 sends arrows and the select
	/// button down the costume path.
	/// </summary>
	int aktivanIndeks;
	/// <summary>
	/// Set in Start, so resume refreshes in OnApplicationPause can only happen after Start has run.
	/// </summary>
	private bool pauzaDozvoljena;
	


	void Start()
	{
		pauzaDozvoljena = true;
	}

	void OnEnable()
	{
		// The swinging and wheel music theme is started and the music flags are reset only when
		// Constants.poceloLjuljanje is false.
		if(Constants.poceloLjuljanje){
			
		}else{
			MusicController._instance.SwingingAndTheWheelMusicTheme();
			MusicController._instance.ResetAllBools();
		}
		


		// Stays true for as long as this object is enabled; OnDisable clears it.
		Constants.dressUpSobaAktivna = true;
		RenderSettings.ambientLight = Color.white;
		animacije.PlayDressUpIdle();
		// Reset to 0 so the arrows and the select button match the category 0 marker that
		// MarkNonCostumesButton sets below.
		aktivanIndeks = 0;
		
		// Badges and arrows are refreshed first. Then category 0 is shown at its current index
		// before MarkNonCostumesButton and SetElementText read the current element, so the name
		// and button state describe what is on screen.
		CheckNewElements();
		ActivateArrows();
		logicScript.ViewElement(0,logicScript.getCurrentElementIndex(0));
		MarkNonCostumesButton(0);
		SetElementText(logicScript.GetCurrentElementName());

		// The presence of the key is the only check. Its value is never read, so the hint appears
		// once per install.
		if (!PlayerPrefs.HasKey("strelicaDressUpPrviPut"))
		{
			//upisivanje vrednosti u kljuc strelicaDressUpPrviPut da bi znali da nije prvi put
			PlayerPrefs.SetString("strelicaDressUpPrviPut", "sss");
			//ukljuci strelicu levo i desno za prikaz celog ekrana sa gardorbama
			strelica.SetActive(true);	
		}
		else
		{
			strelica.SetActive(false);
		}
		
	}

	void CheckNewElements()
	{
		// Every badge is hidden first, so a category whose count fell to zero loses its badge.
		foreach( GameObject obj in newItemBadges){
			obj.gameObject.SetActive(false);
		}
		//proveri da li ima nov item u svakoj od kategorija da ne bi bila prazna node
		// Each list entry is matched to the badge at the same position, so newItemBadges must have
		// at least as many entries as categories returned.
		List<int> temp = logicScript.GetCategoryIndecesAndElementsNumberForUnseenElements();
		// Example: a returned list of [0, 3, 0] leaves badges 0 and 2 hidden and shows badge 1
		// with the text "3".
		for (int i=0; i<temp.Count; i++) {
			if(temp[i]>0){
				newItemBadges[i].SetActive(true);
				// If child 1 has no Text, the badge is still shown, just without a count.
				if( newItemBadges[i].transform.GetChild(1).GetComponent<Text>()!=null)
					newItemBadges[i].transform.GetChild(1).GetComponent<Text>().text = "" + temp[i];
			}
		}
	}

	/// <summary>
	/// The branch is chosen by the first predicate that matches, in this order: selectable, coin
	/// buyable, diamond buyable, video, premium chest, locked. The order differs from
	/// SetAppropriateSelectButton, where Selected and LockedUntil are checked before Select.
	/// </summary>
	void ClickedSelectedButton()
	{
		// The interface sound plays only when the element is not already selected; activation runs
		// in both cases.
		if (logicScript.IsCurrentElementSelect()) {//mogucnost selektovanja
			Debug.Log("Item je vec bio izabran nekada");
			if(logicScript.IsCurrentElementSelected()){

			}
			else{
				//zvuk
				SoundController.soundController.PlayInterfaceSound(0);
			}
			
			// The active prop is set first and then the category's active data, both with the
			// current category and that category's current element index. Every success path in
			// this class repeats this pair.
			logicScript.SetActiveProp (logicScript.getCurrentCategoryIndex (), logicScript.getCurrentElementIndex (logicScript.getCurrentCategoryIndex ()));
			logicScript.SetActiveDataForCategory (logicScript.getCurrentCategoryIndex ());
			SetSelectButton(SelectButtonType.Selected);
			Constants.promenioOutFit = true;
		} else if (logicScript.IsCurrentElementBuyable ()) {//mogucnost kupovine
			Debug.Log("Item moze da kupi : "+Constants.brojKoina);
			// Coin purchase succeeds when the price is no more than the balance, including an
			// exact match.
			if (logicScript.getCurrentElementPrice() <= Constants.brojKoina) {//dovoljno dovedno coinsa da bi ga kupio
				SoundController.soundController.PlayInterfaceSound(5);
				ControlCoins.GetComponent<CoinsController> ().DecreaseNumberOfCoins (logicScript.getCurrentElementPrice());
				
				logicScript.SetCurrentElementBought ();

				logicScript.SetActiveProp (logicScript.getCurrentCategoryIndex (), logicScript.getCurrentElementIndex (logicScript.getCurrentCategoryIndex ()));
				logicScript.SetActiveDataForCategory (logicScript.getCurrentCategoryIndex ());
				SetSelectButton(SelectButtonType.Selected);
				Constants.promenioOutFit = true;
				animacije.BoughtClothes();
				 
			} else {
				// Converts the coin shortfall to diamonds and rounds to the nearest integer.
				// Example with a rate of 100: a price of 700 and a balance of 200 leave 500
				// missing, which becomes 5 diamonds. Any shortfall of 100 coins or less is forced
				// to 1 diamond, so 40 missing costs 1.
				int coinsNedstaje = logicScript.getCurrentElementPrice()-Constants.brojKoina;
				float diamondsDoNovca = (((float)coinsNedstaje/Constants.cenaDijamantaUKoinima));
				diamondsDoNovca = Mathf.RoundToInt(diamondsDoNovca);
				if(coinsNedstaje<=100)
					diamondsDoNovca = 1;
				// SetOnEnd runs before either dialog opens, whichever one it is.
				logicScript.SetOnEnd();
				// The shortfall and the diamond count are stored in Constants for the exchange
				// dialog; BuyItem later debits brojDijamantaZaTrade.
				if(Constants.brojDijamanata>=diamondsDoNovca){
					Constants.brojKoinaKojiFaleDoCene = coinsNedstaje;
					Constants.brojDijamantaZaTrade = (int)diamondsDoNovca;
					ControlFlow.GetComponent<ScreenFlowController>().TurnOnExchangeDialog();	
				}else{
					ControlFlow.GetComponent<ScreenFlowController>().TurnOnNotEnoughDiamondsDialog();
				}
			}
		}else if (logicScript.IsCurrentElementBuyableForDiamonds ()) {//mogucnost kupovine za dijamante
			// Here getCurrentElementPrice is compared with the diamond balance, so for these
			// elements the price is counted in diamonds.
			if (logicScript.getCurrentElementPrice() <= Constants.brojDijamanata) {//dovoljno dovedno dijamanata da bi ga kupio
				SoundController.soundController.PlayInterfaceSound(5);
				ControlCoins.GetComponent<CoinsController> ().DecreaseNumberOfDiamonds (logicScript.getCurrentElementPrice());
				
				logicScript.SetCurrentElementBought ();

				logicScript.SetActiveProp (logicScript.getCurrentCategoryIndex (), logicScript.getCurrentElementIndex (logicScript.getCurrentCategoryIndex ()));
				logicScript.SetActiveDataForCategory (logicScript.getCurrentCategoryIndex ());
				SetSelectButton(SelectButtonType.Selected);
				Constants.promenioOutFit = true;
				animacije.BoughtClothes();
				
			} else {
				logicScript.SetOnEnd();
				ControlFlow.GetComponent<ScreenFlowController>().TurnOnNotEnoughDiamondsDialog();
			}
		} else if (logicScript.IsCurrentElementForVideo ()) {//mogucnost reklame
			// With no connection, only the no-internet dialog opens.
			if (Constants.ImaNet == false) {
				//upali poruku da nema neta za video
				screenFlowController.NoInternetConnectionDialog();
			} else {
				// The first video tap ever shows the explanatory dialog and writes the key. Later
				// taps play the ad through the object named "Komunikacija", if one is found, and
				// log a start event.
				if(!PlayerPrefs.HasKey("WatchVideoDialogDressUp")){
					Constants.gledajVideoZaOdecu=true;
					screenFlowController.WatchVideoDialog();
					PlayerPrefs.SetString("WatchVideoDialogDressUp", "dressup");
				}else if(GameObject.Find("Komunikacija")!=null){
					//logika koja se desava nakon ubacivanja videa
					GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("dressup");	
					GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("rw_dressup_start");	
				}
							
			}	
		}else if (logicScript.IsCurrentElementForPremiumChest7Days()||logicScript.IsCurrentElementForPremiumChestCode ()) {//mogucnost premium chesta
		}else if (logicScript.IsCurrentElementLocked()) {//mogucnost otljucavanja
			// The diamond price and the unlock level go into static fields for the unlock dialog;
			// UnlockNowItem later charges that stored diamond amount.
			Debug.Log("Zakljucan Upali Locked Unitil Level");
			//upali dialog za unlock uz cenu
			Constants.brojDijamanataZaUnlockNow = logicScript.getCurrentElementPriceDiamonds();
			logicScript.SetOnEnd();
			UnlockNowDialog.whatLevel = logicScript.getCurrentElementUnlockLvl();
			ControlFlow.GetComponent<ScreenFlowController>().TurnOnUnlockNowDialog();
		
		}
		
	}

	/// <summary>
	/// Called by name through Invoke, so renaming it breaks the delayed calls. The reward is stored
	/// in Constants before the dialog opens, and the notification is removed afterwards.
	/// </summary>
	private void ShowBestLookRewardDialog(){
		Constants.nagradaZaNajboljiIzgled = logicScript.BestLookRewardCoins ();
		screenFlowController.TurnOnBestLookRewardDialog ();
		logicScript.RemoveBestLookRewardNotif ();
	}

	/// <summary>
	/// Finishes the locked-element path. It charges the diamonds that ClickedSelectedButton stored,
	/// then marks the element unlocked and bought before activating it.
	/// </summary>
	public void UnlockNowItem(){
		ControlCoins.GetComponent<CoinsController>().DecreaseNumberOfDiamonds(Constants.brojDijamanataZaUnlockNow);
		SoundController.soundController.PlayInterfaceSound(5);
		//primeni vrednost da je otkljucano
		logicScript.setCurrentElementUnlockedNow();
		logicScript.SetCurrentElementBought();
		logicScript.SetActiveProp (logicScript.getCurrentCategoryIndex (), logicScript.getCurrentElementIndex (logicScript.getCurrentCategoryIndex ()));
		logicScript.SetActiveDataForCategory (logicScript.getCurrentCategoryIndex ());
		SetSelectButton(SelectButtonType.Selected);
		Constants.promenioOutFit = true;
		// The reward dialog opens 1.5 seconds later and only when the logic script reports a best
		// look reward.
		if (logicScript.HasBestLookReward ())
			Invoke ("ShowBestLookRewardDialog",1.5f);
	}

	/// <summary>
	/// Finishes the exchange path. It debits the entire coin balance plus the traded diamonds; for
	/// example, a balance of 200 toward a price of 700 debits 200 coins and the stored diamond
	/// count.
	/// </summary>
	public void BuyItem(){
		ControlCoins.GetComponent<CoinsController>().DecreaseNumberOfCoins(Constants.brojKoina);
		ControlCoins.GetComponent<CoinsController>().DecreaseNumberOfDiamonds(Constants.brojDijamantaZaTrade);
		SoundController.soundController.PlayInterfaceSound(5);
		logicScript.SetCurrentElementBought();
		logicScript.SetActiveProp (logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex (logicScript.getCurrentCategoryIndex()));
		logicScript.SetActiveDataForCategory (logicScript.getCurrentCategoryIndex ());
		SetSelectButton(SelectButtonType.Selected);
		Constants.promenioOutFit=true;
		animacije.BoughtClothes();
		if (logicScript.HasBestLookReward ())
			Invoke ("ShowBestLookRewardDialog",1.5f);
	}

	/// <summary>
	/// Finishes the video path with the same activation steps as a purchase but without any debit.
	/// </summary>
	public void OdgledaoVideoZaDressUp(){
		SoundController.soundController.PlayInterfaceSound(5);
		logicScript.SetCurrentElementBought();
		logicScript.SetActiveProp (logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex (logicScript.getCurrentCategoryIndex()));
		logicScript.SetActiveDataForCategory (logicScript.getCurrentCategoryIndex ());

		SetSelectButton(SelectButtonType.Selected);
		Constants.promenioOutFit=true;
		animacije.BoughtClothes();
		if (logicScript.HasBestLookReward ())
			Invoke ("ShowBestLookRewardDialog",1.5f);
	}

	void OnDisable()
	{
      // Paired with the true set in OnEnable.
      Constants.dressUpSobaAktivna=false;
	}

	/// <summary>
	/// Always marks button 0, whatever category is current.
	/// </summary>
	void MarkCostumesButton()
	{	
		ButtonSetActive(0);
		SetElementText(logicScript.GetCurrentElementName());
		SetAppropriateSelectButton();
	}
	void MarkNonCostumesButton(int  categoryIndex)
	{	
		ButtonSetActive(categoryIndex);
		SetElementText(logicScript.GetCurrentElementName());
		SetAppropriateSelectButton();
	}
	/// <summary>
	/// Unlike the non-costume version, it always honours the direction. A forward step prefers an
	/// unseen element and shows newItemDugme; a backward step ignores unseen elements.
	/// </summary>
	void ClickOnCostumesButton(int category, NextOrPrev nextOrPrev)
	{

		ActivateArrows();
		newItemDugme.SetActive(false);

		if (nextOrPrev == NextOrPrev.next) {
			if(logicScript.getUnseenElements(category).Count > 0){
				newItemDugme.SetActive(true);
				logicScript.ViewNextUnseenElement (category);
			}else{
				logicScript.ViewNextElement (category);
			}
		} else {
			logicScript.ViewPrevElement (category);
		}

		ButtonSetActive(category);
		SetElementText(logicScript.GetCurrentElementName());
		SetAppropriateSelectButton();
		CheckNewElements();
	}

	/// <summary>
	/// Switching to another category always steps forward, preferring an unseen element, whatever
	/// nextOrPrev says; only inside the same category is the direction honoured. Example: the
	/// current category is 0 and btn_Krzna is tapped, so category 1 differs and its next (unseen,
	/// if any) element is shown.
	/// </summary>
	public void ClickOnNonCostumesButton(int  categoryIndex, NextOrPrev nextOrPrev)
	{

		ActivateArrows();
		newItemDugme.SetActive(false);

		if (categoryIndex!=logicScript.getCurrentCategoryIndex ()) {//ako se radi o prvom izvrsavanju... u drugim se mora dodati else tako da se izvrsava ovo dole
			if(logicScript.getUnseenElements(categoryIndex).Count > 0){
				newItemDugme.SetActive(true);
				Debug.Log ("razlicit je:________________getUnseenElements: "+logicScript.getUnseenElements(categoryIndex).Count);
				logicScript.ViewNextUnseenElement (categoryIndex);
			}else{
				Debug.Log ("ovo ne valja za costumes jer na pocetku getCurrentElementIndex vraca 1000 i ne postavi nista");
				//indeks>broj clemenata nece ispisati ime kako treba...
				logicScript.ViewNextElement (categoryIndex);
			}
		} else {//da se resi problem od nazad stolica... naprednije di je prebacio sa jednog na drugo dugme pre        !!!!!!!!!!!!!!!!!kups slova ostace ovako
			if (nextOrPrev == NextOrPrev.next) {
				if(logicScript.getUnseenElements(categoryIndex).Count > 0){
					newItemDugme.SetActive(true);
					logicScript.ViewNextUnseenElement (categoryIndex);
				}else{
					logicScript.ViewNextElement (categoryIndex);
				}
			} else {
				logicScript.ViewPrevElement (categoryIndex);
			}
		}

		// After the step, the marker, the name, the select button and the badges are recomputed in
		// this order from the new current element.
		ButtonSetActive(categoryIndex);
		SetElementText(logicScript.GetCurrentElementName());
		SetAppropriateSelectButton();
		CheckNewElements();
	}

	void DeActivateArrows()
	{
		btnLeft.gameObject.SetActive(false);
		btnRight.gameObject.SetActive(false);
	}
	void ActivateArrows()
	{
		btnLeft.gameObject.SetActive(true);
		btnRight.gameObject.SetActive(true);
	}

	


	//interaktivna HUD dugmad

	void ButtonSetActive(int buttonIndex)//markiraj koje je dugme aktivno
	{
		//ispocetka svecoj stavi false
		for (int i=0; i<activeButtons.Length; i++) {
			activeButtons[i].SetActive(false);
		}
		//pa na kraju samo koji treba da se podesi postavi na true
		activeButtons[buttonIndex].SetActive(true);
		// The index must be valid for activeButtons; the arrow handlers reuse it as the category
		// to step.
		activeButtonIndex = buttonIndex;
	}

	void DeactivateColoringButtons()
	{

	}

	public void ColorStuff(int colorIndex)
	{

	}

	void ActivateColoringButtons(int testCategoryIndex, NextOrPrev nextOrPrev)
	{

	}

	void ActivateColoringButtonsForCurrentElement(int testCategoryIndex)
	{

	}

	//**********************************************
	public void PodesiStanjeOtkljucavanja()//kad stavi otkljucano samo na true, za odmrzavanje kostima
	{
		// Redraws the marker, the name, the select button and the badges for the current category
		// without stepping to another element.
		ButtonSetActive (logicScript.getCurrentCategoryIndex ());
		SetElementText (logicScript.GetCurrentElementName ());
		SetAppropriateSelectButton ();
		CheckNewElements();
	}

	public void SetElementText(string texttt)
	{
		ElementName.text = texttt;
	}


	//APPROPRIATE BUTTON SETTINGS!!!!!!!!!!!!!!!!!!!!!!!!!
	public void  SetAppropriateSelectButton()//ovaj za premium koristi
	{
		// The first matching state wins, so a selected element shows Selected even if it is also
		// locked. If no predicate matches, the button keeps its previous state.
		if (logicScript.IsCurrentElementSelected())
			SetSelectButton(SelectButtonType.Selected);
		else if (logicScript.IsCurrentElementLocked())
			SetSelectButton(SelectButtonType.LockedUntil);
		else if (logicScript.IsCurrentElementSelect())
			SetSelectButton(SelectButtonType.Select);
		else if (logicScript.IsCurrentElementForPremiumChestCode())
			SetSelectButton(SelectButtonType.PremiumChestCode);
		else if (logicScript.IsCurrentElementForPremiumChest7Days())
			SetSelectButton(SelectButtonType.PremiumChest7Days);
		else if (logicScript.IsCurrentElementBuyable())
			SetSelectButton(SelectButtonType.Buy);
		else if (logicScript.IsCurrentElementBuyableForDiamonds())
			SetSelectButton(SelectButtonType.Diamonds);
		else if (logicScript.IsCurrentElementForVideo ())
			SetSelectButton (SelectButtonType.Video);
	}
	
	/// <summary>
	/// Buy and Diamonds also write the price, and LockedUntil writes the unlock level. Only
	/// Selected hides newItemDugme. Premium and InstallGame are only shown when a caller passes
	/// them directly.
	/// </summary>
	public void SetSelectButton(SelectButtonType selectButtType)//ovaj za uticanaje u dugme
	{
		if(selectButtType == SelectButtonType.Selected){
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Selected);
			newItemDugme.SetActive(false);
		}else if(selectButtType == SelectButtonType.LockedUntil){
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.LockedUntilLevel);
			btnSelect.GetComponent<SelectButtonInterface>().SetUnlockAtLevelText(logicScript.getCurrentElementUnlockLvl());
		}else if(selectButtType == SelectButtonType.PremiumChestCode){
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.PremiumChestCode);
		}else if(selectButtType == SelectButtonType.PremiumChest7Days){
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.PremiumChest7Days);
		}else if(selectButtType == SelectButtonType.InstallGame){
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.InstallGame);
		}else if(selectButtType == SelectButtonType.Select){
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Select);
		}else if(selectButtType == SelectButtonType.Premium){
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Premium);
		}else if(selectButtType == SelectButtonType.Buy){
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Buy);
			btnSelect.GetComponent<SelectButtonInterface>().SetBuyPriceText(logicScript.getCurrentElementPrice());
		}else if(selectButtType == SelectButtonType.Diamonds){
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Diamonds);
			btnSelect.GetComponent<SelectButtonInterface>().SetBuyPriceTextDiamonds(logicScript.getCurrentElementPrice());
		}else if(selectButtType == SelectButtonType.Video){
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Video);
		}
	}
	//!!!!!!!!!!!!!!!!!!!!!!!!!!






	void Update()
	{
		// Escape is ignored while a dialog is open or a styling animation is running; otherwise
		// the main scene manager is told first and then Exit runs.
		if (Input.GetKeyUp(KeyCode.Escape) && !Constants.dialogActive && !Constants.animcijaDokMenjaStajlinge)
			{
				mainSceneManager.OnReturnToMainSceneButtonClick();
				Exit();
			}

		// On press the hint is hidden, the hit object's press animation starts and, when the hit
		// is one of the known buttons, it is remembered in tempTransform for the release check.
		if (Input.GetMouseButtonDown(0))//touch faza kad prvi put stisne
			{
			strelica.SetActive(false);
            Ray ray = HUDCamera.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			
			
			if (Physics.Raycast (ray, out hit)) {
				kliknuoNa = hit.transform.name;
				AnimacijaDugmeta(kliknuoNa,0);
					if (hit.transform == btn_Oci) {
						tempTransform = btn_Oci;
					} else if (hit.transform == btn_Krzna) {
						tempTransform = btn_Krzna; 
					} else if (hit.transform == btn_Naocare) {
						tempTransform = btn_Naocare; 
					} else if (hit.transform == btn3_Kostimi) {
						tempTransform = btn3_Kostimi; 
					} else if (hit.transform == btn_UpperOutfit) {
						tempTransform = btn_UpperOutfit; 
					} else if (hit.transform == btn_LowerOutfit) {
						tempTransform = btn_LowerOutfit; 
					} else if (hit.transform == btn_FacePaint) {
						tempTransform = btn_FacePaint; 
					} else if (hit.transform == btn3_KapeKose) {
						tempTransform = btn3_KapeKose; 
					} else if (hit.transform == btn_CipeleDugme) {
						tempTransform = btn_CipeleDugme; 
					} else if (hit.transform == btn_OgrliceDugme) {
						tempTransform = btn_OgrliceDugme; 
					} else	if (hit.transform == btnLeft) {
						tempTransform = btnLeft; 
					} else	if (hit.transform == btnRight) {
						tempTransform = btnRight; 
					} else	if (hit.transform == btnSelect) {
						tempTransform = btnSelect; 
					} else	if (hit.transform == btnExit) {
						tempTransform = btnExit; 
					}else	if (hit.transform == btnSminkanje) {
						tempTransform = btnSminkanje; 
					}else	if (hit.transform == btnManikir) {
						tempTransform = btnManikir; 
					}else	if (hit.transform == btnVisit) {
						tempTransform = btnVisit; 
					}else	if (hit.transform == btnScreenshot) {
						tempTransform = btnScreenshot; 
					}else	if (hit.transform == btnshopZaCoins) {
						tempTransform = btnshopZaCoins; 
					}else	if (hit.transform == btnshopZaDiamonds) {
						tempTransform = btnshopZaDiamonds; 
					}
			}
		} else if (Input.GetMouseButtonUp(0))//touch faza kad otpusti prst-mis->to je kao da je odcitao vrednost sa slajdera
			{
			// The release animation uses the name saved at press time, even when the release ray
			// misses.
			Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
			AnimacijaDugmeta(kliknuoNa,1);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit)) {
				// A tap counts only if press and release hit the same transform, so dragging off a
				// button cancels it.
				if (hit.transform == tempTransform) { //ulazi samo ako je trenutna pozicija klika ista kao i pocetna.
					// Each category button sets the costume flag and aktivanIndeks, steps its
					// category forward, updates the premium star and sends a turn target through
					// the static fields of DressUpRotationModel. The target Y is 175, except 145
					// for costumes and the lower outfit.
					if (hit.transform == btn_Oci) {//ovde se pomenjaju indeksi i slicno za stvari u zavisnosti na kom se dugmencetu kliknulo!!!!

						SoundController.soundController.PlayInterfaceSound(0);
						logicScript.PodesiCostumesSelectedBool(false);
						aktivanIndeks = 0;
						ClickOnNonCostumesButton(0,NextOrPrev.next);
						if (!Constants.zabranaKlika) {
						}
							PodesiZvezdicu();
						DressUpRotationModel.endRotation = false;
						DressUpRotationModel.defaultRotationOnY = 175;
						DressUpRotationModel.lerpToPosition = true;
					} else if (hit.transform == btn_FacePaint) {
						logicScript.PodesiCostumesSelectedBool(false);
						SoundController.soundController.PlayInterfaceSound(0);
						aktivanIndeks = 5;
						ClickOnNonCostumesButton(5,NextOrPrev.next);
						if (!Constants.zabranaKlika) {
						}
						PodesiZvezdicu();
							DressUpRotationModel.endRotation = false;
							DressUpRotationModel.defaultRotationOnY = 175;
							DressUpRotationModel.lerpToPosition = true;
					} else if (hit.transform == btn_Krzna) {//ovde se pomenjaju indeksi i slicno za stvari u zavisnosti na kom se dugmencetu kliknulo!!!!
						SoundController.soundController.PlayInterfaceSound(0);
						logicScript.PodesiCostumesSelectedBool(false);
						aktivanIndeks = 1;
						ClickOnNonCostumesButton(1, NextOrPrev.next);
						// Only categories 1, 2, 6, 7 and 8 play the change-clothes animation, and
						// only while Constants.zabranaKlika is false.
						if (!Constants.zabranaKlika) {
							animacije.ChangeClothes();
						}
							PodesiZvezdicu();
						DressUpRotationModel.endRotation = false;
						DressUpRotationModel.defaultRotationOnY = 175;
						DressUpRotationModel.lerpToPosition = true;
					} else if (hit.transform == btn_Naocare) {//ovde se pomenjaju indeksi i slicno za stvari u zavisnosti na kom se dugmencetu kliknulo!!!!
						SoundController.soundController.PlayInterfaceSound(0);
						logicScript.PodesiCostumesSelectedBool(false);
						aktivanIndeks = 3;
						ClickOnNonCostumesButton(3, NextOrPrev.next);
						if (!Constants.zabranaKlika) {
						}
							PodesiZvezdicu();
						DressUpRotationModel.endRotation = false;
						DressUpRotationModel.defaultRotationOnY = 175;
						DressUpRotationModel.lerpToPosition = true;
					} else if (hit.transform == btn3_Kostimi) {//ovde se pomenjaju indeksi i slicno za stvari u zavisnosti na kom se dugmencetu kliknulo!!!!
						SoundController.soundController.PlayInterfaceSound(0);
						logicScript.PodesiCostumesSelectedBool(true);
						aktivanIndeks = 2;
						ClickOnCostumesButton(2,NextOrPrev.next);
						if (!Constants.zabranaKlika) {
							animacije.ChangeClothes();
						}
							PodesiZvezdicu();
						DressUpRotationModel.endRotation = false;
						DressUpRotationModel.defaultRotationOnY = 145;
						DressUpRotationModel.lerpToPosition = true;
					} else if (hit.transform == btn_UpperOutfit) {//ovde se pomenjaju indeksi i slicno za stvari u zavisnosti na kom se dugmencetu kliknulo!!!!
						logicScript.PodesiCostumesSelectedBool(false);
						SoundController.soundController.PlayInterfaceSound(0);
						aktivanIndeks = 7;
						ClickOnNonCostumesButton(7, NextOrPrev.next);
						if (!Constants.zabranaKlika) {
							animacije.ChangeClothes();
						}
							PodesiZvezdicu();
						DressUpRotationModel.endRotation = false;
						DressUpRotationModel.defaultRotationOnY = 175;
						DressUpRotationModel.lerpToPosition = true;
					} else if (hit.transform == btn_LowerOutfit) {//ovde se pomenjaju indeksi i slicno za stvari u zavisnosti na kom se dugmencetu kliknulo!!!!
						logicScript.PodesiCostumesSelectedBool(false);
						SoundController.soundController.PlayInterfaceSound(0);
						aktivanIndeks = 8;
						ClickOnNonCostumesButton(8, NextOrPrev.next);
						if (!Constants.zabranaKlika) {
							animacije.ChangeClothes();
						}
							PodesiZvezdicu();
						DressUpRotationModel.endRotation = false;
						DressUpRotationModel.defaultRotationOnY = 145;
						DressUpRotationModel.lerpToPosition = true;
					} else if (hit.transform == btn3_KapeKose) {//ovde se pomenjaju indeksi i slicno za stvari u zavisnosti na kom se dugmencetu kliknulo!!!!
						SoundController.soundController.PlayInterfaceSound(0);
						logicScript.PodesiCostumesSelectedBool(false);
						aktivanIndeks = 4;
						ClickOnNonCostumesButton(4, NextOrPrev.next);
						if (!Constants.zabranaKlika) {
						}
							PodesiZvezdicu();
						DressUpRotationModel.endRotation = false;
						DressUpRotationModel.defaultRotationOnY = 175;
						DressUpRotationModel.lerpToPosition = true;
					} else if (hit.transform == btn_CipeleDugme) {//ovde se pomenjaju indeksi i slicno za stvari u zavisnosti na kom se dugmencetu kliknulo!!!!
						SoundController.soundController.PlayInterfaceSound(0);
						logicScript.PodesiCostumesSelectedBool(false);
						aktivanIndeks = 6;
						ClickOnNonCostumesButton(6, NextOrPrev.next);
						if (!Constants.zabranaKlika) {
							animacije.ChangeClothes();
						}
							PodesiZvezdicu();
						DressUpRotationModel.endRotation = false;
						DressUpRotationModel.defaultRotationOnY = 175;
						DressUpRotationModel.lerpToPosition = true;
					} else if (hit.transform == btnLeft) {
						Strelica(false);
							SoundController.soundController.PlayInterfaceSound(2);
							// Both outcomes of the aktivanIndeks>7 test do the same thing:
							// category 2 steps costumes backward, and any other category steps
							// activeButtonIndex backward.
							if(aktivanIndeks>7){
								//doslo se do kostima ili renderer link... da ne bi skrolovalo
								if (aktivanIndeks == 2){
									logicScript.PodesiCostumesSelectedBool(true);
									ClickOnCostumesButton(aktivanIndeks, NextOrPrev.previous);
								}else{
									logicScript.PodesiCostumesSelectedBool(false);
									ClickOnNonCostumesButton(activeButtonIndex, NextOrPrev.previous);
								}
							}else{
								if (aktivanIndeks == 2){
									logicScript.PodesiCostumesSelectedBool(true);
									ClickOnCostumesButton(aktivanIndeks, NextOrPrev.previous);
								}else{
									logicScript.PodesiCostumesSelectedBool(false);
									ClickOnNonCostumesButton(activeButtonIndex, NextOrPrev.previous);
								}
							} 

							

						if (!Constants.zabranaKlika) {
							// On arrow steps the animation plays only for aktivanIndeks 2, 6, 7 or
							// 8, which leaves out category 1 even though its own button plays it.
							if (aktivanIndeks != 5 && aktivanIndeks != 4 && aktivanIndeks != 3 && aktivanIndeks != 1 && aktivanIndeks != 0)//ovde ovako jer ugnezdavanje sa isto stanje* nece onda moze
								animacije.ChangeClothes();
						}

							PodesiZvezdicu();
					} else if (hit.transform == btnRight) {
						Strelica(true);
							SoundController.soundController.PlayInterfaceSound(2);
							if(aktivanIndeks>7){
								//doslo se do kostima ili renderer link... da ne bi skrolovalo
								if (aktivanIndeks == 2){
									logicScript.PodesiCostumesSelectedBool(true);
									ClickOnCostumesButton(aktivanIndeks, NextOrPrev.next);
								}else{
									logicScript.PodesiCostumesSelectedBool(false);
									ClickOnNonCostumesButton(activeButtonIndex, NextOrPrev.next);
								}
							}else{
								if (aktivanIndeks == 2){
									logicScript.PodesiCostumesSelectedBool(true);
									ClickOnCostumesButton(aktivanIndeks, NextOrPrev.next);
								}else{
									logicScript.PodesiCostumesSelectedBool(false);
									ClickOnNonCostumesButton(activeButtonIndex, NextOrPrev.next);
								}
							} 

						if (!Constants.zabranaKlika) {
							if (aktivanIndeks != 5 && aktivanIndeks != 4 && aktivanIndeks != 3 && aktivanIndeks != 1 && aktivanIndeks != 0)//ovde ovako jer ugnezdavanje sa isto stanje* nece onda moze
								animacije.ChangeClothes();
						}
							PodesiZvezdicu();
					} else if (hit.transform == btnSelect) {
							// The costume flag is set from aktivanIndeks before
							// ClickedSelectedButton reads the element state.
							if (aktivanIndeks == 2) {
							logicScript.PodesiCostumesSelectedBool (true);
							} else {
								logicScript.PodesiCostumesSelectedBool (false);
							}
							ClickedSelectedButton();
					} else if (hit.transform == btnExit) {
							SoundController.soundController.PlayInterfaceSound(0);
							Exit();
						
					} else if (hit.transform == btnManikir) {
							// Below the required level the tap does nothing.
							if(Constants.level >= Constants.mogucManikirNivo){
								PlayerPrefs.SetString("rukaNokti","sss");
								Constants.manikirIzDressUp=true;
							}else{
								
							}
						
					} else if (hit.transform == btnSminkanje) {
							// Below the required level the tap does nothing.
							if(Constants.level >= Constants.moguceSminkanjeNivo){
								PlayerPrefs.SetString("rukaManikir","sss");
								Constants.sminkanjeIzDressUp=true;
							}else{
								
							}
					
					} else if (hit.transform == btnVisit) {
							Constants.facebookEkranIzDressUp = true;
					
					} else if (hit.transform == btnScreenshot) {
							SoundController.soundController.PlayInterfaceSound(4);
							Constants.screenShotIzDressUp=true;
							screenShootKontroler.TakeScreenShot();
					} else	if (hit.transform == btnshopZaCoins) {
							// The coin and diamond shop buttons set the same flag, with only the
							// sound as well.
							SoundController.soundController.PlayInterfaceSound(8);
							Constants.shopIzDressUp=true;
					}else	if (hit.transform == btnshopZaDiamonds) {
							SoundController.soundController.PlayInterfaceSound(8);
							Constants.shopIzDressUp=true;
					}
				}		
			}
		}
	}

	/// <summary>
	/// A right press leaves bilaDesno true and bilaLevo false, and a left press the reverse; the
	/// inner checks do not change that outcome.
	/// </summary>
	void Strelica(bool right)
	{
		if (right) {
			if (bilaDesno == false) {
				//onemoguci pomeranje								
				bilaDesno = true;	
			} 
			bilaLevo = false;
		}else{
			if (bilaLevo == false) {
				//onemoguci pomeranje								
				bilaLevo = true;	
			} 
			bilaDesno = false;
		}
	}


	void OnApplicationPause(bool paused){
		// Runs only on resume (paused is false), and starts the coroutine by its name.
		if (pauzaDozvoljena && !paused) {
			StartCoroutine("OsveziPrikazDugmica");
		}
	}

	IEnumerator OsveziPrikazDugmica(){
		// Waits 0.1 seconds before recomputing the select button, so the button reflects the
		// element state after the app returns.
		yield return new WaitForSeconds(.1f);
		SetAppropriateSelectButton();
	}

	void Exit(){
		// Does nothing while a styling animation runs. Otherwise it clears the costume flag, ends
		// and reloads the active data in the logic script, then returns to the main scene, in that
		// order.
		if (!Constants.animcijaDokMenjaStajlinge) {
			logicScript.PodesiCostumesSelectedBool(false);
			logicScript.SetOnEnd ();
			logicScript.GetActiveData ();
				
			VratiUPrethodnuSobu();
		}
	}

	void VratiUPrethodnuSobu()
	{
		ControlFlow.GetComponent<ScreenFlowController>().TurnOnMainScene();
	}


	void PodesiZvezdicu()
	{
		// The star follows the element being viewed, so it is refreshed after every step.
		if(logicScript.IsCurrentElementPremium()){
			zvezdica.SetActive(true);
		}else{
			zvezdica.SetActive(false);
		}
	}

	void IspitajIPosaljiNaFireBase()
	{
		// Builds one entry per dogArray element, such as "2#0#5#" for three entries, from stored
		// characterActive keys, falling back to the logic script's active index when a key is
		// absent.
		string slanje = string.Empty;
		for(int i=0;i<logicScript.dogArray.Length;i++){
			string txt = PlayerPrefs.GetInt("characterActive"+i, logicScript.getActiveElementIndex(i)).ToString();//ako ne postoji u sistemu uzmi default onaj koji je iz OnEnable 
			slanje +=  txt + "#";
		}

		string proveri = PlayerPrefs.GetString("PoslatoNaFirebase",string.Empty);
		// Only a snapshot that differs from the stored one is saved, and only then is the static
		// flag cleared.
		if (proveri != slanje) {
			jednomPosaljiNaFirebase = false;
			PlayerPrefs.SetString("PoslatoNaFirebase",slanje);
		}
	}

	void PrintColorArray(Color[] colorsForMenu)
	{
		string poruka = string.Empty;
		for (int i=0;i<colorsForMenu.Length;i++) {
			poruka+=" "+colorsForMenu[i].ToString();
		}
	}

	void AnimacijaDugmeta(string arg, int on)
	{
		// Press stores the name and sets the Animator bool "dugmePritisnuto" on the first active
		// object found with that name. Release clears it on the object named by the stored pom,
		// whatever arg is passed.
		if (on == 0) {//pocetak klika
			pom=arg;
			if (GameObject.Find(pom)!=null&&GameObject.Find(pom).GetComponent<Animator>()!=null) {
				//animiraj dugme pocetak klika
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}else{//kraj klika
			if (GameObject.Find(pom)!=null&&GameObject.Find(pom).GetComponent<Animator>()!=null) {
				//animiraj dugme kraj klika
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	
}
