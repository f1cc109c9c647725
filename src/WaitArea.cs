/*
 * A single waiting spot: Enter marks it taken and returns its position, and Leave frees it. A
 * second Enter is not refused.
 */
using UnityEngine;
using URandom = UnityEngine.Random;
using dalreno;

public class WaitArea : MonoBehaviour
{
	bool occupied;

	public Vector3 Enter()
	{
		occupied = true;
		return transform.position;
	}

	public void Leave()
	{
		occupied = false;
	}
	
	public bool IsOccupied	{ get { return occupied; } }
}
