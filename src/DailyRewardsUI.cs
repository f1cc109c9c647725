/*
 * At start, reads the saved year, day-of-year and reward count for the current location. When the
 * saved date is earlier and rewards remain, it advances the count, saves it and shows the rewards
 * after three seconds; otherwise it fades out. On a first run (saved year 0) it only records the
 * data and fades out.
 */
using UnityEngine;
using dalreno;
using DarkTonic.MasterAudio;

public class DailyRewardsUI : MonoBehaviour {

	public UITween fadeIn;
	public UITween fadeOut;
	public DailyReward[] items;
	
	int year;
	int day;
	int rewardDay;

	void Start()
	{
		int[] intData = ASS.Instance.GetIntArray(Game.Instance.Location+"rewardDate", 0, 3);
		
		year = System.DateTime.Now.Year;
		day =System.DateTime.Now.DayOfYear;
		rewardDay = intData[2];
		// Either an earlier saved year or an earlier saved day-of-year counts as a new day.
		if(intData[0] < year || intData[1] < day)
		{
			if(rewardDay <= items.Length)
			{
				if(intData[0] != 0)
				{
					Invoke("InitUI", 3);
				}else fadeOut.Play();
					
				intData[0] = year;
				intData[1] = day;
				// Example: a stored count of 1 becomes 2, and InitUI passes 1, so the slot for day
				// 1 shows as today.
				intData[2] = rewardDay += 1;
				ASS.Instance.SetIntArray(Game.Instance.Location+"rewardDate", intData);
			}else fadeOut.Play();
		}else fadeOut.Play();
	}

	void InitUI()
	{
		foreach(DailyReward d in items)
		{
			d.Init(rewardDay - 1);
		}

		fadeIn.Play();
	}
	
	public void Hide()
	{
		MasterAudio.PlaySound("click");
		fadeOut.Play();
	}

	public void DestroyThis()
	{

		Destroy(this.gameObject);	

	}

	public void PlaySound()
	{
		MasterAudio.PlaySound("levelup");
	}
}
