/*
 * Drives the game through command scripts given to Fresh.Play and Fresh.Do, then checks the
 * printed screen text, PlayerPrefs, the ASS save store and the cloud file. Dir, Data and Cloud
 * build data directories for each test. Data also writes a parse-cloud.json whose JSON is what the
 * run receives as server answers, such as redeem codes and ads. Runs given the same --data
 * directory share one save, so a later Play sees what an earlier one left, and data seeded through
 * ASS must be written before the Play that reads it.
 */
using System;
using System.IO;
using DarkTonic.MasterAudio;
using UnityEngine;
using Xunit;

// Settings, daily reward, reset, promo codes, ads, cloud save, share and the promo scene.
public class ServicesTests
{
	/// <summary>
	/// Passed with a scene name, such as Level1 or Promo1, to start a run in that scene.
	/// </summary>
	const string Sc = "--scene";
	/// <summary>
	/// Each call yields a new path under the temp folder that does not exist yet, because the GUID
	/// in "N" form is 32 hex digits without hyphens; runs that must share a save reuse the returned
	/// string.
	/// </summary>
	static string Dir() { return Path.Combine(Path.GetTempPath(), "weedshop-" + Guid.NewGuid().ToString("N")); }
	/// <summary>
	/// Unlike Dir, this creates the directory at once, because parse-cloud.json must exist before
	/// the run that reads it starts.
	/// </summary>
	static string Data(string json)
	{
		string dir = Dir();
		Directory.CreateDirectory(dir);
		File.WriteAllText(Path.Combine(dir, "parse-cloud.json"), json);
		return dir;
	}
	/// <summary>
	/// The cloud save sits in a cloud subfolder, so a test that copies it into a bare directory
	/// must create that folder first.
	/// </summary>
	static string Cloud(string dir) { return Path.Combine(dir, "cloud", "weedShop.sav"); }

	[Fact]
	public void SettingsToggleSoundMusicVideoAndSaveTheSpeed()
	{
		// One run turns sound, music and video off and moves the speed slider to 0.25. The
		// toggles' sprites show off, the exterior switches to the HD clone, the SFX bus and the
		// playlist are muted, and the value is stored as 70 under Speed.
		string shown = Fresh.Play("wait 40\nclick SETTINGS\nclick sound\nclick music\nclick video\nslide Speed 0.25\nlook sound\nlook music\nlook video\nlook ExteriorHD", Sc, "Level1");
		Assert.Contains("sound active at (0, 0, 0) rot (0, 0, 0) scale (1, 1, 1) sprite off", shown);
		Assert.Contains("music active at (0, 0, 0) rot (0, 0, 0) scale (1, 1, 1) sprite off", shown);
		Assert.Contains("video active at (0, 0, 0) rot (0, 0, 0) scale (1, 1, 1) sprite off", shown);
		Assert.Contains("ExteriorHD(Clone) active", shown);
		Assert.Contains("SFX", MasterAudio.MutedBuses);
		Assert.True(MasterAudio.PlaylistMuted);
		Assert.Equal(70f, PlayerPrefs.GetFloat("Speed", 0));
	}

	[Fact]
	public void TogglesGoBackAndTheSliderReadsTheSavedSpeed()
	{
		string dir = Dir();
		// The first run leaves the toggled state in dir, and the Do that follows toggles sound and
		// video back in the same session.
		Fresh.Play("wait 40\nclick SETTINGS\nclick sound\nclick video\nslide Speed 0.25", "--data", dir, Sc, "Level1");
		string back = Fresh.Do("click sound\nclick video\nlook sound\nlook ExteriorSD");
		Assert.Contains("sprite on", back);
		Assert.Contains("ExteriorSD(Clone) active", back);
		Assert.Empty(MasterAudio.MutedBuses);
		// A new run on the same directory shows the slider at 0.25 again, read back from the
		// stored Speed.
		Fresh.Play("wait 1", "--data", dir, Sc, "Level1");
		Assert.Equal(0.25f, UnityEngine.Object.FindObjectOfType<SetSpeedValue>().slider.value, 3);
	}

	static void RewardDate(int count)
	{
		// Stores this year, yesterday's day of year and a count of rewards already taken, so the
		// next start sees a later day.
		ASS.Instance.SetIntArray("rewardDate", new[] { DateTime.Now.Year, DateTime.Now.DayOfYear - 1, count });
	}

	[Fact]
	public void ALaterDayShowsTheBoardAndGrantsTodaysReward()
	{
		string dir = Dir();
		// A first start in a fresh directory shows no reward board.
		string first = Fresh.Play("wait 5\nscreen", "--data", dir, Sc, "Level1");
		Assert.DoesNotContain("TODAY", first);
		RewardDate(1);
		string later = Fresh.Play("wait 5\nscreen\nclick Collect\nwait 1\nscreen", "--data", dir, Sc, "Level1");
		// With one reward taken and a day passed, the board offers today's $100, and Collect
		// closes it and raises cash from 5000 to 5100.
		Assert.Contains("Day: TODAY\nAmount: $100 Cash\nDay: DAY 2\nAmount: ???", later);
		Assert.DoesNotContain("TODAY", Fresh.Last(later));
		Assert.Equal(5100, Game.Instance.cash);
	}

