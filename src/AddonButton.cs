using UnityEngine;
using dalreno;
using DarkTonic.MasterAudio;

public class AddonButton : MonoBehaviour {

	public void OnClick(){

		// Reads PlaceInfo before Hide hides the menu.
		Singleton<Manager>.Instance.UI.inventoryUI.InitSupplyInventory( Singleton<Manager>.Instance.UI.plantMenu.PlaceInfo );
		Singleton<Manager>.Instance.UI.plantMenu.Hide();

		MasterAudio.PlaySound( "click" );
	}
}
