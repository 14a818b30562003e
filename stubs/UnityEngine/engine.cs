// Part of the plain stand-in for the Unity engine (see README). Not a Unity class: what the start
// uses to play the engine's part. It keeps the scene, runs the frames (Awake, Start, physics,
// Update, coroutines, LateUpdate, then the destroys of the frame) and keeps the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class engine
	{
		/// <summary>Seconds a frame lasts; physics takes one step a frame.</summary>
		public static float step = 0.02f;
		/// <summary>Where the log is echoed; null keeps it only in log.</summary>
		public static TextWriter echo = null;
		/// <summary>Whether Debug.Log lines are echoed too, or only what say() reports.</summary>
		public static bool echo_debug;
		public static List<string> log = new List<string>();
		/// <summary>Exceptions thrown by scripts: logged, the frame goes on, as in Unity.</summary>
		public static List<string> errors = new List<string>();
		public static bool is_quit;

		static List<GameObject> roots = new List<GameObject>();
		static HashSet<GameObject> root_set = new HashSet<GameObject>();
		static List<routine> routines = new List<routine>();
		static List<Object> destroy_queue = new List<Object>();
		internal static HashSet<KeyCode> keys_down = new HashSet<KeyCode>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		class routine
		{
			public MonoBehaviour owner;
			public Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public float wait_until;
			public Coroutine waiting_on;
			public Coroutine handle = new Coroutine();
			public int frame_started;
		}

		/// <summary>An empty scene at time 0.</summary>
		public static void reset(int seed)
		{
			roots.Clear();
			root_set.Clear();
			routines.Clear();
			destroy_queue.Clear();
			keys_down.Clear();
			log.Clear();
			errors.Clear();
			is_quit = false;
			Time.time = 0;
			Time.deltaTime = 0;
			Time.frameCount = 0;
			Time.timeScale = 1;
			Random.generator = new System.Random(seed);
			PlayerPrefs.reload();
		}

		/// <summary>Takes the object out of the scene: it runs no script and Find does not see it.</summary>
		public static void make_prefab(GameObject go)
		{
			remove_root(go);
		}

		public static void press(KeyCode key)
		{
			keys_down.Add(key);
		}

		public static void run(float seconds)
		{
			int frames = Mathf.CeilToInt(seconds / step - 0.001f);
			for (int i = 0; i < frames && !is_quit; i++)
			{
				frame();
			}
		}

		public static void frame()
		{
			Time.frameCount++;
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;

			IEnumerable<GameObject> objects = scene_objects(false);
			List<MonoBehaviour> behaviours = active_behaviours(objects);
			foreach (MonoBehaviour mb in behaviours)
			{
				if (!mb.is_started && is_running(mb))
				{
					mb.is_started = true;
					call(mb, "Start");
				}
			}
			foreach (GameObject go in objects)
			{
				Rigidbody2D body = go.GetComponent<Rigidbody2D>();
				if (body != null)
				{
					body.step(Time.deltaTime);
				}
			}
			each(behaviours, "Update");
			List<routine> current = new List<routine>(routines);
			foreach (routine r in current)
			{
				if (r.frame_started != Time.frameCount)
				{
					resume(r);
				}
			}
			each(behaviours, "LateUpdate");
			keys_down.Clear();
			end_of_frame();
		}

		/// <summary>Destroys what was destroyed since the last frame ended.</summary>
		public static void end_of_frame()
		{
			while (destroy_queue.Count > 0)
			{
				Object obj = destroy_queue[0];
				destroy_queue.RemoveAt(0);
				destroy_now(obj);
			}
		}

		/// <summary>Reports what a player would see or hear of the engine and the plug-ins.</summary>
		public static void say(string line)
		{
			log.Add(line);
			if (echo != null)
			{
				echo.WriteLine(line);
			}
		}

		internal static void debug(string line)
		{
			log.Add(line);
			if (echo != null && echo_debug)
			{
				echo.WriteLine(line);
			}
		}

		public static void error(string where, Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null)
			{
				e = e.InnerException;
			}
			string line = "EXCEPTION in " + where + ": " + e.GetType().Name + ": " + e.Message;
			errors.Add(line + "\n" + e.StackTrace);
			say(line);
			debug(e.StackTrace);
		}

		/// <summary>The scene's objects, parents before children; inactive ones too when asked.</summary>
		public static IEnumerable<GameObject> scene_objects(bool include_inactive)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject root in roots)
			{
				collect(root, include_inactive, list);
			}
			return list;
		}

		static void collect(GameObject go, bool include_inactive, List<GameObject> list)
		{
			if (go.is_destroyed || (!include_inactive && !go.active_self))
			{
				return;
			}
			list.Add(go);
			foreach (Transform child in go.transform.children)
			{
				collect(child.gameObject, include_inactive, list);
			}
		}

		static List<MonoBehaviour> active_behaviours(IEnumerable<GameObject> objects)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
			{
				foreach (Component component in go.components)
				{
					if (component is MonoBehaviour)
					{
						list.Add((MonoBehaviour)component);
					}
				}
			}
			return list;
		}

		static bool is_running(MonoBehaviour mb)
		{
			return !mb.is_destroyed && mb.enabled && mb.gameObject.activeInHierarchy;
		}

		static void each(List<MonoBehaviour> behaviours, string method)
		{
			foreach (MonoBehaviour mb in behaviours)
			{
				if (mb.is_started && is_running(mb))
				{
					call(mb, method);
				}
			}
		}

		static void call(MonoBehaviour mb, string method)
		{
			Type type = mb.GetType();
			string key = type.FullName + "." + method;
			MethodInfo info;
			if (!methods.TryGetValue(key, out info))
			{
				info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				methods[key] = info;
			}
			if (info == null)
			{
				return;
			}
			try
			{
				object result = info.Invoke(mb, null);
				if (result is IEnumerator)
				{
					start_coroutine(mb, (IEnumerator)result);
				}
			}
			catch (Exception e)
			{
				error(type.Name + "." + method, e);
			}
		}

		internal static Component create(Type type)
		{
			return (Component)create_object(type);
		}

		internal static object create_object(Type type)
		{
			if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
			{
				return Activator.CreateInstance(type, true);
			}
			return RuntimeHelpers.GetUninitializedObject(type);
		}

		internal static void add_root(GameObject go)
		{
			if (root_set.Add(go))
			{
				roots.Add(go);
			}
		}

		internal static void remove_root(GameObject go)
		{
			if (root_set.Remove(go))
			{
				roots.Remove(go);
			}
		}

		internal static bool is_root(GameObject go)
		{
			return root_set.Contains(go);
		}

		internal static void awake(Component component)
		{
			MonoBehaviour mb = component as MonoBehaviour;
			if (mb != null && !mb.is_awoken)
			{
				mb.is_awoken = true;
				call(mb, "Awake");
			}
		}

		/// <summary>Awake for each script of the tree that is now active in the scene.</summary>
		internal static void awake_tree(GameObject go)
		{
			if (!go.activeInHierarchy)
			{
				return;
			}
			foreach (Component component in new List<Component>(go.components))
			{
				awake(component);
			}
			foreach (Transform child in new List<Transform>(go.transform.children))
			{
				awake_tree(child.gameObject);
			}
		}

		internal static Coroutine start_coroutine(MonoBehaviour owner, IEnumerator routine_body)
		{
			routine r = new routine();
			r.owner = owner;
			r.stack.Push(routine_body);
			r.frame_started = Time.frameCount;
			routines.Add(r);
			resume(r);
			return r.handle;
		}

		/// <summary>
		/// Runs the coroutine to its next yield: null waits a frame, WaitForSeconds waits that long,
		/// an IEnumerator runs nested, a Coroutine is waited for.
		/// </summary>
		static void resume(routine r)
		{
			if (r.owner.is_destroyed || !r.owner.gameObject.activeInHierarchy)
			{
				finish(r);
				return;
			}
			if (Time.time < r.wait_until || (r.waiting_on != null && !r.waiting_on.is_done))
			{
				return;
			}
			r.waiting_on = null;
			while (r.stack.Count > 0)
			{
				IEnumerator top = r.stack.Peek();
				bool has_next;
				try
				{
					has_next = top.MoveNext();
				}
				catch (Exception e)
				{
					error(r.owner.GetType().Name + " coroutine", e);
					break;
				}
				if (!has_next)
				{
					r.stack.Pop();
					continue;
				}
				object yielded = top.Current;
				if (yielded is WaitForSeconds)
				{
					r.wait_until = Time.time + ((WaitForSeconds)yielded).seconds;
					return;
				}
				if (yielded is IEnumerator)
				{
					r.stack.Push((IEnumerator)yielded);
					continue;
				}
				if (yielded is Coroutine)
				{
					r.waiting_on = (Coroutine)yielded;
				}
				if (yielded is Task)
				{
					// Not in Unity, where this just waits a frame: the network answers within the
					// frame here, so a run does not depend on how fast the frames go.
					((IAsyncResult)yielded).AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(15));
				}
				return;
			}
			finish(r);
		}

		static void finish(routine r)
		{
			r.handle.is_done = true;
			routines.Remove(r);
		}

		internal static void destroy_later(Object obj)
		{
			if (!destroy_queue.Contains(obj))
			{
				destroy_queue.Add(obj);
			}
		}

		static void destroy_now(Object obj)
		{
			if (obj.is_destroyed)
			{
				return;
			}
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component component = (Component)obj;
				on_destroy(component);
				component.gameObject.components.Remove(component);
				component.is_destroyed = true;
				return;
			}
			List<GameObject> tree = new List<GameObject>();
			collect(go, true, tree);
			foreach (GameObject item in tree)
			{
				foreach (Component component in new List<Component>(item.components))
				{
					on_destroy(component);
				}
			}
			if (go.transform.parent_transform != null)
			{
				go.transform.parent_transform.children.Remove(go.transform);
			}
			remove_root(go);
			foreach (GameObject item in tree)
			{
				item.is_destroyed = true;
				foreach (Component component in item.components)
				{
					component.is_destroyed = true;
				}
			}
		}

		static void on_destroy(Component component)
		{
			MonoBehaviour mb = component as MonoBehaviour;
			if (mb != null && mb.is_awoken)
			{
				call(mb, "OnDestroy");
			}
		}
	}

	public class Coroutine
	{
		internal bool is_done;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
