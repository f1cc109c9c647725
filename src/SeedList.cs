using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Indexes the seeds by id and keeps a list of those owned, updating it as seeds are added or
/// removed. GetWeedInventory exports every seed's id, price and harvested quantity.
/// </summary>
public class SeedList : MonoBehaviour
{
    public GameObject weedPrefab;
    public Seed[] seeds;

    private List<Seed> seedInventory;
    private Hashtable seedHash;

    void Awake()
    {
		seedInventory = new List<Seed>();
        seedHash = new Hashtable();
		UpdateSeeds();
    }

    private void UpdateSeeds()
    {
        foreach(Seed s in seeds)
		{
            if (s.Quantity > 0)
            {
                seedInventory.Add(s);
            }
            // Hashtable.Add throws on a repeated key, so seed ids must be unique.
            seedHash.Add(s.id, s);
		}
    }

	public void AddSeed(Seed seed)
    {
		seed.AddToInventory();
		// A seed already owned is listed once.
		if(!seedInventory.Contains(seed))
			seedInventory.Add(seed);
    }
	public void RemoveSeed(Seed seed)
    {
		seed.RemoveFromInventory();
        if (seed.Quantity < 1)
        {
		    seedInventory.Remove(seed);
        }
    }

	public Seed GetSeed(int id)
	{
        // An unknown id gives null.
        return seedHash[id] as Seed;
	}

    public Dictionary<string, object> GetWeedInventory()
    {
        Dictionary<string, object> w = new Dictionary<string, object>();
        foreach (Seed s in seeds)
        {
            Dictionary<string, object> ws = new Dictionary<string, object>();
            ws.Add("Id", s.id);
            ws.Add("price", s.SalePrice);
            ws.Add("quantity", s.WQuantity);
            // Keys are the id as text, so "3" maps to a dictionary holding Id, price and quantity.
            w.Add(s.id.ToString(), ws);
        }
        return w;
    }
}
