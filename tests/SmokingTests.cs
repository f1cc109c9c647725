using UnityEngine;
using Xunit;

// The smoking mini-game and the stoned modes.
public class SmokingTests
{
	const string Prep = "tap GlassBong\nwait 1.5\ntap WeedBox\nwait 1.5\ntap BigNug\nwait 1.5\ntap Grinder\nwait 7.5\ntap SmallNugs\nwait 3.5\n";

	// A store with the tutorial played, a bong owned and the smoke view open.
	static void Table(string bong, string scene = "Level1")
	{
		Fresh.Play("wait 30", "--scene", scene);
		Inventory.Instance.merchI.AddMerch(System.Array.Find(Inventory.Instance.merchI.merchs, m => m.mName == bong));
		SmokeGame.Instance.EnableBongs();
		Fresh.Do("tap SmokeSpot\nwait 2");
	}
	static StonedMode[] Modes { get { return SmokeGame.Instance.trippyController.modes; } }

	[Fact]
	public void BuyABongSmokeItGetStonedSoberUpAndExit()
	{
		Fresh.Play("wait 30", "--scene", "Level1");
		int weed = Game.Instance.Weed;
		string s = Fresh.Do("look GlassBong\nclick PC\nclick Merch\nclick Glass Bong\nclick $650\nclick Power\nwait 1\ntap SmokeSpot\nwait 2\nscreen\n"
			+ Prep + "look GlassBong\npress Lighter\nwait 3\nlook Flame\nwait 2.5\nlook Flame\nrelease\nwait 1\nlook StonedFX\nlook GlassBong");
		Assert.Contains("GlassBong inactive", s);
		Assert.Contains("[Exit]", s.Substring(s.IndexOf("== screen")));
		Assert.DoesNotContain("[SMOKE]", s.Substring(s.IndexOf("== screen")));
		Assert.Equal(weed - 1, Game.Instance.Weed);
		Assert.Contains("GlassBong active at (-6, 1, -7)", s); // at the smoking spot
		Assert.Contains("Flame active", s);
		Assert.Contains("Flame inactive", s.Substring(s.LastIndexOf("Flame "))); // the bowl burnt out
		Assert.Contains("StonedFX active", s);
		Assert.Contains("GlassBong active at (-8, 0.6, -6)", s); // back on the shelf
		Assert.True(Modes[0].high);

		// the high wears off, then Exit gives the controls back
		s = Fresh.Do("wait 80\nclick Exit\nwait 1\nscreen");
		Assert.All(Modes, m => Assert.False(m.high));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(60f, Camera.main.fieldOfView, 1);
		Assert.Contains("[SMOKE]", s);
		Assert.Equal(UIManager.UI.Navigation, Manager.Instance.UI.state);
		Assert.True(SmokeGame.Instance.smokeTouch.activeSelf);
	}

	[Fact]
	public void VaporBongBagInflatesAndIsInhaled()
	{
		Table("Vapor Bong");
		string s = Fresh.Do(Prep.Replace("GlassBong", "VaporBong") + "look Bag\ntap VaporBong\nwait 4\nlook BagSkin\ntap VaporBong\nwait 2");
		Assert.Contains("Bag active at (-6, 1.3, -7)", s); // on the bong
		Assert.Contains("BagSkin active at (-6, 1.3, -7) rot (0, 0, 0) scale (1, 1, 1)", s); // inflated
		Assert.True(SmokeGame.Instance.smokeOutter.isPlaying);
		s = Fresh.Do("wait 4\nlook BagSkin\nlook VaporBong");
		Assert.Contains("BagSkin active at (-7, 0, -8) rot (0, 0, 0) scale (0.3, 0.3, 0.3)", s); // empty, at rest
		Assert.Contains("VaporBong active at (-7, 0.6, -6)", s);
		Assert.False(SmokeGame.Instance.smokeOutter.isPlaying);
		Assert.True(Modes[0].high);
	}

	[Fact]
	public void WeedBoxTakesWeedOnlyInTurnAndWarnsWhenShort()
	{
		// nothing answers before a bong is picked, nor out of turn
		Table("Glass Bong");
		Game.Instance.weed = 0;
		Assert.DoesNotContain("Not Enough", Fresh.Do("tap WeedBox\ntap Lighter\nwait 1\nscreen"));
		string s = Fresh.Do("tap GlassBong\nwait 1.5\ntap Grinder\nwait 3\nlook GrinderTop\ntap WeedBox\nwait 1\nscreen\nlook BigNug");
		Assert.Contains("GrinderTop active at (-5, 0, -6.3)", s); // still open
		Assert.Contains("Not Enough Marijuana!", s);
		Assert.Contains("You need to have at least 1g. of weed to smoke from the Glass Bong.", s);
		Assert.Contains("BigNug active at (-5, 0.5, -5)", s);
		Assert.Equal(0, Game.Instance.Weed);
		Assert.DoesNotContain("Not Enough", Fresh.Do("click Yes\nwait 1\nscreen"));

		// store 2 smokes from the weed list: a strain takes its yield for the bowl
		Table("Glass Bong", "Level2");
		int weed = Game.Instance.Weed;
		s = Fresh.Do("tap GlassBong\nwait 1.5\ntap WeedBox\nwait 1\nscreen\nclick Green Crack\nwait 1.5\nlook BigNug");
		Assert.Contains("[Green Crack " + weed / 20 + "]", s);
		Assert.Equal(weed - 20, Game.Instance.Weed);
		Assert.Contains("BigNug active at (-5, 1.2, -5)", s);
	}

	// A seed whose first draw is below (or not below) p.
	static void Draw(bool below, float p)
	{
		for (int i = 0; ; i++) {
			Random.InitState(i);
			if (Random.Range(0f, 1f) < p == below) { Random.InitState(i); return; }
		}
	}

	[Fact]
	public void StonedModesStartAboveTheirMinimumAndWearOffBelowIt()
	{
		Table("Glass Bong");
		StonedMode basic = Modes[0], fov = Modes[2], time = Modes[3];
		basic.Init(5);
		Assert.False(basic.high);
		// a special customer only above a high of 30, at a 20% chance
		Draw(true, 0.2f); basic.Init(30);
		Assert.True(basic.high);
		Assert.Null(GameObject.Find("Dizzy(Clone)"));
		basic.UpdateStoned(4);
		Draw(false, 0.2f); basic.Init(40);
		Assert.Null(GameObject.Find("Dizzy(Clone)"));
		basic.UpdateStoned(4);
		Draw(true, 0.2f); basic.Init(40);
		Assert.NotNull(GameObject.Find("Dizzy(Clone)"));

		// field of view and slow time by chance, both back when sober
		Draw(false, 0.5f); time.Init(20);
		Assert.False(time.high);
		Draw(true, 0.5f); time.Init(20);
		Draw(true, 0.5f); fov.Init(20);
		Fresh.Do("wait 6");
		Assert.Equal(0.8f, Time.timeScale, 2);
		Assert.Equal(90f, Camera.main.fieldOfView, 1);
		fov.UpdateStoned(4); time.UpdateStoned(4); basic.UpdateStoned(4);
		Fresh.Do("wait 4");
		Assert.Equal(1f, Time.timeScale, 2);
		Assert.Equal(60f, Camera.main.fieldOfView, 1);
		Assert.Null(GameObject.Find("Dizzy(Clone)"));
	}
}
