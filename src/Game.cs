/*
 * Holds the player's cash, weed, hash, dabs, XP and level for the current location. Awake loads
 * them from ASS, and each change saves them one second after the last change. The Cash, Weed,
 * Hash, Dabs, XP and XPLevel setters add the value given instead of assigning it, clamp stock at
 * zero, refresh the side nav and report to missions and stats. Capacities are worked out from
 * owned supplies and bakes in Start and on request. Notification counters track which objects are
 * asking for attention.
 */
using System.Collections.Generic;
using UnityEngine;
using dalreno;

public class Game  : Singleton<Game> {
	public int hash;
	public int dabs;

	public int weedNotify;
	public int pcNotify;
	public int registerNotify;
	public int bakeNotify;
	public int hashNotify;

	private int edibles = 0;

	private List<WeedScript> wList;
	private List<AI> aList;
	private List<Mission> mList;
	private List<EdibleScript> eList;
	private List<MachineScript> hList;

	/// <summary>
	/// Defaults, kept when nothing has been saved for this location yet.
	/// </summary>
	public int cash = 5000;
	public int weed = 420;
	public int weedCapacity = 100;
	public int bakeCapacity = 10;
	public int xp = 2000;
	public int xpLevel = 1;

	public float xpBase = 10;
	public float xpScale = 4;

	/// <summary>
	/// These hold the last results of UpdateCapacity and UpdateEdibleCapacity, and stay zero until
	/// Start runs.
	/// </summary>
	private int capacity;
	private int ecapacity;

	private int weedShopLevel = 1;

	void Awake(){
		GetData();

		wList = new List<WeedScript>();
		aList = new List<AI>();
		mList = new List<Mission>();
		eList = new List<EdibleScript>();
		hList = new List<MachineScript>();
	}
	// Use this for initialization
	void Start () {
		UpdateCapacity(false);
		UpdateEdibleCapacity(false);
	}
	
	void GetData(){
		// Saved layout: [0] cash, [1] weed, [2] xp, [3] level, [4] edibles, [5] hash, [6] dabs. An
		// empty array means there is no save, so the defaults stay.
		int[] data = ASS.Instance.GetIntArray(Location + "GD");
		if(data.GetLength(0) != 0){
			cash = data[0];
			weed = data[1];
			xp = data[2];
			xpLevel = data[3];
			// Edibles are counted again from the bake items instead of read from slot 4.
			edibles = EdibleCount();
			if(data.Length > 6){
				hash = data[5];
				dabs = data[6];
			}
		}
		// This key has no location prefix, so every location shares one shop level.
		weedShopLevel = ASS.Instance.GetInt("WSLevel", 1);
	}

	private int EdibleCount(){
		int count = 0;
		foreach(Bake b in Inventory.Instance.bakeI.edibles){
			count += b.EQuantity;
		}
		return count;
	}

