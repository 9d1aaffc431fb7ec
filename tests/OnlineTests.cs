/*
 * Checks the online features through the lines they print: the reported best score, a quest
 * accepted and then claimed, share links that carry the score, the rating flag saved to
 * PlayerPrefs, replay priming, and the chest reminder scheduled on quit and cancelled on the next
 * build.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OnlineTests : Play
{
	[Fact]
	public void TheLeaderboardShowsTheReportedScoreAndQuestsAreAcceptedAndClaimed()
	{
		Do("tap Start", "wait 2", "tap Abort");
		Assert.Contains("leaderboard_best=" + Game.score, Do("tap Leaderboard"));
		Assert.Contains("[playgames] achievements:", Do("tap Achievements"));
		Assert.Contains("quest accepted: Chest hunter", Do("tap Quests"));
		Assert.Equal("Chest", eQuests.current);
		// Two steps of the quest's event are enough to complete the accepted quest, which pays 50
		// clams when claimed.
		eQuests.IncrementEvent("QUEST_EVENT_ID_PLACEHOLDER", 2);
		eQuests.UpdateQuests();
		Assert.True(eQuests.canCollect);
		Assert.Contains("quest claimed: Chest hunter", Do("tap Quests"));
		Assert.False(eQuests.canCollect);
		Assert.Equal(50, Game.clams);
	}

	[Fact]
	public void LinksOpenWithTheScoreAndRatingIsRemembered()
	{
		Do("tap Start", "wait 2", "tap Abort");
		Assert.Contains("[link] http://twitter.example/share?text=I+scored+" + Game.score + "+", Do("tap Twitter"));
		Assert.Contains("[link] http://facebook.example/share?quote=I+scored+" + Game.score + "+", Do("tap Facebook"));
		Assert.Contains("[link] http://moregames.example", Do("tap MoreGames"));
		Assert.Contains("[link] http://athlete.example", Do("tap Athlete"));
		Assert.Contains("[link] http://partner-app.example", Do("tap Hero"));
		Assert.Contains("[link] http://partner-games.example/deep-reef", Do("tap GoPromo"));
		Assert.Contains("[link] http://store.example/rate/diverdash", Do("tap RateUs", "tap Rating"));
		Assert.Equal("GameOver", Scene.Screens());
		Assert.Equal(1, PlayerPrefs.GetInt("rated"));
		Game.feature = "PromoActive";
		Game.RefreshUI();
		Assert.Equal("icon", Find<Image>("PromoIcon").sprite.name);
		Assert.False(ePromo.fresh);
	}

	[Fact]
	public void ReplayIsPrimedStartsOnTheNextScreenAndStops()
	{
		Assert.DoesNotContain("recording started", Do("tap Replay"));
		Assert.True(eReplay.isPrimed);
		Assert.Contains("recording started", Do("tap Main"));
		Assert.Contains("recording stopped", Do("tap Replay"));
		Assert.False(eReplay.isPrimed);
	}

	[Fact]
	public void QuitSchedulesTheChestReminderAndTheNextStartClearsIt()
	{
		// The reminder delay is 21600 s, six hours, or a second or so less as the clock moves on;
		// the number after # is not fixed.
		Assert.Matches(@"\[notification\] #\d+ in 2(1600|159\d) s: Whoo-hoo! Your free treasure chest is ready to open!", Do("key escape"));
		StringWriter nextStart = new StringWriter();
		// Output is redirected before Scene.Build so that only what the next start prints is
		// checked.
		Console.SetOut(nextStart);
		Scene.Build();
		Assert.Contains("[notification] cancelled 1", nextStart.ToString());
	}
}
