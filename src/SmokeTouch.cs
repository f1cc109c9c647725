/*
 * A tap starts smoking through SmokeGame.EnterSmoke.
 */
using UnityEngine;
using dalreno;

public class SmokeTouch : MonoBehaviour {

#region YoSuckTouch Methods

	void YoClick(){
		SmokeGame.Instance.EnterSmoke();

	}

#endregion

}
