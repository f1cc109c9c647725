/*
 * Tracks all-time and today's shop stats for the current location, loading them from ASS in Awake
 * and saving both arrays after every change. The setters add to the totals rather than assign.
 * Served and rejected updates also recompute satisfaction from each NPC's saved stats. Show and
 * ShowImediate refresh the labels and schedule Hide after 10 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatManager : MonoBehaviour
{
	public UITween show;
	public UITween hide;
	public Text profitLabel;
	public Text harvestLabel;
	public Text servedLabel;
	public Text rejectedLabel;
	public Text satisfactionLabel;
	public Text profitLabelT;
	public Text harvestLabelT;
	public Text servedLabelT;
	public Text rejectedLabelT;
	public Text reputationLabelT;
	
	private int profit;
	private int harvest;
	private int served;
	private int rejected;
	private int satisfaction;
    private int profitT;
    private int harvestT;
    private int servedT;
    private int rejectedT;
    private int reputationT;
	
	void Awake()
	{
		//load stats
		int[] stats = ASS.Instance.GetIntArray(Game.Instance.Location + "stats", 0, 5);
		profit = stats[0];
		harvest = stats[1];
		served = stats[2];
		rejected = stats[3];
		satisfaction = stats[4];
		//load daily stats
        int[] statsT = ASS.Instance.GetIntArray(Game.Instance.Location + "statsT", 0, 6);
        // Slot 5 holds the day of year on which the daily stats were saved, and a different day
        // resets every daily counter: stats saved on day 40 and loaded on day 41 give zeros. The
        // default array's 0 never matches, since DayOfYear starts at 1.
        if(statsT[5] != System.DateTime.Now.DayOfYear) statsT = new int[6];
        profitT = statsT[0];
        harvestT = statsT[1];
        servedT = statsT[2];
        rejectedT = statsT[3];
        reputationT = statsT[4];
	}
	
	void Start()
	{
		UpdateUI();
	}
	
	private void Save()
	{
		//save stats
		ASS.Instance.SetIntArray(Game.Instance.Location + "stats", new int[] { 
			profit, harvest, served, rejected, satisfaction });
		// Today's day of year is written alongside the daily counters so that Awake can detect a
		// new day.
		ASS.Instance.SetIntArray(Game.Instance.Location + "statsT", new int[] { 
				profitT, harvestT, servedT, rejectedT, reputationT, System.DateTime.Now.DayOfYear});
	}

	/// <summary>
	/// Refreshing the labels also saves, so every Show persists the current counters.
	/// </summary>
	private void UpdateUI()
	{
		profitLabel.text = "Profit: $" + profit;
		harvestLabel.text = "Weed Harvested: " + harvest + "g";
		servedLabel.text = "Customers Served: " + served;
		rejectedLabel.text = "Customers Rejected: " + rejected;
		satisfactionLabel.text = "Overall Satisfaction: " + satisfaction + "%";
		profitLabelT.text = "Today's Profit: $" + profitT;
		harvestLabelT.text = "Weed Harvested: " + harvestT + "g";
		servedLabelT.text = "Customers Served: " + servedT;
		rejectedLabelT.text = "Customers Rejected: " + rejectedT;
		reputationLabelT.text = "Reputation: +" + reputationT;
		Save();
	}
	
	public void Show()
	{
		// Stopping the hide tween and cancelling the pending Hide lets a repeated Show restart the
		// 10-second timer instead of hiding early.
		hide.Stop();
		CancelInvoke("Hide");
		UpdateUI();
		show.Play();
		Invoke("Hide", 10f);
	}
	
	public void ShowImediate()
	{
		hide.Stop();
		CancelInvoke("Hide");
		UpdateUI();
		gameObject.GetComponent<CanvasGroup>().alpha = 1;
		Invoke("Hide", 10f);
	}
	
	public void Hide()
	{
		hide.Play();
	}
	
	public void OnHide()
	{
		gameObject.SetActive(false);
	}
	
	public int Profit
	{
		// Adds the value to both totals: setting Profit = 25 raises profit and today's profit by
		// 25.
		set{
			profit += value;
            profitT += value;
			QueueUpdate();
		}
	}
	
	public int Harvest
	{
		set{
			// Zero or negative harvests are ignored, unlike the other counters.
			if(value > 0)
			{
				harvest += value;
				harvestT += value;
				QueueUpdate();
			}
		}
	}
	
	public int Served
	{
		set{
			served += value;
            servedT += value;
			UpdateSatisfaction();
			QueueUpdate();
		}
	}
	
	public int Rejected
	{
		set{
			rejected += value;
            rejectedT += value;
			UpdateSatisfaction();
			QueueUpdate();
		}
	}
	
	public void UpdateSatisfaction()
	{
		// Sums saved satisfaction (index 0 of each NPC's stats) over all personalities, then
		// divides by the smaller of the personality count and XPLevel + 1 using integer division.
		// For example, a total of 245 with 8 personalities at XPLevel 2 gives 245 / 3 = 81.
		int total = 0;
		Personality[] p = Manager.Instance.Spawn.Persons;
		foreach(Personality pr in p)
		{
			int[] stats = ASS.Instance.GetIntArray(Game.Instance.Location + "NPC_" + pr.id);
			if(stats.GetLength(0) > 0)
			{
				total += stats[0]; //Satisfaction
			}
		}
		if (p.GetLength(0) < Game.Instance.XPLevel + 1) 
		{
			satisfaction = total / Manager.Instance.Spawn.Persons.GetLength(0);
		}
		else
		{
			satisfaction = total / (Game.Instance.XPLevel+1);
		}
		QueueUpdate();
	}
	
	/// <summary>
	/// Only the daily reputation is tracked; there is no all-time counterpart.
	/// </summary>
	public int Reputation {
		set{
			reputationT += value;
			QueueUpdate();
		}
	}
	
	private void QueueUpdate()
	{
		Save();
	}
}
