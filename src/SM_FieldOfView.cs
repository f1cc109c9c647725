/*
 * With the set probability, tweens the main camera's field of view to cameraFOV over 4 s after a
 * 0.5 s delay; sobering tweens it back to the saved value over 3 s.
 */
using UnityEngine;

public class SM_FieldOfView : StonedMode {

	public float cameraFOV;

	Camera mainCam;
	float originalFOV;

	#region Overriden StonedMode Methods
	/// Plays whatever needed effect was passed in
	public override void GetStoned ( float highLevel ){

		// high is set even when the roll fails, so Init won't roll again until this mode sobers.
		high = true;

		if( Random.Range( 0f, 1f ) < probability ){

			mainCam = Camera.main;
			originalFOV = mainCam.fieldOfView;

			LeanTween.value(gameObject, CameraField, mainCam.fieldOfView, cameraFOV, 4f ).setEase( LeanTweenType.easeInOutBack ).setDelay( 0.5f );
		}
	}

	private void CameraField( float value ){
		mainCam.fieldOfView = value;
	}

	/// Stops any high effects
	public override void GetSober(){

		if( mainCam != null ){
			LeanTween.value(gameObject, CameraField, mainCam.fieldOfView, originalFOV, 3f );
		}

	}

	#endregion
}
