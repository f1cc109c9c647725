using UnityEngine;
using System;
using URandom = UnityEngine.Random;
using dalreno;
using DarkTonic.MasterAudio;

/// <summary>
/// Pot holding at most one plant, restored from the "_weed" save key of its holder.
/// </summary>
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
		int[] weeds = Singleton<ASS>.Instance.GetIntArray(Singleton<Game>.Instance.Location + Place.name + "_weed");
		if (weeds.GetLength(0) > 0) {
			AddWeed(Singleton<Inventory>.Instance.seedI.GetSeed(weeds[0]));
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
			GameObject seedGO	= Instantiate(Singleton<Inventory>.Instance.seedI.weedPrefab) as GameObject;
			
			weed				= seedGO.GetComponent<WeedScript>();
			weed.Init(this, s);
		}
	}
	
	public void RemoveWeed()
	{
		if (IsOccupied) {
			// A harvest that would exceed capacity warns only the first three times (counter
			// "FirstCapacity"); after that it goes ahead.
			if (Singleton<Game>.Instance.Weed + weed.Harvest > Singleton<Game>.Instance.Capacity) {
				int wcap = Singleton<ASS>.Instance.GetInt("FirstCapacity", 0);
				if (wcap < 3) {
					Singleton<Manager>.Instance.UI.ShowDialog(gameObject,
					"More Weed Jars Needed!",
					"Weed must be stored in airtight jars to prevent mold. Harvest that exceeds your maximum storage capacity will be lost.\nWanna get some Weed Jars now?", "GoSupplies", "No");
					// Pre-increment stores the incremented count, so the warning stops after the
					// third showing.
					Singleton<ASS>.Instance.SetInt("FirstCapacity", ++wcap);
					return;
				}
			}
			// Mission progress and XP are granted only when the plant is past 80% grown.
			if (weed.Percent > 0.8f) {
				Singleton<Manager>.Instance.MC.SetProgress
					(Mission.Type.Seed, 1, weed.s.wName.Replace(" ", string.Empty));
				Singleton<Game>.Instance.XP = 1;
			}

			if (Singleton<Brain>.Instance.sellStrains) weed.s.WQuantity = weed.Harvest;
			
			Singleton<Game>.Instance.Weed = weed.Harvest;
			weed.DestroySelf();
			// Clearing the reference makes IsOccupied false right away.
			weed				= null;
			place.RemoveWeedStatus();
		}
		
	}
	
	public void YoClick()
	{
		if (IsOccupied) {
			
			Singleton<Manager>.Instance.UI.plantMenu.InitWeedMenu(this);
		} else {
			Singleton<Manager>.Instance.UI.plantMenu.InitPotMenu(this);
		}
	}
	
	public void GoSupplies()
	{
		Singleton<Manager>.Instance.UI.PCOn(2);
	}
}
