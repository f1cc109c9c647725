/*
 * Shows one mission as an entry in the email list and opens it in the shared EmailView when
 * clicked. Its unread badge depends on an int stored through ASS under a key made of the current
 * location, "mission_n_" and the mission name: 0 means unread.
 */
using dalreno;
using UnityEngine;
using UnityEngine.UI;

public class EmailItem : MonoBehaviour
{
    public Text title;
    public Image notification;
    private Mission mission;
    private EmailView emailView;
    public RectTransform rect;

    public void Init(Mission m, EmailView view, int z)
    {
        mission = m;
        emailView = view;
        title.text = mission.title;

        // Zeroes the anchored, world and local positions so each new entry starts at its parent's
        // origin.
        rect.anchoredPosition = Vector3.zero;
        transform.position = Vector3.zero;
        transform.localPosition = Vector3.zero;

        if (ASS.Instance.GetInt(Game.Instance.Location + "mission_n_" + mission.name, 0) == 0)
        {
            notification.enabled = true;
        }
        else
        {
            notification.enabled = false;
        }
    }

    public void OnClick()
    {
        emailView.Init(mission);
        // Sets the flag to 1 so later Init calls for this mission leave the badge hidden.
        ASS.Instance.SetInt(Game.Instance.Location + "mission_n_" + mission.name, 1);
        notification.enabled = false;
        DarkTonic.MasterAudio.MasterAudio.PlaySound("click");
    }
}
