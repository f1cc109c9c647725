/*
 * Gathers the five item lists for other code through Inventory.Instance.
 */
using UnityEngine;
using dalreno;

public class Inventory : Singleton<Inventory> {
	public SeedList seedI;
	public SupplyList supplyI;
	public MerchList merchI;
	public BakeList bakeI;
	public PimpList pimpI;

}
