using UnityEngine;
using Xunit;

public class SaveTests
{
	static Game NewGame()
	{
		GameObject root = new GameObject("Scene");
		root.SetActive(false);
		GameObject inv = new GameObject("Inventory", typeof(Inventory), typeof(BakeList));
		inv.transform.parent = root.transform;
		inv.GetComponent<BakeList>().bakes = new Bake[0];
		inv.GetComponent<BakeList>().edibles = new Bake[0];
		inv.GetComponent<Inventory>().bakeI = inv.GetComponent<BakeList>();
		GameObject game = new GameObject("Game", typeof(Game));
		game.transform.parent = root.transform;
		root.SetActive(true);
		return game.GetComponent<Game>();
	}

	[Fact]
	public void GameSavesItsDataAndAFreshStartReadsItBack()
	{
		string dir = Fresh.Start();
		Game g = NewGame();
		g.cash = 1234; g.weed = 56; g.xp = 789; g.xpLevel = 7;
		g.SaveData();
		Host.Wait(1.5f);

		Fresh.Start(dir);
		Game loaded = NewGame();
		Assert.Equal(new[] { 1234, 56, 789, 7 }, new[] { loaded.cash, loaded.weed, loaded.xp, loaded.xpLevel });
	}
}
