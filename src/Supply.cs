/*
 * Describes a buyable supply with its stats, pricing options and product type, and keeps its owned
 * count per location under "Supply_" plus its name without spaces.
 */
using dalreno;
using UnityEngine;

public class Supply : MonoBehaviour 
{
    public enum Type
    {
        Weed,
        Hash,
        Dabs
    }

	public int id;
	public string sName;
	[MultilineAttribute]
	public string sDesc;
	public Sprite sImg;
	public bool sPot;
	public int sPrice;
	public int sLevel;
	
	public float improveYield;
	public float improveTime;
	public float improveWater;
	public float improveCapacity;

	public Color imageColor1;
	public Color imageColor2;

	public GameObject supplyItem;
    public bool progressivePricing;
    public float priceIncrease;
    public Type type = Type.Weed;

    public void AddToInventory()
    {
		Quantity = 1;
	}
	
	public void RemoveFromInventory()
	{
		Quantity = -1;
	}
	
	public int Quantity
	{
        set
        {
            // The setter adds value to the stored count, so AddToInventory and RemoveFromInventory
            // change it by one.
            ASS.Instance.SetInt(Game.Instance.Location + "Supply_" + sName.Replace(" ", string.Empty), Quantity + value);
        }
        get
        {
            return ASS.Instance.GetInt(Game.Instance.Location + "Supply_" + sName.Replace(" ", string.Empty), 0);
        }
    }
}
