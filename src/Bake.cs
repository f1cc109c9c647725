/*
 * Describes a bake item for sale, such as a recipe, oven, boost or maintenance item. Two counts
 * are kept through ASS under keys made from the current location and the name: owned items and
 * made edibles. Both setters add the value given instead of assigning it, so AddToInventory and
 * RemoveFromInventory each change the owned count by one.
 */
using UnityEngine;

public class Bake : MonoBehaviour {
	public int id;
	public string bName;
	[Multiline]
	public string bDesc;
	public Type bType;
	public Sprite bImg;
	public int bPrice;
	public int bWeedRequired;
	public int bProfit;
	public int bTime;
	public int bLevel;
	public int improveCapacity;
	public int pieces;
	public Color imageColor1;
	public Color imageColor2;

	public GameObject bakeItem;
	public GameObject[] ingredients;

	public enum Type{
		Repice,
		Oven,
		Boost,
		Maintanance,
		Other
	}
	public void AddToInventory(){
		Quantity = 1;
	}
	public void RemoveFromInventory(){
		Quantity = -1;
	}
	public int Quantity{
		// The key is Location + "Bake_" + the name with spaces removed, so "Choco Cake" and
		// "ChocoCake" share one count.
		get{ return ASS.Instance.GetInt(Game.Instance.Location + "Bake_" + bName.Replace(" ", string.Empty), 0);}
		// Assigning adds: with 3 stored, Quantity = -1 writes 2.
		set{ ASS.Instance.SetInt(Game.Instance.Location + "Bake_" + bName.Replace(" ", string.Empty), Quantity + value);}
	}
	public int EQuantity{
		get{ return ASS.Instance.GetInt(Game.Instance.Location + "Edible_" + bName.Replace(" ", string.Empty), 0);}
		set{ 
			ASS.Instance.SetInt(Game.Instance.Location + "Edible_" + bName.Replace(" ", string.Empty), EQuantity + value);
			// The plates refresh after every change to the edible count.
			Manager.Instance.ED.UpdatePlates();
		}
	}
}
