/*
 * One day's slot in the daily rewards panel. Init shows the reward for past and current days,
 * greys it out behind "???" for future days, and grants it when the slot's day is today. Reward
 * gives a single kind, checked in the order seed, supply, bake, cash, weed.
 */
using UnityEngine;
using UnityEngine.UI;
using dalreno;

public class DailyReward : MonoBehaviour {

	public int day;
	public Sprite sprite;
	public int amount;
	public string description;
	public Seed seed;
	public Supply supply;
	public Bake bake;
	public bool weed;
	public bool cash;

	public Text dayText;
	public Text amountText;
	public Image image;
	public Image checkmark;



	public void Init(int todaysDay)
	{
		dayText.text = "DAY " + day.ToString();
		image.sprite = sprite;

		// Example: with todaysDay 3, days 1 to 3 show their amounts, and day 3 then switches to
		// "TODAY" with no checkmark.
		if(todaysDay >= day)
		{
			if(cash == true){
				amountText.text = "$" + amount.ToString() +" "+ description;

			}else{
				amountText.text = amount.ToString() +" "+ description;
			}
			checkmark.enabled = true;
		}else{
			image.color = Color.gray;
			amountText.text = "???";
		}

		if(todaysDay == day)
		{
			dayText.text = "TODAY";
			checkmark.enabled = false;
			Reward();
		}


	}

	void Reward()
	{
		if(seed != null)
		{
			// Seed, supply, bake and cash go through their setters, while weed is added to the
			// field directly, so the side panel is refreshed by hand.
			seed.Quantity = amount;
		}else if(supply != null)
		{
			supply.Quantity = amount;
		}else if(bake != null)
		{
			bake.Quantity = amount;
		}else if(cash == true)
		{
			Game.Instance.Cash = amount;
		}else if(weed == true)
		{
			Game.Instance.weed += amount;
			Manager.Instance.UI.sideNav.UpdateData();
		}
	}
}
