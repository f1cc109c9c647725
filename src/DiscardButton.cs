/*
 * Hides the bake menu and removes the edible from the oven shown in it.
 */
using UnityEngine;
using dalreno;
using DarkTonic.MasterAudio;

public class DiscardButton : MonoBehaviour {
	public void OnClick()
	{
		MasterAudio.PlaySound("click");
		Manager.Instance.UI.bakeMenu.Hide();
		Manager.Instance.UI.bakeMenu.OvenInfo.RemoveEdible();


	}

}