	[Fact]
	public void TheSameDayOrAFinishedWeekShowsNoBoard()
	{
		string dir = Dir();
		Fresh.Play("wait 1", "--data", dir, Sc, "Level1");
		// The second of two starts on the same day shows no board.
		Assert.DoesNotContain("TODAY", Fresh.Play("wait 5\nscreen", "--data", dir, Sc, "Level1"));
		// A count of 8 marks the week as finished, so no board shows and cash stays at 5000.
		RewardDate(8);
		Assert.DoesNotContain("TODAY", Fresh.Play("wait 5\nscreen", "--data", dir, Sc, "Level1"));
		Assert.Equal(5000, Game.Instance.cash);
	}

	[Fact]
	public void ResetWipesEverythingAndStartsANewGame()
	{
		// Without --scene the run goes through the start. Reset Data asks first with a warning,
		// and Yes wipes the game and brings the tutorial's welcome back.
		string shown = Fresh.Play("wait 45\nkey escape\nclick SETTINGS\nclick sound\nclick Reset Data\nscreen\nclick Yes\nwait 10\nscreen\nlook sound");
		Assert.Contains("Title: Warning!", shown);
		Assert.Contains("Welcome to your Weed Shop!", Fresh.Last(shown));
		Assert.Contains("sound active at (0, 0, 0) rot (0, 0, 0) scale (1, 1, 1) sprite on", shown);
		// The cloud file under persistentDataPath is gone. GetInt with a default of 1 returns 1
		// whether Sound was deleted or set back to 1.
		Assert.False(File.Exists(Cloud(Application.persistentDataPath)));
		Assert.Equal(1, PlayerPrefs.GetInt("Sound", 1));
	}

