/*
 * Handles taps on the blocking overlay by closing the inventory and level-up panels and restoring
 * the touch settings for the current UI state.
 */
using UnityEngine;

using DarkTonic.MasterAudio;

public class TouchBlockEvents : MonoBehaviour
{

    public void OnClick()
    {
        print("touch hide");
        Manager.Instance.UI.inventoryUI.Hide();
        Manager.Instance.UI.levelUp.Hide();
        Manager.Instance.UI.SetupTouch();
    }
}
