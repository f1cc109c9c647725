/*
 * Ignores probability: each trigger enables the fx object and starts the Stoned camera effect, and
 * above level 30 spawns a special with a 20% chance. Sobering resets time scale to 1, stops the
 * effect and removes the special.
 */
using UnityEngine;
using dalreno;

public class SM_Basic : StonedMode {

	EchoPFX stonedFX;

	#region Overriden StonedMode Methods
	/// Plays whatever needed effect was passed in
	public override void GetStoned ( float highLevel ){

		high = true;

		SmokeGame.Instance.fxObject.SetActive( true );
		stonedFX = new EchoPFX( "MainCamera", "Stoned" );
		stonedFX.Start();

		if( highLevel > 30 && Random.Range( 0f, 1f ) < 0.2f ){

			Manager.Instance.Spawn.SpawnSpecial();
	}

	}

	/// Stops any high effects
	public override void GetSober(){

		Time.timeScale = 1f;

		if( stonedFX != null ){
			stonedFX.Stop();
		}

		Manager.Instance.Spawn.DespawnSpecial();
	}

	#endregion

}
