/*
 * Shows the first N fridge objects, N being the quantity of bake entry 1, hides the rest, and
 * registers itself with Manager on Start.
 */
using UnityEngine;
using dalreno;

public class FridgeController : MonoBehaviour 
{
	public GameObject[] fridges;

	void Start () 
	{
        UpdateFridges();
		Manager.Instance.FC = this;
	}

	public void UpdateFridges()
	{
		int fridgeSpaces = Inventory.Instance.bakeI.GetBake(1).Quantity;
		for (int i=0; i < fridges.GetLength(0); i++)
		{
			// With quantity 2 and four fridges, indexes 0 and 1 show while 2 and 3 hide.
			if (i < fridgeSpaces)
			{
				fridges[i].SetActive(true);
			}
			else
			{
				fridges[i].gameObject.SetActive(false);
			}
		}
    }
}
