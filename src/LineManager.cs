/*
 * Tracks the NPCs queued at the counter in npcList, whose first entry is the one being served, and
 * caps its length by a level-based capacity. NPCs join through IsLineEmpty or CanLineUp, which
 * both add the caller on success, and leave through LeaveLine, which hands the front spot to the
 * next one. It also opens one of two doors depending on the Sliding flag and hands out wait areas.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using dalreno;
using UnityEngine.UI;

public class LineManager : Singleton<LineManager>
{
	public int baseCapacity;
	public int maxCapacity = 9;

	public DoorScript door;
	public SlidingDoors door2;

	public Queue<GameObject> npcQueue;
	public List<GameObject> npcList;

	public Transform frontOfLine;
	public WaitArea[] waitAreas;

	private int spotCount;

	private bool sliding;

	void Awake()
	{
		frontOfLine = this.transform;
		npcQueue = new Queue<GameObject>();
		npcList = new List<GameObject>();
	}

	public bool Sliding
	{
        set
		{
			sliding = value;
		}
	}

	public void OpenDoor()
	{
		if (!sliding)
		{
			door.OpenDoor();
		}
		else
		{
			door2.OpenDoor();
		}
	}

	/// <summary>
	/// Despite reading like a check, it adds go when the list is empty, so the caller becomes the
	/// head of the line.
	/// </summary>
	public bool IsLineEmpty(GameObject go)
	{
		if (npcList.Count == 0)
		{
			npcList.Add(go);
			return true;
		}
		return false;
	}

	public bool CanLineUp(GameObject go)
	{
		if (npcList.Count < Capacity)
		{
			npcList.Add(go);
			return true;
		}
		return false;
	}

	public int Capacity
	{
		get
		{
			// With baseCapacity 3, level 10 gives 3 + floor(4.5) = 7, while level 20 gives 12,
			// which is capped to maxCapacity 9.
			int cap = baseCapacity + Mathf.FloorToInt(Game.Instance.XPLevel * 0.45f);
			if (cap > maxCapacity)
			{
				cap = maxCapacity;
			}
			return cap;
		}
	}

	/// <summary>
	/// Picks a free wait area, looking on from a random one. If every area is occupied, it returns
	/// the one it started from.
	/// </summary>
	public WaitArea WaitingArea()
	{
		int r = Random.Range(0, waitAreas.GetLength(0));
		for(int i = 0; i < waitAreas.GetLength(0) && waitAreas[r].IsOccupied; i++)
		{
			r = (r + 1) % waitAreas.GetLength(0);
		}
		return waitAreas[r];
	}
	
	private void OnTriggerEnter(Collider other)
	{
		if(other.tag == "NPC")
		{
			// Only the NPC at the head of the list reacts to reaching the front trigger.
			if (npcList.Count > 0 && other.gameObject == npcList[0])
			{
				npcList[0].GetComponent<AI>().InLine();
			}
		}
	}

	public void LeaveLine(GameObject go)
	{
		if (npcList.Count > 0)
		{
			npcList.Remove(go);
		}
		// After the removal the new head, if there is one, is told to move up.
		if (npcList.Count > 0)
		{
			npcList[0].GetComponent<AI>().GetInLine();
		}
	}
}
