using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

/// <summary>
/// Level-up panel, shown a moment after the level changes, over the touch block that closes it.
/// </summary>
public class LevelUpUI : MonoBehaviour {

	public GameObject panel;
	public Text levelText;

	public void Show()
	{
		CancelInvoke("ShowPanel");
		Invoke("ShowPanel", 1f);
	}

	public void CancelShow()
	{
		CancelInvoke("ShowPanel");
	}

	void ShowPanel()
	{
		levelText.text = Game.Instance.XPLevel.ToString();
		panel.SetActive(true);
		Manager.Instance.UI.block.SetActive(true);
		MasterAudio.PlaySound("levelup");
	}

	public void Hide()
	{
		CancelInvoke("ShowPanel");
		panel.SetActive(false);
		Manager.Instance.UI.block.SetActive(false);
	}
}
