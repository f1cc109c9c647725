/*
 * A dialog button that, after Init, sends its action name to the target object on the first click
 * while a touch is active, then hides the dialog. The clicked flag blocks repeat sends until Init
 * is called again.
 */
using UnityEngine;
using dalreno;
using DarkTonic.MasterAudio;

public class DialogButton : MonoBehaviour {

	Dialog dialog;
	GameObject targetObject;
	string sendAction;
	bool clicked;

	public void Init(Dialog d, GameObject go, string action)
	{
		clicked = false;
		dialog = d;
		targetObject = go;
		sendAction = action;
	}

	public void OnClick()
	{
		if(!clicked && TouchManager.Instance.Touch)
		{
			clicked = true;
			if(targetObject){
				targetObject.SendMessage(sendAction, SendMessageOptions.DontRequireReceiver);
			}
			MasterAudio.PlaySound("click");
			dialog.Hide();
			
		}
		
	}
}
