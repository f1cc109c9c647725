using UnityEngine;
using dalreno;

/// <summary>
/// Cloud saves: signs in and takes a better cloud save once, when the app starts, then loads the
/// saved store; saves the local data to the cloud and erases the cloud copy. Kept across scenes.
/// </summary>
public class Play : Singleton<Play>
{
	private const string saveName = "weedShop";
	private bool signedIn;

	void Awake()
	{
		DontDestroyOnLoad(this);
	}

	public void InitCloud()
	{
		byte[] server = null;
		if (!signedIn)
		{
			signedIn = CloudSave.SignIn();
			if (signedIn) server = CloudSave.Read(saveName);
		}
		if (server != null)
		{
			// Conflict picks the higher score; SetData takes it only when it beats the local one.
			ASS.Instance.SetData(ASS.Instance.Conflict(ASS.Instance.GetData(), server));
		}
		// Store 1 has no location prefix; the others prefix their saved keys.
		int storeNo = ASS.Instance.GetInt("load", 1);
		GameSpecific.locationNo = storeNo;
		GameSpecific.location = storeNo == 1 ? string.Empty : "Level" + storeNo;
		LoadManager loader = FindObjectOfType<LoadManager>();
		loader.levelNo = storeNo;
		loader.LoadGame();
	}

	public void SaveGame()
	{
		if (!signedIn) return;
		CloudSave.Write(saveName, ASS.Instance.GetData());
	}

	public void EraseGame()
	{
		CloudSave.Delete(saveName);
	}
}
