/*
 * Checks the loading screen, the quality choice saved in PlayerPrefs, and that the tutorial plays
 * only on the first run.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void LoadingShowsProgressThenReachesLevel1()
	{
		// With no choice made, Quality is saved as 2.
		string shown = Fresh.Play("wait 0.5\nscreen\nwait 5");
		Assert.Contains("LOADING WEED SHOP", shown);
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt("Quality", -1));
	}

	[Fact]
	public void QualityButtonSavesTheChoiceAndShowsAgain()
	{
		Fresh.Play("wait 0.2\nclick Low Quality\nwait 0.2");
		Assert.Equal(0, PlayerPrefs.GetInt("Quality", -1));
		Assert.Equal(0, QualitySettings.GetQualityLevel());
	}

	[Fact]
	public void FirstRunPlaysTheTutorialThenALaterRunShowsTheControls()
	{
		string first = Fresh.Play("wait 2\nscreen\nwait 35\nscreen", "--scene", "Level1");
		Assert.Contains("Welcome to your Weed Shop!", first);
		Assert.Contains("Cash: 5000", first);

		// Appending "/" and taking the directory name yields persistentDataPath without a trailing
		// separator, so the second run reuses the first run's save and shows the controls instead
		// of the tutorial.
		string dir = System.IO.Path.GetDirectoryName(Application.persistentDataPath + "/");
		string later = Fresh.Play("wait 2\nscreen\nwait 60\nlook Spawn", "--data", dir, "--scene", "Level1");
		Assert.DoesNotContain("Welcome to your Weed Shop!", later);
		Assert.Contains("[PC", later);
		Assert.Contains("(Clone)", later);
	}
}
