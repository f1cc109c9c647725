/*
 * Fills the email panel's title, body, to-do and reward texts from a Mission, or with placeholder
 * text when there is none. The to-do line is worked out from the mission type and how much of the
 * target is left.
 */
using UnityEngine;
using UnityEngine.UI;

public class EmailView : MonoBehaviour
{
    public Text title;
    public Text desc;
    public Text req;
    public Text reward;

    /// <summary>
    /// Holds whatever text desc had in the scene, reused as the body when there are no tasks.
    /// </summary>
    string notaskstext;

    void Awake()
    {
        // Has to run before any Init, because a mission Init overwrites desc.text and the
        // placeholder would be lost.
        notaskstext = desc.text;
    }

    public void Init(Mission mission)
    {
        // Null means no mission is active, so the panel shows the placeholder and blanks the to-do
        // and reward lines.
        if (mission == null)
        {
            title.text = "Subject: No New Tasks!";
            desc.text = notaskstext;
            req.text = string.Empty;
            reward.text = string.Empty;
            return;
        }
        title.text = "Subject: " + mission.title;
        desc.text = mission.Description;
        req.text = "Todo: " + GetReqText(mission);
        reward.text = "Reward: " + mission.xpReward + " Reputation Points";
    }

    /// <summary>
    /// Most cases show the amount still left, required minus Progress. For example, a Harvest
    /// mission with required 50 and Progress 20 reads "Harvest 30g of weed".
    /// </summary>
    private string GetReqText(Mission mission)
    {
        switch (mission.type)
        {
            case Mission.Type.Harvest:
                return "Harvest " + (mission.required - mission.Progress) + "g of weed";
            case Mission.Type.Profit:
                return "Sell $" + (mission.required - mission.Progress) + " worth of weed";
            case Mission.Type.Supply:
            {
                var n = mission.required - mission.Progress;
                return "Buy " + GetPotName(mission, n);
            }
            case Mission.Type.Seed:
            {
                var n = mission.required - mission.Progress;
                return "Grow " + GetSeedName(mission, n);
            }
            case Mission.Type.Merch:
            {
                var n = mission.required - mission.Progress;
                return "Buy " + GetMerchName(mission, n);
            }
            case Mission.Type.Bake:
            {
                var n = mission.required - mission.Progress;
                return "Bake " + GetEdibleName(mission, n);
            }
            case Mission.Type.BuyBake:
            {
                var n = mission.required - mission.Progress;
                return "Buy " + GetPotName(mission, n);
            }
            // Pimp asks for one item, so it uses only the item name and no count.
            case Mission.Type.Pimp:
                return "Buy a " + mission.GetItemName();
            case Mission.Type.Serve:
                return "Serve " + (mission.required - mission.Progress) + " customers";
            // Counts customers left using ReachedSatisfaction rather than Progress, and adds the
            // target percent.
            case Mission.Type.Satisfaction:
                return "Increase " + (mission.required - mission.ReachedSatisfaction) + " customers' satisfaction to " + mission.percent + "%";
            case Mission.Type.Hash:
                return "Sell " + (mission.required - mission.Progress) + "g of hash";
            case Mission.Type.Dabs:
                return "Sell " + (mission.required - mission.Progress) + "g of dabs";
            // Special missions repeat their title as the to-do text.
            case Mission.Type.Special:
                return mission.title;
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// For more than one, adds the count and an "s", so 3 of item X gives "3 Xs". For 1 or less,
    /// gives "a X".
    /// </summary>
    private string GetPotName(Mission mis, int amount)
    {
        var itemName = mis.GetItemName();
        if(amount > 1)
            itemName = amount + " " + itemName + "s";
        else
            itemName = "a " + itemName;
        return itemName;
    }
    private string GetEdibleName(Mission mis, int amount)
    {
        var itemName = mis.GetItemName();
        if (amount > 1)
            itemName = amount + " pieces of " + itemName;
        else
            itemName = "a piece of " + itemName;
        return itemName;
    }
    /// <summary>
    /// Always puts the number first: 1 gives "1 X plant" and 4 gives "4 X plants".
    /// </summary>
    private string GetSeedName(Mission mis, int amount)
    {
        var itemName = mis.GetItemName();
        if (amount > 1)
            itemName = amount + " " + itemName + " plants";
        else
            itemName = amount + " " + itemName + " plant";
        return itemName;
    }
    private string GetMerchName(Mission mis, int amount)
    {
        var itemName = mis.GetItemName();
        if (amount > 1)
            itemName = amount + " " + itemName + "s";
        else
            itemName = "a " + itemName;
        return itemName;
    }
}
