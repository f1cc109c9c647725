using UnityEngine;

public class StonedMode : MonoBehaviour {

	public float minHigh;
	public float probability;

	[HideInInspector]
	public bool high;

	/// <summary>
	/// Starts only above minHigh and while not already high, so each mode starts at most once per
	/// high.
	/// </summary>
	public void Init( float cHigh ){

		if( cHigh > minHigh && !high ){
			GetStoned( cHigh );
		}
	}

	// Plays whatever needed effect was passed in
	public virtual void GetStoned( float highLevel ){
		
	}

	// Stops any high effects
	public virtual void GetSober(){
		
	}

	/// <summary>
	/// Sobers up only once the level drops below minHigh.
	/// </summary>
	public void UpdateStoned( float cHigh ){

		if( high ){
			if( cHigh < minHigh ){
				high = false;
				GetSober();
			}
		}			

	}
}
