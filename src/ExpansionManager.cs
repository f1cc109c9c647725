/*
 * On Awake, activates room1 if the merch inventory reports no upgrade, else room2; without room1
 * assigned, neither is touched.
 */
using UnityEngine;
using dalreno;

public class ExpansionManager:Singleton<ExpansionManager>
{
	public GameObject room1;
	public GameObject room2;

	private void Awake()
	{
		EnableRooms();
	}

	public void EnableRooms()
	{
		if(room1)
		{
			if(!Inventory.Instance.merchI.HasUpgrade)
			{
				room1.SetActive(true);
			}
			else
			{
				room2.SetActive(true);
			}
		}
	}
}
