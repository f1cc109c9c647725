// Stand-in for the EasyTouch asset: only its enable flag (the player's camera controls on/off).
using UnityEngine;

public class EasyTouch : MonoBehaviour
{
	public static EasyTouch instance;
	public bool enable = true;

	void Awake() { instance = this; }
	public static void SetEnabled(bool on) { if (instance != null) instance.enable = on; }
	public static bool GetEnabled() { return instance != null && instance.enable; }
}
