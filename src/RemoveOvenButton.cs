/*
 * Removes the oven only when the bake menu holds oven info, then always closes the menu.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class RemoveOvenButton : MonoBehaviour {

	public void OnClick () {
		if(Manager.Instance.UI.bakeMenu.OvenInfo)
		{
			Manager.Instance.UI.bakeMenu.PlaceInfo.RemoveOven();
		}

		Manager.Instance.UI.bakeMenu.Hide();
	}
}
