/*
 * Defines one mission: a type, a target count and an optional linked item, with progress saved per
 * location under "Mission_" plus the object's name. MissionControl feeds events to UpdateMission,
 * which counts them only when the type matches and the item matches or none is linked, and calls
 * RefreshMission to recompute state-based types from current data. Both report true once progress
 * reaches required, and UpdateMission also does so once the player's level reaches expiryLevel.
 */
using System;
using UnityEngine;
using dalreno;

public class Mission : MonoBehaviour
{
	public enum Type
	{
		Harvest,
		Profit,
		Serve,
		Seed,
		Supply,
		Merch,
		Satisfaction,
		Special,
		Bake,
        BuyBake,
		Pimp,
        Hash,
        Dabs
	}

	public string title;
	[Multiline]
	public string desc;
    public int level;
	public int xpReward;

	public Type type;

	public int required;
    public int percent;

	public Seed seed;

	public Supply supply;

	public Merch merch;

	public Bake bake;
	public Pimp pimp;
    public Personality person;

	public int expiryLevel = 1000;

    private string inventoryID = string.Empty;

	/// <summary>
	/// A value of -1 marks progress as not yet loaded, so the Progress getter reads the store on
	/// first use.
	/// </summary>
	private int progress = -1;

    public void Init()
    {
        progress = ASS.Instance.GetInt(Game.Instance.Location + "Mission_" + name, 0);
    }

    private bool GotInventory()
    {
        // Only the first linked item in this order counts; its name without spaces becomes the id
        // to match, so "Blue Dream" becomes "BlueDream".
        if (seed)
        {
            inventoryID = seed.wName.Replace(" ", string.Empty);
        }
        else if (supply)
        {
            inventoryID = supply.sName.Replace(" ", string.Empty);
        }
        else if (merch)
        {
            inventoryID = merch.mName.Replace(" ", string.Empty);
        }
        else if (person)
        {
            inventoryID = person.customersName.Replace(" ", string.Empty);
        }
        else if (bake)
        {
            inventoryID = bake.bName.Replace(" ", string.Empty);
        }
        else if (pimp)
        {
            inventoryID = pimp.wName.Replace(" ", string.Empty);
        } 
        else
        {
            return false;
        }
        return true;
    }

    public string Description
    {
        get
        {
            return desc;
        }
    }

    public string GetItemName()
    {
        string itemName = string.Empty;
        // Unlike GotInventory, this ignores a linked person, so a mission linked only to a person
        // returns an empty name.
        if (seed)
        {
            itemName = seed.wName;
        }
        else if (supply)
        {
            itemName = supply.sName;
        }
        else if (merch)
        {
            itemName = merch.mName;
        }
        else if (bake)
        {
            itemName = bake.bName;
        }
        else if (pimp)
        {
            itemName = pimp.wName;
        }
        return itemName;
    }

    public int ReachedSatisfaction
    {
        get
        {
            int reached = 0;
            // Counts customers whose satisfaction is at least percent; with percent 80, scores of
            // 90, 80 and 50 give 2.
            foreach (Personality p in Manager.Instance.Spawn.Persons)
            {
                if (p.Satisfaction >= percent)
                {
                    reached++;
                }
            }
            return reached;
        }
    }

    public int Progress
    {
		set 
		{ 
			progress = value;
            // Every assignment writes through to the store, so += both updates the field and saves
            // it.
            ASS.Instance.SetInt(Game.Instance.Location + "Mission_" + name, value);
		}
		get
		{
			if (progress == -1)
			{
                progress = ASS.Instance.GetInt(Game.Instance.Location + "Mission_" + name, 0);
			}
			return progress;
		}
    }

    public int Requirement
    {
        get
        {
            return required;
        }
    }

	public bool RefreshMission()
	{
		// Merch, Pimp and Satisfaction take an absolute value from current state, while other
		// types keep their accumulated progress.
		switch (type)
		{
			case Type.Merch:
				Progress = merch.Quantity;
			break;
			case Type.Pimp:
				Progress = pimp.Quantity;
			break;
            case Type.Satisfaction:
                Progress = ReachedSatisfaction;
            break;
		}
		if (Progress >= required)
		{
			return true;
		}
		return false;
	}

	public bool UpdateMission(Type missionType, int value, string itemID)
	{
		if (missionType == type)
		{
            // Matching ignores case, so an event id "bluedream" counts for "BlueDream".
            if (!GotInventory() || inventoryID.Equals(itemID, StringComparison.OrdinalIgnoreCase))
			{
                if (type == Type.Satisfaction)
                {
                    Progress = ReachedSatisfaction;
                }
                else if (value != 0)
				{
					Progress += value;
				}
                // Expiry also returns true, so MissionControl handles an expired mission as
                // accomplished.
                if (Progress >= required || expiryLevel <= Game.Instance.XPLevel)
				{
					return true;
				}
			}
		}
		return false;
	}

    public void Migrate(string loc)
    {
        // Copies a value kept in PlayerPrefs into the ASS store under the same key.
        ASS.Instance.SetInt(loc + "Mission_" + name, PlayerPrefs.GetInt(loc + "Mission_" + name, 0));
    }
}
