using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Yes/no dialog; each button sends its action name to the target object. Without a no action only
/// the yes button shows.
/// </summary>
public class Dialog : MonoBehaviour {

	public Text title;
	public Text desc;
	public DialogButton yesButton;
	public DialogButton noButton;

	public UITween fadeIn;
	public UITween fadeOut;

	public void ShowDialog(GameObject target, string titleText, string descText, string yesAction, string noAction)
	{
		title.text = titleText;
		desc.text = descText;
		yesButton.Init(this, target, yesAction);
		noButton.gameObject.SetActive(noAction != null);
		if(noAction != null){
			noButton.Init(this, target, noAction);
		}
		fadeOut.Stop();
		fadeIn.Play();
	}

	public void Hide()
	{
		fadeIn.Stop();
		fadeOut.Play();
	}
}
