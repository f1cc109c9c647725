/*
 * Describes a seed strain and keeps three values per location in the ASS store: owned seeds under
 * "Weed_", the sale price under "WeedPrice_" and harvested weed under "Weeds_", each keyed by the
 * name without spaces.
 */
using UnityEngine;
using dalreno;

public class Seed : MonoBehaviour
{
	//
	// Items
	//
	public int id;
	public string wName;
	[MultilineAttribute]
	public string wDesc;
	public Sprite wImg;
	public int wPrice;
	public int wYield;
	public int wTime;
	public int wLevel;
    public int wSalePrice;
	public Color imageColor1;
	public Color imageColor2;
    public GameObject leaf;
    public GameObject bud;
    public GameObject stem;
    public GameObject xbud;
	public Color weedColor;
	public float stemHeight = 1f;
	public float leafSize = 1f;
	public int leafCount = 10;
	public int budCount = 1;
	public Vector2 budDimentions = Vector2.one;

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
            // The setter is additive: with 3 stored, Quantity = -1 saves 2.
            ASS.Instance.SetInt(Game.Instance.Location + "Weed_" + wName.Replace(" ", string.Empty), Quantity + value);
        }
        get
        {
            return ASS.Instance.GetInt(Game.Instance.Location + "Weed_" + wName.Replace(" ", string.Empty), 0);
        }
    }
    public int SalePrice
    {
        set
        {
            ASS.Instance.SetInt(Game.Instance.Location + "WeedPrice_" + wName.Replace(" ", string.Empty), value);
        }
        get
        {
            // Falls back to wSalePrice until a price has been set; unlike the counts, the setter
            // replaces the value.
            return ASS.Instance.GetInt(Game.Instance.Location + "WeedPrice_" + wName.Replace(" ", string.Empty), wSalePrice);
        }
    }

    public int WQuantity
    {
        set
        {
            // The same delta is also passed to Game's total before being added to this strain's
            // count.
            Game.Instance.Weed = value;
            ASS.Instance.SetInt(Game.Instance.Location + "Weeds_" + wName.Replace(" ", string.Empty), WQuantity + value);
        }
        get
        {
            return ASS.Instance.GetInt(Game.Instance.Location + "Weeds_" + wName.Replace(" ", string.Empty), 0);
        }
    }
}
