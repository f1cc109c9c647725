/*
 * Tests for growing, the side nav, harvesting and levelling up. They play the game through Fresh
 * as text commands and check the printed screens, the ASS save and the inventory. Begin makes a
 * data folder where the tutorial is done and writes the save keys a test needs. Each Run after
 * that is a new start of Level1 on that same folder, so a later Run in a test checks what survived
 * the restart. Fresh.Do instead adds commands to the game that is already running.
 */
using UnityEngine;
using Xunit;

// Growing weed, the side nav and badges, levelling up.
public class GrowingTests
{
	/// <summary>
	/// The folder shared by Begin and Run. It is static and each Begin overwrites it, so tests
	/// depend on running one at a time.
	/// </summary>
	static string dir;
	static ASS Save { get { return ASS.Instance; } }

	// A data folder with the tutorial done; the keys a player's earlier play would have saved.
	static void Begin(params object[] keys)
	{
		dir = Fresh.Played();
		Keep(keys);
	}
	/// <summary>
	/// Reads keys as name, value pairs and writes each pair to the save. An object[] in the list,
	/// as Plant builds, is read the same way by recursion. For example ("Spot1", 0,
	/// "Weed_GreenCrack", 2) gives SetInt("Spot1", 0) and then SetInt("Weed_GreenCrack", 2). A name
	/// with no value after it throws on keys[i + 1], and a value that is neither int nor int[]
	/// fails its cast.
	/// </summary>
	static void Keep(object[] keys)
	{
		for (int i = 0; i < keys.Length; i++) {
			if (keys[i] is object[]) { Keep((object[])keys[i]); continue; }
			if (keys[i + 1] is int[]) Save.SetIntArray((string)keys[i], (int[])keys[i + 1]);
			else Save.SetInt((string)keys[i], (int)keys[i + 1]);
			// Steps past the value just written, so the loop lands on the next name.
			i++;
		}
	}
	/// <summary>
	/// Each call is a new Fresh.Play on the folder from Begin, and "wait 0.1" runs before the given
	/// commands. Each "; " becomes a newline, so "tap Spot1; screen" runs as "wait 0.1", "tap
	/// Spot1", "screen".
	/// </summary>
	static string Run(string commands) { return Fresh.Play("wait 0.1\n" + commands.Replace("; ", "\n"), "--data", dir, "--scene", "Level1"); }
	// A pot on the spot with a plant saved as: seed, time left, total, water left, water capacity, supply, mites, mold.
	static object[] Plant(string spot, params int[] w) { return new object[] { spot, 0, spot + "_weed", w }; }

	/// <summary>
	/// The second Run starts the game again, which checks that the bought pot was saved with Spot1
	/// and is loaded back.
	/// </summary>
	[Fact]
	public void EmptySpotOffersTheShopThenAPotStandsIsKeptAndComesBack()
	{
		Begin();
		string s = Run("tap Spot1; screen; click Shop; screen; click Clay Pot; click Buy; click Power; tap Spot1; click Clay Pot; wait 1; look Spot1");
		Assert.Contains("[Shop]", s);
		Assert.Contains("[Clay Pot $20]", s);
		Assert.Contains("Clay PotItem(Clone)", s);
		s = Run("look Spot1; tap Spot1; screen; click Remove Pot; wait 1; look Spot1; tap Spot1; screen");
		Assert.Contains("[Plant]", s);
		// Only the text before the [Plant] screen is checked, which is the look made right after
		// the restart.
		Assert.Contains("Clay PotItem(Clone)", s.Substring(0, s.IndexOf("[Plant]")));
		Assert.DoesNotContain("Clay PotItem", s.Substring(s.IndexOf("> click Remove Pot")));
		Assert.Contains("[Clay Pot 1]", Fresh.Last(s));
	}

	/// <summary>
	/// Spot1 is saved as 0 and the save holds two Green Crack seeds.
	/// </summary>
	[Fact]
	public void PlantingASeedGrowsAPlantWithItsStatusAndUsesTheSeed()
	{
		Begin("Spot1", 0, "Weed_GreenCrack", 2);
		string s = Run("tap Spot1; click Plant; screen; click Green Crack; wait 2; look Weed(Clone); tap Spot1; screen; click Water; wait 5; screen");
		Assert.Contains("[Green Crack 2]", s);
		Assert.Contains("Stem(Clone)", s);
		Assert.Contains("Leaf(Clone)", s);
		Assert.Contains("\"Green Crack\" Progress: 0% Water: 0%", s);
		Assert.Contains("Time: 00:5", Fresh.Last(s));
		// Planting one seed leaves 1 of the 2 saved.
		Assert.Equal(1, Inventory.Instance.seedI.GetSeed(0).Quantity);
		// the plant survives a restart of the start
		s = Run("wait 1.5; look Weed(Clone); screen");
		Assert.Contains("Stem(Clone)", s);
		Assert.Contains("Time: 00:5", s);
	}

