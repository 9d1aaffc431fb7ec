/*
 * Connects game code to Play Games quests. It increments events, fetches the open, accepted and
 * completed-but-unclaimed quest lists, and shows the quest UI. Its shared static state is
 * activeQuests, current and canCollect. Accepting a quest or claiming a milestone updates that
 * state and raises onAccepted or onClaimed. Every call that touches the service first returns if
 * the player is not signed in.
 */
using UnityEngine;
using Bradenix;
using Bradenix.Game;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Quests;
using System;
using System.Linq;

public static class eQuests
{
	private static bool debug = false;

	/// <summary>
	/// Subscribers receive a quest's first name word on accept, or the milestone reward text on
	/// claim.
	/// </summary>
	public delegate void QuestEventHandler( string data );
	public static event QuestEventHandler onAccepted;
	public static event QuestEventHandler onClaimed;

	public static int activeQuests = 0;
	public static bool canCollect = false;
	/// <summary>
	/// First word of the accepted quest's name; empty when there is none.
	/// </summary>
	public static string current = string.Empty;

	//
	public static void IncrementEvent(string eventID, uint value)
	{
		if (!eSocial.LoggedIn()) return;
		if (debug) Debug.Log("QUEST: IncrementEvent - " + value);

		if (!eSocial.LoggedIn()) return;

		PlayGamesPlatform.Instance.Events.IncrementEvent(eventID, value);
	} //IncrementEvent

	public static void UpdateQuests()
	{
		if (!eSocial.LoggedIn()) return;
		if (debug) Debug.Log("QUEST: Check for accepted quests");

		if (!eSocial.LoggedIn()) return;

		// Counters are cleared before the three asynchronous fetches; each callback adds its own
		// count, so activeQuests becomes the total once all three have returned.
		activeQuests = 0;
		canCollect = false;
		FetchQuestList(QuestFetchFlags.Open, "Open");
		FetchQuestList(QuestFetchFlags.Accepted, "Accepted");
		FetchQuestList(QuestFetchFlags.CompletedNotClaimed, "CompletedNotClaimed");
	} //UpdateQuests

	private static string GetFirstWord(string sentence)
	{
		string first = string.Empty;
		// An empty name splits into one empty word, so the result is empty rather than an error.
		string[] words = sentence.Split(' ');
		if (words.Length > 0) first = words[0];
		return first;
	} //GetFirstWord

	//
	private static void FetchQuestList(QuestFetchFlags flags, string textFlag)
	{
		PlayGamesPlatform.Instance.Quests.FetchMatchingState(DataSource.ReadNetworkOnly, flags, (status, quests) =>
		{
			string result = "QUEST: CHECK " + textFlag + "\n";
			result += "Fetch Status: " + status + "\n";
			// Builds a log line of quest names for each fetch; it is logged whether or not debug
			// is on.
			result += "Quests: [" + String.Join(",", quests.Select(g => g.Name).ToArray()) + "]";
			activeQuests += quests.Count;

			result += "\nCount: "+quests.Count + ":"+activeQuests;
			Debug.Log(result);

			if (flags == QuestFetchFlags.Accepted)
			{
				if (quests.Count > 0)
				{
					// Only the first accepted quest sets current.
					current = GetFirstWord(quests[0].Name);
				}
				else current = string.Empty;

				if (debug) Debug.Log("QUEST ACTIVE: " + current);
			} //if accepted

			if (flags == QuestFetchFlags.CompletedNotClaimed)
			{
				// Any completed-but-unclaimed quest enables collecting; this fetch alone never
				// clears the flag.
				if (quests.Count > 0) canCollect = true;
			} //if CompletedNotClaimed

			if (flags == QuestFetchFlags.All)
			{
				if (debug) Debug.Log("QUEST RESET: " + current);
			} //if All
		});
	} //FetchQuestList

	//
	public static void ViewQuests()
	{
		//Log in if not
		if (!eSocial.LoggedIn()) { eSocial.Login(); return; }

		PlayGamesPlatform.Instance.Quests.ShowAllQuestsUI((result, quest, milestone) =>
		{
			if( result == QuestUiResult.UserRequestsQuestAcceptance )
			{
				// Let's try accepting & claiming within Unity
				AcceptQuest(quest);
			}

			if ( result == QuestUiResult.UserRequestsMilestoneClaiming )
			{
				ClaimMilestone( milestone );
			}

			// Refreshes quest state after every UI result, whatever the choice.
			UpdateQuests();
		});
	} //ViewQuests

	//
	private static void AcceptQuest(IQuest toAccept)
	{
		//Forcing an accept
		PlayGamesPlatform.Instance.Quests.Accept(toAccept, (status, quest) =>
			{
				if( status == QuestAcceptStatus.Success )
				{
					if (debug) Debug.Log("QUEST ACCEPTED!!");
					current = GetFirstWord(quest.Name);
					// Checked for null so that nothing is raised when there are no subscribers.
					if (onAccepted != null) onAccepted(current);
				}
			});
	}

	//
	private static void ClaimMilestone(IQuestMilestone toClaim)
	{
		PlayGamesPlatform.Instance.Quests.ClaimMilestone(toClaim, (status, quest, milestone) =>
			{
				if( status == QuestClaimMilestoneStatus.Success )
				{
					// Reward bytes are decoded with the platform default encoding before being
					// passed to onClaimed.
					string data = System.Text.Encoding.Default.GetString(milestone.CompletionRewardData);
					if (debug) Debug.Log("QUEST MILESTONE SUCCESS: " + data);
					// One quest is treated as finished, and collecting is turned off until the
					// next refresh.
					activeQuests--;
					canCollect = false;
					if (onClaimed != null) onClaimed(data);
				} //if milestone if complete
		});
	} //ClaimMilestone
} //eQuests
