// Stands in for the Google Play Games plugin's PlayGamesPlatform: a social platform that is never
// signed in. Sign-in answers false, saved-game calls answer a failed status, the UI calls show nothing.
using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		static PlayGamesPlatform instance;

		readonly PlayGamesLocalUser mLocalUser = new PlayGamesLocalUser();
		readonly ISavedGameClient savedGame = new NotSignedInSavedGameClient();

		public static bool DebugLogEnabled { get; set; }

		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
			instance = new PlayGamesPlatform();
		}

		public static PlayGamesPlatform Activate()
		{
			if (instance == null)
			{
				instance = new PlayGamesPlatform();
			}
			Social.Active = instance;
			return instance;
		}

		public ILocalUser localUser
		{
			get { return mLocalUser; }
		}

		public ISavedGameClient SavedGame
		{
			get { return savedGame; }
		}

		public void Authenticate(ILocalUser user, Action<bool> callback)
		{
			user.Authenticate(callback);
		}

		public void SignOut()
		{
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			callback(false);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			callback(false);
		}

		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
		{
			callback(false);
		}

		public void ShowAchievementsUI()
		{
		}

		public void ShowLeaderboardUI(string leaderboardId)
		{
		}
	}
}
