/*
 * Checks the free and fishing chests and the feature offered after a run: when each chest may
 * open, what it costs and pays, which feature wins in which state, and how a character reward
 * treats an owned theme.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ChestTests : Play
{
	[Fact]
	public void TheFreeChestOpensOnlyWhenItsTimerIsDoneAndGivesItsReward()
	{
		Do("tap OpenChest");
		Assert.Equal("Title", Scene.Screens());
		Assert.NotEqual("0:00", eBonusTimer.MinutesToGo());
		Do("tap CheatReward", "tap OpenChest");
		Assert.Equal("Unlock", Scene.Screens());
		// Opening the chest restarts its timer, which then shows 6:00 to go.
		Assert.Equal("6:00", eBonusTimer.MinutesToGo());
		Assert.Contains("[sound] chestOpen", Do("wait 1.1"));
		Do("wait 2");
		// The test does not fix which reward comes up, so each branch checks the amount for the
		// screen shown: 100 coins, 20 clams, or the theme unlocked and selected.
		if (Scene.Screens() == "RewardCoins") Assert.Equal(100, Game.coins);
		else if (Scene.Screens() == "RewardClams") Assert.Equal(20, Game.clams);
		else
		{
			Assert.Equal("RewardTheme", Scene.Screens());
			Assert.Equal(Game.rewardTheme, Game.themes[Game.themeID].id);
			Assert.Equal("unlocked", Game.themes[Game.themeID].status);
		}
	}

	[Fact]
	public void TheFishingChestIsPaidWithCoinsOrClamsAndDudsWhenShort()
	{
		Do("tap GoFishing");
		Assert.Equal("Title", Scene.Screens());
		Do("tap CheatCoins", "tap GoFishing");
		Assert.Equal("UnlockCoins", Scene.Screens());
		Assert.True(Find<Button>("BuyCoins").interactable);
		Assert.False(Find<Button>("BuyClams").interactable);
		// With no clams, choosing the clam payment only plays the dud sound.
		Assert.Contains("[sound] dud", Do("click UnlockCoins CheckOpen clams"));
		Do("click UnlockCoins CheckOpen coins");
		Assert.Equal(0, Game.coins);
		Assert.False(Find<Button>("BuyCoins").gameObject.activeSelf);
		Do("wait 2.1");
		Assert.StartsWith("Reward", Scene.Screens());
		// With 10 clams and 100 coins in hand, a clam purchase must leave coins untouched and cost
		// exactly 10 clams.
		Game.AddClam(10);
		Game.AddCoin(100);
		int coins = Game.coins, clams = Game.clams;
		Do("tap GoFishing", "click UnlockCoins CheckOpen clams");
		Assert.Equal(coins, Game.coins);
		Assert.Equal(clams - 10, Game.clams);
	}

	[Fact]
	public void TheGameOverFeatureIsChosenByAvailabilityPulsesAndActs()
	{
		Do("tap Start", "tap Abort", "wait 0.5");
		Assert.Equal("WatchVideoActive", Game.feature);
		Assert.True(Find<Transform>("WatchVideoActive").gameObject.activeInHierarchy);
		Assert.NotEqual(1f, Find<FeatureControl>("Feature").transform.localScale.x);
		Assert.Contains("[ads] video videoCoins watched", Do("tap Feature"));
		Do("tap GameOver");
		// After the video is watched the doubler takes its place, and a ready chest from
		// CheatReward outranks it.
		Assert.Equal("CoinDoublerActive", Game.feature);
		Do("tap CheatReward", "tap GameOver");
		Assert.Equal("OpenChestActive", Game.feature);
		Do("click OpenChest ActivateFeature");
		Assert.Equal("Unlock", Scene.Screens());
	}

	[Fact]
	public void FeaturesFallBackInOrderAndUnknownOnesShowMoreGames()
	{
		Game.AddCoin(100);
		// With 100 coins the fishing chest is offered; once eBonusTimer is ready the free chest
		// wins instead.
		Game.FeatureChoose();
		Assert.Equal("GoFishingActive", Game.feature);
		eBonusTimer.Ready();
		Game.FeatureChoose();
		Assert.Equal("OpenChestActive", Game.feature);
		Do("tap GameOver");
		Game.feature = "NoSuchFeature";
		Game.RefreshUI();
		Assert.True(Find<Transform>("MoreGames").gameObject.activeInHierarchy);
		Assert.False(Find<Button>("Feature").interactable);
	}

	[Fact]
	public void ACharacterRewardUnlocksItsThemeOrGivesAClamBonusWhenOwned()
	{
		Game.reward = "character";
		Game.rewardTheme = "mermaid";
		Game.Reward();
		Assert.Equal("unlocked", Game.themes[1].status);
		Assert.Equal(0, Game.clams);
		Game.Reward();
		Assert.Equal(10, Game.clams);
		Assert.Equal("RewardTheme", Scene.Screens());
	}
}
