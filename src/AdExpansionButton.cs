/*
 * On enable, shows the linked buttons only when the XP level exceeds level; a click plays a sound
 * and runs the more-games action.
 */
using UnityEngine;
using dalreno;
using DarkTonic.MasterAudio;

public class AdExpansionButton : MonoBehaviour {

	public int level;
	public GameObject[] goToButtons;

	bool sellRoom;

	#region MonoBehaviour Methods

	void OnEnable(){
		if( Game.Instance.XPLevel > level ){
			foreach( GameObject go in goToButtons ){
				go.SetActive( true );
			}
		}

	}
	#endregion

	public void OnClick(){
		MasterAudio.PlaySound( "click" );

		GameSpecific.MoreGamesAction();
	}
}
