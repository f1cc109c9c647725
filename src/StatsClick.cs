/*
 * On click, activates the stats panel object and then calls Show on it.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using dalreno;

public class StatsClick : MonoBehaviour
{
	void YoClick() {
		Manager.Instance.Stats.gameObject.SetActive(true);
		Manager.Instance.Stats.Show();
	}
}
