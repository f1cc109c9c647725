/*
 * Describes a buyable pimp item whose owned count is saved per location under "Pimp_" plus its
 * name without spaces.
 */
using UnityEngine;
using System;
using dalreno;

public class Pimp : MonoBehaviour
{
	//
	// Items
	//
	public string wName;
	[MultilineAttribute]
	public string wDesc;
	public Sprite wImg;
	public int wPrice;
	public int wLevel;
	public Color imageColor1;
	public Color imageColor2;
	public string pimpName;
	public int pimpLevel;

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
        // The setter adds value to the stored count, so Quantity = 1 adds one; with 2 stored,
        // RemoveFromInventory leaves 1.
        set
        {
            ASS.Instance.SetInt(Game.Instance.Location + "Pimp_" + wName.Replace(" ", string.Empty), Quantity + value);
        }
        get
        {
            return ASS.Instance.GetInt(Game.Instance.Location + "Pimp_" + wName.Replace(" ", string.Empty), 0);
        }
    }
}
