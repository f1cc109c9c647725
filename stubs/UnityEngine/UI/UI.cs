// Stand-in for Unity's UI (UnityEngine.UI) and UnityEngine.Events: widgets keep what is set; nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) { calls.Add(call); }
		public void Invoke() { foreach (var c in calls.ToArray()) c(); }
	}

	public class UnityEvent<T0>
	{
		List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { calls.Add(call); }
		public void Invoke(T0 arg) { foreach (var c in calls.ToArray()) c(arg); }
	}
}

namespace UnityEngine.UI
{
	/// <summary>
	/// SetAllDirty does nothing in this stub. In Unity it marks the graphic for a rebuild.
	/// </summary>
	public class Graphic : UIBehaviour { public Color color = Color.white; public void SetAllDirty() { } }

	public class Text : Graphic { public string text = ""; public int fontSize = 14; }

	public class Image : Graphic
	{
		float fill = 1;
		public Sprite sprite;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
	}

	public class Selectable : UIBehaviour { public bool interactable = true; }

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float> { }
		public SliderEvent onValueChanged = new SliderEvent();
		public float minValue, maxValue = 1;
		float val;
		public float value
		{
			get { return val; }
			set { float v = Mathf.Clamp(value, minValue, maxValue); if (v == val) return; val = v; onValueChanged.Invoke(v); }
		}
	}

	public class InputField : Selectable { public string text = ""; }

	public class ScrollRect : UIBehaviour
	{
		public RectTransform content;
		public bool inertia = true;
		public float verticalNormalizedPosition, horizontalNormalizedPosition;
	}
}

namespace UnityEngine
{
	public class Canvas : Behaviour { }
	public class CanvasGroup : Behaviour { public float alpha = 1; public bool interactable = true, blocksRaycasts = true; }
	public class CanvasRenderer : Component
	{
		float alpha = 1;
		public void SetAlpha(float a) { alpha = a; }
	}
}
