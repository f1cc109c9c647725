/*
 * A buyable merch item. Its owned count is kept through ASS under Location + "Merch_" + the name
 * with spaces removed. The Quantity setter adds the given value, so AddToInventory and
 * RemoveFromInventory each change the count by one.
 */
using UnityEngine;

public class Merch : MonoBehaviour {
	public string mName;
	[Multiline]
	public string mDesc;
	public Sprite mImg;
	public int mPrice;
	public int mLevel;
	public Color imageColor1;
	public Color imageColor2;
	public bool consumable;
	public int improveSatisfaction;
	public int improvePopularity;
	public int improveWaitTime;
	public int improveMoney;
	public int weedSecurity;
	public int moneySecurity;
	public bool progressivePricing;
	public float priceIncrease;

	public void AddToInventory(){
		Quantity = 1;
	}
	public void RemoveFromInventory(){
		Quantity = -1;
	}
	public int Quantity{
		get{ return ASS.Instance.GetInt(Game.Instance.Location + "Merch_" + mName.Replace(" ", string.Empty), 0);}
		set{ 
			ASS.Instance.SetInt(Game.Instance.Location + "Merch_" + mName.Replace(" ", string.Empty), Quantity + value);
		}
	}

}
