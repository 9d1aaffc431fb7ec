// Stand-in for the Play Games plug-in (GooglePlayGames): a local player who is signed in at once;
// scores, achievements, events and quests are kept in memory, and the UI calls print them.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Quests;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		class Score : IScore
		{
			public string userID { get; set; }
			public string formattedValue { get; set; }
			public DateTime date { get; set; }
		}

		public static bool DebugLogEnabled;
		public static PlayGamesPlatform Instance = new PlayGamesPlatform();
		public static void Activate() { Social.Active = Instance; }

		bool authenticated;
		Dictionary<string, long> scores = new Dictionary<string, long>();
		Dictionary<string, double> achievements = new Dictionary<string, double>();
		public EventsClient Events = new EventsClient();
		public QuestsClient Quests = new QuestsClient();

		public ILocalUser localUser { get { return this; } }
		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			Console.WriteLine("[playgames] signed in as LocalPlayer");
			callback(true);
		}
		public bool IsAuthenticated() { return authenticated; }

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			// Succeeds even before Authenticate, whereas the real platform fails the report when
			// no player is signed in; only the highest score per board is kept.
			scores[board] = Math.Max(score, scores.TryGetValue(board, out long best) ? best : 0L);
			Console.WriteLine("[playgames] score " + score + " reported to " + board);
			callback(true);
		}
		public void LoadScores(string leaderboardID, Action<IScore[]> callback)
		{
			callback(scores.Where(p => p.Key == leaderboardID).Select(p => (IScore)new Score { userID = "LocalPlayer", formattedValue = p.Value.ToString(), date = DateTime.Now }).ToArray());
		}
		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			// The latest value simply replaces the stored one, even if lower; the real platform
			// unlocks or reveals the achievement instead.
			achievements[achievementID] = progress;
			callback(true);
		}
		public void ShowLeaderboardUI()
		{
			Console.WriteLine("[playgames] leaderboards:" + string.Concat(scores.Select(p => " " + p.Key + "=" + p.Value)));
		}
		public void ShowLeaderboardUI(string leaderboardID)
		{
			Console.WriteLine("[playgames] leaderboard " + leaderboardID + ": " + (scores.TryGetValue(leaderboardID, out long best) ? best.ToString() : "no score"));
		}
		public void ShowAchievementsUI()
		{
			Console.WriteLine("[playgames] achievements:" + string.Concat(achievements.Select(p => " " + p.Key + "=" + p.Value + "%")));
		}
	}

	public class EventsClient
	{
		Dictionary<string, uint> counts = new Dictionary<string, uint>();

		/// <summary>
		/// Counts the event, and advances the milestone of each accepted quest that waits on it.
		/// </summary>
		public void IncrementEvent(string eventID, uint steps)
		{
			counts[eventID] = (counts.TryGetValue(eventID, out uint n) ? n : 0u) + steps;
			Console.WriteLine("[playgames] event " + eventID + " = " + counts[eventID]);
			foreach (Quest quest in PlayGamesPlatform.Instance.Quests.all.Where(q => q.State == QuestState.Accepted && q.Milestone.EventId == eventID))
			{
				quest.Milestone.CurrentCount += steps;
				if (quest.Milestone.CurrentCount >= quest.Milestone.TargetCount) quest.State = QuestState.Completed;
			}
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public enum DataSource { ReadNetworkOnly }
	public enum ResponseStatus { Success }
}

namespace GooglePlayGames.BasicApi.Quests
{
	public enum QuestFetchFlags { Open, Accepted, CompletedNotClaimed, All }
	public enum QuestState { Open, Accepted, Completed, Claimed }
	public enum QuestUiResult { UserRequestsQuestAcceptance, UserRequestsMilestoneClaiming, UserCanceled }
	public enum QuestAcceptStatus { Success, QuestNotOpen }
	public enum QuestClaimMilestoneStatus { Success, MilestoneNotComplete }

	public interface IQuestMilestone { byte[] CompletionRewardData { get; } }
	public interface IQuest { string Name { get; } }

	public class Milestone : IQuestMilestone
	{
		public string EventId;
		public ulong CurrentCount, TargetCount;
		public byte[] CompletionRewardData { get; set; }
	}

	public class Quest : IQuest
	{
		public string Name { get; set; }
		public QuestState State;
		public Milestone Milestone;
		public Quest(string name, string eventID, ulong target, string reward)
		{
			Name = name;
			Milestone = new Milestone { EventId = eventID, TargetCount = target, CompletionRewardData = System.Text.Encoding.UTF8.GetBytes(reward) };
		}
	}

	/// <summary>
	/// Quests from an in-memory list. The quest UI stands in for the player's choice: it asks to
	/// claim the first completed quest, else to accept the first open one, else it is closed.
	/// </summary>
	public class QuestsClient
	{
		public List<Quest> all = new List<Quest>();

		public void FetchMatchingState(DataSource source, QuestFetchFlags flags, Action<ResponseStatus, List<IQuest>> callback)
		{
			// The DataSource is ignored and Success is always reported, where the real call can
			// fail.
			callback(ResponseStatus.Success, all.Where(q => flags == QuestFetchFlags.All || Matches(q.State, flags)).Cast<IQuest>().ToList());
		}
		static bool Matches(QuestState state, QuestFetchFlags flags)
		{
			return flags == QuestFetchFlags.CompletedNotClaimed ? state == QuestState.Completed : flags.ToString() == state.ToString();
		}

		public void ShowAllQuestsUI(Action<QuestUiResult, IQuest, IQuestMilestone> callback)
		{
			Console.WriteLine("[playgames] quests:" + string.Concat(all.Select(q => " " + q.Name + " (" + q.State + " " + q.Milestone.CurrentCount + "/" + q.Milestone.TargetCount + ")")));
			Quest done = all.FirstOrDefault(q => q.State == QuestState.Completed), open = all.FirstOrDefault(q => q.State == QuestState.Open);
			if (done != null) callback(QuestUiResult.UserRequestsMilestoneClaiming, done, done.Milestone);
			else if (open != null) callback(QuestUiResult.UserRequestsQuestAcceptance, open, open.Milestone);
			else callback(QuestUiResult.UserCanceled, null, null);
		}

		public void Accept(IQuest quest, Action<QuestAcceptStatus, IQuest> callback)
		{
			Quest q = (Quest)quest;
			if (q.State != QuestState.Open) { callback(QuestAcceptStatus.QuestNotOpen, q); return; }
			q.State = QuestState.Accepted;
			Console.WriteLine("[playgames] quest accepted: " + q.Name);
			callback(QuestAcceptStatus.Success, q);
		}

		public void ClaimMilestone(IQuestMilestone milestone, Action<QuestClaimMilestoneStatus, IQuest, IQuestMilestone> callback)
		{
			Quest q = all.First(x => x.Milestone == milestone);
			if (q.State != QuestState.Completed) { callback(QuestClaimMilestoneStatus.MilestoneNotComplete, q, milestone); return; }
			q.State = QuestState.Claimed;
			Console.WriteLine("[playgames] quest claimed: " + q.Name);
			callback(QuestClaimMilestoneStatus.Success, q, milestone);
		}
	}
}
