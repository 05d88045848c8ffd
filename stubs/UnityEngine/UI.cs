// Stand-in for uGUI (UnityEngine.UI) and the UnityEvent it uses: the widgets hold their values,
// a Button calls its listeners when the start clicks it. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveListener(UnityAction call) { listeners.Remove(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
		public int GetListenerCount() { return listeners.Count; }
		public void Invoke()
		{
			foreach (UnityAction a in listeners.ToArray())
			{
				try { a(); }
				catch (Exception e) { Engine.LogException(e); }
			}
		}
	}

	public class UnityEvent<T0>
	{
		List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
		public void Invoke(T0 arg)
		{
			foreach (UnityAction<T0> a in listeners.ToArray())
			{
				try { a(arg); }
				catch (Exception e) { Engine.LogException(e); }
			}
		}
	}
}

namespace UnityEngine
{
	public interface ICanvasRaycastFilter
	{
		bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition, sizeDelta, anchorMin, anchorMax, pivot;
	}

	public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

	public class Canvas : Behaviour
	{
		public RenderMode renderMode;
		public Camera worldCamera;
		public int sortingOrder;
		public float planeDistance = 100;
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class UIBehaviour : MonoBehaviour { }

	public class Graphic : UIBehaviour
	{
		public Color color = Color.white;
		public Material material;
		public bool raycastTarget = true;
	}

	public class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic
	{
		public string text = "";
		public int fontSize = 14;
		public FontStyle fontStyle;
		public TextAnchor alignment;
		public Font font;
	}

	public class Image : MaskableGraphic
	{
		public enum Type { Simple, Sliced, Tiled, Filled }
		public Sprite sprite, overrideSprite;
		public float fillAmount = 1;
		public Type type;
		public bool preserveAspect;
	}

	public class RawImage : MaskableGraphic { public Texture texture; }

	public class Selectable : UIBehaviour
	{
		public bool interactable = true;
		public Graphic targetGraphic;
		public Image image { get { return targetGraphic as Image; } set { targetGraphic = value; } }
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Toggle : Selectable
	{
		public bool isOn;
	}

	public class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float> { }
		public SliderEvent onValueChanged = new SliderEvent();
		public float minValue, maxValue = 1;
		public bool wholeNumbers;
		float current;
		public float value
		{
			get { return current; }
			set
			{
				float v = Mathf.Clamp(value, minValue, maxValue);
				if (wholeNumbers) v = Mathf.Round(v);
				if (v == current) return;
				current = v;
				onValueChanged.Invoke(v);
			}
		}
		public float normalizedValue { get { return maxValue == minValue ? 0 : (value - minValue) / (maxValue - minValue); } set { this.value = minValue + value * (maxValue - minValue); } }
	}

	public class Scrollbar : Selectable
	{
		float sizeValue = 0.2f, current;
		public float size { get { return sizeValue; } set { sizeValue = Mathf.Clamp01(value); } }
		public float value { get { return current; } set { current = Mathf.Clamp01(value); } }
	}

	public class ScrollRect : UIBehaviour
	{
		public bool horizontal = true, vertical = true;
		public RectTransform content;
		public Vector2 normalizedPosition;
		public float verticalNormalizedPosition { get { return normalizedPosition.y; } set { normalizedPosition.y = Mathf.Clamp01(value); } }
		public float horizontalNormalizedPosition { get { return normalizedPosition.x; } set { normalizedPosition.x = Mathf.Clamp01(value); } }
	}

	public class GraphicRaycaster : UIBehaviour { }

	public class Shadow : UIBehaviour
	{
		public Color effectColor = new Color(0, 0, 0, 0.5f);
		public Vector2 effectDistance = new Vector2(1, -1);
	}
	public class Outline : Shadow { }
}