	/// <summary>
	/// The plant rows follow Plant's field order: seed 0, 50 time left of 60, water 60 of 60, no
	/// supply (-1), no mites, no mold.
	/// </summary>
	[Fact]
	public void WateringTooOftenWarnsThenMoldsAndADryPlantStopsAndCalls()
	{
		Begin(Plant("Spot1", 0, 50, 60, 60, 60, -1, 0, 0));
		string s = Run("wait 1.2; tap Spot1; click Water; tap Spot1; click Water; wait 1; screen");
		Assert.Contains("Careful! Watering plants too often will lead to a mold outbreak!", s);
		Assert.DoesNotContain("MOLD", s);
		// Do keeps the running game instead of starting again, so this third watering comes after
		// the two before it.
		s = Fresh.Do("tap Spot1\nclick Water\nwait 1\nscreen");
		Assert.Contains("Title: Here Comes The Mold!", s);
		Assert.Contains("Mold: MOLD", s);

		// A new folder where the plant has only 2 water left, so it runs dry during the waits.
		Begin(Plant("Spot1", 0, 30, 60, 2, 60, -1, 0, 0));
		s = Run("wait 4; screen; wait 3; screen; tap Spot1; click Water; wait 2; screen");
		Assert.Contains("[WEED 1]", s);
		// The same time shown on two screens taken seconds apart is what shows that the dry plant
		// has stopped growing.
		Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(s, "Time: 00:28").Count);
		Assert.Contains("[WEED]", Fresh.Last(s));
		Assert.DoesNotContain("Time: 00:28", Fresh.Last(s));
	}

	[Fact]
	public void SuppliesCutTimeRaiseWaterAndClearMites()
	{
		Begin(Plant("Spot1", 0, 50, 60, 60, 60, -1, 0, 0), Plant("Spot2", 0, 100, 100, 60, 60, -1, 0, 0), Plant("Spot3", 0, 40, 100, 60, 60, -1, 1, 0),
			"Supply_Fertilizer", 1, "Supply_WaterSupply", 1, "Supply_MiteSpray", 1, "FirstMite", 3);
		string s = Run("wait 1.5; tap Spot1; click Supplies; screen; click Fertilizer; wait 1; tap Spot2; click Supplies; click Water Supply; "
			+ "tap Spot3; click Supplies; click Mite Spray; wait 3; screen; wait 40; tap Spot2; screen");
		Assert.Contains("Mites: MITES", s);
		Assert.Contains("[Fertilizer 1]", s);
		// The search starts just before the last "== screen", so it finds the screen before the
		// last one, the one taken after "wait 3".
		Assert.Contains("Time: 00:1", s.Substring(s.LastIndexOf("== screen", s.LastIndexOf("== screen") - 1)));
		Assert.DoesNotContain("MITES", s.Substring(s.IndexOf("Mite Spray\n")));
		Assert.Matches("Water: [3-9]\\d%", Fresh.Last(s));
		// The supply at index 2 ends with quantity 0.
		Assert.Equal(0, Inventory.Instance.supplyI.GetSupply(2).Quantity);

		// a plant chopped while the spray is still at work stays gone
		Begin(Plant("Spot3", 0, 40, 100, 60, 60, -1, 1, 0), "Supply_MiteSpray", 1, "FirstMite", 3);
		Run("wait 1.5; tap Spot3; click Supplies; click Mite Spray; tap Spot3; click Harvest; wait 3");
		Assert.Empty(Save.GetIntArray("Spot3_weed"));
	}

	[Fact]
	public void HarvestAddsWeedXpMissionsStatsAndFillsJars()
	{
		// The GD array is written as given, with no change.
		Begin(Plant("Spot1", 0, 0, 60, 60, 60, -1, 0, 0), "Supply_WeedJar", 1, "GD", new[] { 5000, 90, 0, 1, 0, 0, 0 });
		string s = Run("wait 1.5; look Jars; tap Spot1; click Harvest; wait 1; screen; look WeedInJar; tap Computer; screen");
		Assert.Contains("Jar0\n", s);
		Assert.Contains("Weed: 110/200", s);
		Assert.Contains("XP: 21/80", s);
		Assert.Contains("\"Harvest Job\" Accomplished!", s);
		Assert.Contains("scale (1, 1, 0.1)", s);
		Assert.Contains("Weed Harvested: 20g", Fresh.Last(s));
	}

	[Fact]
	public void HarvestOverCapacityAsksForJarsThreeTimesThenLosesTheRest()
	{
		Begin(Plant("Spot1", 0, 0, 60, 60, 60, -1, 0, 0), "GD", new[] { 5000, 90, 0, 1, 0, 0, 0 }, "FirstCapacity", 2);
		string s = Run("wait 1.5; tap Spot1; click Harvest; screen; click Yes; wait 1; screen");
		Assert.Contains("Title: More Weed Jars Needed!", s);
		Assert.Contains("[Weed Jar $30]", Fresh.Last(s));
		s = Run("wait 1.5; tap Spot1; click Harvest; wait 1; screen");
		Assert.DoesNotContain("More Weed Jars", s);
		Assert.Contains("Weed: 100/100", s);
	}

	[Fact]
	public void InfectionsShowDialogsAndIconsAndAFinishedInfectedPlantSpreads()
	{
		string s = "";
		// Tries seeds 0 to 3 with --seed and stops at the first output that contains "Outbreak".
		// The asserts check the output of the last run.
		for (int seed = 0; seed < 4 && !s.Contains("Outbreak"); seed++) {
			Begin(Plant("Spot1", 0, 2, 60, 60, 60, -1, 1, 0), Plant("Spot2", 0, 40, 60, 60, 60, -1, 0, 0), Plant("Spot3", 0, 40, 60, 60, 60, -1, 0, 0),
				Plant("Spot4", 0, 40, 60, 60, 60, -1, 0, 0));
			s = Fresh.Play("wait 1.5\nscreen\nclick Yes\nwait 3\nscreen", "--data", dir, "--scene", "Level1", "--seed", seed.ToString());
		}
		Assert.Contains("Title: Introducing The Spider Mites", s);
		Assert.Contains("Mites: MITES", s);
		Assert.Contains("Title: Mite Outbreak Alert!", Fresh.Last(s));
		// Two WeedScript objects must end with Harvest equal to 0.
		Assert.Equal(2, System.Array.FindAll(Object.FindObjectsOfType<WeedScript>(), w => w.Harvest == 0).Length);
	}

	[Fact]
	public void AMoldyHarvestYieldsNothingAndClearsItsBadge()
	{
		// The last field, mold, is 3 in this plant row.
		Begin(Plant("Spot1", 0, 0, 60, 60, 60, -1, 0, 3), "FirstMold", 3);
		string s = Run("wait 1.5; screen; look HealthIcon; tap Spot1; click Harvest; wait 1; screen");
		Assert.Contains("[WEED 1]", s);
		Assert.Contains("Mold: MOLD", s);
		Assert.Contains("sprite mold", s);
		Assert.Contains("Weed: 50/100", Fresh.Last(s));
		Assert.Contains("[WEED]", Fresh.Last(s));
		Assert.DoesNotContain("MOLD", Fresh.Last(s));
	}

	[Fact]
	public void SideNavTextsAndBadgesFollowPlayAndButtonsMoveTheCamera()
	{
		Begin(Plant("Spot1", 0, 0, 60, 60, 60, -1, 0, 0), Plant("Spot2", 0, 0, 60, 60, 60, -1, 0, 0));
		// WEED and REGISTER each move the camera, and the looks after each wait check where it
		// ended up.
		string s = Run("wait 1.5; screen; click WEED; wait 1.5; look MainCamera; tap Spot1; click Harvest; tap Spot2; click Harvest; wait 2; screen; click REGISTER; wait 1.5; look MainCamera");
		Assert.Contains("[WEED 2]", s);
		Assert.Contains("MainCamera active at (-4, 6, -1)", s);
		Assert.Contains("MainCamera active at (0, 6, 1)", s);
		Assert.Contains("Weed: 90/100", Fresh.Last(s));
		Assert.Contains("[WEED]", Fresh.Last(s));
		// Seed and Harvest are done: two missions fewer, however often the list is rebuilt
		Assert.Contains("[PC 7]", Fresh.Last(s));
	}

	[Fact]
	public void EnoughXpLevelsUpUsesConsumablesRefreshesMissionsAndShowsLevelParts()
	{
		// The save holds a GD array and one Poster merch item.
		Begin("GD", new[] { 5000, 50, 75, 1, 0, 0, 0 }, "Merch_Poster", 1);
		string s = Run("look LiveMerch; look Spot5; look StarterSign; look NewGames; screen; click PC; click Supplies; click Clay Pot; click Buy; click Power; wait 3; screen; look LiveMerch; click Block; screen");
		Assert.Contains("Spot5 inactive", s);
		Assert.Contains("StarterSign active", s);
		Assert.Contains("NewGames inactive", s);
		Assert.Contains("[PC 9]", s);
		Assert.Contains("Title: LEVEL UP!", s);
		Assert.Contains("NewLevel: 2", s);
		// The first "  Poster" line must exist, since its index must be 0 or more, and must come
		// before any "  Poster (inactive)" line.
		Assert.InRange(s.IndexOf("  Poster\n"), 0, s.IndexOf("  Poster (inactive)"));
		Assert.Contains("[PC 11]", Fresh.Last(s));
		Assert.DoesNotContain("LEVEL UP!", Fresh.Last(s));
		// A new start on the same folder, to check that the level-2 parts are still shown after
		// the restart.
		s = Run("look Spot5; look StarterSign; look NewGames");
		Assert.Contains("Spot5 active", s);
		Assert.Contains("StarterSign inactive", s);
		Assert.Contains("NewGames active", s);
	}
}
