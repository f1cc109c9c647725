/*
 * Holds one plant in a pot: Init restores the first saved seed id for the slot, AddWeed spawns the
 * plant prefab, and RemoveWeed harvests it into game stock. The pot counts as occupied only when a
 * plant exists and its seed reference is set.
 */
using UnityEngine;
using System;
using URandom = UnityEngine.Random;
using dalreno;
using DarkTonic.MasterAudio;

public class PotScript : MonoBehaviour
{
	public float harvestIncrease = 1f;
	
	PlaceHolder	place;
	Supply supply;
	
	WeedScript	weed;
	
	public void Init(PlaceHolder p, Supply s)
	{
		place = p;
		supply = s;
		int[] weeds = ASS.Instance.GetIntArray(Game.Instance.Location + Place.name + "_weed");
		if (weeds.GetLength(0) > 0) {
			AddWeed(Inventory.Instance.seedI.GetSeed(weeds[0]));
		}
	}
	
	public PlaceHolder Place	{ get { return place; } }
	public WeedScript Weed		{ get { return weed; } }
	public Supply Supl		{ get { return supply; } }
	
	public bool IsOccupied {
		get {
			if (!weed || !weed.s) {
				return false;
			} else {
				return true;
			}
		}
	}
	
	public void AddWeed(Seed s)
	{
		if (s) {
			GameObject seedGO	= Instantiate(Inventory.Instance.seedI.weedPrefab) as GameObject;
			
			weed				= seedGO.GetComponent<WeedScript>();
			weed.Init(this, s);
		}
	}
	
	public void RemoveWeed()
	{
		if (IsOccupied) {
			// When the harvest would exceed capacity, the warning dialog is shown and harvesting
			// stops only the first three times, counted in FirstCapacity; after that the harvest
			// goes ahead.
			if (Game.Instance.Weed + weed.Harvest > Game.Instance.Capacity) {
				int wcap = ASS.Instance.GetInt("FirstCapacity", 0);
				if (wcap < 3) {
					Manager.Instance.UI.ShowDialog(gameObject,
					"More Weed Jars Needed!",
					"Weed must be stored in airtight jars to prevent mold. Harvest that exceeds your maximum storage capacity will be lost.\nWanna get some Weed Jars now?", "GoSupplies", "No");
					ASS.Instance.SetInt("FirstCapacity", ++wcap);
					return;
				}
			}
			// Plants past 80 percent progress advance the seed mission by 1 for the strain name
			// with its spaces removed, and pass 1 to Game's XP setter.
			if (weed.Percent > 0.8f) {
				Manager.Instance.MC.SetProgress
					(Mission.Type.Seed, 1, weed.s.wName.Replace(" ", string.Empty));
				Game.Instance.XP = 1;
			}

			if (Brain.Instance.sellStrains) weed.s.WQuantity = weed.Harvest;
			
			Game.Instance.Weed = weed.Harvest;
			// The plant is destroyed and the field cleared only after the harvest is recorded, so
			// IsOccupied turns false and the slot's status widget is removed.
			weed.DestroySelf();
			weed				= null;
			place.RemoveWeedStatus();
		}
		
	}
	
	public void YoClick()
	{
		if (IsOccupied) {
			
			Manager.Instance.UI.plantMenu.InitWeedMenu(this);
		} else {
			Manager.Instance.UI.plantMenu.InitPotMenu(this);
		}
	}
	
	public void GoSupplies()
	{
		Manager.Instance.UI.PCOn(2);
	}
}
