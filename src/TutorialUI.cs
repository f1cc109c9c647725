/*
 * Holds the tutorial's title and description texts and shows or hides the panel by playing its
 * fade tweens. SetText can be called before Show so the panel fades in with its new text.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialUI : MonoBehaviour
{
    public Text title;
    public Text description;
    public UITween fadeIn;
    public UITween fadeOut;

    public void SetText(string titleText, string descriptionText)
    {
        title.text = titleText;
        description.text = descriptionText;
    }

    public void Show()
    {
        fadeIn.Play();
    }

    public void Hide()
    {
        fadeOut.Play();
    }
}
