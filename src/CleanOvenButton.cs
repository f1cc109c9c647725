/*
 * Opens the clean inventory for the oven shown in the bake menu, then hides that menu.
 */
using UnityEngine;
using dalreno;
using DarkTonic.MasterAudio;

public class CleanOvenButton : MonoBehaviour {

	public void OnClick()
	{
		Manager.Instance.UI.inventoryUI.InitCleanInventory(Manager.Instance.UI.bakeMenu.OvenInfo);
		Manager.Instance.UI.bakeMenu.Hide();
		MasterAudio.PlaySound("click");
	}
}
