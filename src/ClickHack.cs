/*
 * Forwards its OnClick to any OnClick method on the parent object.
 */
using UnityEngine;
public class ClickHack : MonoBehaviour {

	void OnClick()
	{
		gameObject.transform.parent.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}
}
