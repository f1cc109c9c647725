/*
 * Shows one supply in the inventory list and applies it once when tapped. The Init overload chosen
 * decides the destination: a plant placeholder or a machine.
 */
using UnityEngine;
using UnityEngine.UI;

public class SupplyItem : MonoBehaviour
{
    public Text title;
    public Text quantity;
    public Image button;

    Supply supply;
    PlaceHolder place;
    MachineScript machine;

    bool clicked;

    /// <summary>
    /// Used when the item is offered for a plant placeholder.
    /// </summary>
    public void Init(Supply s, PlaceHolder ph)
    {
        supply = s;
        place = ph;

        title.text = supply.sName;
        quantity.text = supply.Quantity.ToString();
        button.sprite = supply.sImg;
    }

    /// <summary>
    /// Used when the item is offered for a machine; place stays null.
    /// </summary>
    public void Init(Supply s, MachineScript m)
    {
        supply = s;
        machine = m;

        title.text = supply.sName;
        quantity.text = supply.Quantity.ToString();
        button.sprite = supply.sImg;
    }

    public void OnClick()
    {
        // Guards against double taps, so the supply is taken from the inventory only once.
        if (!clicked)
        {   
            clicked = true;
            DarkTonic.MasterAudio.MasterAudio.PlaySound("click");
            // A pot supply always goes to place, so it must come from the placeholder overload.
            if (supply.sPot)
            {
                Inventory.Instance.supplyI.RemoveSupply(supply);
                place.AddPot(supply);
            }
            else
            {
                Inventory.Instance.supplyI.RemoveSupply(supply);

                // With a placeholder, the supply goes to the plant shown in the plant menu, not to
                // place itself.
                if (place != null)
                    Manager.Instance.UI.plantMenu.PotInfo.Weed.AddSupply(supply, true);
                else if (machine != null)
                    machine.AddSupply(supply);

            }

            Manager.Instance.UI.inventoryUI.Hide();
        }
    }
}
