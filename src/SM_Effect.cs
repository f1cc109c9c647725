/*
 * With the set probability, marks the mode high and starts a camera effect picked at random from
 * fxNames; sobering stops the last one started.
 */
using UnityEngine;
using dalreno;

public class SM_Effect : StonedMode {
	public string[] fxNames;

	EchoPFX stonedFX;

	#region Overriden StonedMode Methods
	/// Plays whatever needed effect was passed in
	public override void GetStoned ( float highLevel ){

		if( Random.Range( 0f, 1f ) < probability ){

			high = true;

			// The effect starts only if the fx object is already active; otherwise the mode is
			// high with no effect.
			if( SmokeGame.Instance.fxObject.activeInHierarchy ){

				SmokeGame.Instance.fxObject.SetActive( true );

				stonedFX = new EchoPFX( "MainCamera", fxNames[ Random.Range( 0, fxNames.GetLength( 0 ) ) ] );
	
				stonedFX.Start();
			}
		}
	}

	/// Stops any high effects
	public override void GetSober(){

		if( stonedFX != null ){
			stonedFX.Stop();
		}
	}

	#endregion

}
