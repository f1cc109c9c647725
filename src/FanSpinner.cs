using UnityEngine;

public class FanSpinner : MonoBehaviour {
	public GameObject fan;

	// Use this for initialization
	void OnEnable () {
		// Loops until the spinner is disabled; each enable starts it again.
		LeanTween.rotateAround(fan, Vector3.up, 360f, 5f).setRepeat(-1);
	}

	void OnDisable () {
		LeanTween.cancel(fan);
	}
}
