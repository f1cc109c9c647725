/*
 * Removes the pot only when the plant menu holds pot info, then always closes the menu.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class RemovePotButton : MonoBehaviour {

	public void OnClick () {
		if(Manager.Instance.UI.plantMenu.PotInfo)
		{
			Manager.Instance.UI.plantMenu.PlaceInfo.RemovePot();
		}
		
		Manager.Instance.UI.plantMenu.Hide();
	}
}
