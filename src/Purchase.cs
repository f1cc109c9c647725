/*
 * A serializable record of one store product: its ids, reward, level and product type, plus a
 * price hidden from the Inspector.
 */
using UnityEngine;
using UnityEngine.Purchasing;

[System.Serializable]
public class Purchase
{
	public string productID;
	public string googleID;
	public string appleID;
	public int reward;
	public int level;
	[HideInInspector]
	public string price;
	public ProductType type;
}
