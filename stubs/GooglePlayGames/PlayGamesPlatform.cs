// Stands in for Google Play Games (GooglePlayGames): the platform the game activates as UnityEngine.Social.Active.
// There is no Play Games service here, so its user is never signed in and sign-in fails.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		static PlayGamesPlatform instance;

		readonly PlayGamesLocalUser user = new PlayGamesLocalUser();

		public static bool DebugLogEnabled { get; set; }

		public static PlayGamesPlatform Activate()
		{
			if (instance == null)
			{
				instance = new PlayGamesPlatform();
			}
			Social.Active = instance;
			return instance;
		}

		public ILocalUser localUser { get { return user; } }

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			callback(false);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			callback(false);
		}

		public void ShowAchievementsUI() { }

		public void ShowLeaderboardUI() { }

		public void SignOut() { }
	}

	public class PlayGamesLocalUser : ILocalUser
	{
		public bool authenticated { get { return false; } }

		public void Authenticate(Action<bool> callback)
		{
			callback(false);
		}
	}
}
