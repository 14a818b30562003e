/*
 * Static utilities used across the game: a clamped random integer, vector component replacement,
 * placing or measuring sprites by their corners, shifting positions, rounding, hex colors, child
 * lookup, re-creating a UI object above its siblings, fixed platform flags and Base64 text
 * conversion. The corner and shift helpers each route through one private switch keyed by the
 * constants below.
 */
using UnityEngine;
using System.Text;
using UnityEngine.Advertisements;

public class helper : MonoBehaviour
{
	/// <summary>
	/// Select the case in position_from_corner and get_corner; values outside 1 to 4 leave the
	/// position unchanged.
	/// </summary>
	const int CORNER_TOP_LEFT = 1;
	const int CORNER_TOP_RIGHT = 2;
	const int CORNER_BOTTOM_LEFT = 3;
	const int CORNER_BOTTOM_RIGHT = 4;

	const int SHIFT_LEFT = 1;
	const int SHIFT_RIGHT = 2;
	const int SHIFT_TOP = 3;
	const int SHIFT_BOTTOM = 4;

	/// <summary>
	/// Names piece slots: 0 to 3 for the four square pieces, then the three vertical strips, the
	/// three horizontal columns, and NONE as 10.
	/// </summary>
	public enum PUZZLE_POSITION
	{
		LEFT_TOP_4=0,RIGHT_TOP_4,LEFT_BOTTOM_4,RIGHT_BOTTOM_4,
		TOP_3,BOTTOM_3,CENTER_3_VERTICAL,
		LEFT_3,RIGHT_3,CENTER_3_HORIZONTAL,
		NONE 
	};

	/// <summary>
	/// Integer Random.Range excludes its upper bound, so this draws from min - 1 to max and clamps.
	/// For 1 and 8 it draws 0 to 8; 0 becomes 1, so 1 comes out with chance 2 in 9 and every other
	/// value 1 in 9.
	/// </summary>
	public static int random(int min,int max)
	{
		int value = UnityEngine.Random.Range(min-1,max+1);
		if(value>max)
		{
			value = max;
		}

		if(value<min)
		{
			value = min;
		}

		return value;
	}

	public static Vector3 set_vector3_x(Vector3 v3,float x_new)
	{
		return new Vector3 (x_new, v3.y, v3.z);
	}

	public static Vector3 set_vector3_y(Vector3 v3,float y_new)
	{
		return new Vector3 (v3.x, y_new, v3.z);
	}

	public static Vector3 set_vector3_z(Vector3 v3,float z_new)
	{
		return new Vector3 (v3.x, v3.y, z_new);
	}

	/// <summary>
	/// Returns the center that puts the sprite's given corner at corner_position by moving half the
	/// renderer bounds inward. Example: bounds 2 by 4 and a top left corner at the origin give a
	/// center of (1, -2, 0).
	/// </summary>
	private static Vector3 position_from_corner(GameObject go, Vector3 corner_position, int corner) 
	{
		float height = Camera.main.orthographicSize;
		float width = Camera.main.aspect * height;
		Bounds bounds = go.GetComponent<SpriteRenderer>().bounds;

		Vector3 corner_position_return = corner_position;
		switch (corner) {
		case CORNER_TOP_LEFT:
			corner_position_return += new Vector3 (bounds.size.x / 2, -bounds.size.y / 2, 0);
			break;
		case CORNER_TOP_RIGHT:
			corner_position_return += new Vector3 (-bounds.size.x / 2, -bounds.size.y / 2, 0);
			break;
		case CORNER_BOTTOM_LEFT:
			corner_position_return += new Vector3 (bounds.size.x / 2, bounds.size.y / 2, 0);
			break;
		case CORNER_BOTTOM_RIGHT:
			corner_position_return += new Vector3 (- bounds.size.x / 2, bounds.size.y / 2, 0);
			break;
		}

		return corner_position_return;
	}
	public static Vector3 position_from_corner_top_left(GameObject gameObject, Vector3 corner_position)
	{
		return position_from_corner(gameObject, corner_position, CORNER_TOP_LEFT);
	}

	public static Vector3 position_from_corner_top_right(GameObject gameObject, Vector3 corner_position)
	{
		return position_from_corner(gameObject, corner_position, CORNER_TOP_RIGHT);
	}

	public static Vector3 position_from_corner_bottom_left(GameObject gameObject, Vector3 corner_position)
	{
		return position_from_corner(gameObject, corner_position, CORNER_BOTTOM_LEFT);
	}

	public static Vector3 position_from_corner_bottom_right(GameObject gameObject, Vector3 corner_position)
	{
		return position_from_corner(gameObject, corner_position, CORNER_BOTTOM_RIGHT);
	}

