/*
 * Indexes supplies by id in a public hashtable and keeps a list of owned ones, adding a supply on
 * purchase and dropping it once its count falls below one.
 */
using dalreno;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SupplyList : MonoBehaviour
{
    public Supply[] supplies; 

    private List<Supply> supplyInventory;
    public Hashtable supplyHash;

    void Awake()
    {
		supplyInventory = new List<Supply>();
        supplyHash = new Hashtable();
        UpdateSupplies();
    }

    private void UpdateSupplies()
    {
        foreach(Supply s in supplies)
		{
            if (s.Quantity > 0)
            {
                supplyInventory.Add(s);
            }
            // Repeated ids make Hashtable.Add throw, so each supply needs its own id.
            supplyHash.Add(s.id, s);
        }
    }

	public void AddSupply(Supply supply)
    {
		supply.AddToInventory();
		// A supply already owned is listed once.
		if(!supplyInventory.Contains(supply))
			supplyInventory.Add(supply);
    }
	
	public void RemoveSupply(Supply supply)
    {
		supply.RemoveFromInventory();
		if (supply.Quantity < 1)
        {
			supplyInventory.Remove(supply);
		}
    }

	public Supply GetSupply(int id)
	{
		// Returns null for an id that is not present.
		return supplyHash[id] as Supply;
	}
}
