// Stand-in for the game engine (UnityEngine): its social API, which hands each call on to the
// active platform.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface IScore
	{
		string userID { get; }
		string formattedValue { get; }
		DateTime date { get; }
	}

	public interface ILocalUser { void Authenticate(Action<bool> callback); }

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void LoadScores(string leaderboardID, Action<IScore[]> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ShowLeaderboardUI();
		void ShowAchievementsUI();
	}
}

namespace UnityEngine
{
	public static class Social
	{
		/// <summary>
		/// Starts null, so each call throws until a platform is assigned; Unity falls back to its
		/// own local platform.
		/// </summary>
		public static ISocialPlatform Active;
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void LoadScores(string leaderboardID, Action<IScore[]> callback) { Active.LoadScores(leaderboardID, callback); }
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
		public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
	}
}
