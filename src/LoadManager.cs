/*
 * Drives the loading screen: Awake loads saved data through ASS, Start picks a quality on first
 * run and applies saved mute settings, then Show plays the level's song and fades out the blocking
 * overlay. When the fade ends, SetHint fades in either a random tip or the disclaimer, and that
 * tween's completion calls Play.Instance.InitCloud. LoadGame then loads scene "Level" plus levelNo
 * asynchronously and reports progress in loadingText. The cg field is shared between SetHint and
 * ChangeTextAlpha, so it must be set before the text tween starts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using LitJson;
using System.Collections.Generic;
using MiniJSON;


public class LoadManager : MonoBehaviour 
{
	public CanvasRenderer blockScreen;
	public Image background;
	public Image hint;
	public RectTransform hintTrans;
	public Sprite[] backgrounds;

	public TipList[] tips;
	public GameObject disclaimer;

	public int levelNo;

	public Text loadingText;
	public Text hintText;

    CanvasGroup cg;

	void Awake()
	{
        ASS.Instance.LoadAll();
        Handheld.ClearShaderCache();
	}
	
	void Start()
	{
		// A value of -1 means no quality has been saved yet, so the memory check runs only until
		// one is stored.
		if (PlayerPrefs.GetInt("Quality", -1) == -1)
		{
			RamCheck();
		}
		if (PlayerPrefs.GetInt("Music", 1) == 0)
		{
			DarkTonic.MasterAudio.MasterAudio.MutePlaylist();
		}
		if (PlayerPrefs.GetInt("Sound", 1) == 0)
		{
			DarkTonic.MasterAudio.MasterAudio.MuteBus("SFX");
		}
	    Show();
	}

	public void RamCheck() //Check ram for quality settings
	{
		int systemMemory = SystemInfo.systemMemorySize;
		// Android devices under 1024 MB, or any device under 512 MB, get level 0, and all others
		// get 2.
		if ((Application.platform == RuntimePlatform.Android && systemMemory < 1024) || systemMemory < 512)
		{
			PlayerPrefs.SetInt("Quality", 0);
		}
		else
		{
			PlayerPrefs.SetInt("Quality", 2);
		}
	}

    private void PublishInstall()
    {
    }

	public void Show()
	{
		DarkTonic.MasterAudio.MasterAudio.TriggerPlaylistClip(GetSongName());
		if (PlayerPrefs.GetInt("Quality", -1) == 2)
		{
			QualitySettings.SetQualityLevel(2);
		}
		else
		{
			QualitySettings.SetQualityLevel(0);
		}
		SetBackground();
		// Tweens the overlay alpha from 1 to 0 over one second, with ChangeAlpha applying each
		// step.
		LeanTween.value(this.gameObject, ChangeAlpha, 1f, 0f, 1f).setOnComplete(SetHint);
	}

	private void SetBackground()
	{
		background.sprite = backgrounds[0];
	}

	private void SetHint()
	{
        // The tip shows only when the location flag is not 1 and the roll of 0 to 4 is not 1, so
        // about four times in five; otherwise the disclaimer fades in.
        if (ASS.Instance.GetInt(GameSpecific.location + "First", 1) != 1 && Random.Range(0,5) != 1)
        {
			TipList t = tips[0];
		    if (t)
		    {
				// X lands between -330 and 329, and Rotate adds a tilt of -10 to 9 degrees to the
				// current rotation.
				hintTrans.anchoredPosition = new Vector2(Random.Range(-330, 330), hintTrans.anchoredPosition.y);
                hintTrans.Rotate(new Vector3(0,0,Random.Range(-10,10)));
                // The same index picks the sprite and its description, so desc must be at least as
                // long as tips.
                int r = Random.Range(0, t.tips.GetLength(0));
                hint.sprite = t.tips[r];
                hintText.text = t.desc[r];
                cg = hintText.gameObject.GetComponent<CanvasGroup>();
                LeanTween.value(this.gameObject, ChangeTextAlpha, 0f, 1f, 0.6f);
			    LeanTween.scale(hint.gameObject, Vector3.one * 1.2f,0.6f).setEase(LeanTweenType.easeOutBack).setOnComplete(LoadCloud);
            }
        }
        else
        {
            cg = disclaimer.GetComponent<CanvasGroup>();
            LeanTween.value(this.gameObject, ChangeTextAlpha, 0f, 1f, 0.6f).setOnComplete(LoadCloud);
        }
	}

    public void LoadCloud()
    {
         Play.Instance.InitCloud();
	}

	public void LoadGame()
	{
		StartCoroutine("LoadAsync");
	}

	IEnumerator LoadAsync()
	{
		AsyncOperation loading = Application.LoadLevelAsync("Level" + levelNo);
		loading.allowSceneActivation = true;
		
		while (!loading.isDone)
		{
			// A progress of 0.45 reads as 45%.
			loadingText.text = "LOADING WEED SHOP " + (int)(loading.progress*100) + "%";
			yield return new WaitForEndOfFrame();
		}
	}

	private string GetSongName()
	{
		return "rasta" + levelNo;
	}

	private void ChangeTextAlpha(float alpha)
	{
		cg.alpha = alpha;
	}

	private void ChangeAlpha(float alpha)
	{
		blockScreen.SetAlpha(alpha);
	}

	private bool PackageAvailable()
	{
        return true;
    }
}
