/*
 * Sorts the bake items. Awake builds the owned list (Quantity above 0), a lookup by id, and the
 * edible recipes unlocked at the current level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BakeList : MonoBehaviour {
	public Bake[] bakes;
	List<Bake> bakeInventory;
	public Bake[] edibles;
	Hashtable bakeHash;

	void Awake(){
		bakeInventory = new List<Bake>();
		bakeHash = new Hashtable();
		UpdateBake();
		UpdateEdibles();
	}
	void UpdateBake(){
		foreach(Bake b in bakes){
			if(b.Quantity > 0) bakeInventory.Add(b);
			// Hashtable.Add throws on a repeated id, so each bake needs its own id.
			bakeHash.Add(b.id, b);
		}
	}
	public void AddBake(Bake bake){
		bake.AddToInventory();
		// The item is added again on each purchase, so an owned list can hold duplicates.
		bakeInventory.Add(bake);
	}
	public void RemoveBake(Bake bake){
		bake.RemoveFromInventory();
		if(bake.Quantity < 1)
			bakeInventory.Remove(bake);
	}
	public Bake GetBake(int id){
		// An unknown id gives null, because the missing key reads as null and the as cast passes
		// it on.
		return bakeHash[id] as Bake;
	}
	public void UpdateEdibles(){
		List<Bake> eList = new List<Bake>();
		foreach(Bake b in bakes){
			// Read on every call, so calling this after a level-up brings newly unlocked recipes
			// into edibles.
			if(b.bType == Bake.Type.Repice && b.bLevel <= Game.Instance.XPLevel) eList.Add(b);
		}
		edibles = eList.ToArray();
	}

}
