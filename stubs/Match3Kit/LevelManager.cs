// Stands in for the match-3 kit's LevelManager behind Juicy Splash (the kit's code is not in src/):
// the singleton, the game-state events, the score and coins the game's screens read. Setting
// gameStatus raises the event of that state, as the kit does.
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

	GameState status;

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

	static void Raise(GameStateEvents e)
	{
		if (e != null)
		{
			e();
		}
	}
}
