/*
 * Waters the plant shown in the plant menu and then closes the menu.
 */
using UnityEngine;

public class WaterButton : MonoBehaviour
{
    public void OnClick()
    {
        Manager.Instance.UI.plantMenu.PotInfo.Weed.AddWater();
        Manager.Instance.UI.plantMenu.Hide();
    }
}
