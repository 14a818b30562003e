// Part of the plain stand-in for the Unity engine (see README): game objects, components and
// transforms.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active_self = true;

		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object")
		{
		}

		/// <summary>
		/// A new object is in the scene; with typeof(RectTransform) among the components it is a UI
		/// object.
		/// </summary>
		public GameObject(string name, params Type[] component_types) : this(name, Array.IndexOf(component_types, typeof(RectTransform)) >= 0 ? typeof(RectTransform) : typeof(Transform), true)
		{
			foreach (Type type in component_types)
			{
				if (!typeof(Transform).IsAssignableFrom(type))
				{
					AddComponent(type);
				}
			}
		}

		internal GameObject(string name, Type transform_type, bool is_in_scene)
		{
			this.name = name;
			transform = (Transform)engine.create(transform_type);
			transform.gameObject = this;
			components.Add(transform);
			if (is_in_scene)
			{
				engine.add_root(this);
			}
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return active_self; }
		}

		/// <summary>Active itself and all its parents, and in the scene (not a prefab).</summary>
		public bool activeInHierarchy
		{
			get
			{
				if (!active_self || is_destroyed)
				{
					return false;
				}
				Transform parent = transform.parent;
				return parent == null ? engine.is_root(this) : parent.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (active_self == value)
			{
				return;
			}
			// Turning the object off calls nothing here, whereas Unity runs OnDisable on its
			// active components.
			active_self = value;
			if (value)
			{
				engine.awake_tree(this);
			}
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
			{
				if (component is T)
				{
					return (T)(object)component;
				}
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component component in components)
			{
				if (component is T)
				{
					list.Add((T)(object)component);
				}
			}
			return list.ToArray();
		}

		public Component GetComponent(Type type)
		{
			foreach (Component component in components)
			{
				if (type.IsInstanceOfType(component))
				{
					return component;
				}
			}
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component component in components)
			{
				if (component.GetType().Name == type)
				{
					return component;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component component = engine.create(type);
			component.gameObject = this;
			components.Add(component);
			if (activeInHierarchy)
			{
				engine.awake(component);
			}
			return component;
		}

		/// <summary>The first active object of the scene with that name.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in engine.scene_objects(false))
			{
				if (go.name == name)
				{
					return go;
				}
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public Component GetComponent(string type)
		{
			return gameObject.GetComponent(type);
		}
	}

	public class Behaviour : Component
	{
		[SerializeField] bool m_enabled = true;

		public bool enabled
		{
			get { return m_enabled; }
			// Setting the flag calls nothing here, whereas Unity runs OnEnable or OnDisable when
			// the value changes on an active object.
			set { m_enabled = value; }
		}

		public bool isActiveAndEnabled
		{
			get { return m_enabled && !is_destroyed && gameObject.activeInHierarchy; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool is_awoken;
		internal bool is_started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return engine.start_coroutine(this, routine);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	/// <summary>
	/// World position is the parent's world position plus the local one; scale and rotation of the
	/// parents do not move children.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		internal Transform parent_transform;
		internal List<Transform> children = new List<Transform>();
		[SerializeField] internal Vector3 local_position;
		[SerializeField] Vector3 local_scale = Vector3.one;
		[SerializeField] Vector3 local_euler_angles;

		public Transform parent
		{
			get { return parent_transform; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform new_parent, bool world_position_stays = true)
		{
			Vector3 world = position;
			attach(new_parent);
			if (world_position_stays)
			{
				// Only the position is kept here; Unity's SetParent with world_position_stays also
				// keeps the world rotation and scale.
				position = world;
			}
			engine.awake_tree(gameObject);
		}

		internal void attach(Transform new_parent)
		{
			if (parent_transform != null)
			{
				parent_transform.children.Remove(this);
			}
			else
			{
				engine.remove_root(gameObject);
			}
			parent_transform = new_parent;
			if (new_parent != null)
			{
				new_parent.children.Add(this);
			}
			else
			{
				engine.add_root(gameObject);
			}
		}

		public Transform root
		{
			get { return parent_transform == null ? this : parent_transform.root; }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			// An index out of range throws the list's ArgumentOutOfRangeException here, whereas
			// Unity throws its own UnityException.
			return children[index];
		}

		public IEnumerator GetEnumerator()
		{
			return new List<Transform>(children).GetEnumerator();
		}

		public virtual Vector3 localPosition
		{
			get { return local_position; }
			set { local_position = value; }
		}

		public Vector3 position
		{
			get { return parent_transform == null ? localPosition : parent_transform.position + localPosition; }
			set { localPosition = parent_transform == null ? value : value - parent_transform.position; }
		}

		public Vector3 localScale
		{
			get { return local_scale; }
			set { local_scale = value; }
		}

		public Vector3 lossyScale
		{
			get { return parent_transform == null ? local_scale : Vector3.Scale(parent_transform.lossyScale, local_scale); }
		}

		public Vector3 localEulerAngles
		{
			get { return Quaternion.Euler(local_euler_angles).eulerAngles; }
			set { local_euler_angles = value; }
		}

		public Quaternion rotation
		{
			get { return Quaternion.Euler(local_euler_angles); }
			set { local_euler_angles = value.eulerAngles; }
		}
	}

	/// <summary>
	/// Pivot always centred. The rect's size is the parent's size times the anchors' span plus
	/// sizeDelta; sizeDelta = offsetMax - offsetMin, and setting it spreads the change evenly on
	/// both sides. localPosition follows the anchors' centre and the anchored position.
	/// </summary>
	public sealed class RectTransform : Transform
	{
		[SerializeField] Vector2 m_anchor_min = new Vector2(0.5f, 0.5f);
		[SerializeField] Vector2 m_anchor_max = new Vector2(0.5f, 0.5f);
		[SerializeField] Vector2 m_anchored_position;
		[SerializeField] Vector2 m_size_delta = new Vector2(100, 100);

		public Vector2 anchorMin
		{
			get { return m_anchor_min; }
			set { m_anchor_min = value; }
		}

		public Vector2 anchorMax
		{
			get { return m_anchor_max; }
			set { m_anchor_max = value; }
		}

		public Vector2 sizeDelta
		{
			get { return m_size_delta; }
			set { m_size_delta = value; }
		}

		public Vector2 offsetMin
		{
			get { return m_anchored_position - m_size_delta * 0.5f; }
			set
			{
				Vector2 max = offsetMax;
				m_size_delta = max - value;
				m_anchored_position = (value + max) * 0.5f;
			}
		}

		public Vector2 offsetMax
		{
			get { return m_anchored_position + m_size_delta * 0.5f; }
			set
			{
				Vector2 min = offsetMin;
				m_size_delta = value - min;
				m_anchored_position = (min + value) * 0.5f;
			}
		}

		Vector2 parent_size
		{
			get { return parent is RectTransform ? ((RectTransform)parent).rect.size : Vector2.zero; }
		}

		Vector2 anchor_centre
		{
			get { return parent_size * ((m_anchor_min + m_anchor_max) * 0.5f - new Vector2(0.5f, 0.5f)); }
		}

		public Rect rect
		{
			get
			{
				Vector2 size = parent_size * (m_anchor_max - m_anchor_min) + m_size_delta;
				return new Rect(-size.x / 2, -size.y / 2, size.x, size.y);
			}
		}

		public override Vector3 localPosition
		{
			get
			{
				Vector2 centre = anchor_centre + m_anchored_position;
				return new Vector3(centre.x, centre.y, local_position.z);
			}
			set
			{
				m_anchored_position = (Vector2)value - anchor_centre;
				local_position.z = value.z;
			}
		}
	}
}
