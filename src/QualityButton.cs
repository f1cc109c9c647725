/*
 * Stores the clicked quality level in PlayerPrefs under "Quality", then shows the LoadManager.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class QualityButton : MonoBehaviour {

	public LoadManager load;

	public void OnClick(int quality)
	{
		MasterAudio.PlaySound("click");
		PlayerPrefs.SetInt("Quality", quality);
		load.Show();
	}

}
