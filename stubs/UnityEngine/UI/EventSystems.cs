// Stand-in for Unity's UnityEngine.EventSystems: the event system (pointer never over UI for taps), pointer data and drag handlers.
namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour { }

	public class EventSystem : UIBehaviour
	{
		static EventSystem made;
		public static EventSystem current
		{
			get
			{
				var found = FindObjectOfType<EventSystem>();
				if (found) return found;
				if (!made) made = new GameObject("EventSystem").AddComponent<EventSystem>();
				return made;
			}
		}
		public bool IsPointerOverGameObject(int pointerId) { return false; }
	}

	public struct RaycastResult { public GameObject gameObject; }

	public class PointerEventData
	{
		public Vector2 position;
		public RaycastResult pointerPressRaycast;
		public PointerEventData(EventSystem eventSystem) { }
	}

	public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}
