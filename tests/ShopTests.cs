/*
 * Exercises the PC pages, missions, supplies, merch, pimps, in-app cash and stores. Shop starts
 * from the directory Fresh.Played returns. For a level above 1 it writes the GD record before a
 * Level1 run on that directory, so the run loads it, then sends the commands to the live session.
 * Saved reads ASS ints as strings to check purchase flags. UnityPurchasing.Pays is shared static
 * state that decides whether a purchase goes through, so it is set back in finally.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// The PC, missions, shop, pimps, in-app cash and stores.
public class ShopTests
{
	// Store 1 past its tutorial, at a saved level, then the commands.
	static string Shop(string commands, int level = 1)
	{
		string dir = Fresh.Played();
		// Holds 5000 cash, 50 weed, 100 × level, then the level, so level 2 writes {5000, 50, 200,
		// 2, 0, 0, 0}. At level 1 the save left by Played stands.
		if (level > 1) ASS.Instance.SetIntArray("GD", new[] { 5000, 50, 100 * level, level, 0, 0, 0 });
		Fresh.Play("wait 1", "--data", dir, "--scene", "Level1");
		return Fresh.Do(commands);
	}
	/// <summary>
	/// A missing tag reads as "0", so unbought items compare equal to "0".
	/// </summary>
	static string Saved(string tag) { return ASS.Instance.GetInt(tag, 0).ToString(); }

	[Fact]
	public void PcOpensPagesPowerGoesBackAndTheComputerShowsStats()
	{
		string dir = Fresh.Played();
		Fresh.Play("wait 1", "--data", dir, "--scene", "Level1");
		// The 25 earned here counts in both the lifetime profit and today's profit.
		Game.Instance.EarnCash(25);
		string s = Fresh.Do("tap Computer\nscreen\nclick PC\nwait 1\nscreen\nclick Seeds\nscreen\nclick Desktop\nclick Power\nwait 1\nscreen");
		Assert.Contains("Profit: $25", s);
		Assert.Contains("Today's Profit: $25", s);
		Assert.Contains("[Stores]", s);
		Assert.Contains("[White Widow $150]", s);
		Assert.Contains("[PC 9]", Fresh.Last(s));
		Assert.DoesNotContain("[Power]", Fresh.Last(s));

		// another day: today's figures start again, the lifetime ones stay
		int[] t = ASS.Instance.GetIntArray("statsT");
		// statsT[5] is moved on one day, with 365 wrapping to 1, so the next start counts as a new
		// day: lifetime profit stays at $25 and today's drops to $0.
		t[5] = t[5] % 365 + 1;
		ASS.Instance.SetIntArray("statsT", t);
		s = Fresh.Play("tap Computer\nscreen", "--data", dir, "--scene", "Level1");
		Assert.Contains("Profit: $25", s);
		Assert.Contains("Today's Profit: $0", s);
	}

	[Fact]
	public void InboxListsMissionsAndBuyingAPotAccomplishesOne()
	{
		string s = Shop("screen\nclick PC\nwait 1\nclick Email\nscreen\nclick Supply Job\nscreen\nclick Desktop\nclick Supplies\nclick Clay Pot\nclick Buy\nscreen\nwait 2\nclick Desktop\nclick Email\nscreen\nclick Power\nwait 1\nscreen");
		Assert.Contains("[PC 9]", s);
		Assert.Contains("Subject: Harvest Job", s);
		Assert.Contains("Todo: Harvest 20g of weed", s);
		Assert.Contains("[Harvest Job]", s);
		Assert.Contains("[Supply Job (new)]", s);
		Assert.Contains("Todo: Buy a Clay Pot", s);
		Assert.Contains("Reward: 10 Reputation Points", s);
		Assert.Contains("\"Supply Job\" Accomplished!", s);
		// Starts at the first screen after the accomplishment, which is the rebuilt inbox.
		string inbox = s.Substring(s.IndexOf("== screen", s.IndexOf("Accomplished!")));
		Assert.DoesNotContain("Supply Job]", inbox);
		Assert.Contains("[Profit Job (new)]", inbox);
		// the pc badge counts each mission once, though the list was rebuilt after the accomplishment
		Assert.Contains("[PC 8]", inbox);
		// These are the 10 points from the Supply Job.
		Assert.Contains("XP: 10/80", inbox);
	}

	[Fact]
	public void ShopBuysSuppliesAndMerchThatShowInTheShop()
	{
		// Buying the Weed Jar, Security Camera, Shop Upgrade and Glass Bong leaves 3870 of 5000.
		// The jar raises weed capacity to 200, Room2 and the bong appear, and the camera is listed
		// in the shop.
		string s = Shop("click PC\nwait 1\nclick Supplies\nclick Big Pot\nscreen\nclick Weed Jar\nclick Buy\nclick Desktop\nclick Merch\n" +
			"click Security Camera\nclick Buy\nscreen\nclick Shop Upgrade\nclick Buy\nclick Glass Bong\nclick Buy\nclick Power\nwait 1\nscreen\n" +
			"look LiveMerch\nlook Room2\nlook GlassBong");
		Assert.Contains("LEVEL  2", s);
		Assert.Contains("[OWNED]", s);
		Assert.Contains("Weed: 50/200", s);
		Assert.Contains("Cash: 3870", s);
		Assert.Contains("  Security Camera\n", s.Replace("\r", ""));
		Assert.Contains("Room2 active", s);
		Assert.Contains("GlassBong active", s);
	}

	[Fact]
	public void PricesRiseWithLevelOwnedMerchIsNotBoughtTwiceAndShortCashOpensTheCashPage()
	{
		// At level 2 the Weed Jar costs $45. Free Samples takes cash from 5000 to 4900, and the
		// second Buy spends nothing.
		string s = Shop("click PC\nwait 1\nclick Supplies\nclick Weed Jar\nscreen\nclick Desktop\nclick Merch\nclick Free Samples\nclick Buy\nscreen\nwait 2\nclick Buy", 2);
		Assert.Contains("[$45]", s);
		Assert.Contains("\"Merch Job\" Accomplished!", s);
		Assert.Equal(4900, Game.Instance.cash);
		Assert.Equal("1", Saved("Merch_FreeSamples"));

		Game.Instance.cash = 10;
		// With only 10 cash the Fertilizer is not bought, its flag stays at "0", and the Cash page
		// opens instead.
		s = Fresh.Do("click Desktop\nclick Supplies\nclick Fertilizer\nclick Buy\nscreen");
		Assert.Contains("Not enough cash money! Get some!", s);
		Assert.Contains("[Cash1 5000 $0.99]", s);
		Assert.Equal("0", Saved("Supply_Fertilizer"));
	}

	[Fact]
	public void PimpsSaveTheirLevelAndChangeLightsAndWalls()
	{
		string s = Shop("click PC\nwait 1\nclick Pimps\nclick Neon Lights\nclick Buy\nscreen\nclick Blue Neon\nclick Buy\nwait 2\nclick Neon Lights\nscreen\nclick Buy\nscreen\nclick Wallpaper\nclick Buy", 2);
		Light l = Object.FindObjectOfType<PimpableLights>().lights[0];
		Assert.Contains("\"Pimp Job\" Accomplished!", s);
		Assert.Contains("[USE IT!]", s);
		// Lights and walls each save level 1, under APLights and APWalls.
		Assert.Equal(2, s.Split("[ACTIVE]").Length - 1);
		Assert.Equal(Color.red, l.color);
		Assert.Equal("1", Saved("APLights"));
		Assert.Equal("1", Saved("APWalls"));
		Assert.NotNull(Object.FindObjectOfType<PimpableTextures>().renderers[0].material.mainTexture);
	}

	[Fact]
	public void CashButtonsShowRewardAndPriceAndOnlyAPaidPurchaseGivesCash()
	{
		// Without Pays the purchase is declined and cash stays at 5000. With Pays, Cash2 adds
		// 20000, taking cash from 5000 to 25000.
		string s = Shop("click PC\nwait 1\nclick Cash\nscreen\nclick Cash2\nscreen");
		Assert.Contains("[Cash2 20000 $1.99]", s);
		Assert.Contains("Purchase failed: PaymentDeclined", s);
		Assert.Equal(5000, Game.Instance.cash);
		UnityPurchasing.Pays = true;
		try { Fresh.Do("click Cash2"); } finally { UnityPurchasing.Pays = false; }
		Assert.Equal(25000, Game.Instance.cash);
	}

	[Fact]
	public void BuyingStore2GoesThereWithItsOwnSaveAndStore1StaysAsItWas()
	{
		// At level 3, store 2's $2000 price leaves 3000 in store 1, and Level2 starts on its own
		// save at level 1 with 0/10 edibles.
		string s = Shop("wait 16\nclick PC\nwait 1\nclick Stores\nscreen\nclick Unlock2\nwait 2\nclick Go2\nwait 40\nscreen", 3);
		Assert.Contains("Price: $2000", s);
		Assert.Equal("Level2", Application.loadedLevelName);
		Assert.Equal("Level2", GameSpecific.location);
		Assert.Contains("Edibles: 0/10", s);
		Assert.Contains("Level: 1", Fresh.Last(s));
		s = Fresh.Do("click PC\nwait 1\nclick Bakes\nclick Fridge\nclick Buy\nwait 2\nclick Desktop\nclick Stores\nclick Unlock1\nclick Go1\nwait 10\nscreen");
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.Contains("Cash: 3000", s);
		Assert.Contains("Level: 3", s);
		Assert.Equal("1", Saved("load"));
		// store 2 is found as it was left, though the cloud copy was saved in store 1
		s = Fresh.Do("click PC\nwait 1\nclick Stores\nclick Go2\nwait 10\nscreen");
		// Store 2 keeps its 4900 after the Fridge and its level 1, and shows no tutorial.
		Assert.Contains("Cash: 4900\nWeed: 50/100\nLevel: 1", s);
		Assert.DoesNotContain("Welcome", s);
	}

	[Fact]
	public void AStoreStaysLockedBelowItsLevelOrWithoutTheCash()
	{
		// At level 1, Unlock2 is off and shows that it needs level 3.
		string s = Shop("click PC\nwait 1\nclick Stores\nscreen");
		Assert.Contains("LEVEL  3", s);
		Assert.Contains("[Unlock2] (off)", s);
		// At level 3 with only 100 cash the unlock is refused, and Unlock_Level2 stays unset.
		Game.Instance.xpLevel = 3; Game.Instance.cash = 100;
		s = Fresh.Do("click Desktop\nclick Stores\nclick Unlock2\nscreen");
		Assert.Contains("Not enough cash money! Get some!", s);
		Assert.Equal("0", Saved("Unlock_Level2"));
	}
}
