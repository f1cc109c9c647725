/*
 * Drives one settings toggle button chosen by id: sound, music or video quality. InitButton shows
 * the on or off sprite from the saved preference, and OnClick flips the setting, applies it, then
 * calls InitButton again so the sprite matches. An id outside these three does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleScript : MonoBehaviour
{
    public string id;
    public Image button;
    public Sprite on;
    public Sprite off;

	void Start ()
    {
        InitButton();
    }
	
    void InitButton()
    {
        switch (id)
        {
            case "sound":
                // Sound and music default to 1, so a fresh install shows both as on.
                if (PlayerPrefs.GetInt("Sound", 1) == 0)
                    button.sprite = off;
                else
                    button.sprite = on;
                break;
            case "music":
                if (PlayerPrefs.GetInt("Music", 1) == 0)
                    button.sprite = off;
                else
                    button.sprite = on;
                break;
            case "video":
                // Quality 2 counts as off; every other stored value shows the button as on.
                if (PlayerPrefs.GetInt("Quality", 0) == 2)
                    button.sprite = off;
                else
                    button.sprite = on;
                break;
        }
    }

    public void OnClick ()
    {
        switch (id)
            {
                case "sound":
                    // Saves the new state and mutes or unmutes the "SFX" bus at the same moment,
                    // so preference and audio stay in step.
                    if (PlayerPrefs.GetInt("Sound", 1) == 1)
                    {
                        PlayerPrefs.SetInt("Sound", 0);
                        DarkTonic.MasterAudio.MasterAudio.MuteBus("SFX");
                    }
                    else
                    {
                        PlayerPrefs.SetInt("Sound", 1);
                        DarkTonic.MasterAudio.MasterAudio.UnmuteBus("SFX");
                    }
                    break;
                case "music":
                    // Music toggles the playlist mute rather than a bus.
                    if (PlayerPrefs.GetInt("Music", 1) == 1)
                    {
                        PlayerPrefs.SetInt("Music", 0);
                        DarkTonic.MasterAudio.MasterAudio.MutePlaylist();
                    }
                    else
                    {
                        PlayerPrefs.SetInt("Music", 1);
                        DarkTonic.MasterAudio.MasterAudio.UnmutePlaylist();
                    }
                    break;
                case "video":
                    // Quality moves between 0 and 2; the preference is read here but written only
                    // through SetQuality.
                    if (PlayerPrefs.GetInt("Quality", 0) == 2)
                    {
                        Manager.Instance.Quality.SetQuality(0);
                    }
                    else
                    {
                        Manager.Instance.Quality.SetQuality(2);
                    }
                    break;
            }

            InitButton();

    }
}
