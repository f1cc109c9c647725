/*
 * Manages one pot slot. On Start it re-creates the pot whose supply id is saved under the location
 * plus this object's name, where -1 means no pot. Adding a pot parents and scales it under this
 * slot and saves its id; removing a pot returns it to inventory and writes -1. Clicks open the pot
 * inventory when the slot is empty or are forwarded to the pot.
 */
using DarkTonic.MasterAudio;
using PathologicalGames;
using UnityEngine;
using System;

using URandom = UnityEngine.Random;

using dalreno;

public class PlaceHolder : MonoBehaviour
{
	public GameObject	hudSpot;
	
	PotScript ps;
	WeedStatus ws;
	
	void Start()
	{
		int pot = ASS.Instance.GetInt(Game.Instance.Location + name, -1);
		if (pot != -1) {
			AddPot(Inventory.Instance.supplyI.GetSupply(pot));
		}
	}
	
	public void AddPot(Supply s)
	{
		if (s) {
			GameObject pGO		= Instantiate(s.supplyItem) as GameObject;
			pGO.transform.parent		= gameObject.transform;
			pGO.transform.localPosition	= new Vector3(0, 0f, 0);
			pGO.transform.localScale	= new Vector3(1.2f, 1.2f, 1.2f);
			ps					= pGO.GetComponent<PotScript>();
			ps.Init(this, s);
			
			ASS.Instance.SetInt(Game.Instance.Location + name, s.id);
		}
	}
	
	public void RemovePot()
	{
		// A pot holding a plant is kept. ps must already be set, by AddPot or an IsOccupied call,
		// before this runs.
		if (!ps.IsOccupied) {
			Inventory.Instance.supplyI.AddSupply(ps.Supl);
			// DestroyImmediate removes the child at once, so a following IsOccupied search no
			// longer finds it.
			DestroyImmediate(ps.gameObject);
			ASS.Instance.SetInt(Game.Instance.Location + name, -1);
		}
	}
	
	
	
	
	public bool IsOccupied {
		get {
			// The getter also refreshes ps from the children, so YoClick forwards to the pot
			// actually present.
			ps			= gameObject.GetComponentInChildren<PotScript>();
			if (!ps) {
				return false;
			} else {
				return true;
			}
		}
	}
	
	public void YoClick()
	{
		if (!IsOccupied) {
			Manager.Instance.UI.inventoryUI.InitPotInventory(this);
			Manager.Instance.UI.plantMenu.Hide();
			MasterAudio.PlaySound("click");
		} else {
			ps.YoClick();
		}
	}
	
	
	
	/// <summary>
	/// The widget is parented under the live UI and kept in ws for RemoveWeedStatus; only the
	/// latest one is tracked.
	/// </summary>
	public WeedStatus AddWeedStatus()
	{
		GameObject wsGO		= Instantiate(Manager.Instance.UI.weedStatus) as GameObject;	
		wsGO.transform.parent			= Manager.Instance.UI.liveUI.transform;
		ws						= wsGO.GetComponent<WeedStatus>();
		ws.AssignTo(hudSpot);
		return ws;
	}
	
	public void RemoveWeedStatus()
	{
		ws.DestroyStatus();
	}
	
}
