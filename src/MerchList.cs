/*
 * Holds the merch array and answers ownership checks. Each Has property reads the same key that
 * Merch.Quantity uses. A check is true only when the count stored for that fixed name at the
 * current location is above zero, so it matches a Merch whose mName, without spaces, is that word.
 */
using UnityEngine;

public class MerchList : MonoBehaviour {
	public Merch[] merchs;

	public void AddMerch(Merch merch){
		// Only the stored count changes; there is no owned list to keep in step, unlike BakeList.
		merch.AddToInventory();
	}
	public void RemoveMerch(Merch merch){
		merch.RemoveFromInventory();
	}
	public bool HasSamples{
		get{ 
			if(ASS.Instance.GetInt(Game.Instance.Location + "Merch_FreeSamples", 0) > 0) 
				return true; 
			return false;
		}
	}
	public bool HasCam{
		get{ 
			if(ASS.Instance.GetInt(Game.Instance.Location + "Merch_SecurityCamera", 0) > 0) 
				return true; 
			return false;
		}
	}
	public bool HasTazer{
		get{ 
			if(ASS.Instance.GetInt(Game.Instance.Location + "Merch_StunGun", 0) > 0) 
				return true; 
			return false;
		}
	}
	public bool HasSafe{
		get{ 
			if(ASS.Instance.GetInt(Game.Instance.Location + "Merch_Safe", 0) > 0) 
				return true; 
			return false;
		}
	}

	public bool HasUpgrade{
		get{ 
			if(ASS.Instance.GetInt(Game.Instance.Location + "Merch_ShopUpgrade", 0) > 0) 
				return true; 
			return false;
		}
	}
	public bool HasJointBuddy{
		get{ 
			if(ASS.Instance.GetInt(Game.Instance.Location + "Merch_JointBuddy", 0) > 0) 
				return true; 
			return false;
		}
	}
	public bool HasBakedBuddy{
		get{ 
			if(ASS.Instance.GetInt(Game.Instance.Location + "Merch_BakedBuddy", 0) > 0) 
				return true; 
			return false;
		}
	}
	public bool HasVendingMachine{
		get{ 
			if(ASS.Instance.GetInt(Game.Instance.Location + "Merch_VendingMachine", 0) > 0) 
				return true; 
			return false;
		}
	}
	public bool HasDabsMachine{
		get{ 
			if(ASS.Instance.GetInt(Game.Instance.Location + "Merch_DabMaker", 0) > 0) 
				return true; 
			return false;
		}
	}
	public bool HasHashMachine{
		get{ 
			if(ASS.Instance.GetInt(Game.Instance.Location + "Merch_HashExtractor", 0) > 0) 
				return true; 
			return false;
		}
	}
	/// <summary>
	/// Called from Game's XPLevel setter on each level-up. Every consumable held loses one, so a
	/// count of 3 becomes 2 and 1 becomes 0. MerchActivator.Instance.Activate runs after all
	/// removals.
	/// </summary>
	public void RemoveConsumables(){
		foreach(Merch m in merchs){
			if(m.consumable && m.Quantity > 0){
				RemoveMerch(m);
			}
		}
		MerchActivator.Instance.Activate();
	}
}
