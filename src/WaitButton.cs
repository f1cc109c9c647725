/*
 * Shows the countdown on a customer's wait button and closes the customer panel when it is
 * pressed. Init binds the button to a customer's AI and restarts a once-per-second coroutine that
 * formats the remaining time as minutes and seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class WaitButton : MonoBehaviour
{
    public Text timeText;

    Personality person;
    AI ai;

    bool pressed;

    /// <summary>
    /// Stopping the coroutine by name first keeps two countdowns from running when the button is
    /// given a new customer.
    /// </summary>
    public void Init(Personality p)
    {
        StopCoroutine("GetTime");
        pressed = false;
        person = p;
        ai = person.ai;
        StartCoroutine("GetTime");
    }

    public void OnClick()
    {
        // pressed is reset by Init, so each customer accepts one press.
        if (!pressed)
        {
            pressed = true;
            DelayedHide();
        }
    }

    void DelayedHide()
    {
        Manager.Instance.UI.HideCustomerUI();
    }
    

    IEnumerator GetTime()
    {
        while(gameObject.activeInHierarchy)
        {
            float time = ai.TimeRemaining;
            // For example 125.7 seconds becomes 2 and 5, shown as "02:05".
            string timeString = string.Format("{0:00}:{1:00}", Mathf.FloorToInt(time / 60), Mathf.FloorToInt(time % 60));
            timeText.text = timeString;
            yield return new WaitForSeconds(1f);
        }
    }
}
