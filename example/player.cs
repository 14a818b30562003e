// The start's input: reads what a player types and plays it on the scene as the engine's event
// system would. A tap or click goes to the topmost UI object under the target's centre (an image
// or button drawn later covers what is under it); a drag moves a piece from where it is onto the
// named shadow.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Turns each typed command line into scene actions and a short text reply. run splits the line
/// into a command word and the rest, sends it to show, tap, drag or slide, and after any action
/// that changes input it calls engine.frame so scripts can react before the reply goes back. Paths
/// are resolved by find, which matches name suffixes in the transform hierarchy among active
/// objects. A tap first asks which image or button lies on top at the target's position and may
/// send the tap to that object's handler instead; a drag picks a grab point not covered by the GUI
/// and sends begin, five drag steps and end to the piece. Handler exceptions caught inside call go
/// to engine.error, so a failing handler does not end the command.
/// </summary>
public class player
{
	/// <summary>
	/// Returned for any command word that run does not recognise.
	/// </summary>
	public const string HELP = "commands: show [PATH] | click PATH | tap PATH | drag NAME onto NAME | slide PATH VALUE | key escape | wait SECONDS | quit\n"
		+ "PATH: names joined by '/', matched at the end of an object's path; NAME#N takes the N-th match";

	/// <summary>Plays one typed line and returns what it shows.</summary>
	public static string run(string line)
	{
		// Splits at the first space: "drag Bear onto Fox" gives command "drag" and rest "Bear onto
		// Fox"; a single word gives an empty rest.
		line = line.Trim();
		int space = line.IndexOf(' ');
		string command = space < 0 ? line : line.Substring(0, space);
		string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
		string answer;
		switch (command)
		{
		// A blank line replies with nothing and runs no frame.
		case "":
			return "";
		// show only reads the scene, so it returns at once without advancing a frame.
		case "show":
			return show(rest);
		case "click":
		case "tap":
			answer = tap(rest);
			break;
		case "drag":
			answer = drag(rest);
			break;
		case "slide":
			answer = slide(rest);
			break;
		case "key":
			// Only escape is supported; any other key name is refused and no frame runs.
			if (rest != "escape")
			{
				return "unknown key: " + rest;
			}
			engine.press(KeyCode.Escape);
			answer = "pressed escape";
			break;
		case "wait":
			float seconds;
			// Invariant culture makes "0.5" parse the same whatever the machine's locale; wait
			// advances time itself through engine.run, so it returns before the extra frame below.
			if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			{
				return "wait SECONDS";
			}
			engine.run(seconds);
			return "waited " + rest + " s";
		case "quit":
			Application.Quit();
			return "";
		default:
			return HELP;
		}
		// One frame after tap, click, drag, slide or escape lets the scene react; the answer text
		// was already built before this frame.
		engine.frame();
		return answer;
	}

	/// <summary>The active objects, indented under their parents, with their texts and states.</summary>
	static string show(string path)
	{
		StringBuilder sb = new StringBuilder();
		List<GameObject> starts = new List<GameObject>();
		// With no path, every root object except the one named "Main Camera" is listed; otherwise
		// only the subtree of the found object.
		if (path.Length == 0)
		{
			foreach (GameObject go in engine.scene_objects(false))
			{
				if (go.transform.parent == null && go.name != "Main Camera")
				{
					starts.Add(go);
				}
			}
		}
		else
		{
			GameObject go = find(path);
			if (go == null)
			{
				return "not found: " + path;
			}
			starts.Add(go);
		}
		foreach (GameObject go in starts)
		{
			describe(go, 0, sb);
		}
		// TrimEnd drops the final newline; if nothing is visible the reply is empty.
		return sb.ToString().TrimEnd();
	}

