/*
 * Places the object once at Awake: at positionHD when the main camera's aspect is at least 1.7,
 * otherwise at positionTab.
 */
using UnityEngine;

public class RatioPositioning : MonoBehaviour {

	public Vector3 positionHD;
	public Vector3 positionTab;

	void Awake() {
		if (Camera.main.aspect >= 1.7) {
			transform.position = positionHD;
		} else {
			transform.position = positionTab;
		}
	}
}
