/*
 * Drives one oven slot: it restores a saved baking item when initialised, opens or closes the door
 * with its light and grill colour, and routes clicks to the bake menu, the oven menu or a delayed
 * tray insert. Saved values are keyed by the current location plus the holder's name, so Init must
 * run before Condition or the saved-edible lookup is used, because both read Place. The oven
 * counts as occupied while the edible field refers to a live component. RemoveEdible does nothing
 * while storage is full; otherwise it opens the oven and clears the holder's status.
 */
using DarkTonic.MasterAudio;
using PathologicalGames;
using UnityEngine;
using System;

using URandom = UnityEngine.Random;

using dalreno;

public class OvenScript : MonoBehaviour
{
	public GameObject	ovenDoor;
	public GameObject	light;
	public Renderer		grill;
	public GameObject	hudSpot;
	
	 OvenHolder		place;
	 Bake			bake;
	 EdibleScript	edible;
	
	bool open;
	
	public void Init(OvenHolder p, Bake b)
	{
		place 		= p;
		bake 		= b;
		// Only the first saved id is used; an empty array leaves the oven empty with its door
		// open.
		int[] edibles = ASS.Instance.GetIntArray(Game.Instance.Location + Place.name + "_edible");
		if (edibles.GetLength(0) > 0) {
			AddEdible(Inventory.Instance.bakeI.GetBake(edibles[0]));
			StartBaking();
		} else {
			OpenDoor();
		}
	}
	
	public void CleanOven(Bake supply)
	{
		Condition = 0;
		MasterAudio.PlaySound("spray");
		Inventory.Instance.bakeI.RemoveBake(supply);
		Transform clean = PoolManager.Pools["Main"].Spawn("CleanFX");
		clean.position = transform.position;
		PoolManager.Pools["Main"].Despawn(clean, 6);
	}
	
	public float Condition {
		get	{ return ASS.Instance.GetFloat(Game.Instance.Location + Place.name + "_oven", 0); }
		set	{ ASS.Instance.SetFloat(Game.Instance.Location + Place.name + "_oven", value); }
	}
	
	void AddEdible(Bake recipe)
	{
		GameObject eGO	= Instantiate(recipe.bakeItem) as GameObject;
		edible			= eGO.GetComponent<EdibleScript>();
		edible.bake		= recipe;
		edible.PositionTray(this);
		edible.Init(this, recipe);
	}
	
	public OvenHolder Place 	{ get { return place; } }
	public EdibleScript Edible	{ get { return edible; } set { edible = value; } }
	public Bake Bak 			{ get { return bake; } }
	
	
	public bool IsOccupied {
		get {
			// Unity's overloaded bool check treats a destroyed EdibleScript as empty, as well as a
			// null reference.
			if (!edible) {
				return false;
			} else {
				return true;
			}
		}
	}
	
	public void RemoveEdible()
	{
		if (IsOccupied) {
			// When the stored edible count has reached capacity, a dialog naming GoSupplies is
			// shown instead and the edible stays in the oven.
			if (Game.Instance.Edibles >= Game.Instance.EdibleCapacity) {
				Manager.Instance.UI.ShowDialog(gameObject,
				"More Fridges Needed!",
				"All of your fridges are currently full. You won't be able to store any more edibles unless you start selling your current inventory or buy more fridges.\nWanna get a brand new fridge now?", "GoSupplies", "No");
			} else {
				edible.RemoveTray();
				StopBaking();
				place.RemoveBakeStatus();
			}
		}
	}
	
	public void OpenDoor()
	{
		LeanTween.rotateZ(ovenDoor, 260, 0.5f).setEase(LeanTweenType.easeOutBack);
		open		= true;
		light.SetActive(false);
	}
	
	public void CloseDoor()
	{
		LeanTween.rotateZ(ovenDoor, 0, 0.5f);
		open		= false;
		light.SetActive(true);
		
	}
	
	public void YoClick()
	{
		MasterAudio.PlaySound("click");
		if (IsOccupied) {
			Manager.Instance.UI.bakeMenu.InitBakeMenu(this);
		} else {
			if (BakeGame.Instance.ReadyToBake) {
				// Cancelling first means repeated clicks within the second restart the one-second
				// delay instead of queuing several inserts.
				CancelInvoke("DelayedInsert");
				Invoke("DelayedInsert", 1);
			} else {
				Manager.Instance.UI.bakeMenu.InitOvenMenu(this);
			}
		}
	}
	
	void DelayedInsert()
	{
		// Takes whichever edible BakeGame holds when the delay expires, not the one it held at
		// click time.
		edible = BakeGame.Instance.Edible;
		edible.InsertTray(this);
	}
	
	public void StartBaking()
	{
		CloseDoor();
		light.SetActive(true);
		grill.material.color	= Color.red;
	}
	
	public void StopBaking()
	{
		OpenDoor();
		light.SetActive(false);
		grill.material.color	= Color.black;	
	}
	
	public void GoSupplies()
	{
		Manager.Instance.UI.PCOn(3);
	}
	
}
