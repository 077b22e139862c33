// Stand-in for Google Play Games and Unity's Social API (a sign-in service): sign-in always succeeds,
// screens and reports are printed as [play games] lines.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	/// <summary>
	/// Sign-in always succeeds in this stub: the callback runs at once with true and authenticated
	/// becomes true. Google Play Games contacts the service and can report failure.
	/// </summary>
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ShowLeaderboardUI();
		void ShowAchievementsUI();
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
	}
}

namespace UnityEngine
{
	public static class Social
	{
		public static ISocialPlatform Active { get; set; }
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static bool DebugLogEnabled;
		bool signedIn;

		/// <summary>
		/// Each launch activates a new platform, signed out.
		/// </summary>
		public static PlayGamesPlatform Activate()
		{
			PlayGamesPlatform platform = new PlayGamesPlatform();
			Social.Active = platform;
			return platform;
		}

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return signedIn; } }

		public void Authenticate(Action<bool> callback)
		{
			Print("sign in");
			signedIn = true;
			callback(true);
		}

		public void ShowLeaderboardUI() { Print("leaderboards screen"); }
		public void ShowAchievementsUI() { Print("achievements screen"); }

		/// <summary>
		/// Progress, score and increment reports here only print a line and always call back with
		/// true, without reaching the service.
		/// </summary>
		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Print("achievement " + achievementID + " progress " + progress);
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			Print("score " + score + " to leaderboard " + board);
			callback(true);
		}

		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
		{
			Print("achievement " + achievementID + " increment " + steps);
			callback(true);
		}

		static void Print(string text)
		{
			Console.WriteLine("[play games] " + text);
		}
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation { }
	public class TurnBasedMatch { }
}
