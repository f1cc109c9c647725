/*
 * Stores a PC screen number and, on click, closes the inventory and opens the PC on that screen.
 */
using UnityEngine;

using DarkTonic.MasterAudio;

public class ShopButton : MonoBehaviour
{
    int shopScreen;

    public void Init(int type)
    {
        shopScreen = type;
    }

    public void OnClick()
    {
        MasterAudio.PlaySound("click");
        Manager.Instance.UI.inventoryUI.Hide();
        Manager.Instance.UI.PCOn(shopScreen);
    }
}
