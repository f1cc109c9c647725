/*
 * Manages one store's entry in the store list: its buy button, its go-to button and its level or
 * price label. A store counts as owned when the "Unlock_Level" key plus storeNo holds a value
 * above 0 in ASS. Buying sets that value and refreshes the buttons, and going to the store saves
 * storeNo under "load" before switching to the "Loading" scene.
 */
using dalreno;
using UnityEngine;
using UnityEngine.UI;

public class GoToStoreButton : MonoBehaviour
{
	public int storeNo;
	public int level;
	public int price;

	public Button goToButton;
	public Button buyButton;
	
	public Text cashText;
	public Text lockedText;
	
	private bool IsUnlocked()
	{
		if(ASS.Instance.GetInt("Unlock_Level"+storeNo,0) > 0)
			return true;
		return false;
	}

	private void OnEnable()
	{
		Init();
	}

	/// <summary>
	/// Runs on every enable, so the buttons follow any level or unlock change made since the last
	/// time.
	/// </summary>
	void Init()
	{
		if(IsUnlocked())
		{
			buyButton.gameObject.SetActive(false);
			goToButton.interactable = true;
		}
		else
		{
			goToButton.interactable = false;
		}
		
		// The price is written only when the player's level is high enough. Otherwise the label
		// shows the required level and the buy button is disabled.
		if(level > Game.Instance.XPLevel)
		{
			buyButton.interactable = false;
			lockedText.text = "REQUIRES \nLEVEL  " + level;
		}
		else
		{
			buyButton.interactable = true;
			lockedText.text = string.Empty;
			cashText.text = "$" + price;
		}
	}

	public void Buy()
	{
		DarkTonic.MasterAudio.MasterAudio.PlaySound("click");
		// Nothing happens after the click sound unless SpendCash reports that the price was paid.
		if(Game.Instance.SpendCash(price))
		{
			ASS.Instance.SetInt("Unlock_Level" + storeNo, 1);
			Init();
			DarkTonic.MasterAudio.MasterAudio.PlaySound("buy");
			ShowIntro();
		}
	}

	void ShowIntro()
	{
		// Only instantiates a prefab if one named "Intro" loads from Resources.
		var intro = Resources.Load("Intro") as GameObject;
		if(intro)
		{
			DarkTonic.MasterAudio.MasterAudio.PlaySound("advance");
			Instantiate(intro);
		}
	}
	
	public void GoTo()
	{
		DarkTonic.MasterAudio.MasterAudio.PlaySound("click");
		ASS.Instance.SetInt("load",storeNo);
        Application.LoadLevel("Loading");
	}
}
