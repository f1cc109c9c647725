/*
 * Shows a message panel that fades in with Show and fades out with Hide, starting hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoUI : MonoBehaviour
{
    public Text text;
    public UITween fadeIn;
    public UITween fadeOut;

    void Start()
    {
        fadeOut.Play();
    }

    public void Show(string msg)
    {
        text.text = msg;
        // Stops the fade-out first so it doesn't keep running against the fade-in.
        fadeOut.Stop();
        fadeIn.Play();
    }

    public void Hide()
    {
        fadeOut.Play();
    }
}
