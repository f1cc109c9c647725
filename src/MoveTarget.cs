/*
 * On enable, copies this object's position and rotation onto target.
 */
using UnityEngine;

public class MoveTarget : MonoBehaviour {
	public Transform target;

	void OnEnable(){
		target.position = transform.position;
		target.rotation = transform.rotation;
	}
}