	//corner
	private static Vector3 get_corner(GameObject go, int corner) {
		// Adds half the bounds outward from transform.position, so results match the drawn corners
		// only when the sprite's pivot is centered; this is the inverse of position_from_corner.
		float height = Camera.main.orthographicSize;
		float width = Camera.main.aspect * height;
		Bounds bounds = go.GetComponent<SpriteRenderer>().bounds;

		Vector3 corner_position = go.transform.position;
		switch (corner) {
		case CORNER_TOP_LEFT:
			corner_position += new Vector3 (-bounds.size.x / 2, bounds.size.y / 2, 0);
			break;
		case CORNER_TOP_RIGHT:
			corner_position += new Vector3 (bounds.size.x / 2, bounds.size.y / 2, 0);
			break;
		case CORNER_BOTTOM_LEFT:
			corner_position += new Vector3 (-bounds.size.x / 2, -bounds.size.y / 2, 0);
			break;
		case CORNER_BOTTOM_RIGHT:
			corner_position += new Vector3 (bounds.size.x / 2, -bounds.size.y / 2, 0);
			break;
		}

		return corner_position;
	}

	public static Vector3 get_corner_top_left(GameObject go)
	{
		return get_corner(go, CORNER_TOP_LEFT);
	}

	public static Vector3 get_corner_top_right(GameObject go)
	{
		return get_corner(go, CORNER_TOP_RIGHT);
	}

	public static Vector3 get_corner_bottom_left(GameObject go)
	{
		return get_corner(go, CORNER_BOTTOM_LEFT);
	}

	public static Vector3 get_corner_bottom_right(GameObject go)
	{
		return get_corner(go, CORNER_BOTTOM_RIGHT);
	}

	//shift
	private static Vector3 shift_object(Vector3 position, float distance, int direction)
	{
		// Top means positive y and bottom negative y; unknown directions return the position
		// unchanged.
		switch (direction) {
		case SHIFT_LEFT:
			return new Vector3 (position.x - distance, position.y, position.z);
		case SHIFT_RIGHT:
			return new Vector3 (position.x + distance, position.y, position.z);
		case SHIFT_TOP:
			return new Vector3 (position.x, position.y + distance, position.z);
		case SHIFT_BOTTOM:
			return new Vector3 (position.x, position.y - distance, position.z);
		default:
			return position;
		}
	}

	public static Vector3 shift_position_left(Vector3 position, float distance)
	{
		return shift_object (position, distance, SHIFT_LEFT);
	}

	public static Vector3 shift_position_right(Vector3 position, float distance)
	{
		return shift_object (position, distance, SHIFT_RIGHT);
	}

	public static Vector3 shift_position_top(Vector3 position, float distance)
	{
		return shift_object (position, distance, SHIFT_TOP);
	}

	public static Vector3 shift_position_bottom(Vector3 position, float distance)
	{
		return shift_object (position, distance, SHIFT_BOTTOM);
	}

	public static float round_1_decimal(float f)
	{
		// Scales by ten, rounds to a whole number and scales back: 2.46 becomes 24.6, then 25,
		// then 2.5.
		return Mathf.Round (f*10)/10;
	}

	public static Color color_from_hex(string hex_color)
	{
		Color color;
		// Any string ColorUtility cannot parse yields grey instead of an error.
		if (!ColorUtility.TryParseHtmlString(hex_color, out color))
		{
			color = Color.grey;
		}
		return color;
	}

	//child
	public static GameObject get_child(GameObject parent, string child_name)
	{
		// Searches direct children only and returns the first exact name match, or null.
		for (int i = 0; i < parent.transform.childCount; i++) 
		{
			if (parent.transform.GetChild (i).transform.name.Equals (child_name)) {
				return parent.transform.GetChild (i).transform.gameObject;
			}
		}
		return null;
	}


	//GUI top
	public static GameObject GUI_top(GameObject go)
	{
		// The clone becomes the parent's last child, which UI draws above earlier siblings; the
		// name is copied back because Instantiate appends "(Clone)". The original is destroyed, so
		// callers must keep the returned object, and an object without a parent makes this throw.
		GameObject go_top = Instantiate (go, go.transform.parent.transform);
		go_top.SetActive (true);
		go_top.name = go.name;
		Destroy (go);
		return go_top;
	}

	/// <summary>
	/// Fixed values: Android only and never the editor, so LOG_EDITOR prints nothing while
	/// is_editor returns false.
	/// </summary>
	public static bool is_ios{
		get{ 
			return false;
		}
	}

	public static bool is_android{
		get{ 
			return true;
		}
	}

	public static bool is_editor{
		get{
			return false;
		}
	}

	public static string encode64(string inputText)
	{
		var textBytes = System.Text.Encoding.UTF8.GetBytes(inputText);
		var encodedTextString = System.Convert.ToBase64String(textBytes); 
		return encodedTextString;
	}

	public static string decode64(string encodedText)
	{
		// FromBase64String throws FormatException on text that is not valid Base64.
		var textBytes = System.Convert.FromBase64String(encodedText);
		var decodedText = System.Text.Encoding.UTF8.GetString(textBytes);
		return decodedText;
	}

	public static void LOG_EDITOR(string log)
	{
		if (is_editor) {
			print (log);
		}
	}
}