	/// <summary>
	/// Writes one line per object, indented two spaces per level, then recurses into its children;
	/// an inactive object or one with x scale 0 hides its whole subtree, because the recursion
	/// stops there.
	/// </summary>
	static void describe(GameObject go, int depth, StringBuilder sb)
	{
		if (!go.activeSelf || go.transform.localScale.x == 0)
		{
			return;
		}
		sb.Append(new string(' ', depth * 2)).Append(go.name);
		Text text = go.GetComponent<Text>();
		if (text != null && text.text.Length > 0)
		{
			// Newlines inside a text become " / " so each object stays on one line.
			sb.Append(" \"").Append(text.text.Replace("\n", " / ")).Append('"');
		}
		Slider slider = go.GetComponent<Slider>();
		if (slider != null)
		{
			sb.Append(" (").Append(slider.value.ToString(CultureInfo.InvariantCulture)).Append(')');
		}
		Image image = go.GetComponent<Image>();
		if (image != null && !image.enabled)
		{
			sb.Append(" (image off)");
		}
		else if (image != null && (image.color.r < 1 || image.color.g < 1 || image.color.b < 1))
		{
			sb.Append(string.Format(" (colour {0:X2}{1:X2}{2:X2})", (int)(image.color.r * 255), (int)(image.color.g * 255), (int)(image.color.b * 255)));
		}
		puzzle_obj piece = go.GetComponent<puzzle_obj>();
		if (piece != null)
		{
			// Shadow is checked before help, so an object flagged as both is listed as a shadow.
			sb.Append(piece.is_shadow ? " (shadow" : (piece.is_help ? " (help" : " (piece")).Append(piece.is_completed ? ", done)" : ")");
		}
		sb.Append('\n');
		foreach (Transform child in go.transform)
		{
			describe(child.gameObject, depth + 1, sb);
		}
	}

	/// <summary>The last active object whose path ends with the given names; NAME#N takes the N-th.</summary>
	public static GameObject find(string path)
	{
		// Example: "popup/ok_btn#2" splits into ["popup", "ok_btn#2"]; wanted becomes 2 and the
		// last name becomes "ok_btn". The second match in scene_objects order is returned.
		string[] names = path.Split('/');
		int wanted = 0;
		string last = names[names.Length - 1];
		int hash = last.LastIndexOf('#');
		// A '#' at position 0 or a non-number after it leaves the name unchanged; a failed
		// TryParse also sets wanted back to 0.
		if (hash > 0 && int.TryParse(last.Substring(hash + 1), out wanted))
		{
			names[names.Length - 1] = last.Substring(0, hash);
		}
		List<GameObject> found = new List<GameObject>();
		foreach (GameObject go in engine.scene_objects(false))
		{
			if (go.activeInHierarchy && path_ends_with(go, names))
			{
				found.Add(go);
			}
		}
		// With no #N, or with #0 or a negative N, the last match is returned; an N larger than the
		// number of matches gives null.
		if (found.Count == 0 || wanted > found.Count)
		{
			return null;
		}
		return wanted > 0 ? found[wanted - 1] : found[found.Count - 1];
	}

	/// <summary>
	/// Compares names from the last to the first while walking up the parents, so "a/b" matches
	/// x/a/b but fails if the chain of parents ends first.
	/// </summary>
	static bool path_ends_with(GameObject go, string[] names)
	{
		Transform t = go.transform;
		for (int i = names.Length - 1; i >= 0; i--)
		{
			if (t == null || t.name != names[i])
			{
				return false;
			}
			t = t.parent;
		}
		return true;
	}

	/// <summary>
	/// The full path from the root, used only in reply texts.
	/// </summary>
	static string path_of(GameObject go)
	{
		return go.transform.parent == null ? go.name : path_of(go.transform.parent.gameObject) + "/" + go.name;
	}

	static string tap(string path)
	{
		GameObject target = find(path);
		if (target == null)
		{
			return "not found: " + path;
		}
		Vector2 point = centre(target);
		// The position is compared with half the screen size, treating (0, 0) as the screen's
		// middle, the same frame top_at uses.
		if (Math.Abs(point.x) > Screen.width / 2 || Math.Abs(point.y) > Screen.height / 2)
		{
			return "off screen: " + path;
		}
		// Only the target's own root is searched for the topmost enabled image or button at that
		// point.
		GameObject top = top_at(target.transform.root.gameObject, point);
		// When the topmost hit is neither the target nor one of its descendants, the tap lands on
		// that object instead: it goes to that object's nearest handler, or it is reported as
		// blocked.
		if (top != null && !is_inside(top, target))
		{
			target = handler_of(top);
			if (target == null)
			{
				return "blocked by " + path_of(top);
			}
			press(target);
			return "tapped " + path_of(target) + " (on top of " + path + ")";
		}
		// Tapping a label inside a button walks up to the button.
		GameObject handler = handler_of(target);
		if (handler == null)
		{
			return "nothing to tap on " + path;
		}
		press(handler);
		return "tapped " + path_of(handler);
	}

