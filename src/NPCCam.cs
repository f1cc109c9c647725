/*
 * Turns this camera on and mounts it at a fixed offset under a character's "Head" transform.
 */
using UnityEngine;
using System.Linq;

public class NPCCam : MonoBehaviour {
	public Vector3 position;
	public Vector3 rotation;
	public Transform go;

	public void AttachTo(GameObject go){
		GetComponent<Camera>().enabled = true;
		// Searches the given object and all descendants, including inactive ones, and takes the
		// first named "Head".
		gameObject.transform.parent = go.transform.GetComponentsInChildren<Transform>().FirstOrDefault(t => t.name == "Head").transform;
		gameObject.transform.localPosition = position;
		gameObject.transform.localRotation = Quaternion.Euler(rotation);
	}
}
