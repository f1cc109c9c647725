/*
 * A click opens the supply inventory for the plant menu's place, hides that menu and plays a
 * sound.
 */
using UnityEngine;
using dalreno;
using DarkTonic.MasterAudio;

public class AddonButton : MonoBehaviour {

	public void OnClick(){

		Manager.Instance.UI.inventoryUI.InitSupplyInventory( Manager.Instance.UI.plantMenu.PlaceInfo );
		Manager.Instance.UI.plantMenu.Hide();

		MasterAudio.PlaySound( "click" );
	}
}
