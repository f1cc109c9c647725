/*
 * Copies the target's position and rotation once, at Start or on each AttachTo call; it does not
 * follow the target afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

public class Attach : MonoBehaviour {
	public GameObject target;

	void Start () {
		if(target != null){
			AttachTo(target);
		}
	}
	
	public void AttachTo(GameObject t){
		target = t;
		transform.position = target.transform.position;
		transform.rotation = target.transform.rotation;
	}
}