	/// <summary>Pointer down and up on the handlers, then the button's click.</summary>
	static void press(GameObject go)
	{
		// Pointer down, then pointer up, then onClick only if the button is active; each handler
		// runs through its own call, so one that throws does not stop the others.
		PointerEventData data = new PointerEventData();
		each<IPointerDownHandler>(go, h => h.OnPointerDown(data));
		each<IPointerUpHandler>(go, h => h.OnPointerUp(data));
		Button button = go.GetComponent<Button>();
		if (button != null && button.IsActive())
		{
			call(() => button.onClick.Invoke());
		}
	}

	static void call(Action action)
	{
		try
		{
			action();
		}
		catch (Exception e)
		{
			engine.error("input", e);
		}
	}

	/// <summary>The object itself or its nearest parent that takes a tap.</summary>
	static GameObject handler_of(GameObject go)
	{
		// Returns the first object, going up from go, that has a Button or a pointer down or up
		// handler; returns null if none is found up to the root.
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			foreach (Component component in t.gameObject.GetComponents<Component>())
			{
				if (component is Button || component is IPointerDownHandler || component is IPointerUpHandler)
				{
					return t.gameObject;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Also true when go is the ancestor itself.
	/// </summary>
	static bool is_inside(GameObject go, GameObject ancestor)
	{
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			if (t.gameObject == ancestor)
			{
				return true;
			}
		}
		return false;
	}

	static Vector2 centre(GameObject go)
	{
		// The world position is the rect's centre only when the pivot is in the middle.
		return go.transform.position;
	}

	/// <summary>The UI object drawn last whose rect holds the point: an enabled image or a button.</summary>
	static GameObject top_at(GameObject canvas, Vector2 point)
	{
		// Later hits overwrite earlier ones, so the last matching object in scene_objects order
		// wins and is taken as the one drawn on top.
		GameObject top = null;
		foreach (GameObject go in engine.scene_objects(false))
		{
			if (go.transform.root.gameObject != canvas || !(go.transform is RectTransform) || go.transform.lossyScale.x == 0)
			{
				continue;
			}
			Image image = go.GetComponent<Image>();
			bool is_target = (image != null && image.enabled) || go.GetComponent<Button>() != null;
			Rect rect = ((RectTransform)go.transform).rect;
			// The hit box is the rect scaled by lossyScale around the position: a 100 by 100 rect
			// at scale 0.5 centred at (10, 0) holds points with |dx| and |dy| up to 25.
			Vector2 size = rect.size * (Vector2)go.transform.lossyScale;
			Vector2 position = go.transform.position;
			if (is_target && Math.Abs(point.x - position.x) <= size.x / 2 && Math.Abs(point.y - position.y) <= size.y / 2)
			{
				top = go;
			}
		}
		return top;
	}

	/// <summary>
	/// Drags the first free piece of that name from where it is onto the uncompleted shadow of the
	/// other name, unless a UI object covers the piece.
	/// </summary>
	static string drag(string rest)
	{
		int onto = rest.IndexOf(" onto ");
		if (onto < 0)
		{
			return "drag NAME onto NAME";
		}
		string piece_name = rest.Substring(0, onto).Trim();
		// onto + 6 skips the six characters of " onto ".
		string target_name = rest.Substring(onto + 6).Trim();
		GameObject piece = null;
		GameObject target = null;
		foreach (GameObject go in engine.scene_objects(false))
		{
			puzzle_obj po = go.GetComponent<puzzle_obj>();
			// Completed and help objects are skipped; the first free piece with the piece name and
			// the first shadow with the target name are kept.
			if (po == null || po.is_completed || po.is_help)
			{
				continue;
			}
			if (piece == null && !po.is_shadow && go.name == piece_name)
			{
				piece = go;
			}
			if (target == null && po.is_shadow && go.name == target_name)
			{
				target = go;
			}
		}
		if (piece == null || target == null)
		{
			return "no " + (piece == null ? "free piece " + piece_name : "open shadow " + target_name);
		}
		Camera camera = Camera.main;
		Vector3 centre = camera.WorldToScreenPoint(piece.transform.position);
		// move is the screen offset from the piece's centre to the shadow's centre; adding it to
		// any grab point moves the piece's centre onto the shadow.
		Vector3 move = camera.WorldToScreenPoint(target.transform.position) - centre;
		Vector3 from = Vector3.zero;
		GameObject cover = null;
		// The order is centre, top-left, top-right, bottom-left, bottom-right, with corners at 70%
		// of the sprite's half size.
		foreach (Vector2 side in new Vector2[] { Vector2.zero, new Vector2(-1, 1), new Vector2(1, 1), new Vector2(-1, -1), new Vector2(1, -1) })
		{
			// The piece is taken where no UI object covers it: its centre, else near a corner.
			Vector3 extents = piece.GetComponent<SpriteRenderer>().bounds.extents * 0.7f;
			from = camera.WorldToScreenPoint(piece.transform.position + new Vector3(side.x * extents.x, side.y * extents.y, 0));
			GameObject gui = GameObject.Find("GUI");
			// Screen pixels are shifted by half the screen into top_at's centred frame; without a
			// "GUI" object nothing counts as covering.
			cover = gui == null ? null : top_at(gui, new Vector2(from.x - Screen.width / 2, from.y - Screen.height / 2));
			if (cover == null)
			{
				break;
			}
		}
		// When all five points are covered, no drag events are sent.
		if (cover != null)
		{
			return "blocked by " + path_of(cover);
		}
		Vector3 to = from + move;
		PointerEventData data = new PointerEventData();
		// data carries no position, so the pointer position is only given through
		// Input.mousePosition, set before each event.
		Input.mousePosition = from;
		each<IBeginDragHandler>(piece, h => h.OnBeginDrag(data));
		// Steps at 1/5 through 5/5 of the way, the last one exactly at to; from (100, 100) with
		// move (50, 0) gives x 110, 120, 130, 140, 150.
		for (int i = 1; i <= 5; i++)
		{
			Input.mousePosition = from + (to - from) * (i / 5f);
			each<IDragHandler>(piece, h => h.OnDrag(data));
		}
		each<IEndDragHandler>(piece, h => h.OnEndDrag(data));
		// Completion is read straight after the end event, before run advances a frame.
		bool is_done = piece.GetComponent<puzzle_obj>().is_completed;
		return "dragged " + piece_name + " onto " + target_name + (is_done ? ": in place" : ": not in place");
	}

	/// <summary>
	/// Calls action on every component of go that implements T, each one guarded by call.
	/// </summary>
	static void each<T>(GameObject go, Action<T> action)
	{
		foreach (Component component in go.GetComponents<Component>())
		{
			if (component is T)
			{
				call(() => action((T)(object)component));
			}
		}
	}

	static string slide(string rest)
	{
		// The value is the last word, so the path may contain spaces: "music slider 0.5" gives
		// path "music slider" and value 0.5.
		int space = rest.LastIndexOf(' ');
		float value;
		if (space < 0 || !float.TryParse(rest.Substring(space + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
		{
			return "slide PATH VALUE";
		}
		string path = rest.Substring(0, space);
		GameObject go = find(path);
		Slider slider = go == null ? null : go.GetComponent<Slider>();
		if (slider == null)
		{
			return "no slider: " + path;
		}
		call(() => slider.value = value);
		// The reply reads the value back, so it shows what the slider kept, for example after
		// clamping to its range.
		return "slid " + path + " to " + slider.value.ToString(CultureInfo.InvariantCulture);
	}
}
