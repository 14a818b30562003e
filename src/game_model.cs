/*
 * Cuts a sprite's texture into puzzle pieces, picks random push directions and stores which
 * characters are bought. The split methods build new sprites from rectangles sized by the source
 * sprite and return the pieces in a fixed order. random_force turns a direction number from one to
 * eight into one or two force vectors scaled by FORCE_SPEED, and the two list helpers draw
 * direction numbers under extra rules. The purchase methods read and rewrite one divider-separated
 * string in PlayerPrefs, where each position holds the price stored for the character with that
 * index.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class game_model : MonoBehaviour 
{
	/// <summary>
	/// Shared, mutable magnitude applied to every force vector that random_force returns; changing
	/// it affects all later calls.
	/// </summary>
	public static float FORCE_SPEED = 300;

	/// <summary>
	/// Returns left top, right top, left bottom and right bottom, each pivoted at its center, with
	/// rectangles placed from the texture origin. Sizes are truncated to integers and odd sizes
	/// give the extra pixel to pieces built as size minus half: for a 101 by 101 sprite half is 50,
	/// so left top is 50 by 50, right top 51 by 50, and both bottom pieces 51 by 51.
	/// </summary>
	public static List<Sprite> split_square_4_part(Sprite sprite_data)
	{
		List<Sprite> list = new List<Sprite> ();

		//Split 1 left top
		Rect rect = new Rect (0, (int)sprite_data.rect.height/2, (int)sprite_data.rect.width/2, (int)sprite_data.rect.height/2);
		Sprite sprite_with_rect = Sprite.Create (sprite_data.texture, rect, new Vector2(0.5f, 0.5f));
		list.Add (sprite_with_rect);

		//Split 2 right top
		Rect rect2 = new Rect ((int)sprite_data.rect.width / 2, (int)sprite_data.rect.height/2, (int)sprite_data.rect.width - (int)sprite_data.rect.width/2, (int)sprite_data.rect.height/2);
		Sprite sprite_with_rect2 = Sprite.Create (sprite_data.texture, rect2, new Vector2(0.5f, 0.5f));
		list.Add (sprite_with_rect2);

		//Split 3 lef bottom
		Rect rect3 = new Rect (0, 0, (int)sprite_data.rect.width - (int)sprite_data.rect.width / 2, (int)sprite_data.rect.height - (int)sprite_data.rect.height/2);
		Sprite sprite_with_rect3 = Sprite.Create (sprite_data.texture, rect3, new Vector2(0.5f, 0.5f));
		list.Add (sprite_with_rect3);

		//Split 4 right bottom
		Rect rect4 = new Rect ((int)sprite_data.rect.width/2, 0, (int)sprite_data.rect.width - (int)sprite_data.rect.width/2, (int)sprite_data.rect.height - (int)sprite_data.rect.height/2);
		Sprite sprite_with_rect4 = Sprite.Create (sprite_data.texture, rect4, new Vector2(0.5f, 0.5f));
		list.Add (sprite_with_rect4);

		return list;
	}

	/// <summary>
	/// Returns top, center and bottom strips of full width, each a third of the height truncated:
	/// for height 100 they start at rows 66, 33 and 0 and are all 33 tall.
	/// </summary>
	public static List<Sprite> split_vertial_3_part(Sprite sprite_data)
	{
		List<Sprite> list = new List<Sprite> ();

		//Split 1 top
		Rect rect = new Rect (0, (int)sprite_data.rect.height/3*2, (int)sprite_data.rect.width, (int)sprite_data.rect.height/3);
		Sprite sprite_with_rect = Sprite.Create (sprite_data.texture, rect, new Vector2(0.5f, 0.5f));
		list.Add (sprite_with_rect);

		//Split 2 center rect
		Rect rect2 = new Rect (0, (int)sprite_data.rect.height/3, (int)sprite_data.rect.width, (int)sprite_data.rect.height/3);
		Sprite sprite_with_rect2 = Sprite.Create (sprite_data.texture, rect2, new Vector2(0.5f, 0.5f));
		list.Add (sprite_with_rect2);

		//Split 3 bottom
		Rect rect3 = new Rect (0, 0, (int)sprite_data.rect.width,(int)sprite_data.rect.height/3);
		Sprite sprite_with_rect3 = Sprite.Create (sprite_data.texture, rect3,new Vector2(0.5f, 0.5f));
		list.Add (sprite_with_rect3);

		return list;
	}

	/// <summary>
	/// Returns left, center and right columns of full height, each a third of the width truncated:
	/// for width 100 they start at columns 0, 33 and 66 and are 33 wide. The first line only logs
	/// the texture rectangle.
	/// </summary>
	public static List<Sprite> split_horizontal_3_part(Sprite sprite_data)
	{
		List<Sprite> list = new List<Sprite> ();

		print (sprite_data.textureRect);
		//Split 1 left
		Rect rect = new Rect (0, 0, (int)sprite_data.rect.width/3, (int)sprite_data.rect.height);
		Sprite sprite_with_rect = Sprite.Create (sprite_data.texture, rect, new Vector2(0.5f, 0.5f));
		list.Add (sprite_with_rect);

		//Split 2 center rect
		Rect rect2 = new Rect ((int)sprite_data.rect.width/3, 0, (int)sprite_data.rect.width/3, (int)sprite_data.rect.height);
		Sprite sprite_with_rect2 = Sprite.Create (sprite_data.texture, rect2, new Vector2(0.5f, 0.5f));
		list.Add (sprite_with_rect2);

		//Split 3 right
		Rect rect3 = new Rect ((int)sprite_data.rect.width/3*2, 0, (int)sprite_data.rect.width/3, (int)sprite_data.rect.height);
		Sprite sprite_with_rect3 = Sprite.Create (sprite_data.texture, rect3,new Vector2(0.5f, 0.5f));
		list.Add (sprite_with_rect3);

		return list;
	}

	/// <summary>
	/// The default -1 draws a random direction. 1 to 4 give a single left, right, down or up
	/// vector; 5 to 8 give two vectors, left plus up, left plus down, right plus up, right plus
	/// down; any other number gives one zero vector. Callers apply every vector in the list.
	/// </summary>
	public static List<Vector2> random_force(int direction_number = -1)
	{
		direction_number = direction_number == -1 ? get_direction_number() : direction_number;

		switch (direction_number) {
		case 1:
			List<Vector2> list_1 = new List<Vector2> ();
			list_1.Add (Vector2.left * FORCE_SPEED);
			return list_1;
		case 2:
			List<Vector2> list_2 = new List<Vector2> ();
			list_2.Add (Vector2.right * FORCE_SPEED);
			return list_2;
		case 3:
			List<Vector2> list_3 = new List<Vector2> ();
			list_3.Add (Vector2.down * FORCE_SPEED);
			return list_3;
		case 4:
			List<Vector2> list_4 = new List<Vector2> ();
			list_4.Add (Vector2.up * FORCE_SPEED);
			return list_4;
		case 5:
			List<Vector2> list_5 = new List<Vector2> ();
			list_5.Add (Vector2.left * FORCE_SPEED);
			list_5.Add (Vector2.up * FORCE_SPEED);
			return list_5;
		case 6:
			List<Vector2> list_6 = new List<Vector2> ();
			list_6.Add (Vector2.left * FORCE_SPEED);
			list_6.Add (Vector2.down * FORCE_SPEED);
			return list_6;
		case 7:
			List<Vector2> list_7 = new List<Vector2> ();
			list_7.Add (Vector2.right * FORCE_SPEED);
			list_7.Add (Vector2.up * FORCE_SPEED);
			return list_7;
		case 8:
			List<Vector2> list_8 = new List<Vector2> ();
			list_8.Add (Vector2.right * FORCE_SPEED);
			list_8.Add (Vector2.down * FORCE_SPEED);
			return list_8;
		default:
			List<Vector2> list_default = new List<Vector2> ();
			list_default.Add (Vector2.zero);
			return list_default;
		}
	}

	/// <summary>
	/// Uses helper.random(1, 8), whose clamping makes 1 twice as likely as each other direction.
	/// </summary>
	private static int get_direction_number()
	{
		return helper.random (1, 8);
	}

	/// <summary>
	/// Loops until it holds four distinct direction numbers other than 4, so up alone is never
	/// chosen; with seven allowed values the loop always ends. Order is random.
	/// </summary>
	public static List<int> list_force_puzzles_index()
	{
		List<int> list_puzzles_index = new List<int> ();

		while (true) {
			int index =  get_direction_number ();
			if (index != 4 && !list_puzzles_index.Contains (index)) {
				list_puzzles_index.Add (index);
			}
			if (list_puzzles_index.Count >= 4) {
				break;
			}
		}

		return list_puzzles_index;
	}

	/// <summary>
	/// Redraws only while the number is 3, the single down vector; combined directions 6 and 8
	/// still carry a downward part.
	/// </summary>
	public static List<Vector2> random_force_no_bottom()
	{
		int direction_number = 0;
		while (true) {
			direction_number = get_direction_number ();
			if (direction_number != 3) {
				break;
			}
		}

		return random_force (direction_number);
	}

	/// <summary>
	/// Raw purchase string in PlayerPrefs under constants.CHARACTER_PAY; the setter writes straight
	/// to PlayerPrefs.
	/// </summary>
	public static string CHARACTER_PAID_DATA_STR{
		get{ 
			return PlayerPrefs.GetString (constants.CHARACTER_PAY);
		}
		set{
			PlayerPrefs.SetString (constants.CHARACTER_PAY,value);
		}
	}

	/// <summary>
	/// Marks the passed list and returns that same list. Entries are matched by list position,
	/// while set_character_pay writes by character_data.index, so both agree only when list order
	/// follows index. A stored value above zero sets is_bought; zero or a missing entry leaves the
	/// flag as it was; a string with no divider resets every flag to false; a non-numeric entry
	/// makes int.Parse throw.
	/// </summary>
	public static List<character> get_list_character_pay(List<character> list_current_characters)
	{
		List<character> list_character = new List<character> ();
		string json = CHARACTER_PAID_DATA_STR;

		if (json.Contains (constants.CHARACTER_PAY_DIVIDE.ToString ())) {
			string[] saved_entries = json.Split (constants.CHARACTER_PAY_DIVIDE);
			for(int i=0;i<list_current_characters.Count;i++)
			{
				if((saved_entries.Length>i)&&(int.Parse (saved_entries[i])>0))
				{
					list_current_characters [i].is_bought = true;
				}
			}
		} else 
		{
			foreach (character it in list_current_characters) 
			{
				it.is_bought = false;
			}
		}

		return list_current_characters;
	}

	/// <summary>
	/// Loads the saved entries, pads them, writes this character's units_price at its index and
	/// saves the joined string back; a negative index throws on the indexer.
	/// </summary>
	public static void set_character_pay(character character_data)
	{
		string json = CHARACTER_PAID_DATA_STR;
		List<string> saved_list_string = new List<string>();

		if (json.Contains (constants.CHARACTER_PAY_DIVIDE.ToString ())) {
			string[] saved_entries = json.Split (constants.CHARACTER_PAY_DIVIDE);
			saved_list_string = new List<string> (saved_entries);
		} 

		// Example: two saved entries and index 4 give 4 - 2 + 1 = 3 appended zeros, so the list
		// has five entries and entry 4 can be set.
		if(character_data.index>=saved_list_string.Count)
		{
			int add_more_new = (character_data.index-saved_list_string.Count)+1;
			for(int i=0;i<add_more_new;i++)
			{
				saved_list_string.Add ("0");
			}
		}

		saved_list_string [character_data.index] = character_data.units_price().ToString();

		string new_json = string.Empty;
		foreach (string str in saved_list_string) 
		{
			new_json += str + constants.CHARACTER_PAY_DIVIDE;
		}
		// Drops the divider added after the last entry; there are at least index + 1 entries here,
		// so the string is never empty.
		new_json = new_json.Substring (0, new_json.Length-1);
		CHARACTER_PAID_DATA_STR = new_json;
		Debug.Log (CHARACTER_PAID_DATA_STR);
	}

}
