/*
 * Keeps this object active only below the given level, checked once at Start.
 */
using UnityEngine;

public class HideOnLevel : MonoBehaviour {
	public int level;

	// Use this for initialization
	void Start () {
		if(Game.Instance.XPLevel < level){
			gameObject.SetActive(true);
		}else{
			gameObject.SetActive(false);
		}
	}
}
