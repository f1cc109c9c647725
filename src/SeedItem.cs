/*
 * Inventory entry for planting one seed type: Init shows its name, count and image. The first
 * click spawns a Seed animation from the Main pool at the pot, adds the seed and closes both
 * menus.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

public class SeedItem : MonoBehaviour {
	
	public Text title;
	public Text quantity;
	public Image button;
	Seed seed;
	PotScript pot;
	/// <summary>
	/// Set on the first click so one entry plants only once.
	/// </summary>
	bool clicked;

	public void Init(PotScript p, Seed s)
	{
		seed=s;
		pot=p;
		title.text=seed.wName;
		quantity.text=seed.Quantity.ToString();
		button.sprite=seed.wImg;
	}
	
	public void OnClick(){
		if(!clicked)
		{
			clicked=true;
			Transform t= PathologicalGames.PoolManager.Pools["Main"].Spawn("Seed");
			t.position=pot.transform.position;
			t.gameObject.GetComponent<SeedAnimation>().Init();
			pot.AddWeed(seed);
			Manager.Instance.UI.inventoryUI.Hide();
			Manager.Instance.UI.plantMenu.Hide();
			MasterAudio.PlaySound("click");
		}
	}
}
