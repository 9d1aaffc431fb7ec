/*
 * Covers choosing and buying themes. The inventory is browsed by drag or by ForceSelectByName, and
 * themes are paid for with clams or coins through ThemeBuy and BuyUpsell. A coin price is 20 coins
 * per clam: theme 2 at 100 clams needs 2000 coins, so 1999 fails. A Normal rarity theme costs
 * half, so the 200-clam Mermaid costs 100, and 150 clams leave 50.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ThemeTests : Play
{
	[Fact]
	public void DragSelectsAThemeThatIsBoughtWithClamsAndPlayed()
	{
		Do("tap Inventory", "wait 0.5");
		Assert.Equal("Scuba Diver", Find<Text>("ItemName").text);
		Do("drag 800 560", "wait 2");
		Assert.Equal("Mermaid", Find<Text>("ItemName").text);
		Assert.Equal("200", Find<Text>("ClamPrice").text);
		Assert.Equal("4000", Find<Text>("CoinPrice").text);
		// One CheatClams tap is not enough for the 200-clam price. After the second tap the
		// purchase succeeds and leaves 0, so each tap is expected to add 100 clams.
		Do("tap CheatClams", "click Inventory Buy true");
		Assert.Equal("locked", Game.themes[1].status);
		Do("tap CheatClams", "click Inventory Buy true");
		Assert.Equal("unlocked", PlayerPrefs.GetString("status_mermaid"));
		Assert.False(Find<Transform>("Buy").gameObject.activeSelf);
		Assert.Equal(0, Game.clams);
		Assert.Equal(1, Game.themeID);
		// With the theme owned, clicking Buy with false is expected to leave the inventory for the
		// Title screen.
		Do("tap Settings", "tap Inventory", "wait 0.5", "click Inventory Buy false");
		Assert.Equal("Title", Scene.Screens());
	}

	[Fact]
	public void ThemesCostTwentyCoinsPerClamAndNormalOnesHalf()
	{
		Game.AddCoin(1999);
		Game.ThemeBuy(2, false, 100);
		Assert.Equal("locked", Game.themes[2].status);
		Game.AddCoin(1);
		Game.ThemeBuy(2, false, 100);
		Assert.Equal(0, Game.coins);
		Assert.Equal(2, Game.themeID);
		Game.themes[1].rarity = Theme.Rarity.Normal;
		Game.AddClam(150);
		Game.upsellID = 1;
		Game.BuyUpsell();
		Assert.Equal(50, Game.clams);
	}

	[Fact]
	public void HiddenThemesShowFindOrFoundAndNeedCheatsToBuy()
	{
		Do("tap CheatClams", "tap CheatClams", "tap Inventory");
		// The hidden pearl theme shows a chest hint and cannot be bought while cheats are off,
		// even with 200 clams.
		Find<Inventory>("Inventory").ForceSelectByName("pearl");
		Do("wait 2");
		Assert.Equal("Find 10 chests", Find<Text>("AdMessage").text);
		Do("click Inventory Buy true");
		Assert.Equal("locked", Game.themes[3].status);
		PlayerPrefs.SetInt("chests_unlocked", 4);
		// With 4 chests recorded and cheats on, the hint reports progress and the purchase goes
		// through.
		Do("tap Settings", "tap CheatToggle", "tap Inventory");
		Find<Inventory>("Inventory").ForceSelectByName("pearl");
		Do("wait 2");
		Assert.Equal("Found 4/10 chests", Find<Text>("AdMessage").text);
		Do("click Inventory Buy true");
		Assert.Equal("unlocked", Game.themes[3].status);
	}

	[Fact]
	public void UpsellOpensTheInventoryOnALockedThemeAndTheRewardThemeBursts()
	{
		Do("tap InventoryUpsell", "wait 2");
		Assert.Equal("Inventory", Scene.Screens());
		Assert.Equal("locked", Game.themes[Game.upsellID].status);
		Assert.Equal(Game.themes[Game.upsellID].title, Find<Text>("ItemName").text);
		Do("tap FriendCoins", "tap Inventory", "wait 2");
		// FriendCoins is expected to set a reward theme, and selecting that theme shows the Flash,
		// StarBurst and New effects.
		Assert.NotEqual(string.Empty, Game.rewardTheme);
		Find<Inventory>("Inventory").ForceSelectByName(Game.rewardTheme);
		Do("wait 2");
		Assert.True(Find<Transform>("Flash").gameObject.activeSelf);
		Assert.True(Find<Transform>("StarBurst").gameObject.activeSelf);
		Assert.True(Find<Transform>("New").gameObject.activeSelf);
	}
}
