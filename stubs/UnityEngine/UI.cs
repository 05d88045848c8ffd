// Stand-in for uGUI (UnityEngine.UI) and the UnityEvent it uses: the widgets hold their values,
// a Button calls its listeners when the start clicks it. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	/// <summary>
	/// Unlike Unity's UnityEvent&lt;T0&gt;, this stub has no AddListener. Nothing can register with
	/// it, so Invoke, as Slider.onValueChanged calls it, runs no listener.
	/// </summary>
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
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

	public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class UIBehaviour : MonoBehaviour { }

	public class Graphic : UIBehaviour
	{
		public Color color = Color.white;
	}

	public class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic
	{
		public string text = "";
	}

	public class Image : MaskableGraphic
	{
		/// <summary>
		/// Unity's Image.Type also has Sliced and Tiled. This stub has only Simple and Filled.
		/// </summary>
		public enum Type { Simple, Filled }
		public Sprite sprite;
		public float fillAmount = 1;
		public Type type;
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable = true;
	}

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
	}

	public class Scrollbar : Selectable
	{
		float sizeValue = 0.2f;
		public float size { get { return sizeValue; } set { sizeValue = Mathf.Clamp01(value); } }
	}

	public class ScrollRect : UIBehaviour
	{
		public Vector2 normalizedPosition;
		public float verticalNormalizedPosition { get { return normalizedPosition.y; } set { normalizedPosition.y = Mathf.Clamp01(value); } }
	}

	public class GraphicRaycaster : UIBehaviour { }

	public class Shadow : UIBehaviour
	{
		public Color effectColor = new Color(0, 0, 0, 0.5f);
	}
	public class Outline : Shadow { }
}
