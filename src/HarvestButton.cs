/*
 * Closes the plant menu and then calls RemoveWeed on the pot that menu was showing.
 */
using dalreno;
using UnityEngine;

public class HarvestButton : MonoBehaviour
{
    public void OnClick()
    {
        Manager.Instance.UI.plantMenu.Hide();
        Manager.Instance.UI.plantMenu.PotInfo.RemoveWeed();
    }
}
