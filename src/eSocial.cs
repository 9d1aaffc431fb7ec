/*
 * Activates the Play Games platform and signs the player in, refreshing quests once sign-in
 * succeeds. Leaderboard, achievement, score and progress calls check authentication first. The UI
 * calls start a sign-in and return when the player is signed out, while reports and their result
 * callbacks do nothing.
 */
using UnityEngine;
using Bradenix;
using Bradenix.Game;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

using UnityEngine.Analytics;

public static class eSocial
{
	private static bool debug = false;
	public static bool test = false;

	private static bool loggedIn = false;
	private static string platform;
	private static string game;
	private static string version;

	private static string leaderboardID = string.Empty;
	public static int topScore = 0;

	//
	public static void Initialize(string theGame = "diverdash", string theVersion = "1.0")
	{
		game = theGame;
		version = theVersion;

		//Platform
		PlayGamesPlatform.Activate();

		// Extra platform logging is turned on only in debug mode.
		if (debug) PlayGamesPlatform.DebugLogEnabled = true;

		Login();
	} //Initialize

	public static void Login()
	{
		//Login with whatever social platform
		Social.localUser.Authenticate(SocialProcessAuthentication);
	} //Login

	/// <summary>
	/// Sets loggedIn from the callback result, but LoggedIn() later replaces it with the platform's
	/// current state.
	/// </summary>
	public static void SocialProcessAuthentication(bool success)
	{
		//if we fail to Authenticate, Google may respond with a failure right away
		//even if the user then completes authentication successfully.
		//Therefore, we cannot rely on success/failure to check Google's final state

		if (success)
		{
			if (debug) Debug.Log("ESOCIAL: Authenticated!");
			loggedIn = true;
			// A successful sign-in immediately fetches quest lists so quest state is current.
			eQuests.UpdateQuests();
		}
		else
		{
			if (debug) Debug.Log("ESOCIAL: Failed to authenticate");
			loggedIn = false;
		}
	} //SocialProcessAuthentication

	public static void GetScores(string scoreBoardID)
	{
		Social.LoadScores(scoreBoardID, (scores) =>
		{
			if (scores.Length > 0)
			{
				if (debug) Debug.Log("ESOCIAL: Got " + scores.Length + " scores");
				string text = "Leaderboard:\n";
				// The score summary is built even when debug is off, but only logged when it is
				// on.
				foreach (IScore score in scores) text += "\t" + score.userID + " " + score.formattedValue + " " + score.date + "\n";
				if (debug) Debug.Log(text);
			}
			else if (debug) Debug.Log("ESOCIAL: No scores loaded");
		});
	} //GetScores

	public static void ShowUI()
	{
		// Opens nothing while signed out; it starts sign-in, so the player must ask again.
		if (!LoggedIn()) { Login(); return; }
		Social.ShowLeaderboardUI();
	} //ShowUI

	public static void ShowUI(string leaderboardID)
	{
		if (!LoggedIn()) { Login(); return; }
		PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboardID);
	} //ShowUI

	public static void ShowAchievementsUI()
	{
		if (!LoggedIn()) { Login(); return; }
		Social.ShowAchievementsUI();
	} //ShowAchievementsUI

	//
	public static bool LoggedIn()
	{
		// Asks the platform every time, so the result reflects the current session rather than the
		// last sign-in callback.
		loggedIn = PlayGamesPlatform.Instance.IsAuthenticated();
		return loggedIn;
	} //LoggedIn

	//
	public static void ReportScore(float score, string scoreBoardID)
	{
		if (!LoggedIn()) return;
		// The score is rounded up before reporting: 12.1 is sent as 13.
		Social.ReportScore(Mathf.CeilToInt(score), scoreBoardID, SocialProcessScore);

		if (debug) Debug.Log("ESOCIAL: ReportScore: " + score);
	} //ReportScore

	private static void SocialProcessScore(bool result)
	{
		// Results are ignored when signed out, and otherwise only logged in debug mode.
		if (!LoggedIn()) return;
		if (debug) Debug.Log("ESOCIAL: Process result: " + result);
	} //SocialProcessScore

	//
	public static void ReportProgress(string achievementID, float value)
	{
		if (!LoggedIn()) return;

		if (debug) Debug.Log("ESOCIAL: Save Achievement " + achievementID + "=" + value);
		// Reuses the score callback, so progress results are handled the same way.
		Social.ReportProgress(achievementID, value, SocialProcessScore);
	} //ReportProgress
} //eSocial
