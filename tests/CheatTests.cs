/*
 * Walks the cheat screen through Do commands and checks each cheat's effect on coins, clams, the
 * free chest, ad and purchase output and the fps readout, then checks that CheatClear resets them
 * and turns cheats off.
 */
using UnityEngine;
using Xunit;

public class CheatTests : Play
{
	[Fact]
	public void CheatsOpenWithCAndGiveFreebiesMoneyAndClearAll()
	{
		// After C is pressed, tapping MoreGames shows the Cheat screen, and a second tap only
		// prints the link.
		Do("key c", "tap MoreGames");
		Assert.Equal("Cheat", Scene.Screens());
		Assert.Contains("[link] http://moregames.example", Do("tap MoreGames"));
		Do("tap CheatCoins", "tap CheatClams");
		Assert.Equal(100, Game.coins);
		Assert.Equal(100, PlayerPrefs.GetInt("clams"));
		Do("tap CheatFreebie", "tap OpenChest");
		Assert.Equal("Unlock", Scene.Screens());
		// Once the freebie chest has been opened, OpenChest no longer leaves the Title screen.
		Do("tap Back", "tap OpenChest");
		Assert.Equal("Title", Scene.Screens());
		Assert.Contains("in test mode", Do("tap AdDebugToggle"));
		Assert.Contains("holiday_pack: unpaid", Do("tap CheatBuy"));
		Do("tap CheatToggle");
		Assert.Contains(" fps (", Do("wait 0.5"));
		Do("tap Gift", "click Day1 Collect", "tap CheatClear");
		Assert.Equal(0, Game.coins);
		Assert.DoesNotContain("(test)", Do("tap FreeCoins"));
		Assert.False(Game.cheatsOn);
		Assert.Equal(1, eGift.day);
	}
}
