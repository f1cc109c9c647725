/*
 * Holds running hash and dabs sale counts, loaded per location from a two-entry array, and turns
 * them into randomized per-sale amounts.
 */
using UnityEngine;
using dalreno;
using UnityEngine.UI;

public class MachineManager : Singleton<MachineManager> 
{
    public enum Type
    {
        Hash,
        Dabs
    }

    private int hashSold;
    private int dabsSold;

	void Awake () 
    {
        int[] soldCounts = ASS.Instance.GetIntArray(GameSpecific.location + "hashStats", 0, 2);
        hashSold = soldCounts[0];
        dabsSold = soldCounts[1];
	}

    void Start()
    {
    }

    /// <summary>
    /// Shows the side nav's fourth button and the hash text's parent once either machine is owned.
    /// </summary>
    public void EnableHashDabs()
    {
       if (Inventory.Instance.merchI.HasHashMachine || Inventory.Instance.merchI.HasDabsMachine)
        {
            Manager.Instance.UI.sideNav.buttons[3].gameObject.SetActive(true);
            Manager.Instance.UI.sideNav.hashText.transform.parent.gameObject.SetActive(true);
        }
    }

	void Update () 
    {
	
	}

    public int HashSold
    {
        get
        {
            // With 250 sold, val = (int)3.5 = 3, and the integer Random.Range returns 4, 5 or 6;
            // the setter adds to the count rather than replacing it.
            int val = (int)(hashSold / 100f + 1f); 
            return Random.Range(val+1, val+4);
        }
        set
        {
            hashSold += value;
        }
    }

    public int DabsSold
    {
        get
        {
            int val = (int)(dabsSold / 100f + 1f);
            return Random.Range(val + 1, val + 4);
        }
        set
        {
            dabsSold += value;
        }
    }
}
