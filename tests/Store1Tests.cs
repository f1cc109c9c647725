/*
 * Each test builds a saved level-3 store 1 with Store, which writes the GD record, a record for
 * each customer id and any owned merch through ASS. Play then starts Level1 with seed 1 on that
 * directory, and Fresh.Do acts on the live session while the asserts read singletons such as
 * LineManager, Game and Brain. Front picks the first customer in line, and Npc reads that
 * customer's saved record. Unlucky forces the next random draw below 0.2, and Crook makes the next
 * crook a thief or a robber. Sections that call Store again start a new store, so one test can run
 * several in turn.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Store 1: customers, serving, Joint Buddy, thieves and robbers,
// closing the shop, hash and dabs.
public class Store1Tests
{
	// A saved level-3 store 1 past its tutorial, whose customers (and the special) are all happy to come in.
	static string Store(int cash, int weed, int hash = 0, params string[] merch)
	{
		// GD in this order: cash, weed, 300, level 3, 0, hash, 0.
		string dir = Fresh.Played();
		ASS.Instance.SetIntArray("GD", new[] { cash, weed, 300, 3, 0, hash, 0 });
		// Ids 1 to 5 and 9 each get {100, 0, 0, 10, 3}. A visit changes the first three values, as
		// the Take(3) checks show.
		foreach (int id in new[] { 1, 2, 3, 4, 5, 9 }) ASS.Instance.SetIntArray("NPC_" + id, new[] { 100, 0, 0, 10, 3 });
		foreach (string m in merch) ASS.Instance.SetInt("Merch_" + m, 1);
		return dir;
	}
	/// <summary>
	/// The fixed seed makes the same customers arrive on every run.
	/// </summary>
	static string Play(string dir, string commands) { return Fresh.Play(commands, "--data", dir, "--scene", "Level1", "--seed", "1"); }
	/// <summary>
	/// Index 0 of npcList is the customer at the front of the line.
	/// </summary>
	static AI Front() { return LineManager.Instance.npcList[0].GetComponent<AI>(); }
	static int[] Npc(AI ai) { return ASS.Instance.GetIntArray("NPC_" + ai.person.id); }
	// The next random draw below 0.2 (a customer's chance to steal).
	static void Unlucky() { int n = 0; do Random.InitState(++n); while (Random.Range(0f, 1f) >= 0.2f); Random.InitState(n); }
	// Sends the next crook (a robber when robber is set) in at once.
	static void Crook(bool robber)
	{
		ThievesAndRobbers tr = Object.FindObjectOfType<ThievesAndRobbers>();
		// Copying one list over the other means whichever kind comes next is the one wanted.
		if (robber) tr.thieves = tr.robbers; else tr.robbers = tr.thieves;
		Scenes.Set(tr, "qt", 0f);
	}

	[Fact]
	public void CustomersWalkInQueueAndLeaveWithNoSaleWhenNobodyServesThem()
	{
		string dir = Store(5000, 100);
		string o = Play(dir, "wait 20\nscreen\nlook Door");
		Assert.Matches(@"\[REGISTER \d\]", o);
		Assert.Contains("Door active at (0, 0, 6) rot (0, 170, 0)", o);
		AI first = Front();
		Assert.Equal(new Vector3(0, 0, 3), first.transform.position);
		Assert.Contains(Manager.Instance.Spawn.Persons, p => p.customersName == "Casey");   // from the DlcList
		Fresh.Do("wait 30");
		Assert.InRange(LineManager.Instance.npcList.Count, 1, LineManager.Instance.Capacity);
		// With no sale, the first three values go from {100, 0, 0} to {95, -1, 1}.
		Assert.Equal(new[] { 95, -1, 1 }, Npc(first).Take(3));
		// Polls every 0.5 s, for up to 20 s, until the customer is put away.
		for (int i = 0; i < 40 && first.gameObject.activeSelf; i++) Fresh.Do("wait 0.5");
		Assert.False(first.gameObject.activeSelf || first.hasEntered);   // put away at the exit, reset for its next visit
	}

	[Fact]
	public void TheLineGrowsWithTheLevelUpToItsMost()
	{
		string dir = Store(5000, 100, 0, "Safe");
		ASS.Instance.SetIntArray("GD", new[] { 5000, 100, 3000, 9, 0, 0, 0 });
		Play(dir, "wait 3");
		// 7.84 is 8 × 0.98.
		Assert.Equal(7.84f, Brain.Instance.SpawnFrequency, 3);   // the Safe's popularity of 2 brings customers 2% sooner
		int most = 0;
		// Samples the line every 5 s for 120 s and keeps the longest it saw.
		for (int i = 0; i < 24; i++) { Fresh.Do("wait 5"); most = System.Math.Max(most, LineManager.Instance.npcList.Count); }
		Assert.Equal(4, most);   // 2 + 9 × 0.45, no more than maxCapacity
	}

	[Fact]
	public void TapACustomerSellRejectAndWait()
	{
		string dir = Store(5000, 100);
		Play(dir, "wait 20");
		AI ai = Front();
		string o = Fresh.Do("tap " + ai.person.customersName + "\nscreen");
		// The price comes from Brain.WeedPrice for this person and order, and edibleQuantity[1] is
		// the number of grams taken from stock.
		int price = Brain.Instance.WeedPrice(ai.person, ai.edibleQuantity), q = ai.edibleQuantity[1];
		Assert.Contains("Name: " + ai.person.customersName, o);
		Assert.Contains("Loyalty: Just Browsing", o);
		Assert.Contains("Amount: $" + price, o);
		Assert.Contains("[Wait 00:", o);
		o = Fresh.Do("click Sell\nwait 2\nscreen");
		Assert.Contains("Cash: " + (5000 + price), o);
		Assert.Contains("Weed: " + (100 - q) + "/100", o);
		Assert.Contains("\"Serve Job\" Accomplished!", o);
		// This first sale is the whole profit counted for the Profit job.
		Assert.Equal(price, ASS.Instance.GetInt("Mission_M_Profit"));
		// A sale leaves the record at {100, 1, 0}, and stats[2] counts one sale.
		Assert.Equal(new[] { 100, 1, 0 }, Npc(ai).Take(3));
		Assert.Equal(1, ASS.Instance.GetIntArray("stats")[2]);
		Fresh.Do("wait 5");
		AI next = Front();
		o = Fresh.Do("tap " + next.person.customersName + "\nclick Wait\nwait 1\nscreen");
		// After Wait, the customer no longer offers Reject.
		Assert.DoesNotContain("[Reject]", o);
		Fresh.Do("tap " + next.person.customersName + "\nclick Reject\nwait 2");
		// Rejecting gives the same {95, -1, 1} as leaving unserved.
		Assert.Equal(new[] { 95, -1, 1 }, Npc(next).Take(3));
	}

	[Fact]
	public void ShortStockSamplesStealingHashOrdersAndTheSpecial()
	{
		// too little weed: no sale, unless Free Samples: $10 and a minute more
		string dir = Store(5000, 2);
		Play(dir, "wait 20");
		// 2g is too little for the order, so Sell is off.
		Assert.Contains("[Sell] (off)", Fresh.Do("tap " + Front().person.customersName + "\nscreen"));
		dir = Store(5000, 2, 0, "FreeSamples");
		Play(dir, "wait 20");
		AI ai = Front();
		Fresh.Do("tap " + ai.person.customersName);
		float left = ai.TimeRemaining;
		Assert.Contains("Cash: 4990", Fresh.Do("click Sell\nwait 1\nscreen"));
		// Samples cost $10 and add 58 to 60 seconds; the range leaves room for the time that
		// passes during the wait.
		Assert.InRange(ai.TimeRemaining, left + 58, left + 60);

		// an unhappy customer who was often turned away may take the goods and not pay
		dir = Store(5000, 100);
		Play(dir, "wait 20");
		ai = Front();
		// Both values are set on the live person before the tap.
		ai.person.Satisfaction = -100; ai.person.Rejection = 6;
		Fresh.Do("tap " + ai.person.customersName);
		// Seeds 1, 2, 3 and so on until the first draw falls below 0.2, then sets that seed again
		// so the game's next draw is that same value, and the customer takes the goods without
		// paying.
		Unlucky();
		string o = Fresh.Do("click Sell\nwait 4\nscreen");
		Assert.Contains("Cash: 5000", o);
		Assert.Contains("Title: You Didn't Get Paid!", o);

		// a hash order is priced per hash and paid from the hash stock
		dir = Store(5000, 100, 20, "HashExtractor");
		Play(dir, "wait 20");
		ai = Front();
		// Forces an order of kind 1 and 4 units, which is priced and taken as hash.
		ai.edibleQuantity = new[] { 1, 4 };
		o = Fresh.Do("tap " + ai.person.customersName + "\nscreen");
		Assert.Contains(" Hash.", o);
		// 115.2 is shown as $116.
		Assert.Contains("Amount: $116", o);   // 10 a gram × 4 × 0.96 bulk × 3 for hash
		// 20 hash less the 4 sold leaves 16.
		Assert.Contains("Hash: 16", Fresh.Do("click Sell\nwait 1\nscreen"));

		// the special comes, is served for the Special job, and goes
		Manager.Instance.Spawn.SpawnSpecial();
		o = Fresh.Do("wait 25\ntap Dizzy\nclick Sell\nwait 2\nscreen");
		Assert.Contains("\"Special Job\" Accomplished!", o);
		Manager.Instance.Spawn.SpawnSpecial();
		// A second special is despawned at once and is gone 3 s later.
		Manager.Instance.Spawn.DespawnSpecial();
		Assert.Contains("not found: Dizzy", Fresh.Do("wait 3\nlook Dizzy"));
	}

	[Fact]
	public void JointBuddySellsToTheLineWithoutATap()
	{
		string dir = Store(5000, 100, 0, "JointBuddy");
		string o = Play(dir, "wait 26\nlook JointBuddy\nscreen");
		Assert.Contains("JointBuddy active", o);
		Assert.Contains("+$", o);
		// Cash rose and a sale was counted without any tap.
		Assert.True(Game.Instance.Cash > 5000);
		Assert.True(ASS.Instance.GetIntArray("stats")[2] > 0);
	}

	[Fact]
	public void AShoplifterStealsUntilTappedAndGetsABottle()
	{
		string dir = Store(5000, 100);
		Play(dir, "wait 1");
		Crook(false);
		// Yes dismisses the alert before the thief is tapped.
		string o = Fresh.Do("wait 8\nscreen\nclick Yes\ntap Thief\nwait 2\nlook Bottle\nscreen");
		Assert.Contains("Title: Shoplifter Alert!", o);
		Assert.Contains("Title: Shoplifters In Da House!", o);
		Assert.Contains("Bottle inactive at (0, 1.5, 1)", o);
		Assert.True(Game.Instance.Weed < 100);
		// Twelve seconds later the thief has left.
		Assert.Contains("not found: Thief", Fresh.Do("wait 12\nlook Thief"));
	}

	[Fact]
	public void StunGunCameraRobberSafeAndGuard()
	{
		// camera warns, stun gun wins back half
		string dir = Store(5000, 100, 0, "StunGun", "SecurityCamera");
		Play(dir, "wait 1");
		Crook(false);
		string o = Fresh.Do("wait 3\nscreen\nwait 5\nscreen\nclick Yes\ntap Thief");
		Assert.Contains("Message: Warning! A known shoplifter has entered your store!", o);
		Assert.Contains("Thieves: THIEF", o);
		int least = 100; bool tazer = false;
		// Samples every 0.2 s for 4 s, keeping the lowest weed seen and whether the tazer ever
		// showed.
		for (int i = 0; i < 20; i++) { Fresh.Do("wait 0.2"); least = System.Math.Min(least, Game.Instance.Weed); tazer |= Hud3D.Instance.tazer.activeSelf; }
		Assert.True(tazer);
		Assert.True(Game.Instance.Weed > least);   // half of it back
		// The message names the grams still lost, which is 100 minus the weed now held.
		Assert.Contains("with " + (100 - Game.Instance.Weed) + "g of weed", Fresh.Do("screen"));

		// a robber takes 70% of the cash, or the weed above minWeed, a safe keeps the loss small
		// and never above the 70%
		foreach (int[] c in new[] { new[] { 5000, 0, 1500, 100 }, new[] { 500, 0, 500, 50 }, new[] { 5000, 1, -1, 100 }, new[] { 1100, 1, -1, 100 } }) {
			// Each case is {cash, safe owned, expected cash or -1 for a range, expected weed}.
			// With no safe, 5000 ends at 1500, while 500 keeps its cash and loses 50 weed instead.
			// With a safe, cash must end between max(cash − 999, cash × 3 / 10) and cash − 200, so
			// 5000 gives 4001 to 4800 and 1100 gives 330 to 900.
			dir = c[1] == 1 ? Store(c[0], 100, 0, "Safe") : Store(c[0], 100);
			Play(dir, "wait 1");
			Crook(true);
			o = Fresh.Do("wait 15\nscreen");
			Assert.Contains("Jacked!", o);
			if (c[2] > 0) Assert.Equal(c[2], Game.Instance.Cash); else Assert.InRange(Game.Instance.Cash, System.Math.Max(c[0] - 999, c[0] * 3 / 10), c[0] - 200);
			Assert.Equal(c[3], Game.Instance.Weed);
		}

		// the guard sends both away
		foreach (bool robber in new[] { true, false }) {
			dir = Store(5000, 100, 0, "SecurityGuard");
			Play(dir, "wait 1");
			Crook(robber);
			// The guard stops either crook before any cash or weed is lost.
			o = Fresh.Do("wait 6\nscreen");
			Assert.Contains(robber ? "repelled a robbery" : "stopped a shoplifting attempt", o);
			Assert.Equal(new[] { 5000, 100 }, new[] { Game.Instance.Cash, Game.Instance.Weed });
		}

		// a guard bought while a robber is in the store sends him away too
		dir = Store(5000, 100);
		Play(dir, "wait 1");
		Crook(true);
		// The guard is bought one second after the robber comes in.
		o = Fresh.Do("wait 1\nclick PC\nclick Merch\nclick Security Guard\nclick Buy\nclick Power\nwait 6\nscreen");
		Assert.Contains("repelled a robbery", o);
		Assert.Equal(4400, Game.Instance.Cash);   // only the guard's $600 spent
	}

	[Fact]
	public void CloseTheShopPayPerMinuteAndReopen()
	{
		string dir = Store(5000, 100);
		// Closing charges $30 at once (4970) and another $30 after 60 s (4940). The line stays
		// empty, and the register shows no count.
		string o = Play(dir, "wait 3\ntap OpenSign\nscreen\nclick Yes\nwait 1\nscreen");
		Assert.Contains("it'll only cost you $30 a minute!", o);
		Assert.Contains("Message: Weed Shop Closed!", o);
		Assert.Contains("Closed: CLOSED", o);
		Assert.Contains("Cash: 4970", o);
		o = Fresh.Do("wait 60\nscreen");
		Assert.Contains("Cash: 4940", o);
		Assert.Contains("[REGISTER]", o);
		Assert.Empty(LineManager.Instance.npcList);
		// Reopening shows a message that is gone 19 s later, and the register counts a customer
		// again.
		o = Fresh.Do("tap OpenSign\nclick Yes\nwait 1\nscreen\nwait 19\nscreen");
		Assert.Contains("Message: Weed Shop Open!", o);
		Assert.DoesNotContain("Weed Shop Open!", Fresh.Last(o)); // the message fades
		Assert.Contains("[REGISTER 1]", o);

		// cash for one minute only: the shop opens again
		dir = Store(40, 100);
		// With 40 cash, the first $30 leaves 10, too little for the next minute, so the shop opens
		// again and the Cash page shows.
		o = Play(dir, "wait 3\ntap OpenSign\nclick Yes\nwait 61\nscreen");
		Assert.Contains("Message: Weed Shop Open!", o);
		Assert.Contains("[Cash1 5000 $0.99]", o);
		Assert.False(Brain.Instance.closed);
	}

	[Fact]
	public void BuyAHashExtractorMakeHashAndCollectIt()
	{
		string dir = Store(5000, 100);
		string o = Play(dir, "wait 3\nclick PC\nclick Merch\nclick Hash Extractor\nclick Buy\nclick Power\nwait 1\nscreen");
		Assert.Contains("Hash: 0", o);
		Assert.Contains("[HASH]", o);
		// Adding 25 of 100 weed leaves 75 and starts a run of just under a minute; after 60 s,
		// Finish gives 13 hash.
		o = Fresh.Do("tap HashMachine\nclick Add Weed\nwait 1\nscreen\nclick 25\nwait 1\nscreen");
		Assert.Contains("[25 12]", o);
		Assert.Contains("Weed: 75/100", o);
		Assert.Contains("Time: 00:5", o);
		Assert.Contains("[Cancel]", Fresh.Do("tap HashMachine\nscreen"));
		o = Fresh.Do("wait 60\nscreen\ntap HashMachine\nclick Finish\nwait 1\nscreen");
		Assert.Contains("[HASH 1]", o);
		Assert.Contains("Hash: 13", o);
	}

	[Fact]
	public void BoostShortensCancelLosesTheWeedAndShortWeedIsTold()
	{
		string dir = Store(5000, 100, 0, "DabMaker");
		ASS.Instance.SetInt("Supply_DabBooster", 1);
		// Puts 50 weed into the dab machine and boosts it with the one booster owned.
		string o = Play(dir, "wait 3\ntap DabMachine\nclick Add Weed\nclick 50\nwait 1\nscreen\ntap DabMachine\nclick Boost\nclick Dab Booster\nwait 1\nscreen");
		// The run shows 2 minutes and some seconds, and the boost cuts it to 1 minute and some
		// seconds.
		Assert.Contains("Time: 02:2", o);
		Assert.Contains("Time: 01:2", o);
		// Cancel keeps the weed that was spent: 50 is left, there are no dabs, and the largest
		// option offered is now 50.
		o = Fresh.Do("tap DabMachine\nclick Cancel\nwait 1\nscreen\ntap DabMachine\nclick Add Weed\nwait 1\nscreen");
		Assert.Contains("Weed: 50/100", o);
		Assert.Contains("Dabs: 0", o);
		Assert.Contains("[50 25]", o);
		Assert.DoesNotContain("[100 50]", o);
	}
}
