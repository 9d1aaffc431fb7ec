/*
 * Tests the shop against the Billing client, whose static answerPaid flag decides whether
 * purchases come back unpaid (the default) or paid. Unpaid purchases must grant nothing and show a
 * failure message, while paid ones grant clams or unlock the coin doubler.
 */
using Billing;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests : Play
{
	[Fact]
	public void TheShopShowsPricesAndPurchasesAreAnsweredUnpaid()
	{
		Do("tap Shop");
		Assert.Equal("Shop", Scene.Screens());
		Assert.Equal("$2.99", Find<IAPButton>("CoinDoubler").priceLabel.text);
		Assert.Contains("purchase com.elvonia.dive.piggy: unpaid", Do("click piggy Buy"));
		Assert.Equal(0, Game.clams);
		Assert.Equal("The purchase did not go through.", Find<Text>("Message").text);
		Assert.Contains("purchase com.elvonia.Dive.CoinDoubler: unpaid", Do("tap CoinDoublerBuy"));
		Assert.False(Game.coinDoublerUnlocked);
		Assert.Contains("restore: nothing to restore", Do("tap Restore"));
		Do("tap CheatOffer");
		Assert.Equal("Offer", Scene.Screens());
		Assert.Equal("holiday_pack", Find<Image>("OfferPicture").sprite.name);
	}

	[Fact]
	public void PaidPurchasesGrantTheirProducts()
	{
		// answerPaid is static and shared by all tests, so the finally block resets it; Play's
		// assembly attribute turns off parallel runs, so no other test sees it set.
		BillingClient.answerPaid = true;
		try
		{
			Do("tap BuyPiggy");
			Assert.Equal("PiggyBankOpen", Scene.Screens());
			Assert.Equal(500, Game.clams);
			Assert.Equal("Thank you for your purchase!", Game.message);
			Do("tap CoinDoublerBuy");
			Assert.Equal("RewardCoinDoubler", Scene.Screens());
			Assert.Contains("[billing]", Do("tap CheatBuy"));
			// CheatBuy takes clams from 500 to 1500.
			Assert.Equal(1500, Game.clams);
			// Once the coin doubler is unlocked, buying it again must not reach billing.
			Assert.DoesNotContain("[billing]", Do("tap CoinDoublerBuy"));
		}
		finally { BillingClient.answerPaid = false; }
	}

	[Fact]
	public void RewardedVideosGiveCoinsAndTheCoinDoubler()
	{
		Do("tap FreeCoins");
		Assert.Equal("RewardCoins", Scene.Screens());
		Assert.Equal(50, Game.coins);
		// The 30 s wait lets a rewarded video load before the second request.
		Assert.Contains("[ads] video loaded", Do("wait 30", "tap CoinDoublerVideo"));
		Assert.Equal("RewardCoinDoubler", Scene.Screens());
		Assert.Equal(1, PlayerPrefs.GetInt("coinDoubler"));
	}
}
