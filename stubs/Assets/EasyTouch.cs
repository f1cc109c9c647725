// Stand-in for the EasyTouch asset: only its enable flag (the player's camera controls on/off).
using UnityEngine;

public class EasyTouch : MonoBehaviour
{
	public bool enable = true;
}