	[Fact]
	public void NopeKeepsTheGame()
	{
		// No keeps the sound toggled off and stays in the same scene.
		string shown = Fresh.Play("wait 40\nclick SETTINGS\nclick sound\nclick Reset Data\nclick No\nwait 2\nlook sound", Sc, "Level1");
		Assert.Contains("sprite off", shown);
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void RateOpensTheStoreAndACodeGivesCashWeedAndLevels()
	{
		// A redeem value reads cash:weed:levels, so 100:50:3 turns 5000 cash, 50 weed and level 1
		// into 5100, 100/100 and level 4.
		string dir = Data("{\"redeem\":{\"WEED420\":\"100:50:3\"}}");
		string shown = Fresh.Play("wait 40\nclick SETTINGS\nclick Rate Us\nwait 2.5\ntype Code WEED420\nclick Submit\nwait 1\nscreen\nclick Yes\ntype Code WEED420\nclick Submit\nwait 1\nscreen", "--data", dir, Sc, "Level1");
		Assert.Contains("open: itms-apps://itunes.apple.com/app/idcom.velbemex.weedshop", shown);
		Assert.Contains("Desc: $100 CASH MONEY\n\n50G. OF WEED\n\n3 REP. LEVEL", shown);
		Assert.Contains("Cash: 5100\nWeed: 100/100\nLevel: 4", shown);
		// The same code used a second time is refused.
		Assert.Contains("Message: Expired or Invalid Code!", Fresh.Last(shown));
	}

	[Fact]
	public void TheCodeFieldShowsOnlyOnceRatedAndStaysSo()
	{
		string dir = Dir();
		// The Submit field is absent in the run where Rate Us is clicked and present at the next
		// start on the same directory.
		Assert.DoesNotContain("[Submit]", Fresh.Play("wait 40\nclick SETTINGS\nclick Rate Us\nwait 1\nscreen", "--data", dir, Sc, "Level1"));
		Assert.Contains("[Submit]", Fresh.Play("wait 5\nclick SETTINGS\nscreen", "--data", dir, Sc, "Level1"));
	}

	[Fact]
	public void AnAdShowsOnResumeOnceADayAndMoreGamesAndPosterOpenLinks()
	{
		// The "*" entry is the one ad served here. Resume shows it, Banner opens its link, and the
		// poster and More Games open their own fixed links.
		string dir = Data("{\"GetAds\":{\"*\":{\"androidURL\":\"market://details?id=com.example.high\",\"promoImage\":\"https://example.com/b.png\",\"promoText\":\"Try our other game!\"}}}");
		string shown = Fresh.Play("wait 40\nresume\nscreen\nclick Banner\nclick Resume\nkey escape\nscreen\nclick SETTINGS\nclick More Games\ntap WeedPoster", "--data", dir, Sc, "Level1");
		Assert.Contains("AdText: Try our other game!\n[Resume]", shown);
		Assert.Contains("open: market://details?id=com.example.high", shown);
		Assert.DoesNotContain("AdText", Fresh.Last(shown));
		// Leaving the ad sets timeScale back to 1.
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("open: itms-apps://itunes.apple.com/artist/sample-publisher/id836948222", shown);
		Assert.Contains("open: market://details?id=com.weedfarmplanet.censored", shown);
	}

	[Fact]
	public void WithoutAnAdFromTheServerBackShowsNothing()
	{
		// With no parse-cloud.json there is no ad, so back and resume show no banner.
		Assert.DoesNotContain("[Banner]", Fresh.Play("wait 40\nkey escape\nresume\nscreen", Sc, "Level1"));
	}

	[Fact]
	public void AutoSaveGoesToTheCloudAndANewDeviceTakesIt()
	{
		string a = Data("{\"redeem\":{\"UP\":\"500:0:2\"}}");
		// UP brings cash to 5500 and the level to 3, and the 16-second wait lets the autosave
		// write the cloud file.
		Fresh.Play("wait 45\nclick SETTINGS\nclick Rate Us\nwait 3\ntype Code UP\nclick Submit\nwait 1\nclick Yes\nwait 16", "--data", a);
		Assert.True(File.Exists(Cloud(a)));
		string b = Dir();
		// b stands for a second device that holds only the copied cloud save, yet its start shows
		// 5500 cash and level 3 and skips the tutorial.
		Directory.CreateDirectory(Path.Combine(b, "cloud"));
		File.Copy(Cloud(a), Cloud(b));
		string shown = Fresh.Play("wait 8\nscreen", "--data", b);
		Assert.Contains("Cash: 5500\nWeed: 50/100\nLevel: 3", shown);
		Assert.DoesNotContain("Welcome", shown);
	}

	[Fact]
	public void AConflictKeepsTheHigherScoreAndAWorseCloudSaveIsNotTaken()
	{
		// a new player's purchase is saved and comes back at the next start
		string low = Dir();
		// Buying the Safe takes cash from 5000 to 4750, and escape saves to the cloud.
		Fresh.Play("wait 45\nclick PC\nwait 1\nclick Merch\nclick Safe\nclick Buy\nwait 2\nkey escape", "--data", low);
		byte[] lowSave = File.ReadAllBytes(Cloud(low));
		Assert.Contains("Cash: 4750", Fresh.Play("wait 8\nscreen", "--data", low));
		string high = Data("{\"redeem\":{\"UP\":\"0:0:2\"}}");
		Fresh.Play("wait 45\nclick SETTINGS\nclick Rate Us\nwait 3\ntype Code UP\nclick Submit\nwait 1\nclick Yes\nwait 1\nkey escape", "--data", high);
		byte[] highSave = File.ReadAllBytes(Cloud(high));
		// The worse level-1 save overwrites high's cloud copy. The next escape saves again, and
		// the conflict keeps the level-3 bytes.
		File.WriteAllBytes(Cloud(high), lowSave);
		Fresh.Do("key escape");
		Assert.Equal(highSave, File.ReadAllBytes(Cloud(high)));
		Assert.Equal(highSave, ASS.Instance.Conflict(lowSave, highSave));

		// The same worse copy is written before a fresh start, and that run still loads level 3.
		File.WriteAllBytes(Cloud(high), lowSave);
		Assert.Contains("Level: 3", Fresh.Play("wait 8\nscreen", "--data", high));
	}

	[Fact]
	public void ShareSavesAScreenshotAndHandsItToSharing()
	{
		string shown = Fresh.Play("wait 40\nclick SETTINGS\nclick Share", Sc, "Level1");
		// The screenshot is written under persistentDataPath, and that same path is handed to
		// share.
		string shot = Path.Combine(Application.persistentDataPath, "screenshot.png");
		Assert.Contains("share: " + shot, shown);
		Assert.True(File.Exists(shot));
	}

	[Fact]
	public void PromoSkyStopsPast18AndTheBlurRampsUpThenSReloads()
	{
		// In Promo1 the blur is off at 1 s. By 16.5 s the sky clock has passed 18 and stopped and
		// the blur reads 4. Key s reloads the scene, and the clock starts again at 12.4.
		string shown = Fresh.Play("wait 1\nlook MainCamera\nwait 15.5\nlook Sky\nlook MainCamera\nkey s\nwait 1\nlook Sky", Sc, "Promo1");
		Assert.Contains("blur 0 (off)", shown);
		Assert.Contains("sky clock 18.1 h (stopped)", shown);
		Assert.Contains("  blur 4\n", shown);
		// Only the text after the last look Sky is searched, so the earlier 18.1 reading cannot
		// match.
		Assert.Contains("sky clock 12.4 h\n", shown.Substring(shown.LastIndexOf("> look Sky")));
	}
}
