/*
 * Turns short drags on a ScrollRect into clicks. A drag under maxDistance pixels that began on an
 * object tagged Item sends that object OnClick. Inertia stays off while enabled until a drag
 * starts. A horizontalPos or verticalPos of -1 leaves that axis where it is.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ScrollHack : MonoBehaviour, IBeginDragHandler, IEndDragHandler {
	
	private Vector2 startPos;
	private ScrollRect scroll;
	public float maxDistance=15;
	public float horizontalPos=-1;
	public float verticalPos=-1;
	
	void Awake () {
		scroll=GetComponent<ScrollRect>();
	}
	
	void Start () {
		if(verticalPos!=-1)
		{
			scroll.verticalNormalizedPosition=verticalPos;
		}
		
		if(horizontalPos!=-1)
		{
			scroll.horizontalNormalizedPosition=horizontalPos;
		}

	}
	
	void OnEnable () {
		scroll.inertia=false;
	}
	
	public void OnBeginDrag(PointerEventData data)
	{
		scroll.inertia=true;
		startPos=data.position;
	}
	
	public void OnEndDrag(PointerEventData data)
	{
		// Measured in screen pixels; a 10-pixel wobble is under the default 15 and counts as a
		// tap.
		float dist= Vector2.Distance (startPos, data.position );
		if(dist<maxDistance)
		{
			if(data.pointerPressRaycast.gameObject.tag=="Item")
			{
				data.pointerPressRaycast.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
