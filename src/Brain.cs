/*
 * Turns tuning fields, a customer's Personality, the XP level and owned Merch into shop numbers:
 * order size and price, waiting time, satisfaction changes, store entry and spawn interval. Each
 * formula scans merchs, filled in Awake, and counts only items with a positive Quantity.
 */
using UnityEngine;
using System.Collections.Generic;
using dalreno;

public class Brain:Singleton<Brain>
{
	[Header("Spawn Variables")]
	public float baseSpawnFrequency;
	public int baseWeedQuantity;
	public int baseWeedPrice;
	public float baseWaitTime;
	public bool flatWeedPrice;

	public bool sellStrains;
	public bool sellEdibles;

	[Header("Base Satisfaction")]
	public int basePositiveSatisfaction;
	public int baseNegativeSatisfaction;

	[Header("Bulk Discount")]
	public int bulkDiscountPercentage;

	public int baseHashPrice;

	public bool closed;

	private float spawnFrequency = -1;

	private Merch[] merchs;


	private void Awake()
	{
		merchs = Inventory.Instance.merchI.merchs;
	}

	public float SpawnFrequency
	{
		get
		{
			return UpdateSpawnFrequency();
		}
	}

	public int WeedQuantity(Personality p)
	{
		// For example, Satisfaction 40 and XP level 5 add 2 + 0.5 = 2.5 to BaseQuantity, and the
		// sum is rounded up.
		float sat = (p.Satisfaction * 0.05f) + (Game.Instance.XPLevel * 0.1f);

		int amount = Mathf.CeilToInt(p.BaseQuantity + sat);

		return amount;
	}

	public int WeedPrice(Personality p)
	{
		float loyMulitplier = 1 + p.Loyalty * 0.005f;
		// Quantity times percentage comes off as a percent, so 6 units at 2% give 0.88; with
		// BasePrice 10 and Loyalty 100 (×1.5) the price is ceil(79.2) = 80.
		float bulkDiscount = 1 - (WeedQuantity(p) * bulkDiscountPercentage) / 100f;

		int price = Mathf.CeilToInt(p.BasePrice * loyMulitplier * (WeedQuantity(p)) * bulkDiscount);

		return price;
	}

	public int WeedPrice(Personality p, int[] product)
	{
		float loyMulitplier = 1 + p.Loyalty * 0.005f;
		
		int type = product[0];
		int quantity = product[1];

		// Type 0 would give 0 here, so it becomes 1; with baseHashPrice 2, types 1 and 2 multiply
		// the price by 2 and 4.
		float typeMulti = baseHashPrice * type;


		if(typeMulti == 0)
		{
			typeMulti = 1;
		}

		float bulkDiscount = 1 - (quantity * bulkDiscountPercentage) / 100f;
		
		int price = Mathf.CeilToInt(p.BasePrice * loyMulitplier * quantity * bulkDiscount * typeMulti);
		
		return price;
	}

	public void PurchaseProduct(Personality p, int[] product)
	{
		int type = product[0];		
		int quantity = product[1];
		
		switch(type)
		{
			// Types 0, 1 and 2 pass the negated quantity to Weed, Hash or Dabs; any other type
			// changes nothing.
			case 0:
			Game.Instance.Weed = -quantity;
			break;
			case 1:
			Game.Instance.Hash = -quantity;
			break;
			case 2:
			Game.Instance.Dabs = -quantity;
			break;
		}
	}

	public Bake[] SelectEdibles()
	{	
		Bake[] edibles = Inventory.Instance.bakeI.edibles;
	
		int rLimit = (Game.Instance.XPLevel/8);

		List<Bake> currentEdibles = new List<Bake>();

		// XP level 20 gives Range(1, 4), so 1 to 3 draws, capped at 5; repeated picks are skipped,
		// so fewer edibles may be returned.
		rLimit = Random.Range(1,rLimit+2);

		if(rLimit > 5)
		{
			rLimit = 5;
		}

		for(int x = 0; x < rLimit; x++)
		{
			Bake r = edibles[UnityEngine.Random.Range(0, edibles.GetLength(0))];
			
			if(!currentEdibles.Contains(r))
			{
				currentEdibles.Add(r);
			}
		}
		
		return currentEdibles.ToArray();
	}
	
	public bool IsBuyWeed()
	{
		if(sellEdibles == false)
			return(true);
	
		return(UnityEngine.Random.Range(0.0f, 1.0f) < 0.6f);
	}

	public float WaitTime(Personality p)
	{
		// Only non-consumable merch extends the wait: base 2 plus 1, with Loyalty 50, gives 3 ×
		// 1.5 × 60 = 270.
		float loyMulitplier = 1 + p.Loyalty*0.01f;
		float bonus = baseWaitTime;

		foreach(Merch m in merchs)
		{
			if(m.Quantity > 0)
			{
				if(!m.consumable)
					bonus += m.improveWaitTime;
			}
		}	

		return (bonus * loyMulitplier * 60);
	}

	public int IncreaseSatisfaction(Personality p)
	{
		int increase = basePositiveSatisfaction;

		if(p.Satisfaction > 50)
			increase = basePositiveSatisfaction/2;

		foreach(Merch m in merchs)
		{
			if(m.Quantity > 0)
			{
				increase += m.improveSatisfaction;
			}
		}
		return(increase);
	}

	public int DecreaseSatisfaction(Personality p)
	{
		int decrease = baseNegativeSatisfaction;
		
		foreach(Merch m in merchs)
		{
			if(m.Quantity > 0)
			{
				decrease += m.improveSatisfaction;
			}
		}

		// Merch can offset the penalty, but the result is clamped so it never becomes a gain.
		if(decrease > 0)
			decrease = 0;

		return(decrease);
	}

	public bool EnterStore(Personality p)
	{
		if(closed)
			return false;

		int satisfation = p.Satisfaction;
		int rejection = p.Rejection;

		int pop = 0;

		foreach(Merch m in merchs)
		{
			if(m.Quantity > 0)
			{
				if(!m.consumable)
					pop += m.improvePopularity;
			}
		}
		if(Game.Instance.XPLevel < 3 && satisfation < 30 && Random.Range(0f,1f) > 0.5f)
			return true;

		// The range is 0 to 100 - pop, so popularity shrinks it and makes both checks likelier;
		// with pop 20 and satisfaction 50, 50 of 81 values let the customer in.
		int rand = Random.Range(0,101-pop);

		// Didn't Find
		if(satisfation < 30 && rand < 30)
		{
			return(true);
		}

		// WalkOut
		if(rand < satisfation)
		{
			return(true);
		}
		
		return(false);
	}

	private float UpdateSpawnFrequency()
	{
		int pop = 100;
		
		foreach(Merch m in merchs)
		{
			if(m.Quantity > 0)
			{
				pop -= m.improvePopularity;
			}
		}
		
		// Owned merch, consumables included, shortens the interval: base 30 with popularity 10 and
		// 15 gives 30 × 0.75 = 22.5; the getter recomputes on every read.
		spawnFrequency = baseSpawnFrequency * pop * 0.01f;
		return spawnFrequency;
	}
	
	public void UpdateBrain()
	{
		UpdateSpawnFrequency();
	}

}
