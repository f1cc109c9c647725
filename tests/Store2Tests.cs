/*
 * Tests store 2 end to end: each test writes save keys, launches the game through a scripted
 * command runner, then checks the printed transcript and live scene objects. Every test starts
 * with Store2, which makes a fresh data directory, keeps it in the shared dir field and seeds the
 * keys. Later Fresh.Play calls that pass "--data", dir reopen that same save, and Fresh.Do sends
 * more commands. Customer polls the NPC line for a shopper still waiting to be served.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Store 2: bakery, edible customers, Baked Buddy and the vending machine.
public class Store2Tests
{
	static ASS Save { get { return ASS.Instance; } }
	/// <summary>
	/// Holds the directory from the latest Store2 call, so a test that calls Store2 twice, as the
	/// Baked Buddy test does, works on the second save from then on.
	/// </summary>
	static string dir;
	/// <summary>
	/// Runs a whole Space Cake bake into OvenSpot1, with screen snapshots between steps; it only
	/// works when Bake_SpaceCake and an OvenSpot1 holder are seeded, and tests append more commands
	/// after it.
	/// </summary>
	const string BakeCake = "tap BakeTable\nclick Space Cake\nwait 1\nscreen\ntap Flour\ntap Eggs\ntap Butter\nwait 1\nscreen\ntap WeedBowl\nwait 2\nscreen\ntap OvenSpot1\nwait 3\nscreen\n";
	/// <summary>
	/// Seeded as an OvenSpotN_edible array by the tests that start with a tray already sitting in
	/// an oven.
	/// </summary>
	static readonly int[] doneTray = { 3, 0, 120, -1, 0, 0 };

	// A save whose store is store 2 (its own "Level2" keys, tutorial done) holding the given
	// keys (name, value; "/name" unprefixed), started through Loading; then the commands.
	static string Store2(string commands, params object[] keys)
	{
		// The directory must exist before any Save call, since every key below is written into
		// this fresh save.
		dir = Fresh.Start();
		Save.SetInt("load", 2); Save.SetInt("Level2First", 0);
		for (int i = 0; i < keys.Length; i += 2) {
			// For example, "OvenSpot1" is stored as "Level2OvenSpot1", while "/FirstFire" is
			// stored as "FirstFire".
			string k = ((string)keys[i]).StartsWith("/") ? ((string)keys[i]).Substring(1) : "Level2" + keys[i];
			// The value's runtime type picks the setter, so values must be int, float (such as
			// 200f) or int[]; a boxed double fails the int cast, and an odd-length list overruns
			// keys.
			if (keys[i + 1] is int[]) Save.SetIntArray(k, (int[])keys[i + 1]);
			else if (keys[i + 1] is float) Save.SetFloat(k, (float)keys[i + 1]);
			else Save.SetInt(k, (int)keys[i + 1]);
		}
		// The leading wait 8 gives Loading time to finish before the test's own commands run; the
		// returned transcript is what the asserts search.
		return Fresh.Play("wait 8\n" + commands, "--data", dir);
	}
	// Waits (up to max seconds) until a customer in the store, not yet served, meets want.
	static AI Customer(Func<AI, bool> want, int max = 200)
	{
		// t counts game seconds in steps of 2, so at most max/2 polls; when nothing matches it
		// returns null, and callers that use ai.name then throw.
		for (int t = 0; t < max; t += 2) {
			// The NPC list is read again on every poll because customers arrive and leave during
			// the waits; the first match in list order wins.
			AI ai = LineManager.Instance.npcList.Select(g => g.GetComponent<AI>()).FirstOrDefault(a => a.instore && !a.served && !a.left && want(a));
			if (ai) return ai;
			Fresh.Do("wait 2");
		}
		return null;
	}

	[Fact]
	public void AnEmptyHolderTakesAnOwnedOvenThatStaysAndRemoveReturnsIt()
	{
		string s = Store2("tap OvenSpot1\nscreen\nclick Shop\nwait 1\nclick Basic Oven\nclick Buy\nclick Power\nwait 1\ntap OvenSpot1\nscreen\nclick Basic Oven\nwait 1\nlook OvenSpot1");
		Assert.Contains("[Shop]", s);
		Assert.Contains("[Basic Oven 1]", s);
		Assert.Contains("  Oven(Clone)", s);
		// A second Play on the same dir checks that the placed oven survives a restart; splitting
		// the output at "Remove Oven" separates the before and after states.
		s = Fresh.Play("wait 8\nlook OvenSpot1\ntap OvenSpot1\nclick Remove Oven\nwait 1\nlook OvenSpot1\ntap OvenSpot1\nscreen", "--data", dir);
		Assert.Contains("  Oven(Clone)", s.Substring(0, s.IndexOf("Remove Oven")));
		Assert.DoesNotContain("Oven(Clone)", s.Substring(s.IndexOf("Remove Oven")));
		// After removal the empty holder offers Basic Oven with count 1 again, showing the oven
		// went back into stock.
		Assert.Contains("[Basic Oven 1]", Fresh.Last(s));
	}

	[Fact]
	public void BakeMixesAddsWeedBakesInTheChosenOvenAndTakeOutFillsTheFridges()
	{
		string s = Store2(BakeCake + "wait 120\nscreen\ntap OvenSpot1\nwait 1\nscreen\nclick Take Out\nwait 2\nscreen\nlook Plates", "Bake_SpaceCake", 1, "OvenSpot1", 2);
		foreach (string m in new[] { "Mix the ingredients!", "Add some weed!", "Choose your oven!", "Weed: 45/100", "Time: 01:5", "[BAKE 1]", "[Take Out]",
			"\"Space Cake\" Progress: 100% Quantity: 6 pcs.", "Edibles: 6/10", "\"Bake Job\" Accomplished!", "  Plate\n" })
			Assert.Contains(m, s);
		// Only the text before Take Out is checked, so the fridges were empty and all 6 pieces
		// came from this tray.
		Assert.Contains("Edibles: 0/10", s.Substring(0, s.IndexOf("Take Out")));
	}

	[Fact]
	public void WeedGoesLastAndMustBeInStockAndAnUnfinishedTrayIsDiscardedForNothing()
	{
		string s = Store2("tap BakeTable\nclick Space Cake\nwait 1\ntap WeedBowl\nscreen\ntap Flour\ntap Eggs\ntap Butter\nwait 1", "Bake_SpaceCake", 1, "OvenSpot1", 2);
		Assert.Contains("Leave the best for last and add the other ingredients first!", s);
		// Weed is set straight on the running game, below the 5g the recipe needs.
		Game.Instance.weed = 2;
		s = Fresh.Do("tap WeedBowl\nscreen");
		Assert.Contains("This recipe requires 5g. of weed. Grow some more!", s);
		Game.Instance.weed = 50;
		// 50 minus the single 5g charge gives the 45 asserted below.
		s = Fresh.Do("tap WeedBowl\ntap WeedBowl\nwait 2\ntap OvenSpot1\nwait 3\ntap OvenSpot1\nwait 1\nscreen\nclick Discard\nwait 4\ntap OvenSpot1\nwait 1\nscreen");
		Assert.Equal(45, Game.Instance.weed);   // a second tap while it pours takes no more
		Assert.DoesNotContain("[Take Out]", s);
		Assert.Contains("[Remove Oven]", Fresh.Last(s));
		Assert.Contains("Edibles: 0/10", Fresh.Last(s));
	}

	[Fact]
	public void CleanResetsTheOvenAndBoostShortensTheBake()
	{
		// The cleaner is used first on the seeded oven wear, then a bake runs and Oven Boost is
		// clicked twice with only one owned.
		string s = Store2("tap OvenSpot1\nclick Clean\nwait 1\nclick Oven Cleaner\nwait 1\n" + BakeCake + "tap OvenSpot1\nclick Oven Boost\nwait 1\nscreen\nclick Oven Boost\nwait 1\nscreen",
			"Bake_SpaceCake", 1, "Bake_OvenBoost", 1, "Bake_OvenCleaner", 1, "OvenSpot1", 2, "OvenSpot1_oven", 200f);
		Assert.Contains("[Oven Boost 1]", s);
		Assert.Contains("Time: 00:5", Fresh.Last(s));
		Assert.True(UnityEngine.Object.FindObjectOfType<BakeStatus>().ovenHealth.fillAmount < 0.1f);
		// The cleaner key is back at 0, so the one seeded cleaner was used up.
		Assert.Equal(0, Save.GetInt("Level2Bake_OvenCleaner", 0));
	}

	[Fact]
	public void LeftInTheEdibleBurnsThenTheWornOvenCatchesFireAndIsLost()
	{
		// The 65-second wait lets the seeded finished tray burn, and the 230 wear is enough for a
		// fire.
		string s = Store2("wait 65\nscreen\ntap OvenSpot1\nwait 1\nscreen\nclick Discard\nwait 4\nscreen\nclick Yes\ntap OvenSpot1\nscreen",
			"OvenSpot1", 2, "OvenSpot1_edible", doneTray, "OvenSpot1_oven", 230f);
		Assert.Contains("Fire: FIRE", s);
		Assert.DoesNotContain("[Take Out]", s);
		Assert.Contains("Your Oven's On Fire!", s);
		// After the fire the holder offers Shop again, so the oven was lost.
		Assert.Contains("[Shop]", Fresh.Last(s));
	}

	[Fact]
	public void ABurntTrayGivesNothingAndALaterFireOnlyTellsIt()
	{
		// "/FirstFire" is written unprefixed, so the game treats the first-fire message as already
		// shown and uses the repeat-fire text.
		string s = Store2("wait 65\ntap OvenSpot1\nclick Take Out\nwait 4\ntap OvenSpot2\nclick Discard\nwait 4\nscreen\nlook OvenSpot1",
			"OvenSpot1", 2, "OvenSpot2", 2, "OvenSpot1_edible", doneTray, "OvenSpot2_edible", doneTray, "OvenSpot2_oven", 230f, "/FirstFire", 1);
		Assert.Contains("Edibles: 0/10", Fresh.Last(s));
		Assert.Contains("  Oven(Clone)", s.Substring(s.LastIndexOf("look OvenSpot1")));
		Assert.Contains("You've just let another oven go up in flames!", Fresh.Last(s));
		Assert.DoesNotContain("Your Oven's On Fire!", s);
	}

	[Fact]
	public void FullFridgesKeepTheTrayInAndYesGoesToTheBakesPageForAFridge()
	{
		string s = Store2("look Fridges\ntap OvenSpot1\nclick Take Out\nwait 1\nscreen\nclick No\nwait 1\nlook Oven\ntap OvenSpot1\nclick Take Out\nwait 1\nclick Yes\nwait 1\nscreen\n" +
			"click Fridge\nclick Buy\nclick Power\nwait 1\nlook Fridges\ntap OvenSpot1\nclick Take Out\nwait 4\nscreen",
			"OvenSpot1", 2, "OvenSpot1_edible", doneTray, "Edible_SpaceCake", 10);
		// With 10 seeded edibles the one active fridge, capacity 10, is full.
		Assert.Contains("  Fridge1 (inactive)", s);
		Assert.Contains("More Fridges Needed!", s);
		Assert.Contains("  SpaceCakeTray(Clone)", s);
		Assert.Contains("[Fridge $100]", s);
		Assert.Contains("  Fridge1\n  Fridge2 (inactive)", s);
		// The second fridge raises capacity to 20: 10 seeded plus 6 taken out gives 16.
		Assert.Contains("Edibles: 16/20", Fresh.Last(s));
	}

	[Fact]
	public void AnEdibleCustomerIsServedByClickingTheStockRows()
	{
		Store2("", "Edible_SpaceCake", 12);
		// the sliding doors start closed
		Assert.Contains("LeftDoor active at (0, 0, 8.37)", Fresh.Play("wait 3\nlook LeftDoor", "--data", dir));
		AI ai = Customer(a => a.edibles != null && a.edibles.Length > 0);
		int cash = Game.Instance.cash, weed = Game.Instance.weed;
		// Weed is clicked only when this customer also wants weed, keeping the weed assert below
		// exact.
		string s = Fresh.Do("tap " + ai.name + "\nwait 1\nscreen\nclick Space Cake\n" + (ai.weedQuantity > 0 ? "click Weed\n" : "") + "wait 1\nscreen");
		Assert.Contains("title: Space Cake", s);
		Assert.Contains("[Space Cake 12]", s);
		Assert.DoesNotContain("[Sell]", s);
		// The 9 skips the text "Amount: $", and the number ends at the newline.
		int amount = int.Parse(s.Substring(s.IndexOf("Amount: $") + 9).Split('\n')[0]);
		Assert.Equal(cash + amount, Game.Instance.cash);
		Assert.Equal(weed - ai.weedQuantity, Game.Instance.weed);
		Assert.Contains("Edibles: " + (12 - ai.edibleQuantity[0]) + "/10", Fresh.Last(s));
		// After service the door has slid from z 8.37 to 3.68, checked to 2 decimals.
		Assert.Equal(3.68f, GameObject.Find("LeftDoor").transform.localPosition.z, 2);
	}

	[Fact]
	public void ShortStockFillsNoOrderAndARefillNeedsTheWeed()
	{
		// A stock of one cake cannot fill an edible order, and a vending machine with 0 weed stock
		// needs a full 100g refill.
		Store2("", "Edible_SpaceCake", 1, "Merch_VendingMachine", 1, "Vending_Weed", 0);
		AI ai = Customer(a => a.edibles != null && a.edibles.Length > 0);
		string s = Fresh.Do("tap " + ai.name + "\nwait 1\nclick Space Cake\nwait 1\nscreen");
		Assert.Contains("Name: " + ai.person.customersName, Fresh.Last(s));
		Assert.Equal(1, Save.GetInt("Level2Edible_SpaceCake", 0));
		s = Fresh.Do("click Reject\nwait 1\ntap VendingMachine\nwait 1\nscreen\nclick Yes\nwait 1\nscreen");
		Assert.Contains("you'll need 100g of weed", s);
		Assert.Contains("Not enough weed! Grow some more!", Fresh.Last(s));
		Assert.Contains("VendingStock: 0", Fresh.Last(s));
	}

	[Fact]
	public void BakedBuddyServesAnEdibleOrderFromStock()
	{
		Store2("", "Edible_SpaceCake", 12, "Merch_BakedBuddy", 1);
		int cash = Game.Instance.cash;
		// Polls in 5-second steps, up to 200 seconds, until Baked Buddy sells something.
		for (int t = 0; t < 200 && Game.Instance.Edibles == 12; t += 5) Fresh.Do("wait 5");
		string s = Fresh.Do("screen");
		Assert.Contains("Edibles: " + Game.Instance.Edibles + "/10", s);
		Assert.True(Game.Instance.Edibles < 12);
		Assert.True(Game.Instance.cash > cash);

		// two customers who waited for the stock are taken one at a time
		int[] happy = { 100, 0, 0, 10, 3 };
		// Several NPC keys get the same array before any cakes are stocked, so customers build up
		// waiting for stock.
		Store2("", "Merch_BakedBuddy", 1, "NPC_1", happy, "NPC_2", happy, "NPC_3", happy, "NPC_4", happy, "NPC_5", happy, "NPC_9", happy);
		// Seed 2 fixes the random customer flow so the count below can be repeated.
		Fresh.Play("wait 30", "--data", dir, "--seed", "2");
		Save.SetInt("Level2Edible_SpaceCake", 12);
		int most = 0;
		for (int t = 0; t < 30; t++) {
			Fresh.Do("wait 1");
			// Counts each second the unserved customers heading for Baked Buddy; a peak of 1 shows
			// it takes them one at a time.
			most = Math.Max(most, LineManager.Instance.npcList.Count(g => g.GetComponent<AI>().target == BakedBuddy.Instance.transform && !g.GetComponent<AI>().served));
		}
		Assert.Equal(1, most);
	}

	[Fact]
	public void WeedCustomersBuyFromTheVendingMachineAndRefillTakesTheShortfall()
	{
		string s = Store2("screen", "Merch_VendingMachine", 1);
		Assert.Contains("VendingStock: 100", s);
		int cash = Game.Instance.cash;
		// Waits until customers have bought some weed from the full stock of 100.
		for (int t = 0; t < 200 && FindVending().Weed == 100; t += 5) Fresh.Do("wait 5");
		int sold = 100 - FindVending().Weed, weed = Game.Instance.weed;
		Assert.True(sold > 0 && Game.Instance.cash > cash);
		s = Fresh.Do("tap VendingMachine\nwait 1\nscreen\nclick Yes\nwait 1\nscreen");
		// The refill prompt asks for exactly the amount sold, and paying it brings the stock back
		// to 100.
		Assert.Contains("you'll need " + sold + "g of weed", s);
		Assert.Contains("VendingStock: 100", Fresh.Last(s));
		Assert.Equal(weed - sold, Game.Instance.weed);
	}
	/// <summary>
	/// Looks the machine up in the scene on each call, so it reads the current stock.
	/// </summary>
	static VendingMachine FindVending() { return UnityEngine.Object.FindObjectOfType<VendingMachine>(); }
}
