using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One card of the map. Its picture is cut into the parts that its cut names; index and is_bought
/// are set at run time, not kept with the data.
/// </summary>
[Serializable]
public class character
{
	public enum CUT { SQUARE_4_PART, VERTICAL_3_PART, HORIZONTAL_3_PART };

	public string name;
	public float usd_price;
	public Sprite main;
	public Sprite preview;
	public CUT cut;

	[NonSerialized]
	public int index;
	[NonSerialized]
	public bool is_bought;

	public int units_price()
	{
		return Mathf.RoundToInt(usd_price * constants.RATE_USD_UNIT);
	}

	public bool is_free()
	{
		return usd_price == 0;
	}

	public bool is_play()
	{
		return is_free() || is_bought;
	}

	public bool is_4_part_square()
	{
		return cut == CUT.SQUARE_4_PART;
	}

	public bool is_3_part_vertical
	{
		get { return cut == CUT.VERTICAL_3_PART; }
	}

	public bool is_3_part_horizontal
	{
		get { return cut == CUT.HORIZONTAL_3_PART; }
	}

	public List<Sprite> parts
	{
		get
		{
			switch (cut)
			{
			case CUT.VERTICAL_3_PART:
				return game_model.split_vertial_3_part(main);
			case CUT.HORIZONTAL_3_PART:
				return game_model.split_horizontal_3_part(main);
			default:
				return game_model.split_square_4_part(main);
			}
		}
	}
}
