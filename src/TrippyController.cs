/*
 * Builds a high level while smoking and feeds it to the stoned modes. Init reads the bong's smoke
 * time and a weed amount; each frame, while smoke is on and time remains, the level rises by
 * weedAmount / weedStrength per second, then every mode is updated and the level falls by 0.6 per
 * second.
 */
using UnityEngine;
using dalreno;

public class TrippyController : MonoBehaviour {
	public bool smoke;
	public bool high;
	public StonedMode[] modes;

	float highLevel;
	float smokeTime;
	int weedStrength;

	float weedAmount = 10;

#region MonoBehaviour Methods	
	public void Init(){

		SmokeGame.Instance.fxObject.SetActive( true );

		smokeTime = SmokeGame.Instance.bong.smokeTime;

		if( !SmokeGame.Instance.useWeedInventory )
			weedAmount = SmokeGame.Instance.bong.highStrength;
		else
			weedAmount = SmokeGame.Instance.Weed;

		// Up to 100 the divisor is 10; above that it grows, e.g. 200 gives 10 + 10 = 20, so 200 /
		// 20 = 10 per second, the same rate as 100.
		if( weedAmount > 100 ){
			weedStrength = 10 + (int)( ( weedAmount / 20.0f ) );
		}
		else{
			weedStrength = 10;
		}

	}

	void Update(){
		
		if( smoke && smokeTime > 0 ){
			smokeTime -= Time.deltaTime;

			highLevel += Time.deltaTime * weedAmount / weedStrength;


		}
		else if( smokeTime < 0 ){
			smokeTime = 0;

			SmokeGame.Instance.ResetAll();
		}

		if( highLevel > 0 ){

			// Feed the highLevel to update any status if needed.
			foreach( StonedMode stoned in modes ){
				stoned.UpdateStoned( highLevel );
			}

			// The high level reduces every sec.
			highLevel -= Time.deltaTime * 0.6f;
		
		}

	}
#endregion
#region Stone The Crow Methods

	// High! Initate the modes to run randomly.
	public void StonedMode(){
		foreach( StonedMode stoned in modes ){
			stoned.Init( highLevel );
		}
	}

#endregion

}
