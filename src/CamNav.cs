using UnityEngine;

/// <summary>
/// On the main camera: flies it to a preset pose and switches the player's camera controls
/// (EasyTouch) on and off.
/// </summary>
public class CamNav : MonoBehaviour {

	Vector3 fromPos;
	Quaternion fromRot;
	Transform target;
	int trips;

	// Tweens the camera from its pose to the target's pose over time seconds, then calls onComplete.
	// A newer GoTo takes over the camera; the older one still calls its onComplete when its time is up.
	public void GoTo(Transform target, float time = 1f, System.Action onComplete = null){
		int trip = ++trips;
		this.target = target;
		fromPos = transform.position;
		fromRot = transform.rotation;
		LeanTween.value(gameObject, t => { if(trip == trips) Move(t); }, 0f, 1f, time).setOnComplete(() => {
			if(onComplete != null) onComplete();
		});
	}

	void Move(float t){
		transform.position = Vector3.Lerp(fromPos, target.position, t);
		transform.rotation = Quaternion.Slerp(fromRot, target.rotation, t);
	}

	public void EnableControllers(bool on){
		Manager.Instance.UI.easyTouch.enable = on;
	}

	// The day has started: the player gets the camera controls.
	public void EnableStuff(){
		EnableControllers(true);
	}
}
