/*
 * Keeps the first instance alive across scene loads; later instances destroy their own component.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour
{
	public static bool created = false;
	
	private void Awake()
	{
		if(!created)
		{
			DontDestroyOnLoad(this);
			created = true;
		}
		else
		{
			Destroy(this);
		}
	}

}
