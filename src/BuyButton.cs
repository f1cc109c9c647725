/*
 * A shop button bound to one item (a seed, supply, merch, bake or pimp) by one of the Init
 * methods. On click it tries to pay for that item. On success it adds the item to the inventory,
 * advances a mission, refreshes the preview and plays "buy". A failed payment plays "click". Merch
 * and pimp items can be bought only while their quantity is below one.
 */
using UnityEngine;
using dalreno;
using DarkTonic.MasterAudio;

public class BuyButton : MonoBehaviour {

	Seed seed;
	Supply supply;
	Merch merch;
	Bake bake;
	Pimp pimp;
	/// <summary>
	/// Holds the cash at Init time; OnClick never reads it.
	/// </summary>
	int c;
	/// <summary>
	/// Only InitSupply and InitMerch set this; seed, bake and pimp purchases use the item's own
	/// price field.
	/// </summary>
	int price;
	Preview preview;

	public void InitSeed(Seed s, Preview p)
	{
		seed = s;
		preview =p;
		c = Game.Instance.Cash;
	}
	public void InitSupply(Supply s, Preview p, int price)
	{
		this.price = price;
		supply = s;
		preview =p;
		c = Game.Instance.Cash;
	}
	public void InitMerch(Merch m, Preview p, int price)
	{
		this.price = price;
		merch = m;
		preview =p;
		c = Game.Instance.Cash;
	}
	public void InitBake(Bake b, Preview p)
	{
		bake = b;
		preview =p;
		c = Game.Instance.Cash;
	}
	public void InitPimp(Pimp b, Preview p)
	{
		pimp = b;
		preview =p;
		c = Game.Instance.Cash;
	}

	public void OnClick()
	{
		// The checks run in this order, so if several Init methods were called on one button, the
		// first field that is set wins. Unity's bool conversion of a component treats a destroyed
		// object as false.
		if(seed)
		{
			if(Game.Instance.SpendCash(seed.wPrice))
			{
				Inventory.Instance.seedI.AddSeed(seed);
				preview.InitInfo(seed);
				MasterAudio.PlaySound("buy");
			}
			else MasterAudio.PlaySound("click");
		}
		else if(supply)
		{
			if(Game.Instance.SpendCash(this.price))
			{
				Inventory.Instance.supplyI.AddSupply(supply);
				// Mission keys strip spaces from the item name, so "Big Pot" becomes "BigPot".
				Manager.Instance.MC.SetProgress(Mission.Type.Supply, 1, supply.sName.Replace(" ",string.Empty));
				preview.InitInfo(supply);
				MasterAudio.PlaySound("buy");
				if(supply.improveCapacity > 0){
					Game.Instance.UpdateCapacity(true);
				}
			}
			else MasterAudio.PlaySound("click");
		}
		else if(merch)
		{
			// The && short-circuits, so cash is spent only when none of this merch is owned yet.
			if(merch.Quantity < 1 && Game.Instance.SpendCash(this.price))
			{
				Inventory.Instance.merchI.AddMerch(merch);
				Manager.Instance.MC.SetProgress(Mission.Type.Merch, 1, merch.mName.Replace(" ",string.Empty));
				preview.InitInfo(merch);
				// After a merch purchase, merch activation, room expansion and bongs are all
				// refreshed.
				MerchActivator.Instance.Activate();
				ExpansionManager.Instance.EnableRooms();
				MasterAudio.PlaySound("buy");
				SmokeGame.Instance.EnableBongs();
			}
			else MasterAudio.PlaySound("click");
		}
		else if(bake)
		{
			if(Game.Instance.SpendCash(bake.bPrice))
			{
				Inventory.Instance.bakeI.AddBake(bake);
				Manager.Instance.MC.SetProgress(Mission.Type.BuyBake, 1, bake.bName.Replace(" ",string.Empty));
				preview.InitInfo(bake);
				if(bake.improveCapacity > 0){
					Game.Instance.UpdateEdibleCapacity(true);
				}
				MasterAudio.PlaySound("buy");
			}
			else MasterAudio.PlaySound("click");
		}
		else if(pimp)
		{
			if(pimp.Quantity < 1 && Game.Instance.SpendCash(pimp.wPrice))
			{
				Inventory.Instance.pimpI.AddPimp(pimp);
				Manager.Instance.MC.SetProgress(Mission.Type.Pimp, 1, pimp.wName.Replace(" ",string.Empty));
				Manager.Instance.Pimp.SetPimpable(pimp);
				preview.InitInfo(pimp);
				MasterAudio.PlaySound("buy");
			}
			else if(pimp.Quantity > 0)
			{
				MasterAudio.PlaySound("ding");
				Manager.Instance.Pimp.SetPimpable(pimp);
				preview.InitInfo(pimp);
			}
			else MasterAudio.PlaySound("click");
		}
	}
}
