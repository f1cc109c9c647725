/*
 * Keeps the list of active missions, which are those unlocked by the player's level, not yet
 * complete and not expired. Events reach them through SetProgress, while RefreshMissions rechecks
 * state-based missions. A completion awards XP, shows a message, clears the mission's notification
 * and schedules a rebuild one second later, which drops finished missions from the list. Start
 * must load each mission's progress before the first rebuild.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using dalreno;

public class MissionControl : MonoBehaviour
{
    public Mission[] missions;
    private List<Mission> activeMissions;
    private int level;

    private void Awake()
    {
        level = Game.Instance.XPLevel;	
    }

    private void Start ()
    {
        foreach (Mission m in missions)
        {
            m.Init();
        }
        UpdateMissions();
    }

    public List<Mission> Missions
    {
        get
        {
            return activeMissions;
        }
    }

    public void UpdateMissions()
    {
        level = Game.Instance.XPLevel;
        activeMissions = new List<Mission>();
        foreach (Mission m in missions)
        {
			if (m.level <= level && m.Requirement > m.Progress && m.expiryLevel > level && !activeMissions.Contains(m))
			{
				activeMissions.Add(m);
                Game.Instance.AddNotification(m);
                // Cancelling first means a batch of additions leads to a single refresh 0.3
                // seconds after the last one.
                CancelInvoke("RefreshMissions");
                Invoke("RefreshMissions", 0.3f);
            }
            // This runs for every mission, not only active ones, so finished or expired ones lose
            // their notification.
            if (m.Progress >= m.Requirement || m.expiryLevel <= level)
            {
                Game.Instance.RemoveNotification(m);
            }
        }
    }

    public void SetProgress(Mission.Type missionType, int value, string itemID = "")
    {
        bool accomplished = false;
         
        foreach (Mission am in activeMissions)
        {
            if (am.UpdateMission(missionType, value, itemID))
            {
                accomplished = true;
				Game.Instance.XP = am.xpReward;
				Manager.Instance.UI.ShowMessage("\"" + am.title + "\" Accomplished!");
                Game.Instance.RemoveNotification(am);
            }
        }
        if (accomplished)
        {
            Invoke("UpdateMissions", 1f);
        }
    }

    public void RefreshMissions()
    {
        bool accomplished = false;

        foreach (Mission am in activeMissions)
        {
            if (am.RefreshMission())
            {
                accomplished = true;
                Game.Instance.XP = am.xpReward;
                Manager.Instance.UI.ShowMessage("\"" + am.title + "\" Accomplished!");
                Game.Instance.RemoveNotification(am);
            }
        }
        if (accomplished)
        {
            Invoke("UpdateMissions", 1f);
        }
    }

	public void AddNewMissions(int cLevel)
	{
		level = cLevel;
		UpdateMissions();
	}
}
