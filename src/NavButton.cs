using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

/// <summary>
/// Side nav button: moves the camera to goToLocation, or opens the PC when it has none. The badge
/// shows Game.Notification(id) (pc, weed, register, bake, hash) when above 0.
/// </summary>
public class NavButton : MonoBehaviour {

	public Transform goToLocation;
	public string id;
	public Text badge;

	public void UpdateData(){
		// Buttons without a badge are skipped.
		if( !badge ) return;

		int n = Game.Instance.Notification( id );
		badge.text = n.ToString();
		badge.gameObject.SetActive( n > 0 );
	}

	public void OnClick(){
		MasterAudio.PlaySound( "click" );

		if( goToLocation ) Manager.Instance.Cam.GoTo( goToLocation );
		else Manager.Instance.UI.PCOn( 0 );
	}
}