	public void SaveData(){
		// Each call restarts the one-second timer, so a burst of changes is written once.
		CancelInvoke("DelayedSave");
		Invoke("DelayedSave", 1f);
	}
	private void DelayedSave(){
		int[] data = new int[7];
		data[0] = cash;
		data[1] = weed;
		data[2] = xp;
		data[3] = xpLevel;
		data[4] = edibles;
		data[5] = hash;
		data[6] = dabs;
		ASS.Instance.SetIntArray(Location + "GD", data);
	}
	public string Location{
		get{ return GameSpecific.location;}
	}
	/// <summary>
	/// Assigning adds: Cash = -50 removes 50. The setter does not check the balance; SpendCash
	/// checks it before subtracting.
	/// </summary>
	public int Cash{
		get{ return cash;}
		set{
			cash += value;
			Manager.Instance.UI.sideNav.UpdateData();
			if(Manager.Instance.Money != null){
				Manager.Instance.Money.UpdateCash();
			}
			SaveData();
		}
	}
	public int Weed{
		get{ return weed;}
		set{
			// Weed is added only while below capacity and then capped. With weed 95, capacity 100
			// and value 10, weed becomes 100, but missions and stats still get 10. At or above
			// capacity a gain is dropped.
			if(weed < Capacity && value > 0){
				weed += value;
				if(weed > Capacity) weed = Capacity;
				if(weed < 0) weed = 0;
				Manager.Instance.JC.UpdateWeed();
				Manager.Instance.MC.SetProgress(Mission.Type.Harvest, value);
				Manager.Instance.UI.sideNav.UpdateData();

				Manager.Instance.Stats.Harvest = value;
			}else if(value < 0){
				weed += value;
				if(weed < 0) weed = 0;
				Manager.Instance.UI.sideNav.UpdateData();
			}
			SaveData();
		}
	}
	public int Hash{
		get{ return hash;}
		set{
			if(value > 0){
				hash += value;
				if(hash < 0) hash = 0;
				Manager.Instance.UI.sideNav.UpdateData();
			}else if(value < 0){
				// Using hash counts the amount used toward the Hash mission.
				Manager.Instance.MC.SetProgress(Mission.Type.Hash, -value);
				hash += value;
				if(hash < 0) hash = 0;
				Manager.Instance.UI.sideNav.UpdateData();
			}
			SaveData();
		}
	}
	public int Dabs{
		get{ return dabs;}
		set{
			if(value > 0){
				dabs += value;
				if(dabs < 0) dabs = 0;
				Manager.Instance.UI.sideNav.UpdateData();
			}else if(value < 0){
				Manager.Instance.MC.SetProgress(Mission.Type.Dabs, -value);
				dabs += value;
				if(dabs < 0) dabs = 0;
				Manager.Instance.UI.sideNav.UpdateData();
			}
			SaveData();
		}
	}
	/// <summary>
	/// Counted again on each read from EQuantity of the current edible recipes.
	/// </summary>
	public int Edibles{
		get{ 
			int count = 0;
			foreach(Bake b in Inventory.Instance.bakeI.edibles){
				count += b.EQuantity;
			}
			return count;
		}
	}
	public int XP{
		get{ return xp;}
		set{
			// With xpBase 10 and xpScale 4, level 1 needs (1×4)^1.5×10 = 80. Reaching 80 adds one
			// level, then XP = 0 adds nothing and only saves. A single gain raises at most one
			// level.
			if(value > 0){
				xp += value;
				if(xp >= CalculateNextXP(XPLevel)){
					XPLevel = 1;
					XP = 0;
					return;
				}else{
					Manager.Instance.UI.sideNav.UpdateData();
					Manager.Instance.Stats.Reputation = value;
				}
			}
			SaveData();
		}
	}
	public int XPLevel{
		get{ return xpLevel;}
		set{
			if(value != 0){
				xpLevel += value;
				// XP is raised to at least the level just left, so the bar starts at 0%. Level 2
				// starts from 80.
				if(xp < CalculateNextXP(xpLevel - 1)) xp = CalculateNextXP(xpLevel - 1);
				Manager.Instance.UI.ShowLevelUp();
				Inventory.Instance.merchI.RemoveConsumables();
				SaveData();
				// Missions refresh 1.5 seconds later through DelayMission.
				Invoke("DelayMission", 1.5f);
			}
		}
	}
	public int WSLevel{
		get{ return weedShopLevel;}
		set{
			if(weedShopLevel < value) weedShopLevel = value;
			ASS.Instance.SetInt("WSLevel", weedShopLevel);
		}
	}
	void DelayMission(){
		Manager.Instance.MC.UpdateMissions();
	}
	public bool SpendCash(int amount){
		// When cash is short, the PC opens on screen 4 if the location prefix is empty and on
		// screen 6 otherwise.
		if(amount > Cash){
			if(Location == string.Empty) Manager.Instance.UI.PCOn(4);
			else Manager.Instance.UI.PCOn(6);
			Manager.Instance.UI.ShowMessage("Not enough cash money! Get some!");
			return false;
		}
		Cash = -amount;
		return true;
	}
	public int Capacity{
		get{ return capacity;}
	}
	public int EdibleCapacity{
		get{ return ecapacity;}
	}
	public void EarnCash(int amount){
		Manager.Instance.UI.ShowMessage("+$" + amount + " + 1Rep.");
		Cash = amount;
		// Each sale also gives one XP, which can trigger a level-up.
		XP = 1;
		Manager.Instance.MC.SetProgress(Mission.Type.Profit, amount);
		Manager.Instance.Stats.Profit = amount;
	}
	public string GetXPString(){
		return "" + XP + "/" + CalculateNextXP(XPLevel);
	}
	public float GetXPPercent(){
		float nextTotal = CalculateNextXP(XPLevel);
		float currentTotal = CalculateNextXP(XPLevel-1);
		// At level 2 with 100 XP: next is (8)^1.5×10 = 226 and current is 80, so (100−80)/(226−80)
		// ≈ 0.137.
		return (XP - currentTotal)/(nextTotal-currentTotal);
	}
	private int CalculateNextXP(int level){
		// Gives the total XP that ends the given level: 80 for level 1, 226 for 2, 415 for 3.
		// Level 0 gives 0.
		return (int)(Mathf.Pow(level*xpScale, 1.5f)*xpBase);
	}
	public void UpdateCapacity(bool updateUI){
		// Base plus improveCapacity times owned count: with base 100 and two items of one supply
		// adding 50 each, capacity is 200.
		float buffer = this.weedCapacity;
		foreach(Supply s in Inventory.Instance.supplyI.supplies){
			if(s.improveCapacity > 0 && s.Quantity > 0){
				buffer += s.improveCapacity*s.Quantity;
			}
		}
		capacity = (int)buffer;
		if(updateUI){
			Manager.Instance.UI.sideNav.UpdateData();
			Manager.Instance.JC.UpdateJars();
		}
	}
	public void UpdateEdibleCapacity(bool updateUI){
		float buffer = this.bakeCapacity;
		foreach(Bake b in Inventory.Instance.bakeI.bakes){
			if(b.improveCapacity > 0 && b.Quantity > 0){
				buffer += b.improveCapacity*b.Quantity;
			}
		}
		ecapacity = (int)buffer;
		if(updateUI){
			Manager.Instance.UI.sideNav.UpdateData();
			Manager.Instance.FC.UpdateFridges();
		}
	}
	/// <summary>
	/// An unknown id gives 0.
	/// </summary>
	public int Notification(string id){
		switch(id){
		case "pc":
			return pcNotify;
		case "weed":
			return weedNotify;
		case "register":
			return registerNotify;
		case "bake":
			return bakeNotify;
		case "hash":
			return hashNotify;
		}
		return 0;
	}
	/// <summary>
	/// Each counter equals the size of its list; Remove takes away one entry.
	/// </summary>
	public void AddNotification(WeedScript n){
		// A plant raises it for being done, dry, moldy or mity, and one harvest clears it: it counts once.
		if(!wList.Contains(n)) wList.Add(n);
		weedNotify = wList.Count;
		Manager.Instance.UI.sideNav.UpdateData();
	}
	/// <summary>
	/// There is no Contains check here, so the same object added twice counts twice.
	/// </summary>
	public void AddNotification(EdibleScript n){
		eList.Add(n);
		bakeNotify = eList.Count;
		Manager.Instance.UI.sideNav.UpdateData();
	}
	public void AddNotification(MachineScript n){
		hList.Add(n);
		hashNotify = hList.Count;
        Manager.Instance.UI.sideNav.UpdateData();
	}
	public void AddNotification(Mission n){
		// UpdateMissions runs again after each accomplishment and level-up: a mission counts once.
		if(!mList.Contains(n)) mList.Add(n);
		pcNotify = mList.Count;
		Manager.Instance.UI.sideNav.UpdateData();
	}
	public void AddNotification(AI n){
		aList.Add(n);
		registerNotify = aList.Count;
		Manager.Instance.UI.sideNav.UpdateData();
	}
	public void RemoveNotification(WeedScript n){
		wList.Remove(n);
		weedNotify = wList.Count;
		Manager.Instance.UI.sideNav.UpdateData();
	}
	public void RemoveNotification(EdibleScript n){
		eList.Remove(n);
		bakeNotify = eList.Count;
		Manager.Instance.UI.sideNav.UpdateData();
	}
    public void RemoveNotification(MachineScript n)
    {
        hList.Remove(n);
        hashNotify = hList.Count;
        Manager.Instance.UI.sideNav.UpdateData();
    }
    public void RemoveNotification(Mission n){
		mList.Remove(n);
		pcNotify = mList.Count;
		Manager.Instance.UI.sideNav.UpdateData();
	}
	public void RemoveNotification(AI n){
		aList.Remove(n);
		registerNotify = aList.Count;
		Manager.Instance.UI.sideNav.UpdateData();
	}
	public int getLevel(string loc){
		// Reads any location's saved level from slot 3, or 1 when that location has no save.
		int[] data = ASS.Instance.GetIntArray(loc + "GD");
		if(data.GetLength(0) > 0){
			return data[3];
		}
		return 1;
	}
	public bool HasEnoughProduct(int[] product){
		// product[0] picks the stock (0 weed, 1 hash, 2 dabs) and product[1] is the amount. [1, 5]
		// passes with 5 or more hash; any other kind fails.
		switch(product[0]){
		case 0:
			if(product[1] <= Weed) return true;
			break;
		case 1:
			if(product[1] <= Hash) return true;
			break;
		case 2:
			if(product[1] <= Dabs) return true;
			break;
		}
		return false;
	}
}
