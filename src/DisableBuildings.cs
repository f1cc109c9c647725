/*
 * Lets other code or events hide this object through a public method.
 */
using UnityEngine;

public class DisableBuildings : MonoBehaviour {
	public void Off(){
		gameObject.SetActive(false);
	}
}
