/*
 * Fills one sell-list entry with either a baked item or the player's weed and forwards taps to the
 * customer screen. UpdateInventory shows what would remain after a given amount, and the customer
 * UI reads the item back through Edible.
 */
using UnityEngine;
using UnityEngine.UI;

public class SellItem : MonoBehaviour
{
    public Text title;
    public Text quantity;
    public Image button;

    Bake bake;
    OvenHolder place;
    OvenScript oven;

    bool clicked;

    public Bake Edible { get { return bake; } }

    /// <summary>
    /// Shows the bake's name, stock and image; Edible then returns this bake.
    /// </summary>
    public void Init(Bake b)
    {
        bake = b;

        title.text = bake.bName;
        quantity.text = bake.EQuantity.ToString();
        button.sprite = bake.bImg;
    }

    /// <summary>
    /// The weed entry leaves bake unset, so UpdateInventory falls back to the weed count; the shown
    /// stock is capped at 99, for example 150 shows as 99.
    /// </summary>
    public void Init(Sprite weedSprite)
    {
        title.text = "Weed";
        int w = Game.Instance.Weed;
        if (w > 99)
            w = 99;

        quantity.text = w.ToString();
        button.sprite = weedSprite;
    }

    /// <summary>
    /// Shows stock minus the amount already chosen, for example a stock of 5 with amount 2 shows 3;
    /// the value is not capped here.
    /// </summary>
    public void UpdateInventory(int amount)
    {
        if (bake)
        {
            quantity.text = (bake.EQuantity - amount).ToString();
        }
        else
            quantity.text = (Game.Instance.Weed - amount).ToString();
    }

    public void OnClick()
    {
        DarkTonic.MasterAudio.MasterAudio.PlaySound("click");
        Manager.Instance.UI.customerUI.ProcessClick(this);
    }
}
