/*
 * Hides its own GameObject on startup when running on iPhone.
 */
using UnityEngine;

public class AppleDisable : MonoBehaviour {
	void Awake () {
		if(Application.platform == RuntimePlatform.IPhonePlayer){
			gameObject.SetActive(false);
		}
	}
}
