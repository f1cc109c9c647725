/*
 * Resets the seed to its starting spot, then spins it twice while easing it to the local origin.
 */
using UnityEngine;

public class SeedAnimation : MonoBehaviour {
	public GameObject seed;
	private Vector3 origPos;

	void Awake(){
		origPos = seed.transform.localPosition;
	}
	public void Init(){
		print ("start");
		seed.transform.localPosition = origPos;
		LeanTween.rotateAround(seed, Vector3.up, 720f, 2f);
		LeanTween.moveLocal(seed, Vector3.zero, 2f).setEase(LeanTweenType.easeInExpo);
	}
}
