/*
 * Hides the jar's contents below 10% fill, otherwise stretches them along z by the fraction.
 */
using UnityEngine;

public class JarScript : MonoBehaviour {
	public GameObject weedThing;

	public void ScaleWeed(float size){
		if(size < .1f){
			weedThing.transform.localScale = Vector3.zero;
		}else{
			weedThing.transform.localScale = new Vector3(1f, 1f, size);
		}
	}
}
