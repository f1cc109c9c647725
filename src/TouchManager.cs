using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

/// <summary>
/// Sends "YoClick" to whatever 3D object the first finger taps, when touch is enabled.
/// </summary>
public class TouchManager : dalreno.Singleton<TouchManager> 
{
	public bool touchEnabled;
	public bool Touch
	{
		get{return touchEnabled;}
		set{touchEnabled = value;}
	}
	
	void Update()
	{
		if(Input.touchCount > 0 && touchEnabled)
		{
			UnityEngine.Touch touch = Input.touches[0];
			// Only the first touch, and only when it begins, so holding or dragging does not
			// repeat taps.
			if (touch.phase == TouchPhase.Began)
			{
				HandleTouch(touch.position);
			}
		}
	}
	
	void HandleTouch(Vector3 pos)
	{
		// Taps landing on UI are not passed through to scene objects; a touch is checked by its finger.
		if(!EventSystem.current.IsPointerOverGameObject(Input.touches[0].fingerId)) 
		{
			Ray ray = Camera.main.ScreenPointToRay(pos);
		    RaycastHit hit;
		    if (Physics.Raycast(ray, out hit))
		    {
				GameObject go = hit.transform.gameObject;
				// Objects tagged "Static" never receive taps.
				if(go.tag != "Static")
				{
					go.SendMessage("YoClick", SendMessageOptions.DontRequireReceiver);
				}
		    }
		}
	}

}
