/*
 * Grows a leaf from nothing at start progress to max at full: start 0.2 and progress 0.6 give half
 * of max, once progress is 0.02 past start.
 */
using UnityEngine;
using dalreno;

public class LeafScript : MonoBehaviour {
	public float start;
	public Vector3 max;
	public Vector3 rot;

	public void Init (float startPercent, Vector3 maxSize) {
		start = startPercent;
		max = maxSize;
	}

	public void UpdateSize (float percent, float health) {
		if(percent-.02f >= start){
			transform.localScale =max * ((percent-start)/(1f-start));
		}		
	}
}
