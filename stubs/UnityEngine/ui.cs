// Part of the plain stand-in for the Unity engine (see README): UI components, events and the
// pointer interfaces. The start calls the handlers for the typed taps and drags.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	/// <summary>
	/// What the editor binds: kept with the object, so a copy calls the copy of its target.
	/// </summary>
	[Serializable]
	public class persistent_call
	{
		public Object target;
		public string method;
		public string argument;

		/// <summary>The bound argument, else the event's own value, for a method that takes one.</summary>
		internal void invoke(object value)
		{
			MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public);
			info.Invoke(target, info.GetParameters().Length == 0 ? null : new object[] { argument ?? value });
		}
	}

	[Serializable]
	public class UnityEventBase
	{
		[SerializeField] List<persistent_call> m_persistent_calls = new List<persistent_call>();

		/// <summary>Not a Unity method: binds a public method of target by name, as the editor does.</summary>
		public void add_persistent_listener(Object target, string method, string argument = null)
		{
			persistent_call call = new persistent_call();
			call.target = target;
			call.method = method;
			call.argument = argument;
			m_persistent_calls.Add(call);
		}

		protected void invoke_persistent(object argument)
		{
			foreach (persistent_call call in new List<persistent_call>(m_persistent_calls))
			{
				call.invoke(argument);
			}
		}
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		[NonSerialized] List<UnityAction> calls = new List<UnityAction>();

		public void AddListener(UnityAction call) { calls.Add(call); }
		public void RemoveAllListeners() { calls.Clear(); }

		public void Invoke()
		{
			invoke_persistent(null);
			foreach (UnityAction call in new List<UnityAction>(calls))
			{
				call();
			}
		}
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		[NonSerialized] List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call) { calls.Add(call); }
		public void RemoveAllListeners() { calls.Clear(); }

		public void Invoke(T0 arg0)
		{
			invoke_persistent(arg0);
			foreach (UnityAction<T0> call in new List<UnityAction<T0>>(calls))
			{
				call(arg0);
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

	public class PointerEventData
	{
		public Vector2 position;
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>The scripts only name this namespace; one scene is all there is.</summary>
	public static class SceneManager
	{
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class UIBehaviour : MonoBehaviour
	{
		public bool IsActive()
		{
			return isActiveAndEnabled;
		}
	}

	public class Graphic : UIBehaviour
	{
		[SerializeField] Color m_color = Color.white;

		public Color color
		{
			get { return m_color; }
			set { m_color = value; }
		}
	}

	public class Text : Graphic
	{
		[SerializeField] string m_text = "";

		public string text
		{
			get { return m_text; }
			set { m_text = value; }
		}
	}

	public class Image : Graphic
	{
		[SerializeField] Sprite m_sprite;

		public Sprite sprite
		{
			get { return m_sprite; }
			set { m_sprite = value; }
		}
	}

	public class Outline : UIBehaviour
	{
		[SerializeField] Color m_effect_color = new Color(0, 0, 0);

		public Color effectColor
		{
			get { return m_effect_color; }
			set { m_effect_color = value; }
		}
	}

	public class Button : UIBehaviour
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent
		{
		}

		[SerializeField] ButtonClickedEvent m_on_click = new ButtonClickedEvent();

		public ButtonClickedEvent onClick
		{
			get { return m_on_click; }
		}
	}

	/// <summary>Values from 0 to 1.</summary>
	public class Slider : UIBehaviour
	{
		[Serializable]
		public class SliderEvent : UnityEvent<float>
		{
		}

		[SerializeField] float m_value;
		[SerializeField] SliderEvent m_on_value_changed = new SliderEvent();

		public SliderEvent onValueChanged
		{
			get { return m_on_value_changed; }
		}

		public float value
		{
			get { return m_value; }
			set
			{
				float new_value = Mathf.Clamp01(value);
				if (new_value != m_value)
				{
					m_value = new_value;
					m_on_value_changed.Invoke(new_value);
				}
			}
		}
	}
}
