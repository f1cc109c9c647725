/*
 * On click, except on iPhone builds, plays a click sound and opens a store page.
 */
using DarkTonic.MasterAudio;
using UnityEngine;

public class WeedPoster : MonoBehaviour
{
	public void YoClick()
	{
		if (Application.platform != RuntimePlatform.IPhonePlayer) {
			MasterAudio.PlaySound("click");
			Application.OpenURL("market://details?id=com.weedfarmplanet.censored");
		}
	}
}
