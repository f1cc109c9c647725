using UnityEngine;
using dalreno;
using DarkTonic.MasterAudio;

public class BakeBoostButton : MonoBehaviour {

	public void OnClick(){

		// Reads OvenInfo before Hide hides the menu.
		Singleton<Manager>.Instance.UI.inventoryUI.InitBoostInventory( Singleton<Manager>.Instance.UI.bakeMenu.OvenInfo );
		Singleton<Manager>.Instance.UI.bakeMenu.Hide();

		MasterAudio.PlaySound( "click" );
	}
}
