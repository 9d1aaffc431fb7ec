/*
 * Checks the daily and hourly gifts against times written straight into PlayerPrefs, which Stamp
 * formats as yyyyMMddHHmmss and eGift.Initialize reloads; badge count, countdowns, clam payouts
 * and the day streak must match those times.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GiftTests : Play
{
	static string Stamp(System.DateTime time) { return time.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture); }

	[Fact]
	public void TheDailyGiftIsClaimedOnceAndTheBadgeCountsIt()
	{
		Do("tap Main", "wait 0.2");
		Assert.Equal("1", Find<Text>("BadgeCount").text);
		Do("tap Gift", "wait 1.1");
		Assert.True(Find<Pulse>("Day1").enabled);
		Assert.False(Find<Pulse>("Day2").enabled);
		// A fresh hourly timer reads a full hour, or a few seconds under it if the clock has moved
		// on.
		Assert.Matches("^(60:00|59:5[0-9])$", Find<GiftCollect>("Hourly").mainLabel.text);
		// Day2 and the unready hourly gift pay nothing; only Day1 gives its 10 clams and moves the
		// saved day to 2.
		Do("click Day2 Collect", "click Hourly Collect");
		Assert.Equal(0, Game.clams);
		Do("click Day1 Collect");
		Assert.Equal(10, Game.clams);
		Assert.Equal(2, PlayerPrefs.GetInt("day"));
		Do("click Day1 Collect", "tap Main", "wait 0.2");
		Assert.Equal(10, Game.clams);
		Assert.False(Find<Transform>("Badge").gameObject.activeSelf);
	}

	[Fact]
	public void TheHourlyGiftCountsDownAndIsFreeWhenDone()
	{
		PlayerPrefs.SetString("timeOfLastHourBonus", Stamp(System.DateTime.Now.AddHours(-2)));
		eGift.Initialize();
		Do("tap Main", "wait 0.2");
		Assert.Equal("2", Find<Text>("BadgeCount").text);
		Do("tap Gift", "wait 1.1");
		Assert.Equal("Free", Find<GiftCollect>("Hourly").mainLabel.text);
		Do("click Hourly Collect");
		Assert.Equal(5, Game.clams);
		Assert.NotEqual("00:00", eGift.SecondsUntilHourBonusReady());
	}

	[Fact]
	public void TheStreakGoesOnAfterOneDayAndRestartsAfterMore()
	{
		PlayerPrefs.SetInt("day", 4);
		// A start one day back keeps day 4 ready; three days back resets the streak to day 1.
		PlayerPrefs.SetString("dayStartDate", Stamp(System.DateTime.Today.AddDays(-1)));
		eGift.Initialize();
		Assert.Equal(4, eGift.day);
		Assert.True(eGift.dayReady);
		PlayerPrefs.SetString("dayStartDate", Stamp(System.DateTime.Today.AddDays(-3)));
		eGift.Initialize();
		Assert.Equal(1, eGift.day);
		Assert.True(eGift.dayReady);
	}
}
