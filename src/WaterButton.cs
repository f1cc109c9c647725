using UnityEngine;

public class WaterButton : MonoBehaviour
{
    public void OnClick()
    {
        dalreno.Singleton<Manager>.Instance.UI.plantMenu.PotInfo.Weed.AddWater();
        dalreno.Singleton<Manager>.Instance.UI.plantMenu.Hide();
    }
}
