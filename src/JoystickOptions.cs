using UnityEngine;

/// <summary>
/// Speed of the camera controls, saved as "Speed" (SetSpeedValue reads it back for its slider).
/// </summary>
public class JoystickOptions : MonoBehaviour {

	public float JoystickSpeed{
		get{
			return PlayerPrefs.GetFloat("Speed", 100);
		}
		set{
			PlayerPrefs.SetFloat("Speed", value);
		}
	}
}
