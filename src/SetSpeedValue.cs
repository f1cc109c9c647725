/*
 * Links a settings slider to the joystick speed, mapping a stored speed to a slider position and
 * back. With min 20 and max 100, the default 100 gives (100 - 20) / 100 = 0.8, and 0.8 gives 100 *
 * 0.8 + 20 = 100.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetSpeedValue : MonoBehaviour
{
    public Slider slider;
    public int min;
    public int max;

    JoystickOptions joystick;

    void Awake()
    {
        joystick = FindObjectOfType<JoystickOptions>();
        slider.value = getSliderValue();
    }

    float getSliderValue()
    {
        return (PlayerPrefs.GetFloat("Speed",100) - min) / max;
    }

    public void SliderChanged(float value)
    {
        if (joystick != null)
        {
            // Only the joystick is updated here; this method writes nothing to the "Speed"
            // preference.
            joystick.JoystickSpeed = max * value + min;
        }
    }
}
