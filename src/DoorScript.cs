/*
 * Swings a door open with a bell sound and closes it ten seconds after the latest OpenDoor call.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class DoorScript : MonoBehaviour {
	bool open = false;
	
	public void OpenDoor(){
		// Each call restarts the ten-second close timer, so repeated calls keep the door open.
		CancelInvoke("CloseDoor");
		if(!open){
			// Any running tween is stopped so the open and close rotations never overlap.
			LeanTween.cancel(gameObject);
			open = true;
			LeanTween.rotateY(gameObject, 170, 2.5f).setEase(LeanTweenType.easeOutBounce);
			MasterAudio.PlaySound("shopbell");
		}
		Invoke("CloseDoor", 10);
	}
	
	public void CloseDoor(){
		if(open){
			LeanTween.cancel(gameObject);
			open = false;
			LeanTween.rotateY(gameObject, 0, 2).setEase(LeanTweenType.easeOutCubic);
		}
	}
}
