/*
 * With the set probability, tweens Time.timeScale from its current value to timeScale over 3 s;
 * sobering tweens it back to the scale saved when the effect began.
 */
using UnityEngine;

public class SM_Time : StonedMode {

	public float timeScale;

	float initialScale;

	#region Overriden StonedMode Methods
	/// Plays whatever needed effect was passed in
	public override void GetStoned ( float highLevel ){

		if( Random.Range( 0f,1f ) < probability ){

			high = true;

			initialScale = Time.timeScale;

			LeanTween.value(gameObject, TimeScale, Time.timeScale, timeScale, 3f );
		}
	}

	private void TimeScale( float value ){
		Time.timeScale = value;
	}

	/// Stops any high effects
	public override void GetSober(){

		LeanTween.value(gameObject, TimeScale, Time.timeScale, initialScale, 3f );

	}

	#endregion
}
