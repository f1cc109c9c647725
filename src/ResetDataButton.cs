/*
 * OnClick plays a click and asks for confirmation; Reset wipes PlayerPrefs, the ASS data and the
 * Play save, then loads the scene at build index 1.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using dalreno;

public class ResetDataButton : MonoBehaviour {

	public void OnClick () {
        MasterAudio.PlaySound("click");
        Manager.Instance.UI.ShowDialog(gameObject, "Warning!", "This will erase all your game progress! All you cash, weed, reputation and stats will be gone. Are you sure you wish to start from the bottom again?", "Reset", "Nope");
    }

    public void Reset(){
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        ASS.Instance.DeleteData();
        Play.Instance.EraseGame();
        Application.LoadLevel(1);
    }
}
