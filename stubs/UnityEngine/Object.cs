// Part of the plain stand-in for the Unity engine (see README): objects, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		internal bool is_destroyed;
		string object_name;

		public virtual string name
		{
			get { return object_name; }
			set { object_name = value; }
		}

		/// <summary>
		/// As in Unity, a destroyed object compares equal to null.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			bool a_null = is_null(a);
			bool b_null = is_null(b);
			if (a_null || b_null)
			{
				return a_null && b_null;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other == null ? is_destroyed : ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return RuntimeHelpers.GetHashCode(this);
		}

		internal static bool is_null(Object o)
		{
			return ReferenceEquals(o, null) || o.is_destroyed;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return Instantiate(original, null);
		}

		/// <summary>
		/// Copies the whole hierarchy: the root copy is named name + "(Clone)", the children keep
		/// their names. Public and [SerializeField] fields are copied; references into the copied
		/// hierarchy point at the copies.
		/// </summary>
		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			// The original is cast to GameObject, so passing a component throws
			// InvalidCastException in this stub, unlike Unity, which clones the component's whole
			// GameObject and returns the copied component.
			GameObject source = (GameObject)(Object)original;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = copy_objects(source, map);
			foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
			{
				if (pair.Key is Component)
				{
					copy_fields(pair.Key, pair.Value, map);
				}
			}
			copy.name = source.name + "(Clone)";
			if (parent != null)
			{
				copy.transform.attach(parent);
			}
			else
			{
				engine.add_root(copy);
			}
			engine.awake_tree(copy);
			return (T)(Object)copy;
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (!is_null(obj))
			{
				engine.destroy_later(obj);
			}
		}

		/// <summary>
		/// Empty in this stub, unlike Unity, which keeps the object alive when a new scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
		}

		static GameObject copy_objects(GameObject source, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name, source.transform.GetType(), false);
			copy.active_self = source.active_self;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component component in source.components)
			{
				if (component is Transform)
				{
					continue;
				}
				Component component_copy = engine.create(component.GetType());
				component_copy.gameObject = copy;
				copy.components.Add(component_copy);
				map[component] = component_copy;
			}
			foreach (Transform child in source.transform.children)
			{
				GameObject child_copy = copy_objects(child.gameObject, map);
				child_copy.transform.parent_transform = copy.transform;
				copy.transform.children.Add(child_copy.transform);
			}
			return copy;
		}

		static void copy_fields(object source, object target, Dictionary<object, object> map)
		{
			for (Type type = source.GetType(); type != null && type != typeof(object); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (is_serialized(field))
					{
						field.SetValue(target, copy_value(field.GetValue(source) ?? default_value(field.FieldType), map));
					}
				}
			}
		}

		static bool is_serialized(FieldInfo field)
		{
			if (field.IsInitOnly || field.IsLiteral || field.IsDefined(typeof(NonSerializedAttribute)))
			{
				return false;
			}
			return (field.IsPublic || field.IsDefined(typeof(SerializeField))) && is_serializable(field.FieldType);
		}

		static bool is_serializable(Type type)
		{
			if (typeof(Delegate).IsAssignableFrom(type))
			{
				return false;
			}
			if (type.IsArray)
			{
				return is_serializable(type.GetElementType());
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				return is_serializable(type.GetGenericArguments()[0]);
			}
			// Any struct passes here, unlike Unity, which serializes a custom struct only when it
			// carries [Serializable].
			return type.IsPrimitive || type.IsEnum || type == typeof(string) || type.IsValueType
				|| typeof(Object).IsAssignableFrom(type) || type.IsDefined(typeof(SerializableAttribute), false);
		}

		/// <summary>
		/// As Unity's serializer never leaves a field of a serializable class or list null, a copy
		/// gets an empty one.
		/// </summary>
		static object default_value(Type type)
		{
			if (type.IsArray)
			{
				return Array.CreateInstance(type.GetElementType(), 0);
			}
			if (type == typeof(string) || typeof(Object).IsAssignableFrom(type))
			{
				return null;
			}
			return engine.create_object(type);
		}

		static object copy_value(object value, Dictionary<object, object> map)
		{
			if (value == null || value is string || value.GetType().IsValueType)
			{
				return value;
			}
			if (value is Object)
			{
				object mapped;
				return map.TryGetValue(value, out mapped) ? mapped : value;
			}
			if (value is Array)
			{
				Array array = (Array)((Array)value).Clone();
				for (int i = 0; i < array.Length; i++)
				{
					array.SetValue(copy_value(array.GetValue(i), map), i);
				}
				return array;
			}
			if (value is IList)
			{
				IList list = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in (IList)value)
				{
					list.Add(copy_value(item, map));
				}
				return list;
			}
			object copy = engine.create_object(value.GetType());
			copy_fields(value, copy, map);
			return copy;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HeaderAttribute : Attribute
	{
		public readonly string header;

		public HeaderAttribute(string header)
		{
			this.header = header;
		}
	}
}
