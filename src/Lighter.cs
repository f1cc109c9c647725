using UnityEngine;
using dalreno;
using DarkTonic.MasterAudio;

/// <summary>
/// Step `step` (default 4) of the smoke sequence. A tap only acts when SmokeGame has a bong
/// selected and its current step equals this one.
/// </summary>
public class Lighter : MonoBehaviour {
	public GameObject fire;
	public int step = 4;

	Vector3 deltaPosition;
	Vector3 origPos;
	Vector3 origRot;

	bool lighton;

	#region MonoBehaviour Methods

	/// <summary>
	/// Captured on every enable, so the rest pose is wherever the lighter sits when enabled.
	/// LightOut always tweens back to this pose.
	/// </summary>
	void OnEnable(){

		// Keeps the original position and rotation of the lighter.
		origPos = transform.position;
		origRot = transform.rotation.eulerAngles;
	}

	#endregion

	void YoClick(){

		if( SmokeGame.Instance.nextStep( step ) ){

			MasterAudio.PlaySound( "click" );

			lighton = true;

			// Lowers the lighter and plays the fires
			LightUp();
		}
	}

	void Update(){

		// Any first touch that ends, anywhere on screen, raises the lighter and stops the fire,
		// not just a release on the lighter.
		if( Input.touchCount > 0 ){

			Touch touch = Input.touches[0];

			if( touch.phase == TouchPhase.Ended ){

				// Stops the current lighter movements
				lighton = false;

				// Raises up the lighter and shuts off fire.
				LightOut();
			}
		}
	}

	public void Reset(){
		LightOut();
	}

	public void LightUp(){

		// Cancel first so a running raise tween cannot fight the lowering.
		LeanTween.cancel( gameObject );

		// Lowers the lighter to the bong
		LeanTween.move( gameObject, SmokeGame.Instance.bong.lighterPosition.transform.position, 1f );
		// Fire starts only when the rotation finishes. A LightOut before then cancels the tween,
		// so no fire or smoke starts.
		LeanTween.rotate( gameObject, SmokeGame.Instance.bong.lighterPosition.transform.rotation.eulerAngles, 1f ).setOnComplete( FireOn );
	}

	public void LightOut(){

		FireOff( );

		LeanTween.cancel( gameObject );

		// Raises up the lighter
		LeanTween.move( gameObject, origPos, 0.5f );
		LeanTween.rotate( gameObject, origRot, 0.5f );
	}

	// Playes the flame effects.
	void FireOn(){

		MasterAudio.PlaySound( "lighter" );
		MasterAudio.PlaySound( "burn" );

		fire.SetActive( true );
		SmokeGame.Instance.weedSmall.LightUp();
		SmokeGame.Instance.bong.LightUp();

		// Puffs the smoke on the burning bowl
		SmokeGame.Instance.SmokeStart();
	}

	void FireOff(){

		// This guard makes repeated LightOut calls (every touch end, Reset) stop sound and smoke
		// only once per lighting.
		if( fire.activeSelf ){
			
			MasterAudio.StopBus( "SFX" );

			// Turns off the fire and smoke
			SmokeGame.Instance.weedSmall.LightOut();
			SmokeGame.Instance.SmokeStop();
			fire.SetActive( false );
			SmokeGame.Instance.bong.LightOut();
		}
	}

}
