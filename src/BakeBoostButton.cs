/*
 * A click opens the boost inventory for the bake menu's current oven, hides that menu and plays a
 * sound.
 */
using UnityEngine;
using dalreno;
using DarkTonic.MasterAudio;

public class BakeBoostButton : MonoBehaviour {

	public void OnClick(){

		Manager.Instance.UI.inventoryUI.InitBoostInventory( Manager.Instance.UI.bakeMenu.OvenInfo );
		Manager.Instance.UI.bakeMenu.Hide();

		MasterAudio.PlaySound( "click" );
	}
}
