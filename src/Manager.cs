/*
 * Runs a single-player tic-tac-toe round against a bot on a 3×3 board held in the Stanje array,
 * and tracks results, coins and mission progress. Update turns mouse press and release pairs on
 * named colliders into cell moves or button actions. A cell move goes through Unesi, which draws
 * the marks, checks for a win or a full board, and otherwise schedules BotIgra after a short
 * delay. BotIgra tries a difficulty-dependent chain of strategies: attack, defence, centre,
 * diagonal and random. Each of the first four may be passed over at random, more often on lower
 * difficulties. A finished round goes to SacekajIResetuj, which updates counters, awards coins,
 * saves stats in PlayerPrefs and shows a message; the board is cleared only when the OK button
 * calls NastaviIgru, and the shared mozeDaIgra flag blocks cell clicks while the bot waits or a
 * result is shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;
/// <summary>
/// Inspector arrays are indexed by board position. PoljaXPolja and PoljaYPolja cover cells 0–8,
/// Linije covers the eight winning lines, and tabovi, regularTexts and whiteTexts cover the three
/// difficulty tabs.
/// </summary>
public class Manager : MonoBehaviour
{
	public AudioSource zvukPotez, zvukPobedioSi, zvukIzgubioSi, zvukNeresno;
	public GameObject PobedioText,NereshenoText,PorukaX,PorukaY;

	int brojIgara;
	public GameObject GornjiSingle,GornjiMulti,Obelezi;
	public GameObject[] Tezine;
	public GameObject Multiplayer,Poruka;

	/// <summary>
	/// Result counters saved by SacuvajStatistiku and restored by UcitajStatistiku. The X set
	/// counts human wins (outcome 3, a line of 0s), and the O set counts bot wins (outcome 1).
	/// brojPobedaNaTezini is not persisted.
	/// </summary>
	private int brojPobedaNaTezini,brojPobedaX, brojPobedaO, brojNereseno;
	private int brojPobedaXEasy, brojPobedaOEasy, brojNeresenoEasy;
	private int brojPobedaXMedium, brojPobedaOMedium, brojNeresenoMedium;
	private int brojPobedaXHard, brojPobedaOHard, brojNeresenoHard;
	private int brojPobedaXExpert, brojPobedaOExpert, brojNeresenoExpert;
	private string[] JePobedio = {"wins!","wins!","Gagne!","Gewinnt!","Vince!","Gana!","Ganha!","выигранный!","Kazanır!","Wygrywa!","Vyhrává!","wint!","vinner!","je pobedio","je pobedio","nyeri!","Vyhrá!","wins!","Victorii!","печели","는 이긴다!","の勝ち！","κερδίζει","Vinder!","Voittaa!","Vinner!","Menang!"};
	private string[] Neresheno = {"Draw","Draw","Match nul","Remis","Pareggio","Sorteo","Empate","обращает","Berabere","Remis","Remíza","Gelijkspel","Oavgjort","Nerešeno","Neriješeno","Eldöntetlen","Remíza","Draw","Remiză","равен резултат","무승부","引き分け","Ισοπαλία","Uafgjort","Tasapeli","Uavgjort","Seri"};

	private bool BotPrvi,BotPobedio;

	/// <summary>
	/// Eight line highlights, in the order ProveriKrajIgre checks them: 0–2 are rows, 3–5 are
	/// columns, 6 is the 0-4-8 diagonal and 7 is the 2-4-6 diagonal.
	/// </summary>
	public GameObject[] Linije;
	/// <summary>
	/// Marks placed this round by either side; reaching 9 with no winner ends the round as a draw.
	/// </summary>
	private int brojPoteza;
	/// <summary>
	/// Board cells, indexed as row*3+column: -1 means empty, 0 a human mark, 1 a bot mark. For
	/// example, cell 5 is row 1, column 2.
	/// </summary>
	public int[] Stanje;
	/// <summary>
	/// Bot difficulty, from 1 to 4. It selects the strategy chain in BotIgra, the random skip odds
	/// inside each strategy, and which counters and coin rewards a result goes to.
	/// </summary>
	private int Tezina = 1;
	/// <summary>
	/// Name of the collider under the pointer at mouse-down, compared in Update with the one under
	/// the pointer at mouse-up.
	/// </summary>
	string rez = string.Empty;
	private Material save;
	private bool PoceoSingle,PoceoMulti,igrac2,KrajIgre;
	/// <summary>
	/// Gates cell clicks in Update. It is cleared while the bot waits and while a result is shown,
	/// and set again by SacekajBotu and NastaviIgru.
	/// </summary>
	bool mozeDaIgra = true;
	bool Single = true;
	bool igraPrvi = true;
	bool Igrac1 = true;
	bool playedAttack,playedDefence;
	/// <summary>
	/// pom remembers the name of the pressed object, so AnimacijaDugmeta can release the same one.
	/// </summary>
	int[][] mat; string pom=string.Empty;
	public AudioSource zvukPozadina;
	public GameObject WonCoins;
	public Text porukaCoins, ukupnoCoins;
	/// <summary>
	/// Consecutive easy-mode wins this session; an easy loss or draw sets it back to 0.
	/// </summary>
	private int brojPobeda;
	/// <summary>
	/// Medium-mode wins this session; nothing in this class resets it.
	/// </summary>
	private int brojPobedaMediumMod;
	/// <summary>
	/// Per-cell mark objects for human (0) and bot (1) marks, indexed like Stanje.
	/// </summary>
	public GameObject[] PoljaXPolja,PoljaYPolja;
	
	public GameObject crossPromoCeo;
	public GameObject[] games;	
	
	public GameObject pauzaDialog;
	public GameObject loader;
	
	public GameObject[] tabovi;
	public GameObject[] regularTexts;
	public GameObject[] whiteTexts;
	
	public AudioSource DugmeZvuk;
	public AudioSource ZvukEasy;
	public AudioSource ZvukMedium;
	public AudioSource ZvukHard;

	public Camera mainCamera;

	void ResetujStatistiku(){
		PlayerPrefs.SetInt ("brojPobedaX", 0);
		PlayerPrefs.SetInt ("brojPobedaO", 0);
		PlayerPrefs.SetInt ("brojNereseno", 0);
		
		PlayerPrefs.SetInt ("brojPobedaXEasy", 0);
		PlayerPrefs.SetInt ("brojPobedaOEasy", 0);
		PlayerPrefs.SetInt ("brojNeresenoEasy", 0);
		
		PlayerPrefs.SetInt ("brojPobedaXMedium", 0);
		PlayerPrefs.SetInt ("brojPobedaOMedium", 0);
		PlayerPrefs.SetInt ("brojNeresenoMedium", 0);
		
		PlayerPrefs.SetInt ("brojPobedaXHard", 0);
		PlayerPrefs.SetInt ("brojPobedaOHard", 0);
		PlayerPrefs.SetInt ("brojNeresenoHard", 0);
		
		PlayerPrefs.SetInt ("brojPobedaXExpert", 0);
		PlayerPrefs.SetInt ("brojPobedaOExpert", 0);
		PlayerPrefs.SetInt ("brojNeresenoExpert", 0);
	}
	
	/// <summary>
	/// Treats the presence of the brojPobedaX key as proof that all fifteen keys exist. On a first
	/// run it only writes zeros, leaving the fields at their default 0.
	/// </summary>
	public void UcitajStatistiku(){
		if (PlayerPrefs.HasKey("brojPobedaX")) {
			brojPobedaX = PlayerPrefs.GetInt ("brojPobedaX");
			brojPobedaO = PlayerPrefs.GetInt ("brojPobedaO");
			brojNereseno = PlayerPrefs.GetInt ("brojNereseno");
			
			brojPobedaXEasy = PlayerPrefs.GetInt ("brojPobedaXEasy");
			brojPobedaOEasy = PlayerPrefs.GetInt ("brojPobedaOEasy");
			brojNeresenoEasy = PlayerPrefs.GetInt ("brojNeresenoEasy");
			
			brojPobedaXMedium = PlayerPrefs.GetInt ("brojPobedaXMedium");
			brojPobedaOMedium = PlayerPrefs.GetInt ("brojPobedaOMedium");
			brojNeresenoMedium = PlayerPrefs.GetInt ("brojNeresenoMedium");
			
			brojPobedaXHard = PlayerPrefs.GetInt ("brojPobedaXHard");
			brojPobedaOHard = PlayerPrefs.GetInt ("brojPobedaOHard");
			brojNeresenoHard = PlayerPrefs.GetInt ("brojNeresenoHard");
			
			brojPobedaXExpert = PlayerPrefs.GetInt ("brojPobedaXExpert");
			brojPobedaOExpert = PlayerPrefs.GetInt ("brojPobedaOExpert");
			brojNeresenoExpert = PlayerPrefs.GetInt ("brojNeresenoExpert");
		} else {
			PlayerPrefs.SetInt ("brojPobedaX", 0);
			PlayerPrefs.SetInt ("brojPobedaO", 0);
			PlayerPrefs.SetInt ("brojNereseno", 0);
			
			PlayerPrefs.SetInt ("brojPobedaXEasy", 0);
			PlayerPrefs.SetInt ("brojPobedaOEasy", 0);
			PlayerPrefs.SetInt ("brojNeresenoEasy", 0);
			
			PlayerPrefs.SetInt ("brojPobedaXMedium", 0);
			PlayerPrefs.SetInt ("brojPobedaOMedium", 0);
			PlayerPrefs.SetInt ("brojNeresenoMedium", 0);
			
			PlayerPrefs.SetInt ("brojPobedaXHard", 0);
			PlayerPrefs.SetInt ("brojPobedaOHard", 0);
			PlayerPrefs.SetInt ("brojNeresenoHard", 0);
			
			PlayerPrefs.SetInt ("brojPobedaXExpert", 0);
			PlayerPrefs.SetInt ("brojPobedaOExpert", 0);
			PlayerPrefs.SetInt ("brojNeresenoExpert", 0);
		}
	}
	/// <summary>
	/// Writes the same fifteen keys that UcitajStatistiku reads; it is called after every round
	/// result.
	/// </summary>
	void SacuvajStatistiku(){
		PlayerPrefs.SetInt ("brojPobedaX", brojPobedaX);
		PlayerPrefs.SetInt ("brojPobedaO", brojPobedaO);
		PlayerPrefs.SetInt ("brojNereseno", brojNereseno);
		
		PlayerPrefs.SetInt ("brojPobedaXEasy", brojPobedaXEasy);
		PlayerPrefs.SetInt ("brojPobedaOEasy", brojPobedaOEasy);
		PlayerPrefs.SetInt ("brojNeresenoEasy", brojNeresenoEasy);
		
		PlayerPrefs.SetInt ("brojPobedaXMedium", brojPobedaXMedium);
		PlayerPrefs.SetInt ("brojPobedaOMedium", brojPobedaOMedium);
		PlayerPrefs.SetInt ("brojNeresenoMedium", brojNeresenoMedium);
		
		PlayerPrefs.SetInt ("brojPobedaXHard", brojPobedaXHard);
		PlayerPrefs.SetInt ("brojPobedaOHard", brojPobedaOHard);
		PlayerPrefs.SetInt ("brojNeresenoHard", brojNeresenoHard);
		
		PlayerPrefs.SetInt ("brojPobedaXExpert", brojPobedaXExpert);
		PlayerPrefs.SetInt ("brojPobedaOExpert", brojPobedaOExpert);
		PlayerPrefs.SetInt ("brojNeresenoExpert", brojNeresenoExpert);
	}
	
	/// <summary>
	/// Each Start reports one play toward four mission counters. It then sets the global volume,
	/// shows the saved coin total, loads stats and empties the board before the bot may open.
	/// </summary>
	void Start () {
		if(MissionsMainController.missionControl != null)
		{
			MissionsMainController.missionControl.MissionCompleted(MissionsMainController.missionName.Mission21_Play_the_game_Tic_tac_Toe_5_times_today, 1, 0);
		}
		
		if(MissionsMainController.missionControl != null)
		{
			MissionsMainController.missionControl.MissionCompleted(MissionsMainController.missionName.Mission31_Challenge_yourself_today_and_play_Tic_Tac_Toe_10_times_today, 1, 0);
		}
		
		if(MissionsMainController.missionControl != null)
		{
			MissionsMainController.missionControl.MissionCompleted(MissionsMainController.missionName.Mission42_Earn_coins_and_get_your_pet_something_pretty_by_playing_the_game_Tic_Tac_Toe_15_times_today, 1, 0);
		}
		
		if(MissionsMainController.missionControl != null)
		{
			MissionsMainController.missionControl.MissionCompleted(MissionsMainController.missionName.Mission51_Keep_yourself_busy_and_play_Tic_tac_Toe_20_times_today_Youll_earn_many_coins, 1, 0);
		}
		
		// Music defaults to on (1) when the key is missing; any other stored value mutes all
		// audio.
		if(PlayerPrefs.GetInt("MuzikaOn", 1) == 1){
			AudioListener.volume = 1;
		}else{
			AudioListener.volume = 0;
		}
		
		int ukCoins = PlayerPrefs.GetInt("brojKoina");
		ukupnoCoins.text =  ukCoins.ToString();
		
		UcitajStatistiku();
		
        // All cells start empty (-1), because 0 would read as a human mark.
        Stanje = new int[9];
        for (int i = 0; i < 9; i++)
        {
            Stanje[i] = -1;
        }
        mat=new int[3][];
        for(int i=0;i<3;i++){
        	mat[i]=new int[3];
        }

        // Random.Range(0,100) yields 0–99, so r<30 gives the bot the first move in 30 of 100
        // cases. That move is played at difficulty 1, since Tezina starts at 1.
        int r = Random.Range(0, 100);
        if(r<30){
        	BotPrvi = true;
        	BotIgra();
        }
        
        // Highlights the easy tab to match the starting difficulty.
        PodesiMarker();
	}
	
	/// <summary>
	/// Fills the empty cells of one line with bot marks. pravac 1 is row red, 2 is column red, 3 is
	/// the 0-4-8 diagonal and 4 is the 2-4-6 diagonal. PlayAttack calls it only when the line holds
	/// exactly one empty cell, so a single mark is placed.
	/// </summary>
	public void Pobedi(int red, int pravac)
	{
		switch (pravac)
		{
			case 1:
				for (int i = 0; i < 3; i++)
					if (Stanje[red*3 + i] == -1)
						Stanje[red*3 + i] = 1;
				break;
			case 2:
				for (int i = 0; i < 3; i++)
					if (Stanje[i*3 + red] == -1)
						Stanje[i*3 + red] = 1;
				break;
			// Takes the first empty cell of 0 and 4, and otherwise falls back to 8, which is the
			// empty one when 0 and 4 are filled.
			case 3:
				if (Stanje[0] == -1)
					Stanje[0] = 1;
				else if(Stanje[4] == -1)
					Stanje[4] = 1;
				else
					Stanje[8] = 1;
				break;
			case 4:
				if (Stanje[2] == -1)
					Stanje[2] = 1;
				else if(Stanje[4] == -1)
					Stanje[4] = 1;
				else
					Stanje[6] = 1;
				break;
		}	
	}
	
	/// <summary>
	/// Same line filling as Pobedi. PlayDefence uses it to put a bot mark into the one empty cell
	/// of a line where the human has two marks.
	/// </summary>
	public void Brani(int red, int pravac)
	{
		switch (pravac)
		{
			case 1:
				for (int i = 0; i < 3; i++)
					if (Stanje[red*3 + i] == -1)
						Stanje[red*3 + i] = 1;
				break;
			case 2:
				for (int i = 0; i < 3; i++)
					if (Stanje[i*3 + red] == -1)
						Stanje[i*3 + red] = 1;
				break;
			case 3:
				if (Stanje[0] == -1)
					Stanje[0] = 1;
				else if(Stanje[4] == -1)
					Stanje[4] = 1;
				else
					Stanje[8] = 1;
				break;
			case 4:
				if (Stanje[2] == -1)
					Stanje[2] = 1;
				else if(Stanje[4] == -1)
					Stanje[4] = 1;
				else
					Stanje[6] = 1;	
				break;
		}	
	}

	public void OdigrajPotez(int x, int y)
	{
	}

	/// <summary>
	/// Looks for a line the bot can complete and plays it. It returns false when skipped or when no
	/// such line exists, so BotIgra falls through to the next strategy.
	/// </summary>
	public bool PlayAttack()
	{
		// Skip odds are 40% at difficulty 1, 20% at 2 and 10% at 3; difficulty 4 never skips.
		int r = Random.Range(0, 100);
		switch (Tezina) {
		case 1:
			if(r<40)
				return false;
			break;
		case 2:
			if(r<20)
				return false;
			break;
		case 3:
			if(r<10)
				return false;
			break;
		}
		// Each line scores +1 per bot mark and -1 per human mark. A sum of 2 can only mean two bot
		// marks and one empty cell: three bot marks give 3, and two bot plus one human give 1.
		int VredRed = 0;
		int VredKolona = 0;
		int VredDijagonala = 0;
		int VredVanDijagonala = 0;

		for (int red = 0; red < 3; red++)
		{
			for (int kolona = 0; kolona < 3; kolona++)
			{
				if (Stanje[red*3 + kolona] == 1)
					VredRed++;
				else if (Stanje[red*3 + kolona] == 0)
					VredRed--;
				
				// Swapping the index order reads column red in the same pass; for example, red 1
				// visits cells 1, 4 and 7.
				if (Stanje[kolona*3 + red] == 1)
					VredKolona++;
				else if (Stanje[kolona*3 + red] == 0)
					VredKolona--;
			}
			// Lines are tried in the order row 0, column 0, row 1, column 1, row 2, column 2, then
			// the two diagonals, and the first hit is played.
			if (VredRed == 2)
			{
				Pobedi(red,1);
				return true;
			}
			if (VredKolona == 2)
			{
				Pobedi(red,2);
				return true;
			}
			// Diagonal sums accumulate over all three passes: red*3+red visits 0, 4, 8, and
			// red*3+|red-2| visits 2, 4, 6.
			if (Stanje[red*3 + red] == 1)
				VredDijagonala++;
			else if (Stanje[red*3 + red] == 0)
				VredDijagonala--;
			
			if (Stanje[red*3 + Mathf.Abs((red - 2))] == 1)
				VredVanDijagonala++;
			else if (Stanje[red*3 + Mathf.Abs((red - 2))] == 0)
				VredVanDijagonala--;
			// Row and column sums must restart for the next red; the diagonal sums must not.
			VredRed = 0; VredKolona = 0;
		}
		
		if (VredDijagonala == 2)
		{
			// Pobedi does not read the row argument for directions 3 and 4.
			Pobedi(10,3);
			return true;
		}
		if (VredVanDijagonala == 2)
		{
			Pobedi(10,4);
			return true;
		}
		return false;
	}
	/// <summary>
	/// Mirror of PlayAttack with the signs swapped: a line sum of 2 now means two human marks and
	/// one empty cell, and Brani blocks it. Skip odds match PlayAttack. Because BotIgra calls
	/// PlayAttack first, a winning move is preferred over a block.
	/// </summary>
	public bool PlayDefence()
	{
		bool brani = true;
		int r = Random.Range(0, 100);

		switch (Tezina) {
		case 1:
			if(r<40)
				return false;
			break;
		case 2:
			if(r<20)
				return false;
			break;
		case 3:
			if(r<10)
				return false;
			break;
		}

		int VredRed = 0;
		int VredKolona = 0;
		int VredDijagonala = 0;
		int VredVanDijagonala = 0;
		
		for (int red = 0; red < 3; red++)
		{
			for (int kolona = 0; kolona < 3; kolona++)
			{
				if (Stanje[red*3 + kolona] == 0)
					VredRed++;
				else if (Stanje[red*3 + kolona] == 1)
					VredRed--;
				
				if (Stanje[kolona*3 + red] == 0)
					VredKolona++;
				else if (Stanje[kolona*3 + red] == 1)
					VredKolona--;
			}
			if (VredRed == 2)
			{
				Brani(red,1);
				return true;
			}
			if (VredKolona == 2)
			{
				Brani(red,2);
				return true;
			}
			if (Stanje[red*3 + red] == 0)
				VredDijagonala++;
			else if (Stanje[red*3 + red] == 1)
				VredDijagonala--;
			
			if (Stanje[red*3 + Mathf.Abs((red - 2))] == 0)
				VredVanDijagonala++;
			else if (Stanje[red*3 + Mathf.Abs((red - 2))] == 1)
				VredVanDijagonala--;
			VredRed = 0; VredKolona = 0;
		}
		if (VredDijagonala == 2)
		{
			Brani(10,3);
			return true;
		}
		if (VredVanDijagonala == 2)
		{
			Brani(10,4);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Takes cell 4 when it is empty. Skip odds are 60%, 30%, 10% and 10% for difficulties 1–4,
	/// though BotIgra never calls it at difficulty 1.
	/// </summary>
	public bool PlayCenter()
	{
		int r = Random.Range(0, 100);
		
		switch (Tezina) {
		case 1:
			if(r<60)
				return false;
			break;
		case 2:
			if(r<30)
				return false;
			break;
		case 3:
			if(r<10)
				return false;
			break;
		case 4:
			if(r<10)
				return false;
			break;
		}
		// Neither 0 nor 1 means the cell is still -1.
		if (Stanje[4] != 0 && Stanje[4] != 1)
		{
			Stanje[4] = 1;
			return true;
		}
		else
			return false;
	}

	/// <summary>
	/// Used only at difficulties 3 and 4. When the human holds both ends of a diagonal, it takes
	/// the first empty edge cell (1, 3, 5, 7); otherwise it takes a free corner in the order 8, 2,
	/// 6, 0.
	/// </summary>
	public bool PlayDiagonal()
	{
		// There is no skip branch for difficulty 4, so r can be anything from 0 to 99 there.
		int r = Random.Range(0, 100);
		
		switch (Tezina) {
		case 1:
			if(r<60)
				return false;
			break;
		case 2:
			if(r<30)
				return false;
			break;
		case 3:
			if(r<10)
				return false;
			break;
		}

		//DIAGONALNI PROTIVNIK
		if((Stanje[0 * 3 + 0] == 0 && Stanje[2*3+2]==0) || (Stanje[0 * 3 + 2] == 0 && Stanje[2*3+0]==0)){
			// r was drawn before the skip check, so at difficulty 3 values 10–30, and at
			// difficulty 4 values 0–30, go to the corner choice instead of the edges. When every
			// edge is filled, the method returns false without trying corners.
			if(r>30){
				if(Stanje[1]==-1){
					Stanje[1]=1;return true;
				}else if(Stanje[3]==-1){
					Stanje[3]=1;return true;
				}else if(Stanje[5]==-1){
					Stanje[5]=1;return true;
				}else if(Stanje[7]==-1){
					Stanje[7]=1;return true;
				}else
					return false;
				
			}
		}
		// Corner 8 is taken only when cell 5 beside it holds no human mark; otherwise the search
		// moves on to 2, 6 and 0.
		if (Stanje[2*3+2] == -1 && Stanje[1*3+2] != 0){
			Stanje[2*3+2] = 1;return true;
		}else if (Stanje[0 * 3 + 2] == -1){
			Stanje[0 * 3 + 2] = 1;return true;
		}
		else if (Stanje[2 * 3 + 0] == -1){
			Stanje[2 * 3 + 0] = 1;return true;
		}
		else if (Stanje[0] == -1){
			Stanje[0] = 1;return true;
		}
		return false;
	}

	/// <summary>
	/// Collects the indices of empty cells into the first z slots of mogXY and marks one of them,
	/// chosen uniformly. For example, with cells 3 and 7 empty, z=2 and Random.Range(0,2) returns 0
	/// or 1, picking cell 3 or 7. It expects at least one empty cell.
	/// </summary>
	public void PlayRandom()
	{
		int z = 0;
		int[] mogXY= new int[9];
		
		for(int i=0;i<9;i++){
			if(Stanje[i]==-1){
				mogXY[z]=i;
				z++;
			}
		}

		int rI = Random.Range (0, z);
		Stanje[mogXY[rI]] = 1;
	}

	/// <summary>
	/// Runs the strategy chain for the current difficulty, stopping at the first strategy that
	/// places a mark; PlayRandom is the last resort. Difficulties 3 and 4 share the same chain and
	/// differ only in the skip odds inside each strategy.
	/// </summary>
	public void BotIgra()
	{
		switch (Tezina) {
		case 1: if (!PlayAttack ())
			if (!PlayDefence ())
				PlayRandom ();
			break;
		case 2: if (!PlayAttack ())
			if (!PlayDefence ())
				if (!PlayCenter ())
					PlayRandom ();
			break;
		case 3: if (!PlayAttack ())
			if (!PlayDefence ())
				if (!PlayCenter ())
					if (!PlayDiagonal ())
						PlayRandom ();
			break;
		case 4: 
			if (!PlayAttack ())
				if (!PlayDefence ())
					if (!PlayCenter ())
						if (!PlayDiagonal ())
							PlayRandom ();
			break;
		}
		
		// Redraws all marks and plays the move sound, then counts the move and checks for a bot
		// line (value 1).
		PromeniPolja();

		brojPoteza++;
		// The win check runs before the nine-move check, so a bot line on the last cell counts as
		// a loss, not a draw.
		if (ProveriKrajIgre(1))
		{ 
			// BotPobedio keeps input locked in SacekajBotu and makes Resetuj give the bot the
			// opening move next round.
			BotPobedio = true;
			StartCoroutine(SacekajIResetuj(2f,1)); 
		}
		else if(brojPoteza == 9)
			StartCoroutine(SacekajIResetuj(2f,2));

	}
	
	/// <summary>
	/// Hides the coin popup whenever this object is disabled, including when switching to the
	/// two-player board.
	/// </summary>
	void OnDisable(){
		if (WonCoins != null) {
			WonCoins.SetActive (false);
		}
	}
	
	/// <summary>
	/// Records a finished round: ishod 1 is a bot win, 2 a draw and 3 a human win. All updates run
	/// as soon as the coroutine starts; the trailing wait ends it with nothing after, and the next
	/// round begins only when OkDugme calls NastaviIgru.
	/// </summary>
	IEnumerator SacekajIResetuj(float t,int ishod)
	{
		mozeDaIgra = false;
		switch(ishod){
		case 1: 
			zvukIzgubioSi.Play ();
			PobedioText.SetActive (true);
			NereshenoText.SetActive (false);
			PorukaX.SetActive (false);
			PorukaY.SetActive (true);
			brojPobedaO++;
			switch (Tezina) {
			case 1:
				brojPobedaOEasy++;
				// An easy loss breaks the easy win streak.
				brojPobeda = 0;
				break;
			case 2:
				brojPobedaOMedium++;
				break;
			case 3:
				brojPobedaOHard++;
				break;
			case 4:
				brojPobedaOExpert++;
				break;
			}
			break;
			
		case 2:
			zvukNeresno.Play ();
			PobedioText.SetActive (false);
			NereshenoText.SetActive (true);
			PorukaX.SetActive (false);
			PorukaY.SetActive (false);
			brojNereseno++;
			switch (Tezina) {
			case 1:
				brojNeresenoEasy++;
				brojPobeda = 0;
				break;
			case 2:
				brojNeresenoMedium++;
				break;
			case 3:
				brojNeresenoHard++;
				break;
			case 4:
				brojNeresenoExpert++;
				break;
			}
			break;
			
			
		case 3:
			{
				//OZNACAVANJE POBEDE
				WonCoins.SetActive (true);
				zvukPobedioSi.Play ();
				PobedioText.SetActive (true);
				NereshenoText.SetActive (false);
				PorukaX.SetActive (true);
				PorukaY.SetActive (false);
				brojPobedaX++;
				
				// Coins added to the saved brojKoina total and the amount credited to the two coin
				// missions are set separately per difficulty: 2 and 2 on easy, 15 and 3 on medium,
				// 20 and 4 on hard, and 20 and 5 at difficulty 4.
				int skupljeniKoini=0;
				switch (Tezina) {
				case 1:
					brojPobedaXEasy++;
					porukaCoins.text="+ 2";
					PlayerPrefs.SetInt("brojKoina",PlayerPrefs.GetInt("brojKoina") + 2);
					skupljeniKoini = 2;

					// Five easy wins in a row make brojPobeda 5 and report the five-win mission.
					// Every later win in the streak reports it again, and from 10 wins on, the
					// ten-win mission is reported too.
					brojPobeda++; 
					if(brojPobeda>=5)
					{
						if(MissionsMainController.missionControl != null)
						{  
							MissionsMainController.missionControl.MissionCompleted(MissionsMainController.missionName.Mission11_Win_5_times_in_a_row_in_Tic_Tac_Toe_game_in_easy_mode, 1, 0);
						}
					}
					if(brojPobeda>=10)
					{
						if(MissionsMainController.missionControl != null)
						{  
							MissionsMainController.missionControl.MissionCompleted(MissionsMainController.missionName.Mission17_Win_10_times_in_a_row_in_Tic_Tac_Toe_game_in_easy_mode, 1, 0);
						}
					}

					break;
				case 2:
					brojPobedaMediumMod++;	
					brojPobedaXMedium++;
					porukaCoins.text="+ 15";
					PlayerPrefs.SetInt("brojKoina",PlayerPrefs.GetInt("brojKoina") + 15);
					skupljeniKoini = 3;

					// Same threshold pattern, applied to the medium win count, which is not reset
					// by a loss.
					if(brojPobedaMediumMod>=5)
					{
						if(MissionsMainController.missionControl != null)
						{  
							MissionsMainController.missionControl.MissionCompleted(MissionsMainController.missionName.Mission19_Win_5_times_in_the_game_Tic_Tac_Toe_in_medium_mode, 1, 0);
						}
					}
					if(brojPobedaMediumMod>=10)
					{
						if(MissionsMainController.missionControl != null)
						{  
							MissionsMainController.missionControl.MissionCompleted(MissionsMainController.missionName.Mission26_Win_10_times_in_the_game_Tic_Tac_Toe_in_medium_mode, 1, 0);
						}
					}
					break;
				case 3:
					brojPobedaXHard++;
					porukaCoins.text="+ 20";
					PlayerPrefs.SetInt("brojKoina",PlayerPrefs.GetInt("brojKoina") + 20);
					skupljeniKoini = 4;
					break;
				case 4:
					brojPobedaXExpert++;
					// Each win at difficulty 4 reports one unit to two win-count missions.
					if(MissionsMainController.missionControl != null)
					{
						MissionsMainController.missionControl.MissionCompleted(MissionsMainController.missionName.Mission33_Have_3_victories_in_the_game_Tic_Tac_Toe_in_hard_mode, 1, 0);
					}
					if(MissionsMainController.missionControl != null)
					{
						MissionsMainController.missionControl.MissionCompleted(MissionsMainController.missionName.Mission47_Have_7_victories_in_the_game_Tic_Tac_Toe_in_hard_mode, 1, 0);
					}
					porukaCoins.text="+ 20";
					PlayerPrefs.SetInt("brojKoina",PlayerPrefs.GetInt("brojKoina") + 20);
					skupljeniKoini = 5;
					break;
				}
				// Counts human wins since the last difficulty change; the difficulty buttons set
				// it back to 0.
				brojPobedaNaTezini++;
				if(MissionsMainController.missionControl != null)
				{
					MissionsMainController.missionControl.MissionCompleted(MissionsMainController.missionName.Mission5_Win_20_coins_by_playing_Tic_Tac_Toe, skupljeniKoini, 0);	
					Debug.Log("Current number of coins collected: "+skupljeniKoini);
				}
				
				if(MissionsMainController.missionControl != null)
				{
					MissionsMainController.missionControl.MissionCompleted(MissionsMainController.missionName.Mission53_Win_50_coins_by_playing_Tic_Tac_Toe, skupljeniKoini, 0);	
				}
				
				// Refreshes the coin label from the saved total that was just updated.
				int ukCoins = PlayerPrefs.GetInt("brojKoina");
				ukupnoCoins.text =  ukCoins.ToString();
			}
			break;
		}
		// Saves all counters, then shows the result panel Poruka.
		SacuvajStatistiku();

		Poruka.SetActive(true);

		yield return new WaitForSeconds(t);
	}
	
	/// <summary>
	/// Runs when OkDugme is released. It hides the result and coin popups, sends two messages to an
	/// object named Komunikacija when one exists, clears the board at the current difficulty and
	/// re-enables cell input.
	/// </summary>
	void NastaviIgru()
	{
		Poruka.SetActive (false);
		WonCoins.SetActive (false);
		if(GameObject.Find("Komunikacija") != null)
			GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","minigame_iksoks_endgame");
		if(GameObject.Find("Komunikacija") != null)
			GameObject.Find("Komunikacija").SendMessage("PrikaziInterstitalReklamu","iksoks");
		Resetuj(Tezina);
		mozeDaIgra = true;

		// Shared counters in Constants record that a mini-game round was finished.
		Constants.odigraoMiniIgricu = true;
		Constants.brojacPartijaMiniGames++;
	}

	/// <summary>
	/// Returns true when any row, column or diagonal holds three copies of vrednost (0 human, 1
	/// bot), and turns on that line's highlight in Linije. It stops at the first match, so only one
	/// line lights up even if two are complete. Passing -1 would match an empty line, so callers
	/// pass 0 or 1.
	/// </summary>
	public bool ProveriKrajIgre(int vrednost)
	{
		if (Stanje[0 * 3 + 0] == Stanje[0 * 3 + 1] && Stanje[0 * 3 + 1] == Stanje[0 * 3 + 2] && Stanje[0 * 3 + 2] == vrednost)
		{
			Linije[0].SetActive(true);
			return true;
		}
		else if (Stanje[1 * 3 + 0] == Stanje[1 * 3 + 1] && Stanje[1 * 3 + 1] == Stanje[1 * 3 + 2] && Stanje[1 * 3 + 2] == vrednost)
		{
			Linije[1].SetActive(true);
			return true;
		}
		else if (Stanje[2 * 3 + 0] == Stanje[2 * 3 + 1] && Stanje[2 * 3 + 1] == Stanje[2 * 3 + 2] && Stanje[2 * 3 + 2] == vrednost)
		{
			Linije[2].SetActive(true);
			return true;
		}
		else if (Stanje[0 * 3 + 0] == Stanje[1 * 3 + 0] && Stanje[1 * 3 + 0] == Stanje[2 * 3 + 0] && Stanje[2 * 3 + 0] == vrednost)
		{
			Linije[3].SetActive(true);
			return true;
		}
		else if (Stanje[0 * 3 + 1] == Stanje[1 * 3 + 1] && Stanje[1 * 3 + 1] == Stanje[2 * 3 + 1] && Stanje[2 * 3 + 1] == vrednost)
		{
			Linije[4].SetActive(true);
			return true;
		}
		else if (Stanje[0 * 3 + 2] == Stanje[1 * 3 + 2] && Stanje[1 * 3 + 2] == Stanje[2 * 3 + 2] && Stanje[2 * 3 + 2] == vrednost)
		{
			Linije[5].SetActive(true);
			return true;
		}
		else if (Stanje[0 * 3 + 0] == Stanje[1 * 3 + 1] && Stanje[1 * 3 + 1] == Stanje[2 * 3 + 2] && Stanje[2 * 3 + 2] == vrednost)
		{
			Linije[6].SetActive(true);
			return true;
		}
		else if (Stanje[0 * 3 + 2] == Stanje[1 * 3 + 1] && Stanje[1 * 3 + 1] == Stanje[2 * 3 + 0] && Stanje[2 * 3 + 0] == vrednost)
		{
			Linije[7].SetActive(true);
			return true;
		}
		
		return false;
	}

	
	/// <summary>
	/// Activates the mark object for every filled cell but never hides any, so Resetuj must turn
	/// them off between rounds.
	/// </summary>
	void PromeniPolja()
	{
		for (int i = 0; i < 9; i++)
		{
			if (Stanje[i] == 0)
				PoljaXPolja[i].SetActive(true);
			else if (Stanje[i] == 1)
				PoljaYPolja[i].SetActive(true);
		}
		
		zvukPotez.Play();
	}
	
	/// <summary>
	/// Applies a human click: writes mark 0 for igrac 0, redraws and counts the move. It ends the
	/// round on a human line (outcome 3) or a ninth move (draw); otherwise it starts SacekajBotu by
	/// name.
	/// </summary>
	void Unesi(int polje,int igrac)
	{
		if (igrac == 0)
		{
			Stanje[polje] = 0;
		}

		PromeniPolja();
		
		brojPoteza++;
		// Checking the win first means a human line completed on the ninth cell counts as a win,
		// not a draw.
		if (ProveriKrajIgre(0))
		{ StartCoroutine(SacekajIResetuj(2f,3)); }
		else if(brojPoteza == 9)
			StartCoroutine(SacekajIResetuj(2f,2));
		else
		{
			StartCoroutine("SacekajBotu");
		}
	}
	
	/// <summary>
	/// Locks cell input for half a second before the bot moves, and unlocks it afterwards unless
	/// the bot has just won.
	/// </summary>
	IEnumerator SacekajBotu()
	{
		mozeDaIgra = false;
		yield return new WaitForSeconds(0.5f);
		BotIgra();
		if (!BotPobedio)
			mozeDaIgra = true;
	}
	
	void ProveriPobedu()
	{

		if (KrajIgre) return;


		if (Single)
		{

		}
	}

	void ProveriPobeduBota()
	{
		if (KrajIgre) return;

	}
	/// <summary>
	/// Shows the easy tab; only the tab highlight changes, not Tezina.
	/// </summary>
	public void PodesiMarker() {
		PostaviTezinu(1);
	}
	/// <summary>
	/// Clears the board, mark objects and line highlights, then sets the difficulty to tez. The bot
	/// then opens if it won the last round, or on a 30% roll. Tezina is set before BotIgra, so the
	/// opening move already uses the new difficulty.
	/// </summary>
	public void Resetuj(int tez)
	{
		for (int i = 0; i < 9; i++)
		{
			Stanje[i] = -1;
			PoljaXPolja[i].SetActive(false);
			PoljaYPolja[i].SetActive(false);
			// Linije holds eight lines (indices 0–7), one fewer than the nine cells, so index 8 is
			// skipped.
			if (i != 8) 
				Linije[i].SetActive(false);
		}

		brojPoteza = 0;
		Tezina = tez;

		int r = Random.Range(0, 100);

		if (BotPobedio||r<30)
		{
			BotIgra();
			BotPrvi = true;
		}

		// Cleared after the opening move so the next round starts without a bot win; an opening
		// move on an empty board cannot complete a line.
		BotPobedio = false;
	}
	
	/// <summary>
	/// A press records the collider under the pointer and plays its press animation. On release,
	/// the action runs only if the same collider is still under the pointer, so dragging off a
	/// button cancels it. The release animation runs in either case.
	/// </summary>
	void Update() 
	{
		if (Input.GetMouseButtonDown (0)) {
			rez = RaycastFunct (Input.mousePosition);
			AnimacijaDugmeta (rez, 0);
		}
		if (Input.GetMouseButtonUp(0))
		{
			if(rez!= string.Empty)
			{


				string nesto = RaycastFunct(Input.mousePosition);
				if(rez == nesto)
				{
						if (nesto == "Polje0" && mozeDaIgra)
						{

							// Human moves go in as player 0 and only on empty (-1) cells; a click
							// on a filled cell does nothing.
							if (Igrac1 && Stanje[0] == -1)
							{
								Unesi(0, 0);
							}
							else if (igrac2 && Stanje[0] == 0)
							{
								Unesi(0, 1);
							}

						}
						else if (nesto == "Polje1" && mozeDaIgra)
						{

							if (Igrac1 && Stanje[1] == -1)
							{
								Unesi(1, 0);
							}
							else if (igrac2 && Stanje[1] == 0)
							{
								Unesi(1, 1);
							}

						}
						else if (nesto == "Polje2" && mozeDaIgra)
						{

							if (Igrac1 && Stanje[2] == -1)
							{
								Unesi(2, 0);
							}
							else if (igrac2 && Stanje[2] == 0)
							{
								Unesi(2, 1);
							}
						}
						else if (nesto == "Polje3" && mozeDaIgra)
						{

							if (Igrac1 && Stanje[3] == -1)
							{
								Unesi(3, 0);
							}
							else if (igrac2 && Stanje[3] == 0)
							{
								Unesi(3, 1);
							}

						}
						else if (nesto == "Polje4" && mozeDaIgra)
						{

							if (Igrac1 && Stanje[4] == -1)
							{
								Unesi(4, 0);
							}
							else if (igrac2 && Stanje[4] == 0)
							{
								Unesi(4, 1);
							}

						}
						else if (nesto == "Polje5" && mozeDaIgra)
						{

							if (Igrac1 && Stanje[5] == -1)
							{
								Unesi(5, 0);
							}
							else if (igrac2 && Stanje[5] == 0)
							{
								Unesi(5, 1);
							}
						}
						else if (nesto == "Polje6" && mozeDaIgra)
						{

							if (Igrac1 && Stanje[6] == -1)
							{
								Unesi(6, 0);
							}
							else if (igrac2 && Stanje[6] == 0)
							{
								Unesi(6, 1);
							}

						}
						else if (nesto == "Polje7" && mozeDaIgra)
						{

							if (Igrac1 && Stanje[7] == -1)
							{
								Unesi(7, 0);
							}
							else if (igrac2 && Stanje[7] == 0)
							{
								Unesi(7, 1);
							}

						}
						else if (nesto == "Polje8" && mozeDaIgra)
						{

							if (Igrac1 && Stanje[8] == -1)
							{
								Unesi(8, 0);
							}
							else if (igrac2 && Stanje[8] == 0)
							{
								Unesi(8, 1);
							}
						}
						else if (nesto == "Easy")
						{
							// Changing difficulty highlights its tab, plays its sound, restarts
							// the board and resets the per-difficulty win count. Clicking the
							// current difficulty does nothing.
							if (Tezina != 1)
							{
								PostaviTezinu(1);
								ZvukEasy.Play ();
								Resetuj(1);
								brojPobedaNaTezini = 0;
							}
						}
						else if (nesto == "Medium")
						{
							if (Tezina != 2)
							{
								PostaviTezinu (2);
								ZvukMedium.Play ();
								Resetuj (2);
								brojPobedaNaTezini = 0;
							}
						}
						else if (nesto == "Hard")
						{
							if (Tezina != 3)
							{
								
							}
						}
						else if (nesto == "Expert")
						{
							if (Tezina != 4)
							{
								// Difficulty 4 shows the third tab and plays the hard sound, while
								// Resetuj(4) sets Tezina to 4.
								PostaviTezinu (3);
								ZvukHard.Play ();
								Resetuj (4);
								brojPobedaNaTezini = 0;
							}
						}
						else if (nesto == "2PL")
						{
							// Hands over to the Multiplayer object, telling it to reset and load
							// its stats via SendMessage with DontRequireReceiver. It then disables
							// this object, which fires OnDisable.
							DugmeZvuk.Play ();
							mozeDaIgra = true;
							Poruka.SetActive (false);
							Multiplayer.SetActive (true);
							
							GornjiSingle.SetActive (false);
							GornjiMulti.SetActive (true);
							
							Multiplayer.SendMessage ("Resetuj", 1, SendMessageOptions.DontRequireReceiver);
							Multiplayer.SendMessage ("UcitajStatistiku", SendMessageOptions.DontRequireReceiver);
							
							this.gameObject.SetActive (false);
						}
						else if (nesto == "ExitDugme")
						{
							DugmeZvuk.Play ();
							// Exit shows the loader object and does nothing else here.
							loader.SetActive (true);
						}
						else if (nesto == "SoundOnOffDugme")
						{
							if (MiniGamesSoundButton.soundButtonInstance != null && MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton> ()!=null) {
								MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton> ().SoundButtonClicked ();
							}
							DugmeZvuk.Play ();
						}
						else if (nesto == "PauseDugme")
						{
							DugmeZvuk.Play ();
							// Opens the pause dialog after a 0.05 s delay, through OpenPause
							// started by name.
							StartCoroutine ("OpenPause");
						}
						else if (nesto == "ResumeDugme1" || nesto == "ResumeDugme")
						{
							DugmeZvuk.Play ();
							ClosePause ();
						}
						else if (nesto == "RestartDugme")
						{
							DugmeZvuk.Play ();
							// Reloads the current scene with the legacy Application.LoadLevel API,
							// so fields and the board start over through Start.
							Application.LoadLevel (Application.loadedLevel);
						}
						else if (nesto == "OkDugme")
						{
							NastaviIgru ();
							
						}
						
						else if (nesto == "emmaDugme")
						{
							// These buttons open external links with Application.OpenURL.
							Application.OpenURL ("https://apps.example/details?id=example.petgame.one");
						}
						else if (nesto == "oscarDugme")
						{
							Application.OpenURL ("https://apps.example/details?id=example.petgame.two");
						}
						else if (nesto == "mashaDugme")
						{
							Application.OpenURL ("https://apps.example/details?id=example.petgame.three");
						}
						else if (nesto == "ladyDogDugme")
						{
							Application.OpenURL ("https://apps.example/details?id=example.petgame.four");
						}
				}
				
			}
			// Releases whichever object was pressed, using the name saved in pom, even when the
			// pointer has moved off it.
			AnimacijaDugmeta (rez, 1);
		}
		
		
	}
	
	IEnumerator OpenPause()
	{
		yield return new WaitForSeconds(0.05f);
		pauzaDialog.SetActive(true);
	}
	
	void ClosePause()
	{
		pauzaDialog.SetActive(false);
	}
	
	/// <summary>
	/// Highlights the easy tab whenever this object becomes active; it only updates the tabs and
	/// leaves Tezina as it was.
	/// </summary>
	void OnEnable()
	{
		PostaviTezinu (1);//korisceni za izbor nivoa tezin,  1-easy, 2-medium, 3-expert
	}	
	
	/// <summary>
	/// Returns every tab text to its regular look, then shows tab pom with its white text. Values 1
	/// and 2 pick the first two tabs, and any other value picks the third. regularTexts must be at
	/// least as long as whiteTexts, and tabovi needs three entries.
	/// </summary>
	void PostaviTezinu(int pom)
	{
		for (int i = 0; i < whiteTexts.Length; i++){
			whiteTexts[i].SetActive(false);
			regularTexts[i].SetActive(true);
		}
		
		if (pom == 1) //izbor easy tezine 1-easy
		{
			tabovi[0].SetActive(true);
			tabovi[1].SetActive(false);
			tabovi[2].SetActive(false);
			
			regularTexts[0].SetActive(false);
			whiteTexts[0].SetActive(true);
		}
		else if (pom == 2) //izbor medium tezine 2-medium
		{
			tabovi[0].SetActive(false);
			tabovi[1].SetActive(true);
			tabovi[2].SetActive(false);
			
			regularTexts[1].SetActive(false);
			whiteTexts[1].SetActive(true);
		}
		else//3-hard
		{
			tabovi[0].SetActive(false);
			tabovi[1].SetActive(false);
			tabovi[2].SetActive(true);
			
			regularTexts[2].SetActive(false);
			whiteTexts[2].SetActive(true);
		}
	}
	
	void AnimateButton(GameObject btn,int Onoff)
	{
		
		if (Onoff == 1) 
		{
			save = new Material(btn.GetComponent<Renderer>().sharedMaterial);
			
			Material temp = new Material(btn.GetComponent<Renderer>().sharedMaterial);
			
			temp.color = new Color(save.color.r,save.color.g,save.color.b,0.8f);
			btn.GetComponent<Renderer>().sharedMaterial = temp;
			
		} 
		
		else {
			btn.GetComponent<Renderer>().sharedMaterial = save;
		}
		
		
	}
	
	
	/// <summary>
	/// Casts a ray from mainCamera through the screen point, up to 60 units, and returns the hit
	/// object's name. It returns an empty string when nothing is hit, which Update treats as no
	/// press.
	/// </summary>
	string RaycastFunct(Vector3 tach)
	{
	
		RaycastHit hit;
		Ray ray;

		ray = mainCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hit, 60.0f)) {
			return hit.transform.name;
		}
		return string.Empty;
	}

	/// <summary>
	/// With on equal to 0, it stores arg in pom and sets the Animator bool dugmePritisnuto to true.
	/// Any other value clears that bool on the object named by pom. Names that find nothing, or
	/// objects without an Animator, are skipped.
	/// </summary>
	void AnimacijaDugmeta(string arg,int on){
		if (on == 0)
		{
			pom = arg;
			if(GameObject.Find (pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
		}
		else
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null )
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
		}
	}

	IEnumerator DrugeReklame()
	{
		yield return null;
	}
	
}
