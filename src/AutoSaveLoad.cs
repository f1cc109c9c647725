/*
 * Saves the game every 15 seconds and on every frame escape is held, and flushes PlayerPrefs when
 * the app pauses.
 */
using UnityEngine;

public class AutoSaveLoad : MonoBehaviour 
{
	float timer;
	void OnApplicationPause(bool pauseStatus) 
	{
		if(pauseStatus) PlayerPrefs.Save();
	}

	void Update()
	{
		timer += Time.deltaTime;
		if(timer > 15.0f)
		{
			Play.Instance.SaveGame();
			timer = 0.0f;
		}
		if(Input.GetKey("escape")) Play.Instance.SaveGame() ;
	}
}
