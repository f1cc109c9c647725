using UnityEngine;

public class FanSpinner : MonoBehaviour {
	public GameObject fan;

	// Use this for initialization
	void OnEnable () {
		// Loops forever; each enable starts a new tween on the fan.
		LeanTween.rotateAround(fan, Vector3.up, 360f, 5f).setRepeat(-1);
	}
}
