using UnityEngine;
using DarkTonic.MasterAudio;

/// <summary>
/// Shown while the PC is on; a click leaves the PC.
/// </summary>
public class PowerButton : MonoBehaviour {

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void OnClick()
	{
		MasterAudio.PlaySound("click");
		Manager.Instance.UI.PCOff();
	}
}
