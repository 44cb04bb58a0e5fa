// Stands in for the match-3 kit's LevelManager behind Juicy Splash (the kit's code is not in src/):
// the singleton, the game-state events, the score and coins the game's screens read. Setting
// gameStatus raises the event of that state, as the kit does.
// The board: while playing, a tap through the main camera on one of its fruits is a move that matches
// the fruits of its kind on the board (10 points each; a match of three or more wins a coin). After the
// last move the coins won are banked, the round is won if the score reached the target (else lost),
// and the end menu opens. The pause button opens the pause menu.
using UnityEngine;

public class LevelManager : MonoBehaviour
{
	public static LevelManager THIS;

	public delegate void GameStateEvents();

	public static event GameStateEvents OnMapState;
	public static event GameStateEvents OnEnterGame;
	public static event GameStateEvents OnLevelLoaded;
	public static event GameStateEvents OnMenuPlay;
	public static event GameStateEvents OnMenuComplete;
	public static event GameStateEvents OnStartPlay;
	public static event GameStateEvents OnWin;
	public static event GameStateEvents OnLose;

	public static int GlobalScore;
	public static bool allowTimer;

	public int CoinsWon;
	public int CoinsWonREAL;

	public Transform board;
	public GameObject pauseButton, pauseMenu, endMenu;
	public int moves = 5, targetScore = 120;

	GameState status;
	GameObject pressed;

	// Map: the level map; PrepareGame: entering the game loads its level; PrepareBoosts: the menu
	// before play; Playing; Highscore: the completed menu; Win; GameOver: lost. Other states raise nothing.
	public GameState gameStatus
	{
		get { return status; }
		set
		{
			status = value;
			switch (value)
			{
				case GameState.Map:
					Raise(OnMapState);
					break;
				case GameState.PrepareGame:
					Raise(OnEnterGame);
					Raise(OnLevelLoaded);
					break;
				case GameState.PrepareBoosts:
					Raise(OnMenuPlay);
					break;
				case GameState.Playing:
					Raise(OnStartPlay);
					break;
				case GameState.Highscore:
					Raise(OnMenuComplete);
					break;
				case GameState.Win:
					Raise(OnWin);
					break;
				case GameState.GameOver:
					Raise(OnLose);
					break;
			}
		}
	}

	void Awake()
	{
		THIS = this;
	}

	void Start()
	{
		gameStatus = GameState.Playing;
	}

	void Update()
	{
		if (gameStatus != GameState.Playing)
			pressed = null;
		else if (Input.GetMouseButtonDown(0))
			pressed = Hit();
		else if (Input.GetMouseButtonUp(0) && pressed != null && Hit() == pressed)
		{
			if (pressed == pauseButton)
				pauseMenu.SetActive(true);
			else if (pressed.transform.parent == board)
				Move(pressed.name);
		}
	}

	GameObject Hit()
	{
		RaycastHit hit;
		return Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) ? hit.collider.gameObject : null;
	}

	void Move(string fruit)
	{
		int matched = 0;
		foreach (Transform t in board)
			if (t.name == fruit)
				matched++;
		GlobalScore += 10 * matched;
		if (matched >= 3)
		{
			CoinsWon++;
			CoinsWonREAL++;
		}
		if (--moves > 0)
			return;
		PlayerPrefs.SetInt("brojKoina", PlayerPrefs.GetInt("brojKoina") + CoinsWonREAL);
		gameStatus = GlobalScore >= targetScore ? GameState.Win : GameState.GameOver;
		endMenu.SetActive(true);
	}

	static void Raise(GameStateEvents e)
	{
		if (e != null)
		{
			e();
		}
	}
}
